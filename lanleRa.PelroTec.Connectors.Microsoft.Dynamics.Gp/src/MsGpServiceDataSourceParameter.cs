/*
 * Holds one positional parameter of a service data source, stored as its own entity with a link
 * back to its owning source. CallService joins the ParameterValue of each parameter with
 * semicolons in list order. A value that matches a runtime variable name is swapped for that
 * variable's value at run time.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Helper;
using HtmlAgilityPack;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    [Serializable, DataContract]
    public class MsGpServiceDataSourceParameter : EntityBase
    {
        #region Fields
        /// <summary>
        /// Not marked DataMember, so the data-contract form of a parameter carries no Id.
        /// </summary>
        private Guid _id;
        private string _parameterName;
        private string _parameterType;
        private string _parameterValue;
        private MsGpServiceDataSource _msGpServiceDataSource;
        private int _sequenceNumber;
        #endregion Fields

        #region Properties
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        [DataMember]
        public string ParameterType
        {
            get { return _parameterType; }
            set { _parameterType = value; }
        }

        [DataMember]
        public string ParameterValue
        {
            get { return _parameterValue; }
            set { _parameterValue = value; }
        }

        [DataMember]
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { _sequenceNumber = value; }
        }


        [DataMember]
        public MsGpServiceDataSource MsGpServiceDataSource
        {
            get { return _msGpServiceDataSource; }
            set { _msGpServiceDataSource = value; }
        }

        public override void HandleDerivedSetup()
        {
            _parameterName = String.Empty;
            _parameterType = String.Empty;
            _parameterValue = String.Empty;
            // Sequence starts at -1 and the text fields start empty, so a new parameter fails
            // CheckRequired until its name, type and value are all filled in.
            _sequenceNumber = -1;
        }

        public override bool CheckRequired()
        {
            if (String.IsNullOrEmpty(_parameterName) || String.IsNullOrEmpty(_parameterType) || String.IsNullOrEmpty(_parameterValue))
            {
                return false;
            }
            return true;
        }
        #endregion Properties

        public MsGpServiceDataSourceParameter() :base()
        {
        }
    }
}
