/*
 * Written for the build from its callers and WsServiceLineDerivedClassMap: a derived class name
 * recorded for a WsServiceLine, like WsPropertyDerivedClass for a WsProperty.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [DataContract, Serializable]
    public class WsServiceLineDerivedClass : EntityBase
    {
        public Guid Id { get; set; }
        [DataMember]
        public string BaseClassName { get; set; }
        [DataMember]
        public WsServiceLine WsServiceLine { get; set; }

        public override void HandleDerivedSetup()
        {
            BaseClassName = string.Empty;
        }

        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(BaseClassName);
        }
    }
}
