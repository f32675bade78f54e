/*
 * Edits an MsGpServiceDestination through a chain of lookup fields: service setup, product,
 * category and two sub-categories, each picked in a FormLookup dialog that writes into its
 * ButtonEdit. The EditValueChanged handlers copy the chosen text onto the destination. When a
 * higher level changes, they clear every lower level along with the action address, service lines
 * and parameters. Once the path reaches a level with nothing below it, or the second sub-category
 * is chosen, the path becomes ActionUrl and SetupDestination builds the destination and reloads
 * its default lines. The _isLoading flag, set only around InitializeUI, makes the change handlers
 * return early, and SetupDestination checks it before marking the map dirty.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpServiceDestination : PelroTecXtraForm
    {
        #region Constructor
        /// <summary>
        /// The destination being edited; every handler reads and writes it directly rather than a
        /// working copy.
        /// </summary>
        private MsGpServiceDestination _destination;
        /// <summary>
        /// True only while the Load handler runs InitializeUI, so the editor changes it makes are
        /// not treated as user edits.
        /// </summary>
        private bool _isLoading;

        public FormMsGpServiceDestination(MsGpServiceDestination destination)
        {
            _destination = destination;

            InitializeComponent();

        }
        #endregion

        #region Properties
        /// <summary>
        /// Created on first access from the destination's MsGpSbaSetup and reused for every later
        /// lookup and build call until the setup changes.
        /// </summary>
        private ServiceHelper _helper;
        public ServiceHelper ServiceHelper
        {
            get
            {
                if (_helper == null)
                {
                    _helper = new ServiceHelper(_destination.MsGpSbaSetup, string.Empty);
                }
                return _helper;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fills the editors from the destination. Only when no setup name is stored does it pick
        /// one and write it back to the destination; with no setups at all, the name stays empty.
        /// </summary>
        private void InitializeUI()
        {
            if (string.IsNullOrEmpty(_destination.SbaSetupName))
            {
                IList<MsGpSbaSetup> sbaSetups = EntityBase.GetList<MsGpSbaSetup>();

                if (sbaSetups.Count > 0)
                {
                    // Prefers the setup marked IsDefault, else the first in the list; for setups A
                    // and B with B default this yields B, with neither default it yields A.
                    string sbaSetupName = sbaSetups.Any(x => x.IsDefault) ? sbaSetups.First(x => x.IsDefault).Name : sbaSetups[0].Name;
                    beSbaSetupName.Text = sbaSetupName;
                    _destination.SbaSetupName = sbaSetupName;
                }

            }
            else
            {
                beSbaSetupName.Text = _destination.SbaSetupName;
            }
            beProduct.Text = _destination.Product;
            beCategory1.Text = _destination.Category1;
            beCategory2.Text = _destination.Category2;
            beCategory3.Text = _destination.Category3;
            // Default lines are reloaded only for a destination that already has an action
            // address, so a new destination with no path loads none.
            if (_destination.ActionUrl != string.Empty)
            {
                _destination.GetDefaultDestinationLines();
            }
        }



        /// <summary>
        /// Opens a product lookup over the service's product table; a value written back to
        /// beProduct reaches the destination through beProduct_EditValueChanged.
        /// </summary>
        private void GetProducts()
        {
            DataTable dataTable = ServiceHelper.GetProducts();
            List<ReturnToTextBoxOption> rtto = new List<ReturnToTextBoxOption>() { new ReturnToTextBoxOption(beProduct, 1) };
            List<ColumnOption> columnOptions = new List<ColumnOption>() { new ColumnOption("Name", "Product") };
            using (FormLookup form = new FormLookup(new DataTableLookupOption(dataTable, "Select Products", "Products", rtto, columnOptions)))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }

        private void GetCategories1()
        {
            // The category query path holds the product alone, e.g. product "P" gives "/P".
            DataTable dataTable = ServiceHelper.GetCategories(string.Format("/{0}", _destination.Product));
            List<ReturnToTextBoxOption> rtto = new List<ReturnToTextBoxOption>() { new ReturnToTextBoxOption(beCategory1, 1) };
            List<ColumnOption> columnOptions = new List<ColumnOption>() { new ColumnOption("Name", "Category") };
            using (FormLookup form = new FormLookup(new DataTableLookupOption(dataTable, "Select Category", "Categories", rtto, columnOptions)))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }

        private void GetCategories2()
        {
            // Sub-categories are queried under product and category together, e.g. "/P/C".
            DataTable dataTable = ServiceHelper.GetSubCategoriesOne(string.Format("/{0}/{1}", _destination.Product, _destination.Category1));
            List<ReturnToTextBoxOption> rtto = new List<ReturnToTextBoxOption>() { new ReturnToTextBoxOption(beCategory2, 1) };
            List<ColumnOption> columnOptions = new List<ColumnOption>() { new ColumnOption("Name", "Sub Category") };
            using (FormLookup form = new FormLookup(new DataTableLookupOption(dataTable, "Select Sub Category", "Categories", rtto, columnOptions)))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }

        private void GetCategories3()
        {
            // Three-part path, e.g. "/P/C/S", matching the one beCategory3_ButtonClick checked for
            // a next level.
            DataTable dataTable = ServiceHelper.GetSubCategoriesTwo(string.Format("/{0}/{1}/{2}", _destination.Product, _destination.Category1, _destination.Category2));
            List<ReturnToTextBoxOption> rtto = new List<ReturnToTextBoxOption>() { new ReturnToTextBoxOption(beCategory3, 1) };
            List<ColumnOption> columnOptions = new List<ColumnOption>() { new ColumnOption("Name", "Sub Category") };
            using (FormLookup form = new FormLookup(new DataTableLookupOption(dataTable, "Select Sub Category", "Categories", rtto, columnOptions)))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }


        /// <summary>
        /// Builds the destination from ActionUrl before reloading default lines, so the lines come
        /// from the newly built service; the map is marked dirty only outside loading.
        /// </summary>
        private void SetupDestination()
        {
            ServiceHelper.BuildDestination(_destination);
            _destination.GetDefaultDestinationLines();
            if (!_isLoading)
            {
                _destination.Map.IsDirty = true;
            }
        }

        /// <summary>
        /// 0 - From Product change
        /// 1 - From Category change
        /// 2 - From Sub Category 1 change
        /// </summary>
        private void ClearFields(int fromWhere)
        {
            // Levels cascade downward: 0 clears Category1 to Category3, 1 clears Category2 and
            // Category3, 2 clears Category3 only. Each of these also empties ActionUrl, service
            // lines and parameters and reloads defaults; any other value clears nothing.
            if (fromWhere == 0)
            {
                beCategory1.Text = string.Empty;
                _destination.Category1 = string.Empty;
            }
            if (fromWhere == 1 || fromWhere == 0)
            {
                beCategory2.Text = string.Empty;
                _destination.Category2 = string.Empty;
            }
            
            // Reached for 0, 1 and 2, since any level change makes the old action address and its
            // lines invalid.
            if (fromWhere == 2 || fromWhere == 1 || fromWhere == 0)
            {
                beCategory3.Text = string.Empty;
                _destination.Category3 = string.Empty;
                _destination.ActionUrl = string.Empty;
                _destination.ServiceLines.Clear();
                _destination.ServiceParameters.Clear();
                _destination.GetDefaultDestinationLines();
            }



        }
        #endregion


        #region Events
        /// <summary>
        /// Brackets InitializeUI with the flag so editor changes made while filling the form do not
        /// clear fields or mark the map dirty.
        /// </summary>
        private void FormMsGpServiceDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;

            InitializeUI();

            _isLoading = false;
        }

        /// <summary>
        /// Lists stored MsGpSbaSetup records through NHibernate, showing name, URL and tenant.
        /// </summary>
        private void beSbaSetupName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            List<ReturnToTextBoxOption> rtto = new List<ReturnToTextBoxOption>() { new ReturnToTextBoxOption(beSbaSetupName, 0) };
            List<ColumnOption> columnOptions = new List<ColumnOption>()
            {
                new ColumnOption("Name", "Name"), new ColumnOption("Url", "Url"), new ColumnOption("Tenant", "Tenant")
            };
            using (FormLookup form = new FormLookup(new NHibernateLookup(typeof(MsGpSbaSetup), "Service Setup Lookp", "Service Setups", rtto, columnOptions)))
            {
                RoutineHelper.CentreWindowsForm(form, this);
                form.ShowDialog();
            }
        }

        private void beSbaSetupName_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            // A new setup name drops the linked MsGpSbaSetup object and the cached helper; the
            // product and categories are left as they are.
            if (beSbaSetupName.Text != _destination.SbaSetupName)
            {
                _destination.SbaSetupName = beSbaSetupName.Text;

                // Clear
                _destination.MsGpSbaSetup = null;
                _helper = null;
            }
        }

        private void beProduct_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GetProducts();
        }

        private void beProduct_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }
            if (beProduct.Text != _destination.Product)
            {
                // The first product choice clears nothing, because no lower level can be set yet;
                // ClearFields runs before the new product is stored.
                if (!string.IsNullOrEmpty(_destination.Product))
                {
                    ClearFields(0);
                }
                _destination.Product = beProduct.Text;
                
            }
        }

        private void beCategory1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The category lookup needs a product because its query path starts with it.
            if (!string.IsNullOrEmpty(_destination.Product))
            {
                GetCategories1();
            }
        }

        private void beCategory1_EditValueChanged(object sender, EventArgs e)
        {
            // Empty text is ignored, so blanking this editor from ClearFields does not re-enter
            // the handler and clear again.
            if (_isLoading || string.IsNullOrEmpty(beCategory1.Text))
            {
                return;
            }

            if (beCategory1.Text != _destination.Category1)
            {
                // Lower levels are cleared only when a category was already set, i.e. when it is
                // replaced rather than chosen for the first time.
                if (!string.IsNullOrEmpty(_destination.Category1))
                {
                    ClearFields(1);
                }
                _destination.Category1 = beCategory1.Text;

                
            }
        }

        private void beCategory2_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The first sub-category lookup needs a category because its query path includes it.
            if (!string.IsNullOrEmpty(_destination.Category1))
            {
                GetCategories2();
            }
        }

        private void beCategory2_EditValueChanged(object sender, EventArgs e)
        {
            // Empty text is ignored for the same reason as in beCategory1_EditValueChanged.
            if (_isLoading || string.IsNullOrEmpty(beCategory2.Text))
            {
                return;
            }

            if (beCategory2.Text != _destination.Category2)
            {
                if (!string.IsNullOrEmpty(_destination.Category2))
                {
                    ClearFields(2);
                }
                _destination.Category2 = beCategory2.Text;

                // If the three-part path has no next level, it is final: product P, category C,
                // sub-category S give ActionUrl "/P/C/S" and the destination is built at once.
                if (!ServiceHelper.IsValidNextLevel(string.Format("/{0}/{1}/{2}", _destination.Product, _destination.Category1, _destination.Category2)))
                {
                    _destination.ActionUrl = string.Format("/{0}/{1}/{2}", _destination.Product, _destination.Category1, _destination.Category2);
                    SetupDestination();
                }
                
            }
        }

        private void beCategory3_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (string.IsNullOrEmpty(_destination.Category2))
            {
                return;
            }

            // The second sub-category lookup opens only when the service reports a level below the
            // three-part path.
            if (ServiceHelper.IsValidNextLevel(string.Format("/{0}/{1}/{2}", _destination.Product, _destination.Category1, _destination.Category2)))
            {
                GetCategories3();
            }
            
        }

        private void beCategory3_EditValueChanged(object sender, EventArgs e)
        {
            // Empty text is ignored, so blanking this editor from ClearFields does not rebuild a
            // four-part path.
            if (_isLoading || string.IsNullOrEmpty(beCategory3.Text))
            {
                return;
            }

            if (beCategory3.Text != _destination.Category3)
            {
                _destination.Category3 = beCategory3.Text;

               
                // A four-part path is always final, e.g. "/P/C/S/T", so the destination is built
                // with no next-level check.
                _destination.ActionUrl = string.Format("/{0}/{1}/{2}/{3}", _destination.Product, _destination.Category1, _destination.Category2, _destination.Category3);
                    SetupDestination();
                
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Container for designer-created components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit beSbaSetupName;
        private DevExpress.XtraEditors.ButtonEdit beProduct;
        private DevExpress.XtraEditors.ButtonEdit beCategory1;
        private DevExpress.XtraEditors.ButtonEdit beCategory2;
        private DevExpress.XtraEditors.ButtonEdit beCategory3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;

        /// <summary>
        /// Disposes the designer container only for explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out labels in column 0 and editors in column 1 on rows 0, 1, 3, 4 and 5, leaving
        /// row 2 empty. Text editing is hidden in every ButtonEdit, so values arrive only through
        /// the lookup buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.beSbaSetupName = new DevExpress.XtraEditors.ButtonEdit();
            this.beProduct = new DevExpress.XtraEditors.ButtonEdit();
            this.beCategory1 = new DevExpress.XtraEditors.ButtonEdit();
            this.beCategory2 = new DevExpress.XtraEditors.ButtonEdit();
            this.beCategory3 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beSbaSetupName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beProduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory3.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.85915F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.14085F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 168F));
            this.tableLayoutPanel1.Controls.Add(this.beSbaSetupName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.beProduct, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.beCategory1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.beCategory2, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.beCategory3, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(544, 158);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // beSbaSetupName
            // 
            this.beSbaSetupName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beSbaSetupName.Location = new System.Drawing.Point(190, 3);
            this.beSbaSetupName.Name = "beSbaSetupName";
            this.beSbaSetupName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beSbaSetupName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.beSbaSetupName.Size = new System.Drawing.Size(182, 20);
            this.beSbaSetupName.TabIndex = 0;
            this.beSbaSetupName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beSbaSetupName_ButtonClick);
            this.beSbaSetupName.EditValueChanged += new System.EventHandler(this.beSbaSetupName_EditValueChanged);
            // 
            // beProduct
            // 
            this.beProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beProduct.Location = new System.Drawing.Point(190, 29);
            this.beProduct.Name = "beProduct";
            this.beProduct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beProduct.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.beProduct.Size = new System.Drawing.Size(182, 20);
            this.beProduct.TabIndex = 1;
            this.beProduct.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beProduct_ButtonClick);
            this.beProduct.EditValueChanged += new System.EventHandler(this.beProduct_EditValueChanged);
            // 
            // beCategory1
            // 
            this.beCategory1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beCategory1.Location = new System.Drawing.Point(190, 55);
            this.beCategory1.Name = "beCategory1";
            this.beCategory1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beCategory1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.beCategory1.Size = new System.Drawing.Size(182, 20);
            this.beCategory1.TabIndex = 2;
            this.beCategory1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beCategory1_ButtonClick);
            this.beCategory1.EditValueChanged += new System.EventHandler(this.beCategory1_EditValueChanged);
            // 
            // beCategory2
            // 
            this.beCategory2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beCategory2.Location = new System.Drawing.Point(190, 81);
            this.beCategory2.Name = "beCategory2";
            this.beCategory2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beCategory2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.beCategory2.Size = new System.Drawing.Size(182, 20);
            this.beCategory2.TabIndex = 3;
            this.beCategory2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beCategory2_ButtonClick);
            this.beCategory2.EditValueChanged += new System.EventHandler(this.beCategory2_EditValueChanged);
            // 
            // beCategory3
            // 
            this.beCategory3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beCategory3.Location = new System.Drawing.Point(190, 107);
            this.beCategory3.Name = "beCategory3";
            this.beCategory3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beCategory3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.beCategory3.Size = new System.Drawing.Size(182, 20);
            this.beCategory3.TabIndex = 4;
            this.beCategory3.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beCategory3_ButtonClick);
            this.beCategory3.EditValueChanged += new System.EventHandler(this.beCategory3_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(181, 20);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Service Setup";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 29);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(181, 20);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Product";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl3.Location = new System.Drawing.Point(3, 55);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(181, 20);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "Category";
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl4.Location = new System.Drawing.Point(3, 81);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(181, 20);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "Sub Category 1";
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl5.Location = new System.Drawing.Point(3, 107);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(181, 20);
            this.labelControl5.TabIndex = 10;
            this.labelControl5.Text = "Sub Category 2";
            // 
            // FormMsGpServiceDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 158);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMsGpServiceDestination";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormMsGpServiceDestination";
            this.Load += new System.EventHandler(this.FormMsGpServiceDestination_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beSbaSetupName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beProduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory3.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
