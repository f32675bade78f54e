/*
 * Written for the build (the real-time data source form opens it after syncing the companies):
 * the twin of FormMsGpRealTimeRunCompany for the companies a real-time data source is registered
 * in. A grid lists the data source's RegisteredCompanies where only Selected can be edited; the
 * binding writes the choice straight onto those objects, and OK only closes the form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpRealTimeRegisterCompany : PelroTecXtraForm
    {
        private readonly MsGpRealTimeDataSource _msGpRealTimeDataSource;
        private readonly GridControl gridControl1 = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView gridView1 = new GridView();

        public FormMsGpRealTimeRegisterCompany(MsGpRealTimeDataSource msGpRealTimeDataSource)
        {
            _msGpRealTimeDataSource = msGpRealTimeDataSource;
            Text = "Companies";
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.AutoPopulateColumns = false;
            var btnOk = new Button { Text = "O&K", Dock = DockStyle.Bottom };
            btnOk.Click += (s, e) => Close();
            Controls.Add(gridControl1);
            Controls.Add(btnOk);
            ClientSize = new System.Drawing.Size(459, 276);
            Load += FormMsGpRealTimeRegisterCompany_Load;
        }

        private void FormMsGpRealTimeRegisterCompany_Load(object sender, EventArgs e)
        {
            gridView1.Columns.Clear();
            var colCompanyId = new GridColumn { VisibleIndex = 0, Caption = "Company Id", FieldName = "CompanyId" };
            colCompanyId.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(colCompanyId);
            var colCompanyName = new GridColumn { VisibleIndex = 1, Caption = "Company Name", FieldName = "CompanyName" };
            colCompanyName.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(colCompanyName);
            gridView1.Columns.Add(new GridColumn { VisibleIndex = 2, Caption = "Selected", FieldName = "Selected" });
            gridControl1.DataSource = _msGpRealTimeDataSource.RegisteredCompanies;
        }
    }
}
