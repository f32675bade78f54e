/*
 * Sends HTTP requests to an OData service for a connector that supplies the base URL, user name,
 * password and authentication type. Every request is authenticated the same way: Windows
 * authentication sets network credentials, and any other type adds a Basic Authorization header.
 * The response body is read to the end as a string. Failures are rethrown as plain exceptions
 * whose message is the HTTP status description when the server answered, or the chained exception
 * messages otherwise, and the public methods add their own prefix. CallService picks the verb from
 * a numeric request type, while the list-based POST chains header and line requests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
	/// <summary>
	/// Microsoft Dynamics NAV OData connector
	/// Get the request from the PelroTec Engine
	/// and make the Web Request for the different message types
	/// </summary>
	public class HttpWebHelper
	{
		/// <summary>
		/// Source of the service URL, credentials and authentication type; it is read on every
		/// request, so changes to the connector apply to the next call.
		/// </summary>
		private readonly MsNavOdataConnector _connector;

		/// <summary>
		/// Always ends with a slash, so the other methods can append relative paths such as Company
		/// or $metadata directly.
		/// </summary>
		public string Url
		{
			get
			{
				if (!_connector.ServiceUrl.EndsWith("/"))
				{
					return _connector.ServiceUrl + "/";
				}
				return _connector.ServiceUrl;
			}
		}

		/// <summary>
		/// Uses the shared connector exposed by MsNavOdataConnector.Instance.
		/// </summary>
		public HttpWebHelper()
		{
			_connector = MsNavOdataConnector.Instance;
		}

		public HttpWebHelper(MsNavOdataConnector connector)
		{
			_connector = connector;
		}

		/// <summary>
		/// Issues a GET to an absolute URL and returns the body; callers must pass a full URL, not
		/// a path relative to Url.
		/// </summary>
		private string WebRequestGet(string url)
		{
			HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
			request.Method = "GET";
			if (_connector.AuthenticationType == MsNavOdataConnector.DynAuthenticationType.DynNav)
			{
				request.Credentials = new NetworkCredential(_connector.UserName, _connector.Password);
			}
			else
			{
				// Basic credentials are user:password encoded as ISO-8859-1 bytes, then Base64.
				string authInfo = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1")
					.GetBytes(string.Format("{0}:{1}", _connector.UserName, _connector.Password)));
				request.Headers.Add("Authorization", "Basic " + authInfo);
			}

			string result = string.Empty;
			try
			{
				using (WebResponse response = request.GetResponse())
				using (Stream stream = response.GetResponseStream())
				using (StreamReader reader = new StreamReader(stream))
					result = reader.ReadToEnd();
			}
			catch (Exception ex)
			{
				string message = ex.Message;

				// An HTTP error reply replaces the message with its status description; without
				// one, as on a connection failure, the inner exception messages are appended on
				// new lines instead.
				string responseException = GetResponseException(ex);
				if (string.IsNullOrEmpty(responseException))
				{
					for (Exception innerException = ex.InnerException; innerException != null; innerException = innerException.InnerException)
						message += Environment.NewLine + innerException.Message;
				}
				else
					message = responseException;

				// Callers receive only the message text, not the original exception type or status
				// code.
				throw new Exception(message);
			}

			return result;
		}

		/// <summary>
		/// Posts each request in list order and returns the last response body. A request without
		/// Header posts to Url, its Url and the part of TechnicalName after the first dot, and its
		/// response becomes mainResult. A request with Header posts beneath the main record, keyed
		/// by values read from mainResult. For example, TechnicalName Sales.Lines, Header
		/// SalesOrder, HeaderKeys [No] and a main response with No 1001 give Url plus
		/// serviceParam.Url plus /SalesOrder(No='1001')/Lines.
		/// </summary>
		private string WebRequestPost(IList<MsNavOdataWebRequest> requests)
		{
			// We need to manage Header data
			string result = string.Empty;
			string mainResult = string.Empty;
			foreach (MsNavOdataWebRequest serviceParam in requests)
			{
				// IndexOf returns -1 when there is no dot, so the whole TechnicalName is used;
				// Sales.Lines gives Lines.
				string urlSubKey = serviceParam.TechnicalName.Substring(serviceParam.TechnicalName.IndexOf(".") + 1);
				string urlData = string.Empty;

				if (!string.IsNullOrEmpty(serviceParam.Header))
				{
					urlData = string.Format("{0}{1}/{2}", Url, serviceParam.Url, serviceParam.Header);

					string keys = string.Empty;
					// Keys are comma-joined in HeaderKeys order, as in No='1001',Type='Order'.
					foreach (var headerKey in serviceParam.HeaderKeys)
					{
						if (!string.IsNullOrEmpty(keys))
							keys += ",";
						
						// Values come from the most recent headerless response, so a main request
						// must precede its line requests in the list.
						string keyValue = JsonHelper.GetValueFromJson(mainResult, headerKey);
						keys += headerKey + string.Format("='{0}'", keyValue);
					}
					urlData += string.Format("({0})/{1}", keys, urlSubKey);
				}
				else
					urlData = string.Format("{0}{1}/{2}", Url, serviceParam.Url, urlSubKey);

				HttpWebRequest request = WebRequest.Create(urlData) as HttpWebRequest;
				request.Method = "POST";
				request.ContentType = "application/json";
				request.Accept = "application/json";
				if (_connector.AuthenticationType == MsNavOdataConnector.DynAuthenticationType.DynNav)
				{
					request.Credentials = new NetworkCredential(_connector.UserName, _connector.Password );
				}
				else
				{
					string authInfo = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1")
					.GetBytes(string.Format("{0}:{1}", _connector.UserName, _connector.Password)));
					request.Headers.Add("Authorization", "Basic " + authInfo);
				}

				byte[] data = Encoding.UTF8.GetBytes(serviceParam.JsonValue);
				request.ContentLength = data.Length;
				// The body is written before GetResponse sends the request; ContentLength is the
				// UTF-8 byte count, which differs from the string length for non-ASCII text.
				request.GetRequestStream().Write(data, 0, data.Length);
				try
				{
					using (WebResponse response = request.GetResponse())
					using (Stream stream = response.GetResponseStream())
					using (StreamReader reader = new StreamReader(stream))
					{
						result = reader.ReadToEnd();
						// Only headerless responses become the source of key values for later
						// header requests.
						if (string.IsNullOrEmpty(serviceParam.Header))
							mainResult = result;
					}
				}
				catch (Exception ex)
				{
					string message = ex.Message;

					string responseException = GetResponseException(ex);
					if (string.IsNullOrEmpty(responseException))
					{
						for (Exception innerException = ex.InnerException; innerException != null; innerException = innerException.InnerException)
							message += Environment.NewLine + innerException.Message;
					}
					else
						message = responseException;

					// A failure ends the loop; requests already posted are not undone.
					throw new Exception(message);
				}
			}
			return result;
		}

		/// <summary>
		/// Posts one JSON body to a path relative to Url and returns the response body.
		/// </summary>
		private string WebRequestPost( string url, string jsonObject)
		{
			string result;

			HttpWebRequest request = WebRequest.Create(string.Format("{0}{1}", Url, url)) as HttpWebRequest;
			request.Method = "POST";
			request.ContentType = "application/json";
			request.Accept = "application/json";
			if (_connector.AuthenticationType == MsNavOdataConnector.DynAuthenticationType.DynNav)
			{
				request.Credentials = new NetworkCredential(_connector.UserName, _connector.Password);
			}
			else
			{
				string authInfo = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(string.Format("{0}:{1}", _connector.UserName, _connector.Password)));
				request.Headers.Add("Authorization", "Basic " + authInfo);
			}

			byte[] data = Encoding.UTF8.GetBytes(jsonObject);
			request.ContentLength = data.Length;
			request.GetRequestStream().Write(data, 0, data.Length);
			try
			{
				using (WebResponse response = request.GetResponse())
				using (Stream stream = response.GetResponseStream())
				using (StreamReader reader = new StreamReader(stream))
					result = reader.ReadToEnd();
			}
			catch (Exception ex)
			{
				string message = ex.Message;

				string responseException = GetResponseException(ex);
				if (string.IsNullOrEmpty(responseException))
				{
					for (Exception innerException = ex.InnerException; innerException != null; innerException = innerException.InnerException)
						message += Environment.NewLine + innerException.Message;
				}
				else
					message = responseException;

				throw new Exception(message);
			}

			return result;
		}

		/// <summary>
		/// Sends a PATCH with If-Match set to the caller's etag, so the server accepts the change
		/// only if the record still carries that version; the path is relative to Url.
		/// </summary>
		private string WebRequestPatch(string url, string jsonObject, string etag)
		{
			string result;

			HttpWebRequest request = WebRequest.Create(string.Format("{0}{1}", Url, url)) as HttpWebRequest;
			request.Method = "PATCH";
			request.ContentType = "application/json";
			request.Accept = "application/json";
			request.Headers.Add("If-Match", etag);
			if (_connector.AuthenticationType == MsNavOdataConnector.DynAuthenticationType.DynNav)
			{
				request.Credentials = new NetworkCredential(_connector.UserName, _connector.Password);
			}
			else
			{
				string authInfo = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(string.Format("{0}:{1}", _connector.UserName, _connector.Password)));
				request.Headers.Add("Authorization", "Basic " + authInfo);
			}

			byte[] data = Encoding.UTF8.GetBytes(jsonObject);
			request.ContentLength = data.Length;
			request.GetRequestStream().Write(data, 0, data.Length);
			try
			{
				using (WebResponse response = request.GetResponse())
				using (Stream stream = response.GetResponseStream())
				using (StreamReader reader = new StreamReader(stream))
					result = reader.ReadToEnd();
			}
			catch (Exception ex)
			{
				string message = ex.Message;

				string responseException = GetResponseException(ex);
				if (string.IsNullOrEmpty(responseException))
				{
					for (Exception innerException = ex.InnerException; innerException != null; innerException = innerException.InnerException)
						message += Environment.NewLine + innerException.Message;
				}
				else
					message = responseException;

				throw new Exception(message);
			}

			return result;
		}

		/// <summary>
		/// Deletes the resource at an absolute URL; CallService prepends Url before calling it.
		/// </summary>
		private string WebRequestDelete(string url)
		{
			HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
			request.Method = "DELETE";
			if (_connector.AuthenticationType == MsNavOdataConnector.DynAuthenticationType.DynNav)
			{
				request.Credentials = new NetworkCredential(_connector.UserName, _connector.Password);
			}
			else
			{
				string authInfo = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1")
					.GetBytes(string.Format("{0}:{1}", _connector.UserName, _connector.Password)));
				request.Headers.Add("Authorization", "Basic " + authInfo);
			}

			string result = string.Empty;
			try
			{
				using (WebResponse response = request.GetResponse())
				using (Stream stream = response.GetResponseStream())
				using (StreamReader reader = new StreamReader(stream))
					result = reader.ReadToEnd();
			}
			catch (Exception ex)
			{
				string message = ex.Message;

				string responseException = GetResponseException(ex);
				if (string.IsNullOrEmpty(responseException))
				{
					for (Exception innerException = ex.InnerException; innerException != null; innerException = innerException.InnerException)
						message += Environment.NewLine + innerException.Message;
				}
				else
					message = responseException;

				throw new Exception(message);
			}

			return result;
		}

		/// <summary>
		/// Reads the Company entity set and turns its JSON value array into a DataTable through
		/// JsonHelper.
		/// </summary>
		public DataTable GetCompanies()
		{
			string result;
			try
			{
				result = WebRequestGet(string.Format("{0}Company",Url));
			}
			catch (Exception ex)
			{
				throw new Exception("Unable to get the companies: " + ex.Message);
			}
			return JsonHelper.GetTableFromJson(result, "value");
		}

		/// <summary>
		/// Returns the service's $metadata document as raw text.
		/// </summary>
		public string GetMetadataEdmx()
		{
			try
			{
				return WebRequestGet(string.Format("{0}$metadata", Url));
			}
			catch (Exception ex)
			{
				throw new Exception("Unable to get the services: " + ex.Message);
			}
		}

		/// <summary>
		/// Dispatches on requestType: 0 is GET, 1 POST, 3 PATCH and 4 DELETE; any other value
		/// returns an empty string without sending anything. useFullUrl affects only GET, which
		/// then sends urlSubstring as is, and jsonObject and etag are used only by the verbs that
		/// take them.
		/// </summary>
		public string CallService(int requestType, string urlSubstring, string jsonObject, string etag, bool useFullUrl = false)
		{
			string result = string.Empty;
			try
			{
				switch (requestType)
				{
					case 0:
						if (useFullUrl)
							result = WebRequestGet(urlSubstring);
						else
							result = WebRequestGet(Url + urlSubstring);
						break;
					case 1:
						result = WebRequestPost( urlSubstring, jsonObject);
						break;
					case 3:
						result = WebRequestPatch(urlSubstring, jsonObject, etag);
						break;
					case 4:
						result = WebRequestDelete(Url + urlSubstring);
						break;
				}
			}
			catch (Exception ex)
			{
				// Messages gain a second prefix here, so a failed GET reads Unable to call
				// service: followed by the status description.
				throw new Exception("Unable to call service: " + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Returns the status description when ex is a WebException carrying an HTTP response,
		/// otherwise an empty string; the response body itself is not read.
		/// </summary>
		private string GetResponseException(Exception ex)
		{
			string response = string.Empty;
			HttpWebResponse httpResponse = (ex as WebException)?.Response as HttpWebResponse;
			if (httpResponse != null)
				response = httpResponse.StatusDescription;
			return response;
		}
	}
}
