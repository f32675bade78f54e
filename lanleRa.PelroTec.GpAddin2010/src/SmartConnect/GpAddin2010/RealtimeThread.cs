using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.GpAddin2010
{
    /// <summary>
    /// Sends the changed rows of a GP trigger event to the program's service, which runs the maps of
    /// the real-time data source. Process fits a ThreadStart, so the send runs off the GP thread. A
    /// service address ending in "svc" is the REST service ({url}/gp/{id}/{event}/{company}); any
    /// other address is the ASMX service (RunMapMsGpRealTime), as FormRunMap does for a map run.
    /// </summary>
    public class RealtimeThread
    {
        private readonly string _realtimeId;
        private readonly int _operation;
        private readonly string _tableName;
        private readonly DataTable _table;
        private readonly string _url;
        private readonly string _companyId;
        private readonly string _user;
        private readonly string _password;
        private readonly string _domain;

        public RealtimeThread(string realtimeId, int operation, string tableName, DataTable table, string url, string companyId, string user, string password, string domain)
        {
            _realtimeId = realtimeId;
            _operation = operation;
            _tableName = tableName;
            _table = table;
            _url = url;
            _companyId = companyId;
            _user = user;
            _password = password;
            _domain = domain;
        }

        public void Process()
        {
            // Runs on its own thread: an error is logged, never thrown, so GP keeps running.
            try
            {
                var writer = new StringWriter();
                _table.WriteXml(writer);
                string xml = writer.ToString();

                if (_url.ToLower().EndsWith("svc"))
                {
                    var request = WebRequest.Create(string.Format("{0}/gp/{1}/{2}/{3}", _url, _realtimeId, _operation, _companyId));
                    request.Credentials = new NetworkCredential(_user, _password, _domain);
                    request.Method = "POST";
                    request.ContentType = "text/xml";
                    byte[] data = Encoding.UTF8.GetBytes(xml);
                    request.ContentLength = data.Length;
                    using (Stream stream = request.GetRequestStream())
                        stream.Write(data, 0, data.Length);
                    using (var response = request.GetResponse())
                    using (var reader = new StreamReader(response.GetResponseStream()))
                        reader.ReadToEnd();
                }
                else
                {
                    var service = new PelroTec.PelroTec();
                    service.PreAuthenticate = false;
                    service.Url = _url;
                    service.Credentials = new NetworkCredential(_user, _password, _domain);
                    service.RunMapMsGpRealTime(_realtimeId, _tableName, xml, _operation, _companyId);
                }
            }
            catch (Exception ex)
            {
                EventLogHelper.Initialise();
                EventLogHelper.Entry("Error in GP real-time data source " + _realtimeId + " (" + _tableName + ")" + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }
    }
}
