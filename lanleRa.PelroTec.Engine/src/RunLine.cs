/*
 * Records one message of a map run, identified by run number and message ID, with a key, success
 * flag, text and optional XML. Save does nothing when the map's logging is off. Otherwise it first
 * writes the XML to a file if XML logging is on, then stores the line through a stored procedure.
 * Failures in either step go to the event log and are not rethrown.
 */
using System;

using System.Text;
using System.IO;

namespace lanleRa.PelroTec.Engine
{
    public class RunLine
    {
        #region Datamembers
        private long _messageId;
        private string _key;
        private bool _success;
        private string _message;
        private string _xml;
        /// <summary>
        /// Receives the exceptions caught in WriteXml and Save.
        /// </summary>
        private EventLogHelper _eventLogger;
        #endregion

        #region Properties

        public long MessageId
        {
            get { return _messageId; }
            set { _messageId = value; }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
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

        public string Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Sentinal constructor for simple messages.
        /// </summary>
        /// <param name="messageId"></param>
        public RunLine(long messageId)
        {
            // A new line starts as a failure with empty key, text and XML until the caller fills
            // them.
            _messageId = messageId;
            _key = string.Empty;
            _success = false;
            _message = string.Empty;
            _xml = string.Empty;
            _eventLogger = new EventLogHelper();
        }
        #endregion

        private bool WriteXml(Map map)
        {
            try
            {
                // The file name joins map ID, run number and message ID under the management
                // console path, so map M1, run 3, message 7 gives M1_3_7.xml. An existing file is
                // overwritten.
                string path = map.Setup.ManagementConsolePath + "/" + map.MapID + "_" + map.RunNumber +
                                "_" + _messageId + ".xml";
                // StreamWriter is disposed even if Write throws; errors go to the event log and are
                // not rethrown.
                using (StreamWriter streamWriter = new StreamWriter(path, false, new UTF8Encoding()))
                {
                    streamWriter.Write(_xml);
                    streamWriter.Close();
                }
            }
            catch (Exception exception)
            {
                _eventLogger.Entry(exception.Message, System.Diagnostics.EventLogEntryType.Error);
                return false;
            }

            return true;
        }

        public bool Save(Map map)
        {
            // With logging off the method reports success without writing anything.
            if (!map.LogEnabled)
                return true;

            if (map.LogXml)
            { 
                // The result is ignored, so the database row is still written when the file could
                // not be.
                this.WriteXml(map);
            }

            try
            {
                // Single quotes are removed from key and message, so stored text contains none.
                // Success is sent as 1 or 0.
                map.Connection.Execute = "EXECUTE E1_SC_UpdateSaveRunLine " + 
                        " @MAPID = '" + map.MapID.Replace("'", "''") +
                        "' ,@RNNMBR = " + map.RunNumber.ToString().Replace("'", "''") +
                        " ,@MSGID = " + _messageId.ToString().Replace("'", "''") +
                        " ,@KEYLONG = '" + _key.Trim().Replace("'", string.Empty).Replace("'", "''") +
                        "' ,@SUCCESS = " + Convert.ToInt32(_success).ToString().Replace("'", "''") +
                        " ,@MSGLONG = '" + _message.ToString().Replace("'", string.Empty).Replace("'", "''") + "'";

                map.Connection.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                _eventLogger.Entry(exception.Message, System.Diagnostics.EventLogEntryType.Error);
                return false;
            }

            return true;
        }

    }
}
