/*
 * Holds the details of one HTTP request as settable properties: address, method, content type and
 * length, accepted types, user agent and headers.
 */
using System;
using System.Net;
using System.Security.Principal;

namespace lanleRa.PelroTec.Wcf.Library.Net.Http
{
    public class RequestInformation
    {
        public Uri Uri { get; set; }
        public string Method { get; set; }
        public string ContentType { get; set; }
        public long ContentLength { get; set; }
        public string Accept { get; set; }
        public string UserAgent { get; set; }
        public WebHeaderCollection Headers { get; set; }
    }
}
