/*
 * Reads tickets from App_Data/Tickets.xml for an admin dashboard. Each request reloads the file
 * through Tickets, which can keep only tickets created in the last given days. Counts groups those
 * tickets by status_id into JSON, while AdminDashboard filters them for a view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Linq;

namespace Program.Areas.Admin.Controllers
{
    public class TicketsAdminController : Controller
    {
        public ActionResult Dashboard()
        {
            return View();
        }

        public ActionResult Dashboardsummary()
        {
            return Counts(null);
        }

        public ActionResult DashboardDet(int days)
        {
            return Counts(days);
        }

        public ActionResult AdminDashboard(int Mode, string Type, int? days)
        {
            // Mode 1 compares Type with status_id, and any other Mode compares it with status.
            return View(Tickets(days).Where(t => (string)t.Attribute(Mode == 1 ? "status_id" : "status") == Type).ToList());
        }

        JsonResult Counts(int? days)
        {
            var rows = Tickets(days).GroupBy(t => (string)t.Attribute("status_id"))
                .Select(g => new { type = (string)g.First().Attribute("status"), count = g.Count(), status_id = g.Key });
            return Json(new[] { rows }, JsonRequestBehavior.AllowGet);
        }

        IEnumerable<XElement> Tickets(int? days)
        {
            // With days 7, tickets created from midnight seven days ago onward are kept.
            return XDocument.Load(Server.MapPath("~/App_Data/Tickets.xml")).Root.Elements()
                .Where(t => days == null || (DateTime)t.Attribute("created") >= DateTime.Today.AddDays(-days.Value));
        }
    }
}
