/*
 * Holds static helpers that run real-time folder maps and due scheduled maps, using static fields
 * shared by every caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace lanleRa.PelroTec.Engine
{
    public class FolderRealTimeTrigger :EntityBase
    {
        #region Private Properties
        private static string _id;
        private static string _dataSourcePath;
        #endregion Private Properties

        #region Constructors
        public FolderRealTimeTrigger()
        {}
        #endregion Constructors

        public override void HandleDerivedSetup()
        {
        }

        public override bool CheckRequired()
        {
            return true;
        }



        #region Static Methods

        public static void Process()
        {
            var listener = new FileSystemWatcher();
            listener.Created += new FileSystemEventHandler(OnCreate);

        }

        private static void OnCreate(object sender, FileSystemEventArgs e)
        {
            Run();
        }

        /// <summary>
        /// Each due ScheduleMaster is re-read by id, and it runs only if its NextRunDateTime still
        /// equals the value from the query. A schedule whose time has moved since the query is
        /// skipped.
        /// </summary>
        public static void RunMaps()
        {
            ReturnSQLResults("Select * from Map inner join DataSourceBase on DataSourceBase.DataSourceBaseId = map.DataSourceId inner join FolderDataSource on FolderDataSource.FolderDataSourceId = DataSourceBase.DataSourceBaseId where FolderDataSource.SetAsRealTime = 1");

            //lists all the maps that are due and order by next run date to run the earlest map first
            foreach (var scheduleMaster in GetByQuery<ScheduleMaster>(string.Format("from ScheduleMaster where NextRunDateTime < getdate() and Active = 1")).OrderBy(x => x.NextRunDateTime))
            {
                //this is required to ensure that the NextRunDate Is Correct, promblems occur if a scheduled map takes a while to run. 
                if (Get<ScheduleMaster>(scheduleMaster.Id).NextRunDateTime == scheduleMaster.NextRunDateTime)
                {
                    scheduleMaster.Run();
                }
            }
        }

        /// <summary>
        /// Returns false when the map cannot be found, when its data source is not a
        /// RealTimeDataSourceAssociationBase, or when the exception message contains "Service". Any
        /// other exception is logged and the method goes on to clean up and return true.
        /// </summary>
        public static bool Run()
        {
            Map map = null;
            DestinationBase destination = null;
            bool result = true;
            try
            {
                map = Map.Get(_id, Map.SecurityCheck.Service, true, Map.MapRunType.WindowsService);
                if (map == null)
                    return false;

                if (!(map.DataSource is RealTimeDataSourceAssociationBase))
                    result = false;
                else
                    destination = map.Run();
            }
            catch (Exception ex)
            {
                // These failures return false, after the map is unlocked and disposed below.
                if (ex.Message.Contains("Service"))
                    result = false;
                else
                    EventLogHelper.Entry("PelroTec Folder Real Time : Could not run the map " + _id + " " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            // Unlocks the map record before disposing it, so the map can be opened again.
            if (map != null)
            {
                map.UnlockRecord();
                map.Dispose();
            }

            if (destination != null)
                destination.Dispose();

            // True also covers a run that threw a logged exception.
            return result;
        }
        #endregion Static Methods
    }
}
