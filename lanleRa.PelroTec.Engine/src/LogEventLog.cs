/*
 * Holds one logged event as a stored entity: an id, message, event type, user, machine and
 * timestamp, each exposed as a virtual property marked as a data member. HandleDerivedSetup gives
 * every field an empty default, and CheckRequired accepts any state.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This class holds all information related one log event
    /// view entry.
    /// </summary>
    public class LogEventLog : EntityBase
    {
        private Guid _logId;
        private string _message;
        private string _eventType;
        private DateTime _eventDateTime;
        private string _userName;
        private string _machineName;

        #region Properties
        [DataMember]
        public virtual Guid Id
        {
            get { return _logId; }
            set { _logId = value; }
        }

        [DataMember]
        public virtual string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        [DataMember]
        public virtual string EventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        [DataMember]
        public virtual string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        [DataMember]
        public virtual string MachineName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }

        [DataMember]
        public virtual DateTime EventDateTime
        {
            get { return _eventDateTime; }
            set { _eventDateTime = value; }
        }

        #endregion

        #region EntityBase Methods

        public override void HandleDerivedSetup()
        {
            // Id starts as Guid.Empty and the timestamp as DateTime.MinValue, so an entry that was
            // never filled in shows these defaults. The strings start empty rather than null.
            _logId = Guid.Empty;
            _eventDateTime = DateTime.MinValue;
            _eventType = string.Empty;
            _machineName = string.Empty;
            _message = string.Empty;
            _userName = string.Empty;
        }

        public override bool CheckRequired()
        {
            // No field is required, so even an entry with an empty message passes.
            return true;
        }

        #endregion
    }
}
