/*
 * Checks that IdentityInitializer seeds a fresh identity database with two described roles and two
 * users. Both users belong to the admin role and have hashed passwords that differ from each other
 * and do not contain the CHANGE_ME text.
 */
using MebelSayt.Identity;
using System.Data.Entity;
using System.Linq;
using Xunit;

namespace MebelSayt.Tests
{
    public class IdentityTests
    {
        [Fact]
        public void FirstUseSeedsRolesAndAdmins()
        {
            Database.SetInitializer(new IdentityInitializer());
            using (var context = new IdentityDataContext())
            {
                // The database is deleted first, so the next context runs the initializer on an
                // empty store.
                context.Database.Delete();
            }
            using (var context = new IdentityDataContext())
            {
                var roles = context.Roles.OfType<ApplicationRole>().OrderBy(i => i.Name).ToList();
                Assert.Equal(new[] { "admin", "user" }, roles.Select(i => i.Name));
                Assert.Equal(new[] { "Admin rolu", "Normal Istifadeciler" }, roles.Select(i => i.Description));

                var users = context.Users.Include(i => i.Roles).OrderBy(i => i.UserName).ToList();
                Assert.Equal(new[] { "kamalnabiyev", "orxannabiyev" }, users.Select(i => i.UserName));
                Assert.Equal(new[] { "Kamal", "Orxan" }, users.Select(i => i.Name));
                Assert.Equal(new[] { "Nabiyev", "Nabiyev" }, users.Select(i => i.Surname));
                Assert.Equal(new[] { "kamal@mail.example", "orxan@mail.example" }, users.Select(i => i.Email));
                foreach (var user in users)
                {
                    // The roles are sorted by name, so roles[0] is "admin"; each user must hold
                    // that one role and no other.
                    Assert.Equal(new[] { roles[0].Id }, user.Roles.Select(i => i.RoleId));
                    Assert.False(string.IsNullOrEmpty(user.PasswordHash));
                    Assert.DoesNotContain("CHANGE_ME", user.PasswordHash);
                }
                Assert.NotEqual(users[0].PasswordHash, users[1].PasswordHash);
            }
        }
    }
}
