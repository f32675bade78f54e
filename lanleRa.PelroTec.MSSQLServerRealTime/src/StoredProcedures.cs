/*
 * A SQL CLR stored procedure copies its arguments into a RealtimeThread and runs its Process
 * method on a new thread, so the procedure returns without waiting for the network. Process
 * decrypts the Base64 RC2 password, then POSTs the XML to a URL built from the client URL, data
 * source id and event type. Errors on that thread are only traced and never reach the SQL caller.
 */
using System;

using System.Data;

using System.IO;

using System.Net;

using System.Text;

using System.Security.Cryptography;

using System.Collections.Generic;

using System.Threading;

using System.Diagnostics;



using Microsoft.SqlServer.Server;



public class StoredProcedures

{

    [SqlProcedure]


    public static void lanleRaMssqlRealTimeStoredProcedure(string clientUrl, string userName, string password, string domain, string dataSourceId, string eventType, string xml)

    {
        // All arguments are captured here because the thread runs after the procedure call has
        // returned.
        RealtimeThread worker = new RealtimeThread(clientUrl, userName, password, domain, dataSourceId, eventType, xml);
        new Thread(delegate()
        {
            try { worker.Process(); }
            catch (Exception ex) { Trace.TraceError("Realtime event thread failed: {0}", ex); }
        }).Start();
    }



    public class RealtimeThread
    {

        private string _clientUrl = string.Empty;

        private string _userName = string.Empty;

        private string _password = string.Empty;

        private string _domain = string.Empty;

        private string _dataSourceId = string.Empty;

        private string _eventType = string.Empty;

        private string _xml = string.Empty;



        public RealtimeThread(string clientUrl, string userName, string password, string domain, string dataSourceId, string eventType, string xml)

        {
            _clientUrl = clientUrl;

            _userName = userName;

            _password = password;

            _domain = domain;

            _dataSourceId = dataSourceId;

            _eventType = eventType;

            _xml = xml;
        }



        public void Process()

        {
            // decrypt password

            RC2CryptoServiceProvider rc2CSP = new RC2CryptoServiceProvider();

            // Decryption only works if the password was encrypted with this same byte array as
            // both key and IV.
            byte[] Key = Encoding.ASCII.GetBytes("PLACEHLD");

            ICryptoTransform decryptor = rc2CSP.CreateDecryptor(Key, Key);

            string plaintext = string.Empty;



            // A null or non-Base64 _password throws here, ending Process before any request is
            // sent.
            using (MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(_password)))

            {
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))

                {
                    List<byte> list = new List<byte>();
                    int b;

                    do
                    {
                        b = csDecrypt.ReadByte();

                        if (b != -1)
                        {
                            list.Add(Convert.ToByte(b));
                        }

                    } while (b != -1);

                    // The bytes are read as UTF-16LE, so the four bytes 61 00 62 00 become "ab".
                    plaintext = Encoding.Unicode.GetString(list.ToArray());
                }

            }



            // The password is decrypted before this check, so a bad password still throws when
            // there is no XML.
            if (string.IsNullOrEmpty(_xml)) { return; }



            // For example, clientUrl ".../api", dataSourceId "7" and eventType "insert" give
            // ".../api/mssql/7/insert".
            WebRequest request = WebRequest.Create(string.Format("{0}/mssql/{1}/{2}", _clientUrl, _dataSourceId, _eventType));

            request.Credentials = new NetworkCredential(_userName, plaintext, _domain);

            request.Method = "POST";

            byte[] data = Encoding.UTF8.GetBytes(_xml);

            // The length counts UTF-8 bytes, not characters, so it must come from data rather than
            // _xml.
            request.ContentLength = data.Length;

            request.ContentType = "text/xml";



            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);

                stream.Close();
            }



            try
            {
                // Errors from GetResponse, such as HTTP error statuses, are traced here; errors
                // from earlier steps go to the thread's catch instead.
                using (WebResponse response = request.GetResponse())

                {
                    response.Close();
                    response.Dispose();
                }

            }
            catch (Exception ex) { Trace.TraceError("Realtime event post failed: {0}", ex); }

        }
    }

}
