/*
 * Written for the build (the app's Global.asax.cs is missing): registers the one route that the
 * controllers imply, {controller}/{action}/{id}, starting at Home/Index.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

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
    }
}
