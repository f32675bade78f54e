/*
 * Holds a notice for one user, with a date, a type and a hide flag. The full constructor stamps
 * the notice with the current principal's user id.
 */
using lanleRa.PelroTec.Engine.Security;
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace lanleRa.PelroTec.Engine
{
    public class UserMessage : EntityBase
    {
        /// <summary>
        /// Installed message the web service setup screen shows when a save is refused
        /// (InstallMessages 26, "Please enter all required Fields.").
        /// </summary>
        public const int ErrorOnSave = 26;

        private Guid _id;
        /// <summary>
        /// Declared with new, so this Guid-typed property hides the base class's Id.
        /// </summary>
        [DataMember]
        public virtual new Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title;
        [DataMember]
        public virtual string MessageTitle
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _message;
        [DataMember]
        public virtual string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private DateTime _date;
        [DataMember]
        public virtual DateTime MessageDate
        {
            get { return _date; }
            set { _date = value; }
        }

        private SystemMessageType _type;
        [DataMember]
        public virtual SystemMessageType MessageType
        {
            get { return _type; }
            set { _type = value; }
        }

        private bool _hide;
        [DataMember]
        public virtual bool HideMessage
        {
            get { return _hide; }
            set { _hide = value; }
        }

        /// <summary>
        /// Filled from PelroTecPrincipal.Current by the full constructor; the parameterless
        /// constructor and the setup hook never assign it.
        /// </summary>
        private Guid _userId;
        [DataMember]
        public Guid UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public UserMessage() : base() { }

        /// <summary>
        /// Requires a current principal, because its UserId is read unconditionally. The hide flag
        /// keeps its default of false.
        /// </summary>
        public UserMessage(string title, string message, DateTime date, SystemMessageType type)
        {
            _title = title;
            _message = message;
            _date = date;
            _type = type;
            _userId = PelroTecPrincipal.Current.UserId;
        }

        /// <summary>
        /// Resets the notice to an empty info notice dated now with HideMessage false; the user id
        /// is left unchanged.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _title = string.Empty;
            _message = string.Empty;
            _date = DateTime.Now;
            _type = SystemMessageType.info;
            _hide = false;
        }

        /// <summary>
        /// Always passes, because no field is required for a user notice.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
    }
}
