using System.Web.Mvc;

namespace Program.Areas.Admin.Controllers
{
    public class TicketsAdminController : Controller
    {
        public ActionResult Dashboard()
        {
            return View();
        }
    }
}
