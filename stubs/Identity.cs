// Stand-in for ASP.NET Identity 2's managers (Microsoft.AspNet.Identity), which are not served
// here: only the members that src/Identity calls.
using Microsoft.AspNet.Identity.EntityFramework;
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Microsoft.AspNet.Identity
{
    public class RoleManager<TRole> where TRole : IdentityRole
    {
        private readonly RoleStore<TRole> store;
        public RoleManager(RoleStore<TRole> store)
        {
            this.store = store;
        }
        public void Create(TRole role)
        {
            store.Context.Set<TRole>().Add(role);
            store.Context.SaveChanges();
        }
    }

    public class UserManager<TUser> where TUser : IdentityUser
    {
        private readonly UserStore<TUser> store;
        public UserManager(UserStore<TUser> store)
        {
            this.store = store;
        }
        /// <summary>
        /// Stores the user with a salted PBKDF2 hash of the password, never the password itself.
        /// </summary>
        public void Create(TUser user, string password)
        {
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                user.PasswordHash = Convert.ToBase64String(salt.Concat(pbkdf2.GetBytes(32)).ToArray());
            }
            store.Context.Set<TUser>().Add(user);
            store.Context.SaveChanges();
        }
        public void AddToRole(string userId, string role)
        {
            var found = store.Context.Set<IdentityRole>().Single(i => i.Name == role);
            store.Context.Set<TUser>().Find(userId).Roles.Add(new IdentityUserRole() { UserId = userId, RoleId = found.Id });
            store.Context.SaveChanges();
        }
    }
}
