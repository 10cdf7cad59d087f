/*
 * At startup, registers the routes of every area, such as Admin.
 */
using System.Web.Mvc;

namespace Program
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
        }
    }
}
