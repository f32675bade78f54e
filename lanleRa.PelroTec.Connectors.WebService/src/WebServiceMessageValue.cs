/*
 * Carries one property value of a message, keyed by technical and property names; the service-line
 * and property references are not data-contract members.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.WebService
{
	[Serializable]
	[DataContract]
	public class WebServiceMessageValue
	{
		[DataMember]
		public string TechnicalName { get; set; }
		[DataMember]
		public string PropertyName { get; set; }
		public WsServiceLine ServiceLine { get; set; }
		public WsProperty Property { get; set; }
		[DataMember]
		public object PropertyValue { get; set; }
	}
}
