/*
 * Represents one per-record entry of a run log, tied to its TraceHeader and carrying a message id,
 * a KeyLong value, a success flag and message text. Like the header, it supplies EntityBase
 * defaults and a required-field check that always passes.
 */
using System;

namespace lanleRa.PelroTec.Engine                            
{
    public class TraceLine : EntityBase
    {
        private Guid _id;
        private TraceHeader _header;
        private string _messageId;
        private string _keyLong;
        private bool _success;
        private string _message;

        
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public TraceHeader TraceHeader
        {
            get { return _header; }
            set { _header = value; }
        }

        public string MessageId
        {
            get { return _messageId; }
            set { _messageId = value; }
        }

        public string KeyLong
        {
            get { return _keyLong; }
            set { _keyLong = value; }
        }

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Empties the text fields and sets Success to false; Id and TraceHeader keep their values.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _messageId = String.Empty;
            _message = string.Empty;
            _keyLong = string.Empty;
            _success = false;
        }

        public override bool CheckRequired()
        {
            return true;
        }
    }
}
