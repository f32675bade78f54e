/*
 * Written for the build: one rejected web service call (when, from which client to which server,
 * the url, the user and why it was refused). The Windows service reports and trims these rows.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Keeps one rejected web service call as plain fields behind virtual properties.
    /// HandleDerivedSetup sets the defaults: the event time becomes the current local time and
    /// every text field becomes an empty string, while Id is left alone. CheckRequired accepts any
    /// state.
    /// </summary>
    public class WebServiceSecurityLog : EntityBase
    {
        /// <summary>
        /// HandleDerivedSetup does not set this, so it stays Guid.Empty until a value is assigned.
        /// </summary>
        private Guid _id;
        private DateTime _eventDate;
        private string _clientHost;
        private string _serverHost;
        private string _rejectionReason;
        private string _rawUrl;
        private string _userName;

        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual DateTime EventDate
        {
            get { return _eventDate; }
            set { _eventDate = value; }
        }

        public virtual string ClientHost
        {
            get { return _clientHost; }
            set { _clientHost = value; }
        }

        public virtual string ServerHost
        {
            get { return _serverHost; }
            set { _serverHost = value; }
        }

        public virtual string RejectionReason
        {
            get { return _rejectionReason; }
            set { _rejectionReason = value; }
        }

        public virtual string RawUrl
        {
            get { return _rawUrl; }
            set { _rawUrl = value; }
        }

        public virtual string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public override void HandleDerivedSetup()
        {
            // DateTime.Now gives local time with Kind Local, not UTC.
            _eventDate = DateTime.Now;
            // Text fields start as empty strings rather than null, so a new entry reads as ""
            // until set.
            _clientHost = string.Empty;
            _serverHost = string.Empty;
            _rejectionReason = string.Empty;
            _rawUrl = string.Empty;
            _userName = string.Empty;
        }

        public override bool CheckRequired()
        {
            // No field is checked, so an entry with empty reason, host and url still passes.
            return true;
        }
    }
}
