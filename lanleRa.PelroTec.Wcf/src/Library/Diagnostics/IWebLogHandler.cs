/*
 * Reports an exception together with the request information it occurred under.
 */
using System;
using lanleRa.PelroTec.Wcf.Library.Net.Http;

namespace lanleRa.PelroTec.Wcf.Library.Diagnostics
{
    public interface IWebLogHandler
    {
        void Write(Exception exception, RequestInformation information);
    }
}
