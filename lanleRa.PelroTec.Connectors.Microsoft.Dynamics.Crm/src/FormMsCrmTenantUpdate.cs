/*
 * Shows the import's invalid tenants in a grid where each read-only source tenant gets a target
 * organization picked from a drop-down of the connector's organizations. The grid is bound to the
 * InvalidTenants list, so each pick lands in that item's NewTechnicalName. Load throws if the
 * connector has no default organization.
 */
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public partial class FormMsCrmTenantUpdate : PelroTecXtraForm
    {
        private readonly MsCrmConnector _connector;

        private readonly InvalidImportObject _dataSource;

        public FormMsCrmTenantUpdate(InvalidImportObject dataSource, MsCrmConnector connector)
        {
            _dataSource = dataSource;
            _connector = connector;
            InitializeComponent();
        }

      

        private void FormMsCrmTenantSelect_Load(object sender, EventArgs e)
        {
            InitialiseUi();
        }

        private void InitialiseUi()
        {
            if (string.IsNullOrEmpty(_connector.Orginisation))
            {
                throw new Exception("The Microsoft Dynamics CRM connector has not been set up");
            }

            // Columns are defined before binding, so the bound list is shown through these two
            // columns.
            SetupGrid();
            gridControl1.DataSource = _dataSource.InvalidTenants;
        }

        private void SetupGrid()
        {
            // Setup the Source Tenant column

            var column = new GridColumn { Name = "TechnicalName", Caption = "Source Tenant", FieldName = "TechnicalName", VisibleIndex = 0 };
            column.OptionsColumn.AllowEdit = false;    
            gridView1.Columns.Add(column);
            
            // Setup the Target Tenant column

            var targetTenant = new GridColumn { Name = "NewTechnicalName", Caption = "Target Tenant", FieldName = "NewTechnicalName", VisibleIndex = 1 };

           

            // Setup the lookup Edit
            var lookupEdit =new RepositoryItemLookUpEdit();
            // One repository editor serves every row of the target column, so the organization
            // list is filled only once.
            _connector.Helper.FillOrganisationDropDown(lookupEdit);
            lookupEdit.NullText = string.Empty;
            lookupEdit.EditValueChanged += edit_EditValueChanged;


            targetTenant.ColumnEdit = lookupEdit;
            gridView1.Columns.Add(targetTenant);


        }

        private void edit_EditValueChanged(object sender, EventArgs e)
        {
            // Closing the editor and then updating the row pushes a pick into the bound item at
            // once, without waiting for the user to leave the cell or row.
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
        }


    }
}
