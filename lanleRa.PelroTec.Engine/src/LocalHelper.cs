/*
 * Pulls rows from a local web service in pages and turns them into a DataTable, and posts a JSON
 * body to a service. Every request is an HTTP POST with explicit network credentials.
 * SetRequestContent writes the JSON as a UTF-8 body, and JavaScriptSerializer reads each
 * response. GetDataFromLocal and GetPreviewFromLocal build each page URL by formatting method with
 * {0} as the page step and {1} as take. They keep requesting until a response reports Complete,
 * then hand the collected dictionaries to GetTableFromLocal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using lanleRa.PelroTec.Engine.Online.Response;

namespace lanleRa.PelroTec.Engine
{
    public static class LocalHelper
    {
        /// <summary>
        /// Fetches every page: the first request uses the given step and each later one uses the
        /// next step, until Complete is true. For example, step 0 and take 100 post pages 0, 1, 2
        /// and so on. Returns true only when no error text was collected; table holds the rows, or
        /// only the columns when isGetSchema is true.
        /// </summary>
        public static bool GetDataFromLocal(string method, string sourceJson, string user, string pass, string domain, int step, int take, out string error, out DataTable table, bool isGetSchema)
        {
            StringBuilder errorString = new StringBuilder();
            List<Dictionary<string, object>> nodeList = new List<Dictionary<string, object>>();
            // The first request is built inline; later pages go through CreateRequest, which sets
            // the same method, credentials and body.
            var request = WebRequest.Create(string.Format(method, step, take)) as HttpWebRequest;
            request.Method = "POST";
            request.UseDefaultCredentials = false;
            request.Credentials = new NetworkCredential(user, pass, domain);
            SetRequestContent(request, sourceJson);
            var responseContent = GetDataResponseContent(request);
            foreach (var item in responseContent.Data)
            {
                nodeList.Add(item);
            }
            if (!string.IsNullOrEmpty(responseContent.Errors))
            {
                errorString.AppendLine(responseContent.Errors);
            }
            // Advance before looping so the next request asks for the page after the one just
            // read.
            step = step + 1;
            while (!responseContent.Complete)
            {
                responseContent = GetDataResponseContent(CreateRequest(string.Format(method, step, take), sourceJson, user, pass, domain));
                foreach (var item in responseContent.Data)
                {
                    nodeList.Add(item);
                }
                if (!string.IsNullOrEmpty(responseContent.Errors))
                {
                    errorString.AppendLine(responseContent.Errors);
                }
                step = step + 1;
            }
            table = GetTableFromLocal(nodeList, isGetSchema);
            error = errorString.ToString();
            return error == string.Empty;
        }

        /// <summary>
        /// Posts destinationJson once to the method URL as given, with no step or take formatting,
        /// and returns the Args of the deserialized DestinationResponse.
        /// </summary>
        public static SendEventArgs SendDataToLocal(string method, string destinationJson, string user, string pass, string domain)
        {
            var request = WebRequest.Create(method) as HttpWebRequest;
            request.Method = "POST";
            request.Credentials = new NetworkCredential(user, pass, domain);
            SetRequestContent(request, destinationJson);
            var responseContent = GetDestinationResponseContent(request);
            return responseContent.Args;
        }

        /// <summary>
        /// Caps the result at previewCount rows only when the first page already has that many;
        /// otherwise it pages on like GetDataFromLocal and keeps every row. Example: with
        /// previewCount 50, a first page of 80 rows is cut to 50, while a first page of 20 rows
        /// leads to fetching the later pages.
        /// </summary>
        public static bool GetPreviewFromLocal(string method, string sourceJson, string user, string pass, string domain, int step, int take, int previewCount, out string error, out DataTable table, bool isGetSchema)
        {
            StringBuilder errorString = new StringBuilder();
            List<Dictionary<string, object>> nodeList = new List<Dictionary<string, object>>();
            var request = WebRequest.Create(string.Format(method, step, take)) as HttpWebRequest;
            request.Method = "POST";
            request.UseDefaultCredentials = false;
            request.Credentials = new NetworkCredential(user, pass, domain);
            SetRequestContent(request, sourceJson);
            var responseContent = GetDataResponseContent(request);
            if (responseContent.Data.Count < previewCount)
            {
                foreach (var item in responseContent.Data)
                {
                    nodeList.Add(item);
                }
                if (!string.IsNullOrEmpty(responseContent.Errors))
                {
                    errorString.AppendLine(responseContent.Errors);
                }
                step = step + 1;
                while (!responseContent.Complete)
                {
                    responseContent = GetDataResponseContent(CreateRequest(string.Format(method, step, take), sourceJson, user, pass, domain));
                    foreach (var item in responseContent.Data)
                    {
                        nodeList.Add(item);
                    }
                    if (!string.IsNullOrEmpty(responseContent.Errors))
                    {
                        errorString.AppendLine(responseContent.Errors);
                    }
                    step = step + 1;
                }
            }
            else
            {
                // Rows are dropped from the end so the first previewCount rows remain; 80 rows
                // with previewCount 50 loses the last 30.
                while (responseContent.Data.Count > previewCount)
                {
                    responseContent.Data.RemoveAt(responseContent.Data.Count - 1);
                }
                if (!string.IsNullOrEmpty(responseContent.Errors))
                {
                    errorString.AppendLine(responseContent.Errors);
                }
            }
            // nodeList is still empty after the trimming branch, so the trimmed first page is used
            // instead.
            if (nodeList.Count == 0)
            {
                nodeList = responseContent.Data;
            }
            table = GetTableFromLocal(nodeList, false);
            error = errorString.ToString();
            return error == string.Empty;
        }

        /// <summary>
        /// Columns come from the keys of data[0], and an empty list gives an empty table;
        /// every row may use only keys the first row has, or the row indexer throws. Columns are
        /// added by name only, so they are string columns, and each value is stored under its key.
        /// </summary>
        private static DataTable GetTableFromLocal(List<Dictionary<string, object>> data, bool isGetSchema)
        {
            var dt = new DataTable("Data");
            if (data.Count == 0)
            {
                return dt;
            }
            foreach (var item in data[0].Keys)
            {
                // DataColumnCollection.Contains ignores case, so keys differing only in case map
                // to one column instead of throwing a duplicate-name error.
                if (!dt.Columns.Contains(item))
                {
                    dt.Columns.Add(item);
                }
            }

            // Schema-only callers get the columns with no rows.
            if (isGetSchema)
            {
                return dt;
            }

            foreach (var dictionary in data)
            {
                var row = dt.NewRow();
                foreach (var keyValuePair in dictionary)
                {
                    row[keyValuePair.Key] = keyValuePair.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// Builds the POST used for the second and later pages; the JSON body has already been
        /// written to the request stream when this returns.
        /// </summary>
        public static HttpWebRequest CreateRequest(string method, string json, string user, string pass, string domain)
        {
            var request = WebRequest.Create(method) as HttpWebRequest;
            request.Method = "POST";
            request.UseDefaultCredentials = false;
            request.Credentials = new NetworkCredential(user, pass, domain);
            SetRequestContent(request, json);
            return request;
        }

        /// <summary>
        /// Blocks on GetResponse, reads the whole body as text and maps its JSON onto
        /// DataSourceResponse. GetResponse throws WebException for an error status, so a failed
        /// page surfaces as an exception rather than as Errors text.
        /// </summary>
        public static DataSourceResponse GetDataResponseContent(HttpWebRequest request)
        {
            using (var response = request.GetResponse())
            using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
            {
                string responseContent = reader.ReadToEnd();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                return serializer.Deserialize<DataSourceResponse>(responseContent);
            }
        }

        /// <summary>
        /// Same read-and-deserialize pattern as GetDataResponseContent, mapped onto
        /// DestinationResponse.
        /// </summary>
        private static DestinationResponse GetDestinationResponseContent(HttpWebRequest request)
        {
            using (var response = request.GetResponse())
            using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
            {
                var responseContent = reader.ReadToEnd();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                return serializer.Deserialize<DestinationResponse>(responseContent);
            }
        }

        /// <summary>
        /// An empty json sends a zero-length POST with no content type. Otherwise ContentLength is
        /// set from the encoded byte count before GetRequestStream is called, as HttpWebRequest
        /// requires. UTF8Encoding may yield several bytes per character.
        /// </summary>
        private static void SetRequestContent(HttpWebRequest request, string json)
        {
            if (json.Length == 0)
            {
                request.ContentLength = 0;
                return;
            }
            request.ContentType = "application/json";
            UTF8Encoding utf8 = new UTF8Encoding(false);
            byte[] postBytes = utf8.GetBytes(json);
            request.ContentLength = postBytes.Length;
            System.IO.Stream requestStream = request.GetRequestStream();
            requestStream.Write(postBytes, 0, postBytes.Length);
            requestStream.Close();
        }
    }
}
