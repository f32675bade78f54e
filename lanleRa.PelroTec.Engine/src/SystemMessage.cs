/*
 * Holds a system-wide notice with a title, body, display window and type. It offers two checks:
 * CheckRequired is a silent test, while ValidateMessage gathers every problem and shows them to
 * the user in one warning box. The setup hook gives an empty notice a window that starts now and
 * ends five days later, with type info.
 */
using lanleRa.PelroTec.Engine.Security;
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace lanleRa.PelroTec.Engine
{
    public class SystemMessage : EntityBase
    {
        private Guid _id;
        /// <summary>
        /// Declared with new, so this Guid-typed property hides the base class's Id member.
        /// </summary>
        [DataMember]
        public virtual new Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _messageTitle;
        [DataMember]
        public virtual string MessageTitle
        {
            get { return _messageTitle; }
            set { _messageTitle = value; }
        }

        private string _message;
        [DataMember]
        public virtual string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private DateTime _startDate;
        [DataMember]
        public virtual DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        private DateTime _endDate;
        [DataMember]
        public virtual DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        private SystemMessageType _type;
        [DataMember]
        public virtual SystemMessageType MessageType
        {
            get { return _type; }
            set { _type = value; }
        }

        public SystemMessage() : base() { }

        /// <summary>
        /// Sets the fields directly rather than through the property setters; the implicit base()
        /// call still runs first.
        /// </summary>
        public SystemMessage(string title, string message, DateTime start, DateTime end, SystemMessageType type)
        {
            _messageTitle = title;
            _message = message;
            _startDate = start;
            _endDate = end;
            _type = type;
        }

        public override void HandleDerivedSetup()
        {
            _message = string.Empty;
            _messageTitle = string.Empty;
            _startDate = DateTime.Now;
            _endDate = DateTime.Now.AddDays(5);
            _type = SystemMessageType.info;
        }

        /// <summary>
        /// Needs a non-empty title and a start strictly before the end, so equal dates fail here.
        /// The body text is not required.
        /// </summary>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_messageTitle) &&
                   _startDate < _endDate;
        }

        /// <summary>
        /// Collects messages for a missing title, missing text and a start after the end, then
        /// shows them together in one OK warning and returns false. Equal start and end dates pass
        /// this check.
        /// </summary>
        public bool ValidateMessage()
        {
            StringBuilder errors = new StringBuilder();

            if (string.IsNullOrEmpty(_messageTitle))
            {
                errors.AppendLine("Message title is required");
            }
            if (string.IsNullOrEmpty(_message))
            {
                errors.AppendLine("Message text is required");
            }
            if (_startDate > _endDate)
            {
                errors.AppendLine("Start date must be before end date");
            }

            if (errors.Length > 0)
            {
                MessageHelper.Show(errors.ToString(), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }
}
