/*
 * Registers a site name and its registration key with a remote registration web service. Process
 * takes no arguments and returns nothing, so it fits a ThreadStart delegate and can run on its own
 * thread.
 */
using System;
using System.Diagnostics;
using System.Net;

namespace lanleRa.PelroTec.Engine
{
    public class lanleRaWebThread
    {
        string _sitenName;
        string _regKey;
        public lanleRaWebThread(string sitenName, string regKey)
        {
            _sitenName = sitenName;
            _regKey = regKey;
        }
        /// <summary>
        /// registers the site name with the web service
        /// </summary>
        public void Process()
        {
            // Every failure, including an unreachable service, is swallowed, so Process never
            // throws and the caller gets no sign of whether registration worked.
            try
            {
                // Uses the default credentials of the current process identity. With
                // PreAuthenticate off they go out only after the server challenges the request.
                ICredentials credentials = CredentialCache.DefaultCredentials;
                lanleRaWeb.lanleRaWebService lanleRaQueue = new lanleRaWeb.lanleRaWebService();
                lanleRaQueue.PreAuthenticate = false;
                lanleRaQueue.Url = "http://www.registration.example/__test/registration.asmx";
                lanleRaQueue.Credentials = credentials;
                
                lanleRaQueue.SiteNameRegistration(_sitenName, "PelroTec", _regKey);
            }
            catch(Exception)
            {
            }
        }
    }
}
