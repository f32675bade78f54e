/*
 * Written for the build from its callers: an integer return type whose listed numbers say whether
 * the call succeeded and, if not, which error message to report (WsDestinationBase).
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [DataContract, Serializable]
    public class IntReturnType : DestinationReturnType
    {
        [DataMember]
        public IList<IntReturnTypeValues> ReturnTypeValues { get; set; }

        public override void HandleDerivedSetup()
        {
            ReturnTypeValues = new List<IntReturnTypeValues>();
        }
    }

    [DataContract, Serializable]
    public class IntReturnTypeValues : EntityBase
    {
        public Guid Id { get; set; }
        [DataMember]
        public int Number { get; set; }
        [DataMember]
        public bool SuccessfullValue { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public IntReturnType IntReturnType { get; set; }

        public override void HandleDerivedSetup()
        {
            ErrorMessage = string.Empty;
        }

        public override bool CheckRequired()
        {
            return true;
        }
    }
}
