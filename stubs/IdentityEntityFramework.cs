// Stand-in for ASP.NET Identity 2's Entity Framework store (Microsoft.AspNet.Identity.EntityFramework),
// which is not served here: only the members that src/Identity calls.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUser
    {
        public IdentityUser()
        {
            Id = Guid.NewGuid().ToString();
            Roles = new List<IdentityUserRole>();
        }
        public string Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string PasswordHash { get; set; }
        [ForeignKey("UserId")]
        public virtual ICollection<IdentityUserRole> Roles { get; set; }
    }

    public class IdentityRole
    {
        public IdentityRole()
        {
            Id = Guid.NewGuid().ToString();
        }
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Links one user to one role.
    /// </summary>
    public class IdentityUserRole
    {
        [Key, Column(Order = 0)]
        public string UserId { get; set; }
        [Key, Column(Order = 1)]
        public string RoleId { get; set; }
    }

    /// <summary>
    /// Unlike the IdentityDbContext of ASP.NET Identity 2, this stub adds no model configuration of
    /// its own. Its tables and keys therefore follow Entity Framework's default conventions, not
    /// the AspNetUsers, AspNetRoles and AspNetUserRoles mapping.
    /// </summary>
    public class IdentityDbContext<TUser> : DbContext where TUser : IdentityUser
    {
        public IdentityDbContext(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }
        public virtual IDbSet<TUser> Users { get; set; }
        public virtual IDbSet<IdentityRole> Roles { get; set; }
    }

    public class RoleStore<TRole> where TRole : IdentityRole
    {
        public RoleStore(DbContext context)
        {
            Context = context;
        }
        public DbContext Context { get; private set; }
    }

    public class UserStore<TUser> where TUser : IdentityUser
    {
        public UserStore(DbContext context)
        {
            Context = context;
        }
        public DbContext Context { get; private set; }
    }
}
