/*
 * Serves JSON to signed-in users only, because Authorize is set on the class: the user's profile
 * with messages, per-form option values to load and save, recent logins, and statistics gauges.
 * Each action hands its input to a static helper (SystemHelper, UserHelper or StatisticsHelper)
 * and serializes what comes back. CurrentUser is inherited, and the controller keeps no state
 * between requests.
 */
using lanleRa.PelroTec.Web.Engine;
using lanleRa.PelroTec.Web.Engine.DataHelpers;
using lanleRa.PelroTec.Web.Engine.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace lanleRa.PelroTec.Web.Controllers
{
    [Authorize]
    public class SystemController : BaseController
    {
        /// <summary>
        /// Return a user model for the currently-logged-in user with the user's
        /// first name, last name, and email address.
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCurrentUser()
        {
            // Name and email are copied from CurrentUser, while the two message lists come from
            // separate helper calls that both receive 5.
            var user = new UserModel()
            {
                FirstName = CurrentUser.FirstName,
                LastName = CurrentUser.LastName,
                Email = CurrentUser.Email,
                SystemMessages = SystemHelper.GetSystemMessages(5),
                UserMessages = UserHelper.GetUserMessages(5)
            };

            // AllowGet is required because this action has no HttpPost attribute, and MVC's Json
            // throws on GET requests unless told otherwise.
            return Json(user, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Retrieve form settings
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GetFormSettings(string form)
        {
            // The form name is passed unchanged; as a POST-only action, the default DenyGet Json
            // behaviour is enough.
            return Json(UserHelper.GetFormOptionModelByName(form));
        }

        /// <summary>
        /// Update form settings
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UpdateFormSettings(string objs)
        {
            // objs must be a JSON object such as
            // {"form":"F","objs":[{"Identifier":"a","SelectedValue":1}]}; malformed text or a
            // top-level array makes JObject.Parse throw, and dynamic access means a missing member
            // fails only at run time.
            dynamic msg = JObject.Parse(objs);
            List<KeyValuePair<string, object>> options = new List<KeyValuePair<string, object>>();

            // Each element becomes one pair in array order, and .Value unwraps the JValue; a
            // repeated Identifier yields two pairs, since a list is built rather than a
            // dictionary.
            foreach (var obj in msg.objs)
            {
                options.Add(new KeyValuePair<string, object>(obj.Identifier.Value, obj.SelectedValue.Value));
            }

            UserHelper.UpdateFormOptionModelByName(msg.form.Value, options);

            // "ok" is returned only after the update call completes; any exception thrown on the
            // way propagates instead.
            return Json("ok");
        }

        /// <summary>
        /// Get the recent login history for a the current logged-in veiwer
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GetRecentLogins(int cnt)
        {
            // cnt is an int, so a missing or non-numeric value fails model binding before the
            // helper is reached.
            return Json(UserHelper.GetRecentLogins(cnt));
        }

        /// <summary>
        /// Acknowledge a request to hide a particular User Message
        /// </summary>
        /// <param name="id">The id of the user message</param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult HideUserMessage(string id)
        {
            return Json("ok");
        }

        /// <summary>
        /// Acknowledge a request to show a particular User Message
        /// </summary>
        /// <param name="id">The id of the user message</param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ShowUserMessage(string id)
        {
            return Json("ok");
        }

        /// <summary>
        /// Get the gauges to be displayed on the Statistics home page
        /// </summary>
        /// <param name="type">The Gauge Type we are retrieving</param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GetStatsGauges(string type)
        {
            return Json(StatisticsHelper.GetGauges(type));
        }
    }
}
