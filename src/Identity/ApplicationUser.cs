/*
 * Adds a first name and a surname to the ASP.NET Identity user, stored alongside the standard
 * Identity columns.
 */
using Microsoft.AspNet.Identity.EntityFramework;
using System.Web;

namespace MebelSayt.Identity
{
    public class ApplicationUser : IdentityUser
    {
        public string Name { get; set; }
        public string Surname { get; set; }
    }
}
