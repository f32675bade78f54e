/*
 * Renders the SalesForce Index view by naming convention, passing no model or data.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace lanleRa.PelroTec.Web.Controllers
{
    public class SalesForceController : Controller
    {
        // GET: SalesForce
        public ActionResult Index()
        {
            return View();
        }
    }
}
