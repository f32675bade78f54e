/*
 * Lets the user pick a CRM organisation for an MsCrmQueryDataSource and open the query builder on
 * it. On Load, FillOrganisation binds the first table returned by CrmHelper.GetOrganisations to
 * the combo with nothing selected, and ShowExisting then selects the stored OrganisationName. When
 * the user commits a choice, the row's Organization value is written back to the source. Build
 * Query opens FormQueryBuilder modally on the same source object and then copies its QueryString
 * into a hidden text box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Borderless panel that binds the organisations from CrmHelper to a combo box. The chosen
    /// organisation is written to OrganisationName on the shared data source definition.
    /// </summary>
    public class FormMsCrmQueryDataSource : Form
    {
        #region private variables

        private MsCrmQueryDataSource _msCrmQueryDataSource;

        private MessageHelper _message;

        private FormLookup _frmLookup;

        private DataTable _tblGeneric;

        private bool _dataRetrieved;

        private dsTables _dsTables;

        private FormMapSetup _frmMapSetup;

        private DataSet _genericDataSet;

        private CrmHelper _crmHelper;

        private IContainer components;

        private BindingSource tblColumnsBindinSource;

        private TabPage tabPage1;

        private TabPage tabPage2;

        private Label label1;

        private ComboBox cmbOrganisation;

        private Button button1;

        private TextBox txtQuery;

        #endregion // private variables

        #region constructor

        /// <param name="msCrmQueryDataSource"></param>
        /// <param name="creatingNew"></param>
        public FormMsCrmQueryDataSource(MsCrmQueryDataSource msCrmQueryDataSource, bool creatingNew)
        {
            InitializeComponent();

            // CrmHelper is built from the data source's Setup and is used for the organisation
            // request in FillOrganisation.
            _crmHelper = new CrmHelper(msCrmQueryDataSource.Setup);
            _msCrmQueryDataSource = msCrmQueryDataSource;
        }

        #endregion // constructor

        #region form events

        private void FormMsCrmQueryDataSource_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }

        #endregion // form events

        #region control events

        /// <summary>
        /// SelectedValue is the row's Organization value, because FillOrganisation sets ValueMember
        /// to that column.
        /// </summary>
        private void cmbOrganisation_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This event fires only for user changes, so the programmatic selection in
            // ShowExisting does not write back here.
            if (cmbOrganisation.SelectedValue.ToString() != _msCrmQueryDataSource.OrganisationName)
                _msCrmQueryDataSource.OrganisationName = cmbOrganisation.SelectedValue.ToString();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The list may have no selection after binding, or the bind may have failed.
            if (cmbOrganisation.SelectedValue == null || cmbOrganisation.SelectedValue.ToString() == string.Empty)
                return;

            // The combo is bound to a DataTable, so its items are DataRowView objects; reading
            // "Meta Url" needs that column in the organisations table.
            DataRowView dr = cmbOrganisation.SelectedItem as DataRowView;
            string name = dr.Row["Meta Url"].ToString();

            // The builder receives the same data source object, and the using block disposes it
            // once ShowDialog returns.
            using (var f = new FormQueryBuilder(this._msCrmQueryDataSource))
                f.ShowDialog();
            // The query is read back after the modal dialog closes, however it was closed.
            txtQuery.Text = _msCrmQueryDataSource.QueryString;
        }

        #endregion //control events

        #region set up

        private void InitializeUI()
        {
            // Must run before ShowExisting, because setting SelectedValue only takes effect once
            // the combo has a bound list.
            FillOrganisation();

            ShowExisting();
        }

        private void Clear()
        {


            _msCrmQueryDataSource.OrganisationName = string.Empty;

            _msCrmQueryDataSource.DisplayingExistingRecord = false;

        }

        /// <summary>
        /// Clear first empties the stored organisation and the existing-record flag; the current
        /// selection is then stored, which requires a non-null SelectedValue.
        /// </summary>
        private void HandleChanges()
        {
            Clear();
            _msCrmQueryDataSource.OrganisationName = cmbOrganisation.SelectedValue.ToString();
        }

        private void ShowExisting()
        {
            // An empty stored name leaves the combo with no selection, as FillOrganisation left
            // it.
            if (_msCrmQueryDataSource.OrganisationName == string.Empty)
                return;

            cmbOrganisation.SelectedValue = _msCrmQueryDataSource.OrganisationName;
        }

        private void FillOrganisation()
        {
            try
            {
                // Any exception from the fetch or the binding, including a result with no table at
                // index 0, is caught and dropped, so the form still opens with whatever list state
                // was reached.
                _genericDataSet = _crmHelper.GetOrganisations();
                // Unbinding first keeps the new member names from being checked against the
                // previous table's columns.
                cmbOrganisation.DataSource = null;
                cmbOrganisation.ValueMember = null;
                cmbOrganisation.DisplayMember = null;

                cmbOrganisation.DataSource = _genericDataSet.Tables[0];
                // The "Organization" column is the value stored in OrganisationName and matched by
                // ShowExisting.
                cmbOrganisation.ValueMember = "Organization";
                cmbOrganisation.DisplayMember = "Name";
                // Starts with no selection, so only a stored name preselects an item.
                cmbOrganisation.SelectedIndex = -1;
            }
            catch (Exception)
            {
            }

        }

        #endregion // set up

        #region designer

        protected override void Dispose(bool disposing)
        {
            // The container owns the BindingSource created in InitializeComponent, so disposing
            // the container releases it too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtQuery is hidden and only holds the query string copied back after the query builder
        /// closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMsCrmQueryDataSource));
            this.tblColumnsBindinSource = new BindingSource(this.components);
            this.label1 = new Label();
            this.cmbOrganisation = new ComboBox();
            this.button1 = new Button();
            this.txtQuery = new TextBox();
            ((ISupportInitialize)this.tblColumnsBindinSource).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(1, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(95, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Organization";
            // 
            // cmbOrganisation
            // 
            this.cmbOrganisation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrganisation.FormattingEnabled = true;
            this.cmbOrganisation.Location = new Point(102, 1);
            this.cmbOrganisation.Name = "cmbOrganisation";
            this.cmbOrganisation.Size = new Size(397, 21);
            this.cmbOrganisation.TabIndex = 7;
            this.cmbOrganisation.SelectionChangeCommitted += new EventHandler(this.cmbOrganisation_SelectionChangeCommitted);
            // 
            // button1
            // 
            this.button1.BackColor = SystemColors.Control;
            this.button1.Location = new Point(426, 28);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "Build Query";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.BackColor = SystemColors.Window;
            this.txtQuery.BorderStyle = BorderStyle.None;
            this.txtQuery.Location = new Point(217, 7);
            this.txtQuery.Multiline = true;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new Size(85, 10);
            this.txtQuery.TabIndex = 9;
            this.txtQuery.Visible = false;
            // 
            // FormMsCrmQueryDataSource
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(501, 50);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmbOrganisation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtQuery);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMsCrmQueryDataSource";
            this.Text = "Datasource";
            this.Load += new EventHandler(this.FormMsCrmQueryDataSource_Load);
            ((ISupportInitialize)this.tblColumnsBindinSource).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion // designer
    }
}
