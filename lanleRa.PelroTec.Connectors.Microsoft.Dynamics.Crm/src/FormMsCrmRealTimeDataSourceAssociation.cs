/*
 * Written for the build (DataSourceBase.GetSetupUI opens "Form" + class name, and no version holds
 * this screen): links a map's association to one of the saved CRM 4 real-time data sources, as the
 * other connectors' association screens do; the choice is fixed while the map is linked on an
 * event. The saved sources are read through the engine's real-time data source map (this
 * connector maps none of its own types, so none are stored in this build).
 */
using System.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class FormMsCrmRealTimeDataSourceAssociation : FormSetupFields
    {
        public FormMsCrmRealTimeDataSourceAssociation(MsCrmRealTimeDataSourceAssociation association, bool creatingNew)
            : base("Microsoft CRM 4 Real-Time Data Source", () => association.Map)
        {
            var sources = AddChoice("Real time data source", () => EntityBase.GetList<RealTimeDataSourceBase>().OfType<MsCrmRealTimeDataSource>(), () => association.RealTimeDataSource as MsCrmRealTimeDataSource, v => association.RealTimeDataSource = v);
            sources.DisplayMember = "EntityTechnicalName";
            Load += (s, e) => sources.Enabled = !RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(association.Map);
        }
    }
}
