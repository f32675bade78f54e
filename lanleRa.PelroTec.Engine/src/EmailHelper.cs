/*
 * Sends mail over SMTP in two ways: SendEmail reads the server, credentials, port and SSL flag
 * from the setup returned by SessionFactory.GetSetup, while SendTestEmail takes the same settings
 * as arguments and sends a fixed test message between the given addresses. Both build a new
 * SmtpClient for each call and attach credentials only when a user name is given. Any send failure
 * is passed on to the caller.
 */
namespace lanleRa.PelroTec.Engine
{
    using System;
    using System.Net;
    using System.Net.Mail;

    /// <summary>Summary description for EmailHelper.</summary>
    /// <remarks>The EmailHelper adds functions for testing SMTP settings, and sending an Email.</remarks>

    public static class EmailHelper
    {
        #region *** Public Methods ***

        /// <summary>
        /// Returns true once the server accepts the message and never returns false, because every
        /// failure is rethrown to the caller, including a non-numeric port or an unreachable
        /// server.
        /// </summary>
        public static bool SendEmail(MailMessage message)
        {
            // Declared outside the try so the finally block can dispose the client whether or not
            // the send succeeded.
            SmtpClient smtp = null;

            try
            {
                SetupInstance setup = SessionFactory.GetSetup();

                // initiate the new client
                smtp = new SmtpClient(setup.SmtpServer);

                // do we have credentials to add?
                if (setup.SmtpUsername != string.Empty)
                {
                    NetworkCredential networkCredential;

                    // include domain ?
                    if (setup.SmtpDomain != string.Empty)
                        networkCredential = new NetworkCredential(setup.SmtpUsername, setup.SmtpPassword, setup.SmtpDomain);
                    else
                        networkCredential = new NetworkCredential(setup.SmtpUsername, setup.SmtpPassword);

                    // Default credentials are switched off so the server sees the configured
                    // account instead of the current Windows identity.
                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = networkCredential;
                }

                // Port 25 is the SmtpClient default, so only other values are applied; "587" sets
                // Port to 587, while "abc" makes Convert.ToInt32 throw before anything is sent.
                if ((setup.SmtpPort != string.Empty) && (setup.SmtpPort != "25"))
                    smtp.Port = Convert.ToInt32(setup.SmtpPort);

                smtp.EnableSsl = setup.SmtpUseSsl;

                // send the email
                smtp.Send(message);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (smtp != null)
                    smtp.Dispose();
            }
        }

        public static bool SendTestEmail(string server, string user, string pass, string domain, string port, string from, string to, bool useSsl)
        {
            MailMessage message = null;
            SmtpClient smtp = null;

            try
            {
                message = new MailMessage(from, to, "PelroTec Email Test", "Testing SMTP emails from PelroTec");

                // initiate the new client
                smtp = new SmtpClient(server);

                // do we have credentials to add?
                if (user != string.Empty)
                {
                    NetworkCredential networkCredential;

                    // include domain ?
                    if (domain != string.Empty)
                        networkCredential = new NetworkCredential(user, pass, domain);
                    else
                        networkCredential = new NetworkCredential(user, pass);

                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = networkCredential;
                }

                // Unlike SendEmail, this check treats null the same as empty and keeps the default
                // port.
                if (!string.IsNullOrEmpty(port) && (port != "25"))
                    smtp.Port = Convert.ToInt32(port);

                smtp.EnableSsl = useSsl;

                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;

                // send the email
                smtp.Send(message);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (smtp != null)
                    smtp.Dispose();
                if (message != null)
                    message.Dispose();
            }
        }

        public static void DisposeSmtpServer()
        {
        }

        #endregion
    }
}
