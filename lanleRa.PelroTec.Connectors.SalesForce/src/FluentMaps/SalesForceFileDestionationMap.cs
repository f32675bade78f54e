/*
 * Maps the file destination's object name and update field, plus the Path that
 * SalesForceDestinationModel copies for file destinations.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceFileDestionationMap : FluentNHibernate.Mapping.SubclassMap<SalesForceFileDestination>
    {
        public SalesForceFileDestionationMap()
        {
            base.Map(m => m.SalesForceObject);
            base.Map(m => m.UpdateField);
            base.Map(m => m.Path);
        }
    }
}
