/*
 * Shows every invalid tenant of an import in a grid, one row per source tenant, where the user
 * picks a replacement company for each. The read-only first column shows TechnicalName. The second
 * column edits NewTechnicalName through a lookup of companies, and each pick is committed straight
 * to the bound row object.
 */
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public partial class FormMsNavOdataTenantUpdate : PelroTecXtraForm
    {
        private readonly MsNavOdataConnector _connector;
        private readonly InvalidImportObject _dataSource;

        public FormMsNavOdataTenantUpdate(InvalidImportObject dataSource, MsNavOdataConnector connector)
        {
            _dataSource = dataSource;
            _connector = connector;
            InitializeComponent();
        }

        private void FormMsGpTenantUpdate_Load(object sender, EventArgs e)
        {
            InitialiseUI();
        }

        private void InitialiseUI()
        {
            // Columns are added before the tenant list is bound.
            SetupGrid();
            gridControl1.DataSource = _dataSource.InvalidTenants;
        }

        private void SetupGrid()
        {
            var col1 = new GridColumn {Name = "TechnicalName", Caption = "Source Tenant", FieldName = "TechnicalName", VisibleIndex = 0};
            col1.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(col1);

            var col2 = new GridColumn {Name = "NewTechnicalName", Caption = "Target Tenant", FieldName = "NewTechnicalName", VisibleIndex = 1};
            var editor = new RepositoryItemLookUpEdit();
            FillCompanyList(editor);
            editor.NullText = string.Empty;
            // Without this handler the value would stay in the open editor until the cell loses
            // focus. Closing the editor and updating the row writes it to NewTechnicalName at
            // once.
            editor.EditValueChanged += edit_EditValueChanged;
            col2.ColumnEdit = editor;
            gridView1.Columns.Add(col2);
        }

        private void edit_EditValueChanged(object sender, EventArgs e)
        {
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
        }

        private void FillCompanyList(RepositoryItemLookUpEdit cmbCompany)
        {
            var dv = _connector.WebHelper.GetCompanies();
            cmbCompany.DataSource = dv;
            // Value and display both use the first column of the company source, so that source
            // must have at least one column. The popup always lists a column called Name, so the
            // two agree only when Name comes first.
            cmbCompany.ValueMember = dv.Columns[0].ColumnName;
            cmbCompany.DisplayMember = dv.Columns[0].ColumnName;
            cmbCompany.Columns.Clear();
            cmbCompany.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
        }
    }
}
