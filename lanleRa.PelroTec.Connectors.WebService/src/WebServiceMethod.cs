/*
 * Describes one web-service method by proxy client, endpoint, method name, return type and
 * binding, with IsEnum and IsArray flags.
 */
using System;

namespace lanleRa.PelroTec.Connectors.WebService
{
	[Serializable]
	public class WebServiceMethod
	{
		public string ProxyClientName { get; set; }
		public string EndpointName { get; set; }
		public string MethodName { get; set; }
		public string MethodReturnType { get; set; }
		public string Binding { get; set; }
		public bool IsEnum { get; set; }
		public bool IsArray { get; set; }
	}
}
