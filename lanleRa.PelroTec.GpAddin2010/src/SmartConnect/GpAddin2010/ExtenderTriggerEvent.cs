/*
 * Handles one trigger on an Extender form. It looks up the SmartConnect realtime row that matches
 * the table name, the operation and the Extender form ID, takes its stored SQL text and fills the
 * three placeholders with the form and field IDs. It then reads the SmartConnect web credentials
 * and runs the SQL through the shared data helper. The first result table, the realtime ID and the
 * credentials go to a RealtimeThread, which runs on a new thread. Set TableName, Operation and
 * ExtFormID before calling Process, because the lookup ranges on them.
 */
using lanleRa.PelroTec.Engine;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;
using System;
using System.Data;
using System.Threading;

namespace lanleRa.PelroTec.GpAddin2010
{
    [Serializable()]
    public class ExtenderTriggerEvent
    {
        private int _operation;
        private string _tableName;
        private string _tempTableName;
        private string _userName;
        private string _companyId;

        /// <summary>
        /// Used twice: as part of the realtime lookup range, and as the text that replaces
        /// [REPLACEMENT1] in the stored SQL.
        /// </summary>
        private string _extFormId;
        /// <summary>
        /// Replaces [REPLACEMENT2] in the stored SQL, and _udFormFieldId2 replaces [REPLACEMENT3].
        /// </summary>
        private string _udFormFieldId;
        private string _udFormFieldId2;
        private string _extenderType;

        #region Properties

        public virtual string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public virtual string TempTableName
        {
            get { return _tempTableName; }
            set { _tempTableName = value; }
        }

        public virtual int Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public virtual string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public virtual string CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        public string ExtFormID
        {
            get { return _extFormId; }
            set { _extFormId = value; }
        }

        public string UDFormFieldID
        {
            get { return _udFormFieldId; }
            set { _udFormFieldId = value; }
        }

        public string UDFormFieldID2
        {
            get { return _udFormFieldId2; }
            set { _udFormFieldId2 = value; }
        }

        public string ExtenderType
        {
            get { return _extenderType; }
            set { _extenderType = value; }
        }

        #endregion

        public void Process()
        {
            string select, realtimeId;
            // The lookup runs first, and if no realtime row matches, select and realtimeId both
            // stay empty strings.
            GetSelectStatement(out select, out realtimeId);

            #region Get Password To lanleRa Services

            string scUrl, scDomain, scUser, scPass;
            GetCredentials(out scUrl, out scDomain, out scUser, out scPass);
            #endregion

            // Each ID has its quotes doubled before it goes in, so AB'C becomes AB''C. A null ID
            // removes the placeholder, because string.Replace treats a null new value as empty.
            select = select.Replace("[REPLACEMENT1]", EscapeSqlValue(ExtFormID));
            select = select.Replace("[REPLACEMENT2]", EscapeSqlValue(UDFormFieldID));
            select = select.Replace("[REPLACEMENT3]", EscapeSqlValue(UDFormFieldID2));
            
            DataHelper dh = GPAddIn.Helper;
            dh.Execute = select;

            // Only the first table of the filled DataSet is used.
            DataTable dt = dh.FillDataSet().Tables[0];

            RoutineHelper.ReplaceInvalidColumnName(dt);
            // The company sent is the intercompany ID from the Dynamics globals, not the CompanyId
            // property.
            RealtimeThread r = new RealtimeThread(realtimeId, Operation, TableName, dt, scUrl, Dynamics.Globals.IntercompanyId.Value, scUser, scPass, scDomain);
            // The send runs on its own thread, so Process returns without waiting for it.
            Thread t = new Thread(r.Process);
            t.Start();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL string literal, and
        /// returns null unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reads only the first credential row. If there is no row, all four values stay empty and
        /// the send still goes ahead; a failed read throws.
        /// </summary>
        private void GetCredentials(out string scUrl, out string scDomain, out string scUser, out string scPass)
        {
            scUrl = string.Empty;
            scDomain = string.Empty;
            scUser = string.Empty;
            scPass = string.Empty;

            var webCred = Microsoft.Dexterity.Applications.SmartConnect.Tables.ScWebCred;
            try
            {
                webCred.Clear();
                webCred.RangeClear();
                if (webCred.GetFirst() == TableError.NoError)
                {
                    scUrl = webCred.Url.Value;
                    scDomain = webCred.ScDomain.Value;
                    scUser = webCred.ScUsername.Value;
                    scPass = webCred.ScPassword.Value;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                webCred.Clear();
                webCred.Release();
                webCred.Close();
            }
        }

        private void GetSelectStatement(out string selection, out string realtimeId)
        {
            var realtime = Microsoft.Dexterity.Applications.SmartConnect.Tables.ScRealTime;
            selection = string.Empty;
            realtimeId = string.Empty;
            try
            {
                realtime.RangeClear();
                // Key 4 is searched with a range whose start and end carry the same table name,
                // event type and Extender form ID.
                realtime.Key = 4;
                realtime.Clear();
                realtime.TableTechnicalName.Value = TableName;
                realtime.EventType.Value = (short)Operation;
                realtime.ExtenderFormId.Value = ExtFormID;
                realtime.RangeStart();

                realtime.TableTechnicalName.Value = TableName;
                realtime.EventType.Value = (short)Operation;
                realtime.ExtenderFormId.Value = ExtFormID;
                realtime.RangeEnd();

                // Only the first row in the range is read: its TextField holds the SQL with
                // placeholders, and its RealTimeId is passed to the RealtimeThread.
                if (realtime.GetFirst() == TableError.NoError)
                {
                    selection = realtime.TextField.Value;
                    realtimeId = realtime.RealTimeId.Value;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on both success and failure, so the table buffer is always cleared,
                // released and closed.
                realtime.Clear();
                realtime.Release();
                realtime.Close();
            }
        }

        #region Constructors

        public ExtenderTriggerEvent()
        {
        }

        #endregion
    };
}
