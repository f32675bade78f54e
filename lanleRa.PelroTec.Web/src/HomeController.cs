/*
 * Serves the home, about, contact, notification and message pages, and hands system messages from
 * SystemHelper and user messages from UserHelper either to views or back as JSON. Page actions
 * render views, while the POST actions return helper results as JSON.
 */
using System;
using System.Web;
using System.Web.Mvc;
using lanleRa.PelroTec.Web.Engine.DataHelpers;
using lanleRa.PelroTec.Web.Engine.WebHelpers;
using Kendo.Mvc.UI;

namespace lanleRa.PelroTec.Web.Controllers
{
    /// <summary>
    /// Applies to every action here, so unauthenticated requests are refused before any helper is
    /// called.
    /// </summary>
    [Authorize]
    public class HomeController : BaseController
    {
        [CheckUser]
        public ActionResult Index()
        {
            ViewBag.menuLink = "home";
            return View();
        }

        [CheckUser]
        public ActionResult About()
        {
            ViewBag.Message = "Your app description page.     ";

            return View();
        }

        [CheckUser]
        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.    ";

            return View();
        }


        [HttpGet]
        [CheckUser]
        public ActionResult Notification(String id)
        {
            // The id goes straight to SystemHelper, and whatever it returns, including for an
            // unknown id, becomes the view's model.
            return View(SystemHelper.GetSystemMessageById(id));
        }

        [HttpGet]
        [CheckUser]
        public ActionResult Notifications()
        {
            return View();
        }

        [HttpGet]
        [CheckUser]
        public ActionResult Message(String id)
        {
            return View(UserHelper.GetUserMessageById(id));
        }

        [HttpGet]
        [CheckUser]
        public ActionResult Messages()
        {
            return View();
        }

        [HttpPost]
        public ActionResult DeleteMessage(String id)
        {
            // The helper's result is discarded here and the browser is sent back to Messages;
            // RemoveMessage returns that same result as JSON instead.
            UserHelper.RemoveMessage(id);
            return RedirectToAction("Messages","Home"); 
        }

        [HttpPost]
        public ActionResult RemoveMessage(String id)
        {
            return Json(UserHelper.RemoveMessage(id));
        }

        [HttpPost]
        public ActionResult GetUserMessages()
        {
            return Json(UserHelper.GetUserMessages());
        }

        [HttpPost]
        public ActionResult GetSystemMessages()
        {
            return Json(SystemHelper.GetSystemMessages());
        }


    }
}
