using System;
using System.Web.Mvc;
using lanleRa.PelroTec.Engine;
using System.Web.Routing;

namespace lanleRa.PelroTec.Web.Engine.WebHelpers
{
    public class CheckUser : ActionFilterAttribute
    {
        /// <summary>
        /// Redirects users who must change their password or are no longer active
        /// </summary>
        /// <param name="filterContext"></param>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // With no setup or no user, the filter leaves the request alone.
            if (SessionFactory.GetSetup() != null && SessionFactory.GetSetup().User != null)
            {
                if(SessionFactory.GetSetup().User.ChangePassAtLogon == true)
                {
                    object controller;
                    object action;
                    filterContext.RouteData.Values.TryGetValue("controller", out controller);
                    filterContext.RouteData.Values.TryGetValue("action", out action);
                    // The controller and action names are compared case-insensitively. The
                    // ChangePassword action itself is let through, so the redirect cannot loop
                    // onto itself.
                    if (controller == null || controller.ToString().ToLower() != "account" || action == null || action.ToString().ToLower() != "changepassword")
                    {
                        filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary(new { action = "ChangePassword", controller = "Account" }));
                    }
                }
                
                // This check runs second and replaces any password redirect. An inactive user goes
                // to SignOut even when a password change is pending.
                if(SessionFactory.GetSetup().User.IsActive == false)
                {
                    filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary(new { action = "SignOut", controller = "Account" }));
                }
            }

            // The base call runs whether or not a redirect Result was set.
            base.OnActionExecuting(filterContext);
        }
    }
}
