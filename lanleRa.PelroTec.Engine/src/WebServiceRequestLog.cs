/*
 * Written for the build: one logged web service request (who asked, which request and map, the
 * serialized request and whether it succeeded), kept so it can be run again through
 * WebServiceHelper/WcfHelper.ReRunRequest. MapRun sets Successful and ErrorMessage after a run and
 * saves it. ErrorMessage is not a mapped column.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class WebServiceRequestLog : EntityBase
    {
        private Guid _id;
        private DateTime _requestDate;
        private string _userName;
        private string _requestName;
        private string _mapId;
        private string _serializedRequest;
        private bool _successful;
        private string _errorMessage;

        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual DateTime RequestDate
        {
            get { return _requestDate; }
            set { _requestDate = value; }
        }

        public virtual string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public virtual string RequestName
        {
            get { return _requestName; }
            set { _requestName = value; }
        }

        public virtual string MapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }

        public virtual string SerializedRequest
        {
            get { return _serializedRequest; }
            set { _serializedRequest = value; }
        }

        public virtual bool Successful
        {
            get { return _successful; }
            set { _successful = value; }
        }

        public virtual string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// What the logging keeps of this request when it is run again (not stored).
        /// </summary>
        public virtual WebServiceLoggingAction Action { get; set; }

        public override void HandleDerivedSetup()
        {
            _requestDate = DateTime.Now;
            _userName = string.Empty;
            _requestName = string.Empty;
            _mapId = string.Empty;
            _serializedRequest = string.Empty;
            _successful = false;
            _errorMessage = string.Empty;
        }

        public override bool CheckRequired()
        {
            return true;
        }
    }
}
