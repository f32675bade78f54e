/*
 * Written for the build: the sign-in that web.config's forms login URL names, and the two actions
 * that CheckUser sends users to (ChangePassword, SignOut). The sign-in checks the program's own
 * users: an active, unlocked User row with this email and password (UserHelper.ValidateUser); a
 * refused sign-in, and one with an empty field, gets the management UI login's message; a password
 * change refuses an empty field as the password screen (FormPassword) does. The forms ticket
 * carries the user as a PelroTecPrincipalModel, which Global.asax makes the request's
 * PelroTecPrincipal. The web app opens the program session of the empty client id (the connection
 * string in web.config).
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Web.Security;
using SessionFactory = lanleRa.PelroTec.Engine.SessionFactory;
using lanleRa.PelroTec.Engine.Online;
using lanleRa.PelroTec.Engine.Security;
using lanleRa.PelroTec.Web.Engine.DataHelpers;

namespace lanleRa.PelroTec.Web.Controllers
{
    public class AccountController : Controller
    {
        [HttpGet]
        public ActionResult SignIn(string returnUrl)
        {
            ViewBag.ReturnUrl = returnUrl;
            return View();
        }

        [HttpPost]
        public ActionResult SignIn(string email, string password, string returnUrl)
        {
            // an empty email and password would match the first login's user, who has neither
            var user = string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password) ? null
                : UserHelper.ValidateUser(ConfigurationManager.AppSettings["ConnectionString"], email, password);
            if (user == null)
            {
                ViewBag.ReturnUrl = returnUrl;
                ViewBag.Error = "Your login failed. Please contact your system administrator.";
                return View();
            }

            var principal = new PelroTecPrincipalModel
            {
                UserId = user.Id,
                ClientId = Guid.Empty,
                FirstName = user.FirstName,
                LastName = user.LastName,
                Email = user.Email,
                IsAdmin = user.IsAdmin,
                AdUser = user.AdUser,
                Roles = new string[0]
            };
            var cookie = FormsAuthentication.GetAuthCookie(user.Email, false);
            var ticket = FormsAuthentication.Decrypt(cookie.Value);
            cookie.Value = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(ticket.Version, ticket.Name, ticket.IssueDate,
                ticket.Expiration, ticket.IsPersistent, new JavaScriptSerializer().Serialize(principal)));
            Response.Cookies.Add(cookie);

            if (Url.IsLocalUrl(returnUrl))
                return Redirect(returnUrl);
            return RedirectToAction("Index", "Home");
        }

        [Authorize]
        [HttpGet]
        public ActionResult ChangePassword()
        {
            return View();
        }

        [Authorize]
        [HttpPost]
        public ActionResult ChangePassword(string current, string update)
        {
            string error;
            if (string.IsNullOrEmpty(current) || string.IsNullOrEmpty(update))
                error = "you must enter a password.";
            else if (UserHelper.UpdateUserPassword(PelroTecPrincipal.Current.UserId.ToString(), current, update, out error))
                return RedirectToAction("Index", "Home");

            ViewBag.Error = "The password was not changed: " + error;
            return View();
        }

        public ActionResult SignOut()
        {
            // the program session of this user's client ends with the sign-in
            if (PelroTecPrincipal.Current != null)
                SessionFactory.DisposeSession();
            FormsAuthentication.SignOut();
            return RedirectToAction("SignIn");
        }
    }
}
