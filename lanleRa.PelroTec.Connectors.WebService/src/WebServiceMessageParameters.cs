/*
 * Pairs a parameter name with a value object of any type and a usage flag, all serialized as
 * data-contract members.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.WebService
{
	[Serializable]
	[DataContract]
	public class WebServiceMessageParameters
	{
		[DataMember]
		public string ParameterName { get; set; }
		[DataMember]
		public object ParameterObject { get; set; }
		[DataMember]
		public bool IsUsed { get; set; }
		
	}
}
