/*
 * Shows a fixed-size, centred dialog that lets the user pick a replacement company from the first
 * table of a supplied data set, listing its first two columns. The caller builds it with the map
 * name, message, missing company name and data set, shows it, and reads GetResult and GetDefault
 * once it is hidden. OK stores the chosen row's second-column value only when a row is selected,
 * so _result stays empty otherwise.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// This form is used when a map's company cannot be found
    /// it will allow the user to select a replacement and also provides the option to set
    /// the replacement as default
    /// </summary>
    public class FormSelectCompany : PelroTecXtraForm
    {
        #region Controls

        private IContainer components;
        private ScLabel lblMessage;
        private LookUpEdit cmbOrganisation;
        private ScLabel label2;
        private CheckEdit chkDefault;
        private ScLabel lblMap;
        private SimpleButton btnOK;
        
        #endregion

        /// <summary>
        /// Empty until OK succeeds, so callers can treat an empty result as no choice made.
        /// </summary>
        private string _result = string.Empty;

        public FormSelectCompany(string map, string message, string companyName, System.Data.DataSet tenants)
        {
            InitializeComponent();
            lblMap.Text = "Map : " + map;
            lblMessage.Text = message;
            // Replaces the designer's generic caption so the checkbox names the missing company.
            chkDefault.Text = "Use as default for all instances of " + companyName;
            // The table is ordered by its second column before binding, so the list opens in that
            // order.
            RoutineHelper.SortDataTable(tenants.Tables[0], tenants.Tables[0].Columns[1].ColumnName);            
            cmbOrganisation.Properties.DataSource = tenants.Tables[0];
            // Column 1 supplies the stored value and column 0 the visible text; both appear in the
            // drop-down.
            cmbOrganisation.Properties.ValueMember = tenants.Tables[0].Columns[1].ColumnName;
            cmbOrganisation.Properties.DisplayMember = tenants.Tables[0].Columns[0].ColumnName;
            cmbOrganisation.Properties.Columns.Clear();
            cmbOrganisation.Properties.Columns.Add(new LookUpColumnInfo(tenants.Tables[0].Columns[0].ColumnName));
            cmbOrganisation.Properties.Columns.Add(new LookUpColumnInfo(tenants.Tables[0].Columns[1].ColumnName));
        }        

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An index of -1 means no row is picked; the form stays open and _result is left
            // unchanged.
            if (cmbOrganisation.ItemIndex == -1)
            {
                MessageHelper.Show("Please select a company", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            _result = cmbOrganisation.EditValue.ToString();
            // The form is hidden rather than disposed, so the choice and checkbox state can still
            // be read.
            this.Visible = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _result = string.Empty;
            this.Visible = false;
        }

        public string GetResult()
        {
            return _result;
        }

        /// <summary>
        /// Reads the checkbox live, so it reflects its state whenever the caller asks.
        /// </summary>
        public bool GetDefault()
        {
            return chkDefault.Checked;
        }
        
        private void FormSelectCompany_Load(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblMessage = new ScLabel();
            this.cmbOrganisation = new LookUpEdit();
            this.label2 = new ScLabel();
            this.chkDefault = new CheckEdit();
            this.lblMap = new ScLabel();
            this.btnOK = new SimpleButton();
            ((ISupportInitialize)(this.cmbOrganisation.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkDefault.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(13, 37);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 13);
            this.lblMessage.TabIndex = 0;            
            // 
            // cmbOrganisation
            // 
            this.cmbOrganisation.Location = new System.Drawing.Point(181, 63);
            this.cmbOrganisation.Name = "cmbOrganisation";
            this.cmbOrganisation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbOrganisation.Properties.NullText = "";
            this.cmbOrganisation.Size = new System.Drawing.Size(253, 20);
            this.cmbOrganisation.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Select new GP Company";
            // 
            // chkDefault
            // 
            this.chkDefault.Location = new System.Drawing.Point(16, 90);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Properties.Caption = "Use as default for all instances";
            this.chkDefault.Size = new System.Drawing.Size(534, 19);
            this.chkDefault.TabIndex = 3;
            // 
            // lblMap
            // 
            this.lblMap.Location = new System.Drawing.Point(13, 9);
            this.lblMap.Name = "lblMap";
            this.lblMap.Size = new System.Drawing.Size(30, 13);
            this.lblMap.TabIndex = 4;
            this.lblMap.Text = "Map : ";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(359, 114);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormSelectCompany
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 149);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMap);
            this.Controls.Add(this.chkDefault);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbOrganisation);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpContextKey = 500028;
            this.LookAndFeel.SkinName = "Money Twins";
            this.Name = "FormSelectCompany";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Company";
            this.Load += new System.EventHandler(this.FormSelectCompany_Load);
            ((ISupportInitialize)(this.cmbOrganisation.Properties)).EndInit();
            ((ISupportInitialize)(this.chkDefault.Properties)).EndInit();
            this.ResumeLayout(false);            
        }
        #endregion
        #endregion
        #endregion
    }
}
