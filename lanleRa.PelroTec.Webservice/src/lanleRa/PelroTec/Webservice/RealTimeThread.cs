/*
 * Runs one real-time data source's maps against the first table of a DataSet for a given event
 * type and inter-company id, then tears everything down. The constructor only stores its four
 * inputs, and Process does all the work. After Process returns, the instance no longer holds the
 * data source and its DataSet has been disposed. Errors from the mapping run are written to the
 * event log and are not rethrown.
 */
using System;
using System.Diagnostics;
using System.Data;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Webservice
{
    public class RealTimeThread
    {
        private lanleRa.PelroTec.Engine.RealTimeDataSourceBase _realTimeDataSourceBase;
        private DataSet _ds;
        private int _eventType;
        private string _interCompanyId;

        public RealTimeThread(RealTimeDataSourceBase realTimeDataSourceBase, DataSet ds, int eventType, string interCompany)
        {
            _realTimeDataSourceBase = realTimeDataSourceBase;
            _ds = ds;
            _eventType = eventType;
            _interCompanyId = interCompany;
        }

        public void Process()
        {
            // These are set before the try so the catch block can name the data source; if reading
            // the properties throws, the message shows empty values.
            string realTimeDataSourceDescription = string.Empty;
            string realTimeDataSourceEntityTechnicalName = string.Empty;

            try
            {
                // run the maps
                realTimeDataSourceDescription = _realTimeDataSourceBase.EntityDescription;
                realTimeDataSourceEntityTechnicalName = _realTimeDataSourceBase.EntityTechnicalName;
                // Only Tables[0] is passed, so an empty DataSet throws here, and that error is
                // logged like any map failure.
                _realTimeDataSourceBase.RunMaps(_ds.Tables[0], _eventType, _interCompanyId, null, null, null);
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry(string.Format("PelroTec Webservice : Error in realtime data source {0} ({1}).",
                    realTimeDataSourceDescription, realTimeDataSourceEntityTechnicalName)
                    + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                // Each map is disposed in its own try so that one failing Dispose does not stop
                // the rest of the cleanup.
                if (_realTimeDataSourceBase != null)
                {
                    // Clear the mapink collections
                    foreach (CreateRealTimeDataSourceMapLink mm in _realTimeDataSourceBase.LinkedMapsForCreate)
                    {
                        try
                        {
                            mm.Map.Dispose();
                        }
                        catch
                        {
                        }
                    }
                    foreach (UpdateRealTimeDataSourceMapLink mm in _realTimeDataSourceBase.LinkedMapsForUpdate)
                    {
                        try
                        {
                            mm.Map.Dispose();
                        }
                        catch
                        {
                        }
                    }

                    foreach (DeleteRealTimeDataSourceMapLink mm in _realTimeDataSourceBase.LinkedMapsForDelete)
                    {
                        try
                        {
                            mm.Map.Dispose();
                        }
                        catch
                        {
                        }
                    }
                }

                // The lists are cleared only after every map is disposed, so the data source keeps
                // no references to disposed maps.
                if (_realTimeDataSourceBase != null)
                {
                    _realTimeDataSourceBase.LinkedMapsForCreate.Clear();
                    _realTimeDataSourceBase.LinkedMapsForUpdate.Clear();
                    _realTimeDataSourceBase.LinkedMapsForDelete.Clear();
                }

                // Disposal errors are swallowed so that the DataSet below is still disposed.
                try
                {
                    _realTimeDataSourceBase.Dispose();
                }
                catch
                {
                }

                _realTimeDataSourceBase = null;

                try
                {
                    _ds.Dispose();
                }
                catch
                {
                }
            }


        }

    }
}
