/*
 * Lets the user edit an existing OData datasource: its company, the services it reads, and a
 * filter for each service. On load, the grid gets a Name column with a button on every row, and
 * the binding source is filled from _datasource.Services. BindData runs again after each add or
 * remove so the grid matches that list. When a grid cell starts editing, the row being edited is
 * stored in _selectedService, and the row button and the remove button both act on it. Changing
 * the company or the set of services calls ClearData on the datasource.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public class FormMsNavOdataDatasource : PelroTecXtraForm
    {
        /// <summary>
        /// Every handler uses this instance, but InitializeUi only fills the controls when it is
        /// non-null.
        /// </summary>
        private readonly MsNavOdataDatasource _datasource;
        /// <summary>
        /// Null until the first grid cell starts editing. After that it keeps pointing at the last
        /// row edited, not at the grid's current selection.
        /// </summary>
        private MsNavOdataDatasourceService _selectedService;
        private HttpWebHelper _webhelper;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl labelControl3;
        private ButtonEdit beCompany;
        private GroupControl groupControl1;
        private SimpleButton btnClear;
        private SimpleButton btnAdd;
        private GridControl gridControl1;
        private GridView dgvServices;
        private BindingSource bindingSource1;
        private ImageCollection imageCollection1;
        private TextEdit txtDummyReturn;
        private SimpleButton btnMetaData;

        /// <summary>
        /// Created on the first company lookup and reused for later ones.
        /// </summary>
        private HttpWebHelper WebHelper
        {
            get { return _webhelper ?? (_webhelper = new HttpWebHelper()); }
        }

        public FormMsNavOdataDatasource(MsNavOdataDatasource datasource, bool create)
        {
            InitializeComponent();
            _datasource = datasource;
        }

        private void FormNavOdataDatasource_Load(object sender, EventArgs e)
        {
            InitializeUi();
        }

        private void InitializeUi()
        {
            SetupGrid();

            if (_datasource != null)
            {
                beCompany.Text = _datasource.Company;
                BindData();
            }
        }

        private void SetupGrid()
        {
            // Read-only, so the row's Name cannot be typed over. The repository editor below shows
            // only a button.
            GridColumn nameColumn = new GridColumn { Name = "Name", FieldName = "Name", Caption = "Name", VisibleIndex = 0 };
            nameColumn.OptionsColumn.ReadOnly = true;
            dgvServices.Columns.Add(nameColumn);

            // HideTextEditor leaves just the button visible. Its clicks open the filter builder
            // for the row.
            RepositoryItemButtonEdit reb = new RepositoryItemButtonEdit
            {
                Name = "rb1",
                TextEditStyle = TextEditStyles.HideTextEditor
            };
            reb.ButtonClick += RepButton_ButtonClick;
            gridControl1.RepositoryItems.Add(reb);

            nameColumn.UnboundType = UnboundColumnType.Object;
            nameColumn.ColumnEdit = reb;
            // ShowAlways draws the button on every row, not only on the focused cell.
            nameColumn.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            dgvServices.Columns.Add(nameColumn);
        }

        void RepButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The service may have been removed from the connector's entities, for example by a
            // metadata refresh. In that case the user is told and no filter builder opens.
            if (_datasource.MsNavConnector.Entities.All(x => x.Name != _selectedService.Name))
            {
                MessageHelper.Show(string.Format("The service {0} does not exists in the meta data anymore.", _selectedService.Name), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            EdmxEntity entity = _datasource.MsNavConnector.Entities.First(x => x.Name == _selectedService.Name);

            // A null Fields means the entity's properties have not been read yet. They are loaded
            // here before the filter builder needs them.
            if (entity.Fields == null)
            {
                _datasource.MsNavConnector.EdmxHelper.AddServiceProperties(entity);
            }

            using (FormOdataFilterBuilder f = new FormOdataFilterBuilder(_datasource, entity, _selectedService, false, false, new List<GlobalVariable>()))
            {
                RoutineHelper.CentreWindowsForm(f, this);
                f.ShowDialog();
                // The filter is taken from the dialog however it was closed. Map variables are
                // then recomputed, and the global and runtime variable lists are reset to null.
                _selectedService.Filter = f.FilterString;
                _datasource.Map.UpdateMapVariables();
                _datasource.Map.GlobalVariables = null;
                _datasource.Map.RuntimeVariables = null;
            }
        }

        private void BindData()
        {
            // Clearing first and re-adding every item keeps the grid in step with Services, in the
            // same order.
            bindingSource1.Clear();

            foreach (MsNavOdataDatasourceService item in _datasource.Services)
            {
                bindingSource1.Add(item);
            }
        }

        private void dgvServices_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // GetRow returns the bound service object for the row whose editor is opening. A
            // button click on that row's cell therefore sets the selection first.
            _selectedService = ((GridView) sender).GetRow(e.RowHandle) as MsNavOdataDatasourceService;
        }

        private void beCompany_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The company list is fetched on every click. The lookup writes column 0 of the chosen
            // row into beCompany.
            DataTable dt = WebHelper.GetCompanies();

            List<ReturnToTextBoxOption> returnToTextBoxOption = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(beCompany, 0) };

            List<ColumnOption> columnOptions = new List<ColumnOption> { new ColumnOption("Name", "Name", true) };

            using (FormLookup f = new FormLookup(new DataTableLookupOption(dt, "Company Lookup", "Companies", returnToTextBoxOption, columnOptions)))
            {
                RoutineHelper.CentreWindowsForm(f, this);
                f.ShowDialog();
            }

            // Only a non-empty value that differs from the current company counts as a change, and
            // only then is ClearData(false) called.
            if (!string.IsNullOrEmpty(beCompany.Text) && beCompany.Text != _datasource.Company)
            {
                _datasource.Company = beCompany.Text;
                _datasource.ClearData(false);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Nothing is offered until a company has been chosen.
            if (string.IsNullOrEmpty(_datasource.Company)) return;

            DataTable dt = new DataTable("Services");
            dt.Columns.Add("Name");

            // Only entities whose IsChild is false are offered as services.
            foreach (EdmxEntity entity in _datasource.MsNavConnector.Entities.Where(x => x.IsChild == false))
            {
                dt.Rows.Add(new object[] { entity.Name });
            }

            // The hidden txtDummyReturn receives the chosen service name.
            List<ReturnToTextBoxOption> returnToTextBoxOption = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(txtDummyReturn, 0) };

            List<ColumnOption> columnOptions = new List<ColumnOption> { new ColumnOption("Name", "Name", true) };

            using (FormLookup f = new FormLookup(new DataTableLookupOption(dt, "Service Lookup", "Services", returnToTextBoxOption, columnOptions)))
            {
                RoutineHelper.CentreWindowsForm(f, this);
                f.ShowDialog();
            }


            if (!string.IsNullOrEmpty(txtDummyReturn.Text))
            {
                // A service with the same name is never added twice.
                if (_datasource.Services.Any(x => x.Name == txtDummyReturn.Text)) return;

                EdmxEntity entity = _datasource.MsNavConnector.Entities.First(x => x.Name == txtDummyReturn.Text);
                // The new service copies the entity's name and type and links back to its
                // datasource.
                _datasource.Services.Add(new MsNavOdataDatasourceService { Name = entity.Name, EntityType = entity.EntityType, MsNavOdataDatasource = _datasource });
                BindData();
                _datasource.ClearData(true);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // This removes the last edited row from Services, then rebinds the grid.
            if (_selectedService == null) return;
            _datasource.ClearData(true);
            _datasource.Services.Remove(_selectedService);
            BindData();
        }

        private void btnMetaData_Click(object sender, EventArgs e)
        {
            // Reloads the connector's metadata, then saves the connector.
            _datasource.MsNavConnector.SetMetaData();
            _datasource.MsNavConnector.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a company row with the metadata button, a services group holding the
        /// grid and the add and remove buttons, and the hidden return box.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMsNavOdataDatasource));
            tableLayoutPanel1 = new TableLayoutPanel();
            labelControl3 = new LabelControl();
            beCompany = new ButtonEdit();
            groupControl1 = new GroupControl();
            btnClear = new SimpleButton();
            imageCollection1 = new ImageCollection(components);
            btnAdd = new SimpleButton();
            gridControl1 = new GridControl();
            bindingSource1 = new BindingSource(components);
            dgvServices = new GridView();
            txtDummyReturn = new TextEdit();
            btnMetaData = new SimpleButton();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)beCompany.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imageCollection1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvServices).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDummyReturn.Properties).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 6;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            tableLayoutPanel1.Controls.Add(btnMetaData, 4, 0);
            tableLayoutPanel1.Controls.Add(labelControl3, 1, 0);
            tableLayoutPanel1.Controls.Add(beCompany, 2, 0);
            tableLayoutPanel1.Controls.Add(groupControl1, 0, 2);
            tableLayoutPanel1.Controls.Add(txtDummyReturn, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 166F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(512, 247);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // labelControl3
            // 
            labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl3.Dock = DockStyle.Fill;
            labelControl3.Location = new System.Drawing.Point(11, 3);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(118, 20);
            labelControl3.TabIndex = 9;
            labelControl3.Text = "Company";
            // 
            // beCompany
            // 
            tableLayoutPanel1.SetColumnSpan(beCompany, 2);
            beCompany.Dock = DockStyle.Fill;
            beCompany.Location = new System.Drawing.Point(135, 3);
            beCompany.Name = "beCompany";
            beCompany.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            beCompany.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            beCompany.Size = new System.Drawing.Size(242, 20);
            beCompany.TabIndex = 8;
            beCompany.ButtonClick += beCompany_ButtonClick;
            // 
            // groupControl1
            // 
            tableLayoutPanel1.SetColumnSpan(groupControl1, 6);
            groupControl1.Controls.Add(btnClear);
            groupControl1.Controls.Add(btnAdd);
            groupControl1.Controls.Add(gridControl1);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(3, 29);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(506, 160);
            groupControl1.TabIndex = 7;
            groupControl1.Text = "Services";
            // 
            // btnClear
            // 
            btnClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClear.ImageOptions.ImageIndex = 1;
            btnClear.ImageOptions.ImageList = imageCollection1;
            btnClear.ImageOptions.Location = ImageLocation.MiddleCenter;
            btnClear.Location = new System.Drawing.Point(486, 0);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(20, 20);
            btnClear.TabIndex = 41;
            btnClear.Click += btnClear_Click;
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.Images.SetKeyName(0, "Add.gif");
            imageCollection1.Images.SetKeyName(1, "Subtract1.gif");
            // 
            // btnAdd
            // 
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.ImageOptions.ImageIndex = 0;
            btnAdd.ImageOptions.ImageList = imageCollection1;
            btnAdd.ImageOptions.Location = ImageLocation.MiddleCenter;
            btnAdd.Location = new System.Drawing.Point(467, 0);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(20, 20);
            btnAdd.TabIndex = 42;
            btnAdd.Click += btnAdd_Click;
            // 
            // gridControl1
            // 
            gridControl1.DataSource = bindingSource1;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new System.Drawing.Point(2, 20);
            gridControl1.MainView = dgvServices;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(502, 138);
            gridControl1.TabIndex = 40;
            gridControl1.ViewCollection.AddRange(new BaseView[] { dgvServices });
            // 
            // dgvServices
            // 
            dgvServices.GridControl = gridControl1;
            dgvServices.Name = "dgvServices";
            dgvServices.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            dgvServices.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            dgvServices.OptionsBehavior.AutoPopulateColumns = false;
            dgvServices.OptionsCustomization.AllowQuickHideColumns = false;
            dgvServices.OptionsSelection.MultiSelect = true;
            dgvServices.OptionsView.EnableAppearanceEvenRow = true;
            dgvServices.OptionsView.RowAutoHeight = true;
            dgvServices.OptionsView.ShowGroupPanel = false;
            dgvServices.CustomRowCellEditForEditing += dgvServices_CustomRowCellEditForEditing;
            // 
            // txtDummyReturn
            // 
            txtDummyReturn.Enabled = false;
            txtDummyReturn.Location = new System.Drawing.Point(11, 195);
            txtDummyReturn.Name = "txtDummyReturn";
            txtDummyReturn.Size = new System.Drawing.Size(118, 20);
            txtDummyReturn.TabIndex = 10;
            txtDummyReturn.Visible = false;
            // 
            // btnMetaData
            // 
            btnMetaData.Dock = DockStyle.Fill;
            btnMetaData.Location = new System.Drawing.Point(383, 3);
            btnMetaData.Name = "btnMetaData";
            btnMetaData.Size = new System.Drawing.Size(118, 20);
            btnMetaData.TabIndex = 5;
            btnMetaData.Text = "Refresh Metadata";
            btnMetaData.Click += btnMetaData_Click;
            // 
            // FormMsNavOdataDatasource
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(512, 247);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FormMsNavOdataDatasource";
            Text = "FormMsNavOdataDatasource";
            Load += FormNavOdataDatasource_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)beCompany.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imageCollection1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvServices).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDummyReturn.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
