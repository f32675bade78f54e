/*
 * Renders the trace and debug log pages under the "history" menu, and returns a trace log looked
 * up by id and run number through LogsHelper as JSON.
 */
using System;
using System.Web;
using System.Web.Mvc;
using lanleRa.PelroTec.Web.Engine;
using lanleRa.PelroTec.Web.Engine.WebHelpers;

namespace lanleRa.PelroTec.Web.Controllers
{
    [Authorize]
    public class LogsController : Controller
    {
        [CheckUser]
        public ActionResult TraceLog()
        {
            ViewBag.menuLink = "history";

            return View();
        }

        [CheckUser]
        public ActionResult DebugLog()
        {
            ViewBag.menuLink = "history";

            return View();
        }

        public ActionResult GetTraceLog(String id, String runNumber)
        {
            // AllowGet lets GET requests receive this JSON, which MVC's JsonResult otherwise
            // refuses.
            return Json(LogsHelper.GetTraceLog(id, runNumber),JsonRequestBehavior.AllowGet); 
        }
    }
}
