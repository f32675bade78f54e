/*
 * Looks up message text by language and message number through a stored-procedure call on the
 * shared DataHelper, optionally fills {0}/{1} placeholders with string.Format, and either returns
 * the text or shows it in a message box with a fixed caption. The Show overloads store the two IDs
 * in instance fields and then call the parameterless private GetMessage overloads, which read
 * those fields, so the fields must be set first. The public GetMessage overloads take the IDs
 * directly and leave the fields alone. Every lookup takes column 0 of row 0 of table 0 and yields
 * an empty string when no row comes back or any exception is raised.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace lanleRa.PelroTec.Engine
{
    public class MessageHelper
    {
        #region "Variables"

            /// <summary>
            /// The DataHelper is kept for the object's life; each lookup sets its Execute text and
            /// then calls FillDataSet on it, so all lookups on one instance go through that same
            /// helper.
            /// </summary>
            public MessageHelper(DataHelper _helper)
            {
                _dataHelper = _helper;
            }

            private DataHelper _dataHelper;
            /// <summary>
            /// Set by each Show overload just before the private GetMessage overloads read them; a
            /// later Show call on the same instance overwrites both.
            /// </summary>
            private int _languageID;
            private int _messageID;
            /// <summary>
            /// Created only when a Show call asks to log, and kept until the next logging call
            /// replaces it.
            /// </summary>
            private EventLogHelper _eventLogHelper;

        #endregion

        #region "Methods"

            /// <summary>
            ///  Display the message box
            /// </summary>
            /// <param name="languageID"></param>
            /// <param name="messageID"></param>
            /// <param name="buttons"></param>
            /// <param name="icon"></param>
            /// <returns></returns>
            public DialogResult Show(int languageID,int messageID,MessageBoxButtons buttons,MessageBoxIcon icon)
            {
                _languageID = languageID;
                _messageID = messageID;

                // A failed or empty lookup still opens a box, with empty text.
                return MessageBox.Show(GetMessage().Trim(),"Microsoft Dynamics GP",buttons,icon);
            }

            public DialogResult Show(int languageID, int messageID, MessageBoxButtons buttons, MessageBoxIcon icon,bool logError,string technicalError)
            {
                _languageID = languageID;
                _messageID = messageID;

                // The logged entry is the trimmed message, a newline, then technicalError, written
                // with the Error entry type before the box appears.
                if (logError)
                {
                    _eventLogHelper = new EventLogHelper();
                    _eventLogHelper.Entry(GetMessage().Trim() + System.Environment.NewLine + technicalError, System.Diagnostics.EventLogEntryType.Error);
                }

                // GetMessage runs here and again above when logging, so a logged call queries the
                // database twice.
                return MessageBox.Show(GetMessage().Trim(), "Microsoft Dynamics GP", buttons, icon);
            }

            /// <summary>
            ///  Display the message box with the 1 replament text at the insert message
            /// </summary>
            /// <param name="languageID"></param>
            /// <param name="messageID"></param>
            /// <param name="buttons"></param>
            /// <param name="icon"></param>
            /// <param name="replacement1"></param>
            /// <returns></returns>
            public DialogResult Show(int languageID,int messageID,MessageBoxButtons buttons,MessageBoxIcon icon,string replacement1)
            {
                _languageID = languageID;
                _messageID = messageID;

                // Same flow as the first Show, but the private overload fills {0} with
                // replacement1 before the text is trimmed.
                return MessageBox.Show(GetMessage(replacement1).Trim(),"Microsoft Dynamics GP",buttons,icon);
            }

            /// <summary>
            ///  Get the message from the table and return a string
            /// </summary>
            /// <returns></returns>
            private string GetMessage()
            {
                String _return = string.Empty;
                DataSet dsMessage = new DataSet();

                try
                {
                    // The command is the procedure name followed by the two IDs separated by a
                    // comma; language 1 and message 42 give EXEC E1_SC_GetMessage 1,42.
                    _dataHelper.Execute = "EXEC E1_SC_GetMessage " + _languageID.ToString().Replace("'","''") + "," + _messageID.ToString().Replace("'","''");
                    dsMessage = _dataHelper.FillDataSet();

                    // Both checks guard the indexers below: with no table or no row the method
                    // falls through and returns the empty string.
                    if(dsMessage.Tables.Count > 0)
                    {
                        if(dsMessage.Tables[0].Rows.Count > 0)
                        {
                            // Returned untrimmed; the Show overloads trim it.
                            return dsMessage.Tables[0].Rows[0][0].ToString();
                        }
                    }
                }
                catch(Exception e)
                {
                    // Any failure in building, executing or reading the query gives the same empty
                    // string as a missing message, so callers cannot tell the two apart.
                    return _return;
                }
                return _return;
            }

            /// <summary>
            ///  Get the message from the table and return the string
            /// </summary>
            /// <param name="replacement1"></param>
            /// <returns></returns>
            private string GetMessage(string replacement1)
            {
                String _return = string.Empty;

                DataSet dsMessage = new DataSet();

                try
                {
                    _dataHelper.Execute = "EXEC E1_SC_GetMessage " + _languageID.ToString().Replace("'","''") + "," + _messageID.ToString().Replace("'","''");
                    dsMessage = _dataHelper.FillDataSet();

                    if (dsMessage.Tables.Count > 0)
                    {
                        if (dsMessage.Tables[0].Rows.Count > 0)
                        {
                            // The stored text is a format string: 'Item {0} not found' with
                            // replacement1 'A100' yields 'Item A100 not found'. Text without {0}
                            // ignores the replacement, and text with {1} or a stray brace makes
                            // string.Format throw, which the catch turns into an empty string.
                            return string.Format(dsMessage.Tables[0].Rows[0][0].ToString(),replacement1);
                        }
                    }
                }
                catch (Exception e)
                {
                    return _return;
                }

                return _return;
            }

            /// <summary>
            /// Get the message and return the string
            /// </summary>
            /// <param name="languageID"></param>
            /// <param name="messageID"></param>
            /// <returns></returns>
            public string GetMessage(int languageID, int messageID)
            {
                String _return = string.Empty;
                DataSet dsMessage = new DataSet();

                try
                {
                    // Uses the parameters rather than the fields, so this overload works without a
                    // prior Show call and leaves the stored IDs untouched.
                    _dataHelper.Execute = "EXEC E1_SC_GetMessage " + languageID.ToString().Replace("'", "''") + "," + messageID.ToString().Replace("'", "''");
                    dsMessage = _dataHelper.FillDataSet();

                    if (dsMessage.Tables.Count > 0)
                    {
                        if (dsMessage.Tables[0].Rows.Count > 0)
                        {
                            // Trimmed here, unlike the private overloads.
                            return dsMessage.Tables[0].Rows[0][0].ToString().Trim();
                        }
                    }
                }
                catch (Exception e)
                {
                    return _return;
                }
                return _return;
            }

            /// <summary>
            /// Get the message with 1 replacement and return the string
            /// </summary>
            /// <param name="languageID"></param>
            /// <param name="messageID"></param>
            /// <param name="replacement1"></param>
            /// <returns></returns>
            public string GetMessage(int languageID, int messageID, string replacement1)
            {
                String _return = string.Empty;

                DataSet dsMessage = new DataSet();

                try
                {
                    _dataHelper.Execute = "EXEC E1_SC_GetMessage " + languageID.ToString().Replace("'", "''") + "," + messageID.ToString().Replace("'", "''");
                    dsMessage = _dataHelper.FillDataSet();

                    if (dsMessage.Tables.Count > 0)
                    {
                        if (dsMessage.Tables[0].Rows.Count > 0)
                        {
                            // Fills {0} as in the private overload, then trims the formatted
                            // result.
                            return string.Format(dsMessage.Tables[0].Rows[0][0].ToString(), replacement1).ToString().Trim();
                        }
                    }
                }
                catch (Exception e)
                {
                    return _return;
                }

                return _return;
            }

            /// <summary>
            /// Get the message with 2 replacements and return the string
            /// </summary>
            /// <param name="languageID"></param>
            /// <param name="messageID"></param>
            /// <param name="replacement1"></param>
            /// <param name="replacement2"></param>
            /// <returns></returns>
            public string GetMessage(int languageID, int messageID, string replacement1,string replacement2)
            {
                String _return = string.Empty;

                DataSet dsMessage = new DataSet();

                try
                {
                    _dataHelper.Execute = "EXEC E1_SC_GetMessage " + languageID.ToString() + "," + messageID.ToString();
                    dsMessage = _dataHelper.FillDataSet();

                    if (dsMessage.Tables.Count > 0)
                    {
                        if (dsMessage.Tables[0].Rows.Count > 0)
                        {
                            // {0} takes replacement1 and {1} takes replacement2; 'Move {0} to {1}'
                            // with 'A' and 'B' becomes 'Move A to B'. A {2} placeholder makes
                            // string.Format throw, and the catch yields an empty string.
                            return string.Format(dsMessage.Tables[0].Rows[0][0].ToString(), replacement1, replacement2).ToString().Trim();
                        }
                    }
                }
                catch (Exception e)
                {
                    // Returns empty for any exception, including format errors raised by the
                    // stored text.
                    return _return;
                }

                return _return;
            }
        #endregion
    }
}
