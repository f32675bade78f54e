/*
 * ASP.NET module that screens each request's client address when the request begins, against one
 * IPFilter shared by every module instance and built once on first use from the filter named in
 * the module configuration. A Deny result ends the request with status 401 and a short HTML body;
 * any other result lets it continue.
 */
using System;
using System.Net;
using System.Web;
using lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{
    public class IPFilterModule : IHttpModule
    {
        #region Instance

        private static ThreadSafeSingleton<IPFilter> _filter =
            new ThreadSafeSingleton<IPFilter>(new Func<IPFilter>(Create));

        #endregion

        #region IHttpModule Members

        protected static IPFilter Filter
        {
            get { return _filter.Value; }
        }

        public void Init(HttpApplication context)
        {
            context.BeginRequest += context_BeginRequest;
        }

        private void context_BeginRequest(object sender, EventArgs e)
        {
            HttpContext httpContext = (sender as HttpApplication).Context;
            // If IPAddress.Parse cannot read the address string, it throws, so the request fails
            // rather than being filtered.
            IPAddress ipAddress = IPAddress.Parse(httpContext.Request.UserHostAddress);

            if (Filter.CheckAddress(ipAddress) == IPFilterType.Deny)
            {
                httpContext.Response.StatusCode = 401;
                httpContext.Response.Output.Write("<html><body>Access Denied<body></html>");
                httpContext.Response.End();
            }
        }

        public void Dispose()
        {
        }

        public static IPFilter Create()
        {
            return FilterFactory.Create(
                IPFilterConfiguration.Default.Filters[IPFilterConfiguration.Default.HttpModuleConfig.FilterName]);
        }

        #endregion
    }
}
