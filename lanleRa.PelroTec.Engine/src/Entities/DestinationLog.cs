/*
 * Holds the outcome of sending one message to a destination: message id, key text, success flag,
 * message text and XML payload. When the map has logging enabled, Save copies these onto the
 * caller's TraceLine. When the map also logs XML, Save writes the payload to a file in the setup's
 * error folder, and the return value reports how that went.
 */
using lanleRa.PelroTec.Engine.Entities;
using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.Entities
{
    public class DestinationLog
    {
        #region attributes

        private long _id;
        private string _keyString;
        private bool _success;
        private string _message;
        private string _xml;

        #endregion attributes

        #region constructors

        public DestinationLog(long messageId)
        {
            _id = messageId;
            _keyString = string.Empty;
            _success = false;
            _message = string.Empty;
            _xml = string.Empty;
        }

        public DestinationLog()
        {
            _id = 0;
            _keyString = string.Empty;
            _success = false;
            _message = string.Empty;
            _xml = string.Empty;
        }

        #endregion constructors

        #region methods

        public bool Save(Map map, ref TraceLine line)
        {
            // With logging off nothing is written, and the call counts as success.
            if (!map.LogEnabled)
                return true;

            line.KeyLong = _keyString;
            line.MessageId = _id.ToString();
            line.Message = _message;
            line.Success = _success;
            // Returns true only when XML logging is on and the file was written. With LogXml off,
            // the trace line is still filled but the result is false.
            if (map.LogXml && WriteXml(map))
            {
                return true;
            }
            return false;
        }

        private bool WriteXml(Map map)
        {
            try
            {
                // The file name joins the map id, run number and message id with underscores, so
                // map M1, run 5, message 42 gives M1_5_42.xml. An existing file is overwritten,
                // and the text is written as UTF-8 without a byte-order mark.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(Setup.Instance.ErrorFilePath + "\\" + map.Id + "_" + map.RunNumber.ToString() + "_" + _id.ToString() + ".xml", false, new System.Text.UTF8Encoding()))
                {
                    sw.Write(_xml);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // A failed write is recorded in the event log, prefixed with the map id, and makes
                // Save return false.
                lanleRa.PelroTec.Engine.EventLogHelper.Entry(map.Id + ": " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return false;
            }
            return true;
        }

        #endregion methods

        #region properties

        public virtual long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string KeyString
        {
            get { return _keyString; }
            set { _keyString = value; }
        }

        public virtual bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public virtual string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public virtual string Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

        #endregion properties
    }
}
