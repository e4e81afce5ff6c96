using Microsoft.AspNet.Identity.EntityFramework;
using System.Web;

namespace MebelSayt.Identity
{
    /// <summary>
    /// Stores the Identity tables. It shares the "dataConnection" connection string in web.config
    /// with no other context shown here.
    /// </summary>
    public class IdentityDataContext:IdentityDbContext<ApplicationUser>//Databasenin yaradilmasi ucun lazim olan ozelliklein emeliyyatlari
    {
        public IdentityDataContext()
            :base("dataConnection")
        {
        }
         //base("dataConnection"),--> " " sozi EFnen hansi databaseni yaratmaq --> mehze ise web.configden baglanti adini kecirik.

        //ApplicationUser-->IdentityUserdan yaratdigimiz classdir.
    }
}
