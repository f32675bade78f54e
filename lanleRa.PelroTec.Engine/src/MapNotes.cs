/*
 * Stores a note attached to a map through its string map id, with the creating user, entry and
 * update times, and the message text. HandleDerivedSetup stamps the entry time and the current
 * user from Setup.User. CheckRequired rejects a note whose message is null or empty.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This class handles all information related to a Map Note.
    /// </summary>
    public class MapNotes : EntityBase
    {
        private DateTime _entryDate;
        private DateTime _updateDate;
        private string _entryUser;
        private string _message;
        private string _mapId;
        private Guid _id;

        #region Constructors

        public MapNotes()
        {
        }

        public MapNotes(string mapId)
        {
            _mapId = mapId;
        }

        #endregion

        #region Properties

        [DataMember]
        public virtual DateTime EntryDate
        {
            get { return _entryDate; }

            set { _entryDate = value; }
        }

        [DataMember]
        public virtual DateTime UpdateDate
        {
            get
            {
                // An update date that was never set reads back as the placeholder date used in
                // HandleDerivedSetup, not as DateTime.MinValue. Callers therefore see a single
                // value meaning "not updated".
                return _updateDate == DateTime.MinValue ? new DateTime(1900, 1, 1) : _updateDate;
            }
            set { _updateDate = value; }
        }

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string EntryUser
        {
            get { return _entryUser; }
            set { _entryUser = value; }
        }

        [DataMember]
        public virtual string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        [DataMember]
        public virtual string MapId
        {
            get { return _mapId; }

            set { _mapId = value; }
        }

        #endregion

        #region EntityBase Members

        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_message);
        }

        public override void HandleDerivedSetup()
        {
            // The entry time uses local DateTime.Now. EntryUser is captured when setup runs, not
            // when the note is saved. _mapId is not touched, so a value passed to the constructor
            // is kept.
            _entryDate = DateTime.Now;
            _updateDate = new DateTime(1900, 1, 1);
            _entryUser = Setup.User.AdUserName;
            _message = string.Empty;
        }

        #endregion
    }
}
