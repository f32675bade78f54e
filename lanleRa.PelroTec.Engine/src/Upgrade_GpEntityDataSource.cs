/*
 * Converts a GpEntityDataSource into an MsGpRealTimeDataSource with the same table physical name,
 * connection and language. It copies the query from SelectStatement(false), marks the new source
 * changed and saves it; Upgrade returns true unless an exception escapes.
 */
using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    public class Upgrade_GpEntityDataSource
    {
        private GpEntityDataSource _gpEntityDataSource;
        private MsGpRealTimeDataSource _realTimeDataSource;

        public Upgrade_GpEntityDataSource(GpEntityDataSource gpEntityDataSource)
        {
            _gpEntityDataSource = gpEntityDataSource;
        }

        public bool Upgrade()
        {
            _realTimeDataSource = new MsGpRealTimeDataSource(_gpEntityDataSource.TablePhysicalName, _gpEntityDataSource.Connection, _gpEntityDataSource.LanguageID);

            _realTimeDataSource.QueryString = _gpEntityDataSource.SelectStatement(false);

            _realTimeDataSource.Changed = true;
            _realTimeDataSource.Save();

            return true;
        }
    }
}
