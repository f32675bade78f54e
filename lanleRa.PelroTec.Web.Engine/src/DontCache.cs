/*
 * Marks a controller or action so its response tells browsers and proxies not to keep or reuse it.
 * Five cache settings are set just before the result runs.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace lanleRa.PelroTec.Web.Engine
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class DontCache : ActionFilterAttribute
    {
        public override void OnResultExecuting(ResultExecutingContext filterContext)
        {
            // The expiry is set a day in the past, so any copy already held counts as stale at
            // once.
            filterContext.HttpContext.Response.Cache.SetExpires(DateTime.UtcNow.AddDays(-1));
            filterContext.HttpContext.Response.Cache.SetValidUntilExpires(false);
            filterContext.HttpContext.Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
            filterContext.HttpContext.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            filterContext.HttpContext.Response.Cache.SetNoStore();

            // The base call runs last, after the headers are set.
            base.OnResultExecuting(filterContext);
        }
    }
}
