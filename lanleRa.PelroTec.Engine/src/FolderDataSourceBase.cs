/*
 * Declares the folder operations that a folder-based bulk data source must supply. These cover the
 * map id and folder pair a watcher needs, a source-folder check, and register, deregister and
 * real-time switches for the file watcher service.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A base class to create a batch of files to transform and push to the destinations
    /// </summary>
    [DataContract]
    public abstract class FolderDataSourceBase : BulkDataSourceBase
    {
        #region Public Methods

        /// <summary>
        /// DataSourceFolder Check
        /// </summary>
        /// <returns></returns>
        public abstract KeyValuePair<string, string> GetFolderWatcherValues();
        public abstract bool CheckSourceFolder();
        #region File Watcher Service Methods

        public abstract bool GetRegistered();
        public abstract void Register();
        public abstract void DeRegister();
        public abstract bool SetRealTime();
        #endregion File Watcher Service Methods
        #endregion Public Methods

    }
}
