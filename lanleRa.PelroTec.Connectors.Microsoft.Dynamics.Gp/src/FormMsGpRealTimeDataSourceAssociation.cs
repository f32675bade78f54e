/*
 * Written for the build (DataSourceBase.GetSetupUI opens "Form" + class name, and no version holds
 * this screen): links a map's association to one of the saved GP real-time data sources, as the
 * other connectors' association screens do; the choice is fixed while the map is linked on an
 * event. The companies button syncs the association's run companies and opens
 * FormMsGpRealTimeRunCompany on them.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpRealTimeDataSourceAssociation : FormSetupFields
    {
        public FormMsGpRealTimeDataSourceAssociation(MsGpRealTimeDataSourceAssociation association, bool creatingNew)
            : base("Microsoft GP Real-Time Data Source", () => association.Map)
        {
            var sources = AddChoice("Real time data source", () => EntityBase.GetList<MsGpRealTimeDataSource>(), () => association.RealTimeDataSource as MsGpRealTimeDataSource, v => association.RealTimeDataSource = v);
            sources.DisplayMember = "TablePhysicalName";
            AddButton("Companies ...", () =>
            {
                association.SyncRunCompanies();
                using (var form = new FormMsGpRealTimeRunCompany(association))
                {
                    RoutineHelper.CentreWindowsForm(form, this);
                    form.ShowDialog();
                }
            });
            Load += (s, e) => sources.Enabled = !RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(association.Map);
        }
    }
}
