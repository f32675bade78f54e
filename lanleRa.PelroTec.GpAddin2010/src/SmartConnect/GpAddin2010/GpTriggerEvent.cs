/*
 * Handles one trigger on a GP table. It finds the SmartConnect realtime row for the table name and
 * operation, takes its stored SQL and points it at the temp table by swapping the table name. The
 * query runs through the shared data helper. Its first result table goes, with the realtime ID and
 * the SmartConnect web credentials, to a RealtimeThread that runs on a new thread. Set TableName,
 * TempTableName and Operation before calling Process.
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
    public class GpTriggerEvent
    {
        private int _operation;
        private string _tableName;
        private string _tempTableName;
        private string _userName;
        private string _companyId;

        #region Properties

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public string TempTableName
        {
            get { return _tempTableName; }
            set { _tempTableName = value; }
        }

        public int Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        #endregion

        public void Process()
        {
            string select, realtimeId;
            GetSelectStatement(out select, out realtimeId);
            string scUrl, scDomain, scUser, scPass;
            GetCredentials(out scUrl, out scDomain, out scUser, out scPass);
            // Every occurrence of TableName in the SQL text becomes TempTableName: with names ABC
            // and ABC_TMP, FROM ABC turns into FROM ABC_TMP.
            select = select.Replace(TableName, TempTableName);

            DataHelper dh = GPAddIn.Helper;
            dh.Execute = select;

            DataTable dt = dh.FillDataSet().Tables[0];

            RoutineHelper.ReplaceInvalidColumnName(dt);
            // The company sent is the intercompany ID from the Dynamics globals, not CompanyId.
            RealtimeThread r = new RealtimeThread(realtimeId, Operation, TableName, dt, scUrl, Dynamics.Globals.IntercompanyId.Value, scUser, scPass, scDomain);

            // Process returns as soon as the thread starts, and the send is not awaited.
            Thread t = new Thread(r.Process);
            t.Start();
        }

        /// <summary>
        /// Reads only the first credential row, leaves all four values empty when there is none,
        /// and rethrows any failure after cleanup.
        /// </summary>
        private void GetCredentials(out string scUrl, out string scDomain, out string scUser, out string scPass)
        {
            scUrl = String.Empty;
            scDomain = String.Empty;
            scUser = String.Empty;
            scPass = String.Empty;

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
            selection = String.Empty;
            realtimeId = String.Empty;
            try
            {
                realtime.RangeClear();
                // Key 2 is searched with a range on table name and event type.
                realtime.Key = 2;
                realtime.Clear();
                realtime.TableTechnicalName.Value = TableName;
                realtime.EventType.Value = (short)Operation;
                realtime.RangeStart();
                // Clear set the range start's other key fields to their lowest values, and Fill
                // sets them to their highest for the range end. The range therefore spans every
                // row with this table name and event type.
                realtime.Fill();

                realtime.TableTechnicalName.Value = TableName;
                realtime.EventType.Value = (short)Operation;
                realtime.RangeEnd();

                // The first row in the range supplies the SQL and the realtime ID, and with no row
                // both stay empty.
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

    };
};
