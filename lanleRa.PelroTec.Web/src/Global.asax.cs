/*
 * Written for the build (the app's Global.asax.cs is missing): registers the one route that the
 * controllers imply, {controller}/{action}/{id}, starting at Home/Index. After the forms sign-in
 * cookie is read, the request's user becomes the PelroTecPrincipal that the sign-in stored in the
 * ticket, and the program session of its client is opened (MultiSession.CreateSession does it once).
 */
using System;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Script.Serialization;
using System.Web.Security;
using lanleRa.PelroTec.Engine.Online;
using lanleRa.PelroTec.Engine.Security;
using lanleRa.PelroTec.Web.Engine.Configuration;

namespace lanleRa.PelroTec.Web
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }

        protected void Application_PostAuthenticateRequest(object sender, EventArgs e)
        {
            // read through IIdentity: Mono's FormsIdentity is not the ClaimsIdentity that net48 builds against
            if (Context.User == null || !Context.User.Identity.IsAuthenticated || !(Context.User.Identity is FormsIdentity))
                return;

            var identity = (FormsIdentity)Context.User.Identity;
            var user = new JavaScriptSerializer().Deserialize<PelroTecPrincipalModel>(identity.Ticket.UserData);
            var principal = new PelroTecPrincipal(identity)
            {
                UserId = user.UserId,
                ClientId = user.ClientId,
                FirstName = user.FirstName,
                LastName = user.LastName,
                Email = user.Email,
                IsAdmin = user.IsAdmin,
                AdUser = user.AdUser,
                ExpiryDate = user.ExpiryDate,
                Roles = user.Roles
            };
            Context.User = principal;
            Thread.CurrentPrincipal = principal;

            MultiSession.CreateSession(principal.ClientId, principal.Email);
        }
    }
}
