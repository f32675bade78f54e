/*
 * Lets the user pick one or more CRM objects as the target of a bulk destination. A multi-select
 * lookup dialog lists the objects that can be created, deleted or updated, and puts its result in
 * a read-only button editor. When the editor's value changes, its comma-separated labels are
 * mapped back to object names through a name/label DataTable. The result is stored in the
 * destination's SalesForceObject, its default lines are regenerated and the map is flagged dirty.
 * On load the stored names are turned back into labels for display, and _isLoading keeps that
 * initial fill from flagging the map.
 */
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using lanleRa.PelroTec.RemoteLoader;
using System.Collections.Generic;
using System.Linq;


namespace lanleRa.PelroTec.Connectors.SalesForce
{

    public class FormSalesForceBulkDestination : PelroTecXtraForm
    {
        private SalesForceBulkDestination _destination;
        private FormLookup _formLookup;
        /// <summary>
        /// Name/label rows for the selectable objects. The edit handler builds the table on first
        /// need, and each opening of the lookup dialog replaces it with a fresh copy that has a
        /// Select column.
        /// </summary>
        private DataTable _entitiesDataTable;
        /// <summary>
        /// True only while InitialiseUI runs from Load, so edits raised during that call do not
        /// mark the map dirty.
        /// </summary>
        private bool _isLoading;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private lanleRa.PelroTec.Common.ScLabel label1;
        private ButtonEdit buttonEditEntity;
        private string _selectedEntityLabel = string.Empty;
        private string _selectedEntityName = string.Empty;

        public FormSalesForceBulkDestination(SalesForceBulkDestination destination)
        {
            InitializeComponent();
            _destination = destination;
        }

        private void FormSalesForceDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitialiseUI();
            _isLoading = false;
        }

        private void buttonEditEntity_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.EntityLookup();
        }

        private void buttonEditEntity_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Returning here still runs the finally block, which restores the cursor.
                if (string.IsNullOrEmpty(buttonEditEntity.Text))
                {
                    return;
                }

                if (_entitiesDataTable == null)
                {
                    _entitiesDataTable = CreateEntitiesDataTable();
                }
                _selectedEntityLabel = buttonEditEntity.Text;
                // The editor holds labels; GetString maps them through the label column to object
                // names. For example, a label Customers on a row named Account yields Account.
                _selectedEntityName = GetString(buttonEditEntity.EditValue.ToString(), this._entitiesDataTable, "label", "name");

                // Only a resolved, changed selection touches the destination.
                // GetDefaultDestinationLines rebuilds the lines for the new objects, and the map
                // is marked dirty unless the form is still loading.
                if (_selectedEntityName != string.Empty && _selectedEntityName != _destination.SalesForceObject)
                {
                    _destination.SalesForceObject = _selectedEntityName;
                    _destination.GetDefaultDestinationLines();
                    if (!_isLoading)
                    {
                        _destination.Map.IsDirty = true;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Splits text on commas and finds each trimmed item in fromColumn, using the first
        /// matching row's toColumn. Results are joined with ", ", and items with no match are
        /// dropped. Apostrophes are doubled for the Select filter, so O'Brien becomes "label =
        /// 'O''Brien'". An empty table gives an empty string.
        /// </summary>
        string GetString(string text, DataTable dataTable, string fromColumn, string toColumn)
        {
            string result = string.Empty;
            foreach (string label in text.Split(new char[] { ',' }))
            {
                string lookupSearch = string.Format("{0} = '{1}'", fromColumn, label.Trim().Replace("'", "''"));
                if (dataTable.Rows.Count > 0)
                {
                    DataRow[] row = dataTable.Select(lookupSearch);
                    if (row != null && row.Any())
                    {
                        string toColumnVal = row[0][toColumn].ToString();
                        if (result == string.Empty)
                            result = toColumnVal;
                        else
                            result = result + ", " + toColumnVal;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Shows the destination's stored object names as labels and rebuilds its default lines
        /// when anything could be shown.
        /// </summary>
        private void InitialiseUI()
        {
            if (!string.IsNullOrEmpty(_destination.SalesForceObject))
            {
                try
                {
                    // Converts stored names to labels. Any failure while building the table or
                    // mapping the names leaves the editor blank.
                    buttonEditEntity.Text = GetString(_destination.SalesForceObject, CreateEntitiesDataTable(), "name", "label");
                }
                catch
                {
                    buttonEditEntity.Text = string.Empty;
                }
            }
            else
            {
                buttonEditEntity.Text = string.Empty;
            }

            if (!string.IsNullOrEmpty(buttonEditEntity.Text))
            {
                _destination.GetDefaultDestinationLines();
            }
        }

        private void EntityLookup()
        {
            List<ReturnToTextBoxOption> returnToTextboxOptions = new List<ReturnToTextBoxOption>();
            returnToTextboxOptions.Add(new ReturnToTextBoxOption(buttonEditEntity, 1));

            List<ColumnOption> columnOptions = new List<ColumnOption>();
            columnOptions.Add(new ColumnOption("Select", "Select", true));
            columnOptions.Add(new ColumnOption("name", "name", true));
            columnOptions.Add(new ColumnOption("label", "label", true));

            // A copy is taken before the Select column is added, and the copy is kept for later
            // label-to-name mapping.
            _entitiesDataTable = this.CreateEntitiesDataTable().Copy();
            _entitiesDataTable.Columns.Add("Select");
            _entitiesDataTable.Columns["Select"].DefaultValue = false;
            using (FormMultiSelectLookup formMSL = new FormMultiSelectLookup(
              new DataTableLookupOption(_entitiesDataTable, "Entity Lookup", "Entity",
                returnToTextboxOptions, columnOptions), "name"))
            {
                // Pre-selects the current object names; the dialog is keyed on the name column.
                formMSL.SelectedItems = _destination.SalesForceObject;
                RoutineHelper.CentreWindowsForm(formMSL, this);
                formMSL.ShowDialog();
            }
            
        }

        /// <summary>
        /// Fetches the global object list from the connector and returns a two-column name/label
        /// table. The wait cursor is restored on every exit path.
        /// </summary>
        private DataTable CreateEntitiesDataTable()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                string errorMessage;
                List<DescribeGlobalSObjectResult> tempEntities
                    = _destination.SalesForceConnector.Help.GetDescribeGlobalSObjectResultList(out errorMessage);
     
                List<DescribeGlobalSObjectResult> entities = new List<DescribeGlobalSObjectResult>();
                foreach (DescribeGlobalSObjectResult result in tempEntities)
                {
                    // Keeps only objects that can be created, deleted or updated.
                    if (result.createable || result.deletable || result.updateable)
                    {
                        // When the connector lists this object in DuplicateEntities, the label
                        // from its first entry replaces the service label, and GetString then
                        // matches on that label.
                        if (((SalesForceConnector)_destination.Connector).DuplicateEntities.Where(x => x.EntityName == result.name).Count() > 0)
                        {
                            result.label = ((SalesForceConnector)_destination.Connector).DuplicateEntities.Where(x => x.EntityName == result.name).First().EntityLabel;
                        }
                        entities.Add(result);
                    }
                }

                // The error is checked after the filtering loop. On error a warning is shown and
                // an empty table is returned, which makes GetString return an empty string.
                if (errorMessage != string.Empty)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Error connecting to SalesForce server",
                        "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return new DataTable();
                }
                
                DataTable result1 = new DataTable();
                result1.Columns.Add("name");
                result1.Columns.Add("label");
                foreach (DescribeGlobalSObjectResult result in entities)
                {
                    result1.Rows.Add(new object[] {result.name,result.label});
                }
                
                return result1;

            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.buttonEditEntity = new DevExpress.XtraEditors.ButtonEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditEntity, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(456, 47);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "SalesForce Entity";
            // 
            // buttonEditEntity
            // 
            this.buttonEditEntity.Location = new System.Drawing.Point(157, 13);
            this.buttonEditEntity.Name = "buttonEditEntity";
            this.buttonEditEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditEntity.Properties.ReadOnly = true;
            this.buttonEditEntity.Size = new System.Drawing.Size(287, 20);
            this.buttonEditEntity.TabIndex = 73;
            this.buttonEditEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEntity_ButtonClick);
            this.buttonEditEntity.EditValueChanged += new System.EventHandler(this.buttonEditEntity_EditValueChanged);
            // 
            // FormSalesForceBulkDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 47);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSalesForceBulkDestination";
            this.Text = "FormSalesForceBulkDestination";
            this.Load += new System.EventHandler(this.FormSalesForceDestination_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
