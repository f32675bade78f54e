/*
 * Opens a database session for a client once. Calls for the same client id wait until it exists.
 * For the empty id it uses the default connection string. For any other id it logs on a configured
 * Windows account and runs the setup under that account. It then registers connectors, a session
 * factory and the setup in a shared container keyed by client id. Afterwards it ends the
 * impersonation and records the user's login.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Web;
using lanleRa.PelroTec.Engine;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;
using lanleRa.PelroTec.Web.Engine.DataHelpers;

namespace lanleRa.PelroTec.Web.Engine.Configuration
{
    public class MultiSession
    {
        /// <summary>
        /// Client ids whose sessions are being built right now. The list is shared by every
        /// request, so it is only read or changed under a lock on itself, and each path out of
        /// CreateSession removes the id again.
        /// </summary>
        private static IList<Guid> _creating = new List<Guid>();

        /// <summary>
        /// The Windows logon call. On success it writes a token for the account into phToken.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(string pszUsername, string pszDomain, string pszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        public static void CreateSession(Guid clientId, string email)
        {
            if (SessionFactory.Exists(clientId)) return;

            lock (_creating)
            {
                // Polls every 100 ms while another call builds the same client's session; the wait
                // lets go of the lock, so that call can remove its id.
                while (_creating.Contains(clientId))
                    Monitor.Wait(_creating, 100);

                // Checked again because the call we waited on may have finished the session.
                if (SessionFactory.Exists(clientId)) return;

                _creating.Add(clientId);
            }

            WindowsImpersonationContext context = null;
            try
            {
                //Create session for remote client
                string conn = string.Empty;
                string path = ConfigurationManager.AppSettings.GetValues("ConnectorPath").First();
                var installpath = ConfigurationManager.AppSettings.GetValues("InstallPath").First();

                // The empty client id uses the plain appSettings connection string and skips
                // impersonation.
                if (clientId == Guid.Empty)
                    conn = ConfigurationManager.AppSettings.GetValues("ConnectionString").First();
                else
                {
                    // The instance named "PelroTec" is always used, whatever the client id is.
                    var instanceData = ((PelroTecInstanceSection)ConfigurationManager.GetSection("PelroTecInstanceSection")).InstanceItems
                        .Cast<InstanceElement>()
                        .Select(instance => instance)
                        .ToList<InstanceElement>()
                        .Cast<InstanceElement>()
                        .First(t => t.Name == "PelroTec");

                    conn = instanceData.ConnectionString;

                    IntPtr userToken = IntPtr.Zero;
                    if (LogonUser(instanceData.ImpersonateUsername, instanceData.ImpersonateDomain, instanceData.ImpersonatePassword, 2, 0, ref userToken) == false)
                    {
                        throw new Exception("Invalid impersonation user");
                    }

                    // The token is stored under the client id, and GetImpersonateUser below reads it
                    // back.
                    SessionFactoryContainer.Current.AddImpersonators(clientId, userToken);
                }

                // Everything from here until Undo runs as the impersonated account. The recorded user
                // session name is therefore that account's name.
                if (SessionFactory.GetImpersonateUser(clientId) != IntPtr.Zero)
                    context = WindowsIdentity.Impersonate(SessionFactory.GetImpersonateUser(clientId));

                SessionFactoryContainer.Current.AddUserSession(clientId, WindowsIdentity.GetCurrent().Name);
            
                EventLogHelper.Initialise();

                // These three checks run after impersonation has started.
                if (string.IsNullOrEmpty(conn))
                {
                    EventLogHelper.Entry("PelroTec Webservice : The connection string is missing from the web.config", System.Diagnostics.EventLogEntryType.Error, clientId);
                    throw new Exception("PelroTec Webservice : The connection string is missing from the web.config");
                }
                if (string.IsNullOrEmpty(path))
                {
                    EventLogHelper.Entry("PelroTec Webservice : The connection path is missing from the web.config", System.Diagnostics.EventLogEntryType.Error);
                    throw new Exception("PelroTec Webservice : The connection path is missing from the web.config");
                }
                if (string.IsNullOrEmpty(installpath))
                {
                    EventLogHelper.Entry("PelroTec Webservice : The installation path is missing from the web.config", System.Diagnostics.EventLogEntryType.Error);
                    throw new Exception("PelroTec Webservice : The installation path is missing from the web.config");
                }
                var session = new WebSession(clientId) { Connection = conn, ConnectorPath = path, CommonUi = UiType.Web };
            
                try
                {
                    // The order matters here. Connectors come first, then the factory built from the
                    // connection, and only then the setup for the email, which is registered last.
                    Setup.CommonUi = UiType.Web;
                    Setup.SetupInstallPath = installpath;

                    //Add connector factory - meant to merge connectors from all connectors
                    SessionFactoryContainer.Current.AddConnectors(clientId, new ConnectorFactory(session.ConnectorPath));

                    // Building the factory makes one of each mapped entity, and some stamp the current user.
                    Setup.User = new User { Email = email };

                    //create session factory with connection
                    var factory = session.Create();
                    SessionFactoryContainer.Current.Add(clientId, factory);

                    //get setup data - setup memory for session+ current logged in user
                    var setup = new SetupInstance(clientId, session.Connection, session.ConnectorPath);
                    setup.ApplySetup(email);
                    Setup.User = setup.User;

                    // Register storage
                    SessionFactoryContainer.Current.AddSetup(clientId, setup);

                    string url = HttpContext.Current.Request.ToString();

                    foreach (var b in SessionFactory.GetConnectors().LoadConnectors(true))
                        b.Save();
                }
                catch (Exception ex)
                {
                    // The outer and inner messages are joined into one event-log entry, for example
                    // "Login failed : Timeout".
                    string error = ex.Message;
                    if( ex.InnerException != null)
                        error += " : " + ex.InnerException.Message;
               
                    EventLogHelper.Entry(error, System.Diagnostics.EventLogEntryType.Error, clientId);
                    // The finally below ends impersonation and clears the mark, so later calls for
                    // this client can try again.
                    throw ex;
                }

                // Impersonation ends before the login update, so UpdateUserLogin runs under the
                // process's own identity; the context is dropped so the finally does not undo it again.
                if (context != null)
                    context.Undo();
                context = null;

                DataHelpers.UserHelper.UpdateUserLogin();
            }
            finally
            {
                // Impersonation still running when a step throws, such as an empty connection
                // string, connector path or install path in the configuration, is ended here, so
                // the thread does not go on as the impersonated account.
                if (context != null)
                    context.Undo();
                // The mark is cleared on every way out: after the whole session is built and the
                // login recorded, or when any step before that throws, so later calls for this
                // client are not left waiting.
                lock (_creating) _creating.Remove(clientId);
            }
        }
    }
}
