/*
 * Renders the Xero Index view by convention, with no model or logic.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace lanleRa.PelroTec.Web.Controllers
{
    public class XeroController : Controller
    {
        // GET: Xero
        public ActionResult Index()
        {
            return View();
        }
    }
}
