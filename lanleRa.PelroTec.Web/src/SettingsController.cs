/*
 * Lets the signed-in user view and edit their profile, change their password, and upload or remove
 * an avatar image. Avatars live under ~/images/avatars as one file named by the user id, with an
 * extension chosen from the upload's content type. Both image actions first delete every file for
 * that id whatever its extension, so at most one avatar per user remains.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using lanleRa.PelroTec.Web.Engine.DataHelpers;
using lanleRa.PelroTec.Web.Engine;
using lanleRa.PelroTec.Web.Engine.Models;
using lanleRa.PelroTec.Web.Engine.WebHelpers;
using System.Web.Hosting;
using System.IO;

namespace lanleRa.PelroTec.Web.Controllers
{
    [Authorize]
    public class SettingsController : BaseController
    {
        [HttpGet]
        [CheckUser]
        public ActionResult Index()
        {
            return View(UserHelper.GetCurrent());
        }

        [HttpPost]
        public ActionResult UpdatePassword(string id, string current, string update)
        {
            string errorMessage;
            // The && short-circuits, so the update runs only after the current password validates.
            // The error message is discarded and the client receives only true or false.
            return Json(UserHelper.ValidateUserPassword(id, current) && UserHelper.UpdateUserPassword(id, current, update, out errorMessage));
        }

        [HttpPost]
        [CheckUser]
        public ActionResult Index([Bind(Include = "Id, Email, FirstName, LastName")] UserModel model)
        {
            UserHelper.UpdateUser(model);
            return View(UserHelper.GetCurrent());
        }

        [HttpPost]
        public ActionResult LoadImage(HttpPostedFileBase file)
        {
            string path = HostingEnvironment.MapPath("~/images/avatars/") + CurrentUser.UserId.ToString();
            string pType = file.ContentType;

            // The content type picks the extension. Any other type returns 400 before any existing
            // file is touched. For user id 42 and image/png the path ends in 42.png.
            switch (pType)
            {
                case "image/jpeg":
                    path = path + ".jpg";
                    break;
                case "image/png":
                    path = path + ".png";
                    break;
                case "image/gif":
                    path = path + ".gif";
                    break;
                default:
                    return new HttpStatusCodeResult(400);
            }

            DirectoryInfo di = new DirectoryInfo(HostingEnvironment.MapPath("~/images/avatars"));

            // The pattern "42.*" matches 42.jpg, 42.png and 42.gif but not 420.png, so only this
            // user's files are removed.
            FileInfo[] tbd = di.GetFiles(string.Format("{0}.*", CurrentUser.UserId));

            foreach (FileInfo fi in tbd)
            {
                fi.Delete();
            }

            using (FileStream fileStream = System.IO.File.Create(path))
            {
                file.InputStream.CopyTo(fileStream);
            }

            

            return Json("xx");
        }

        [HttpPost]
        public ActionResult ClearUserImage()
        {
            DirectoryInfo di = new DirectoryInfo(HostingEnvironment.MapPath("~/images/avatars"));

            FileInfo[] tbd = di.GetFiles(string.Format("{0}.*", CurrentUser.UserId));

            foreach (FileInfo fi in tbd)
            {
                fi.Delete();
            }

            return Json("xx");
        }
    }
}
