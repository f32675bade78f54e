/*
 * Written for the build from its callers: a string return type; UseStringAsError 0 treats any
 * non-empty string as an error, 1 only a string containing ContainsValue (WsDestinationBase).
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [DataContract, Serializable]
    public class StringReturnType : DestinationReturnType
    {
        [DataMember]
        public int UseStringAsError { get; set; }
        [DataMember]
        public string ContainsValue { get; set; }

        public override void HandleDerivedSetup()
        {
            ContainsValue = string.Empty;
        }
    }
}
