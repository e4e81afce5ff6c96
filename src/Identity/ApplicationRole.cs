using Microsoft.AspNet.Identity.EntityFramework;
using System.Web;

namespace MebelSayt.Identity
{
    /// <summary>
    /// Derives from IdentityRole so each role can also carry a Description.
    /// </summary>
    public class ApplicationRole : IdentityRole//IdentityRole ozumuz yeni rol yaratmag ucun yazdigimiz classdir
    {
        public string Description { get; set; }//Rol haqqinda melumat

        public ApplicationRole()
        { }//Yazilan defolt constructor

        /// <summary>
        /// Chains to the default constructor, then sets the role name and the description.
        /// </summary>
        public ApplicationRole(string rolename, string description) : this()
        {
            //Yeni rol oyatdigimiz zaman rolun adini ve acıklamasını getirelim
            Name = rolename;
            Description = description;//Rol haqqinda melumat
        }
    }
}
