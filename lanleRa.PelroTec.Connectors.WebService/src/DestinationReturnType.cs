/*
 * Written for the build from its callers: the return-type rule of a web service destination
 * (WsService.DestinationReturnType), the base of BoolReturnType, IntReturnType and
 * StringReturnType; WsDestinationBase picks the rule by the instance's type.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [DataContract, Serializable]
    [KnownType(typeof(BoolReturnType)), KnownType(typeof(IntReturnType)), KnownType(typeof(StringReturnType))]
    public class DestinationReturnType : EntityBase
    {
        public Guid Id { get; set; }
        [DataMember]
        public WsService WsService { get; set; }

        public override void HandleDerivedSetup()
        {
        }

        public override bool CheckRequired()
        {
            return true;
        }
    }
}
