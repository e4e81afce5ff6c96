/*
 * Seeds the Identity database with the admin and user roles and two users in the admin role. Each
 * block first checks whether its role or user already exists, so running it again adds no
 * duplicates. Roles are created before users, because AddToRole needs the admin role to exist.
 */
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Configuration;

namespace MebelSayt.Identity
{
    /// <summary>
    /// CreateDatabaseIfNotExists runs Seed only when it creates the Identity database, not on later
    /// starts against an existing one.
    /// </summary>
    public class IdentityInitializer:CreateDatabaseIfNotExists<IdentityDataContext>
    {
        protected override void Seed(IdentityDataContext context)// IdentityDataContextde Databasenin initializeri
        {
            // A new RoleStore and RoleManager are built over the same context for each block.
            // Their changes therefore go to the database this Seed is filling.
            if (!context.Roles.Any(i => i.Name == "admin"))
            {//context.Roles-->DbContextden gelen propertydir
                var store = new RoleStore<ApplicationRole>(context);
                var manager = new RoleManager<ApplicationRole>(store);//Rollar ile ilgili emeliyyat 
                var rol = new ApplicationRole()
                {
                    Name = "admin",
                    Description = "Admin rolu"
                };
                manager.Create(rol);
            }
            // The user role is created, but neither seeded account is placed in it.
            if (!context.Roles.Any(i => i.Name == "user"))
            {//context.Roles-->DbContextden gelen propertydir
                var store = new RoleStore<ApplicationRole>(context);
                var manager = new RoleManager<ApplicationRole>(store);//Rollar ile ilgili emeliyyat 
                var rol = new ApplicationRole()
                {
                    Name = "user",
                    Description = "Normal Istifadeciler",
                };
                manager.Create(rol);
            }
            if (!context.Users.Any(i => i.UserName == "orxannabiyev"))
            {
                var store = new UserStore<ApplicationUser>(context);
                var manager = new UserManager<ApplicationUser>(store);

                var user = new ApplicationUser()//istifadeci obyektini yaratdim
                {
                    Name="Orxan",
                    Surname="Nabiyev",
                    UserName="orxannabiyev",
                    Email="orxan@mail.example"
                };
                 // The password is read from appSettings under the given key in web.config, not
                 // from this code. The result of Create is not checked before the role is
                 // assigned.
                 manager.Create(user, WebConfigurationManager.AppSettings["orxannabiyevPassword"]);
                // AddToRole finds the user by Id, which the ApplicationUser already holds when the
                // object is created, so it works without reloading the user.
                manager.AddToRole(user.Id, "admin");

            }
            if (!context.Users.Any(i => i.UserName == "kamalnabiyev"))
            {
                var store = new UserStore<ApplicationUser>(context);
                var manager = new UserManager<ApplicationUser>(store);

                var user = new ApplicationUser()//istifadeci obyektini yaratdim
                {
                    Name = "Kamal",
                    Surname = "Nabiyev",
                    UserName = "kamalnabiyev",
                    Email = "kamal@mail.example"
                };
                 manager.Create(user, WebConfigurationManager.AppSettings["kamalnabiyevPassword"]);
                // The second account also goes into the admin role, not the user role.
                manager.AddToRole(user.Id, "admin");

            }
            base.Seed(context);

        }
    }
}
