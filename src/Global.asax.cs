using System.Web;
using System.Web.Security;
using System.Web.Mvc;
using System.Web.Routing;
using System.Data.Entity;
using MebelSayt.Entity;
using MebelSayt.Identity;

namespace MebelSayt
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801
    public class MvcApplication : System.Web.HttpApplication
    {
        /// <summary>
        /// Runs once per application start, before any request is handled.
        /// </summary>
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RouteConfig.RegisterRoutes(RouteTable.Routes);

            // Each initializer is registered for its own context type, so the second call does not
            // replace the first. Each one runs on the first use of its context, not here.
            Database.SetInitializer(new DataInitializer()); //DataContextde mutleq Databasenin yaradilmasi ucun
            Database.SetInitializer(new IdentityInitializer()); //IdentityDataContextde mutleq Databasenin yaradilmasi ucun
        }
    }
}
