/*
 * Renders the MsCrm Index view by convention, with no model or logic.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace lanleRa.PelroTec.Web.Controllers
{
    public class MsCrmController : Controller
    {
        // GET: MsCrm
        public ActionResult Index()
        {
            return View();
        }
    }
}
