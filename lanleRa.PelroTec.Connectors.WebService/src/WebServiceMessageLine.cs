/*
 * Holds one numbered line of a web-service message, with a flag and its property values; only the
 * number and flag are data-contract members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.WebService
{
	[Serializable]
	[DataContract]
	public class WebServiceMessageLine
	{
		[DataMember]
		public int LineNumber { get; set; }
		[DataMember]
		public bool CreateNew { get; set; }
		public IList<WebServiceMessageValue> Properties { get; set; }
	}
}
