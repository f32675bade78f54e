/*
 * Lets the user choose which stored real-time data source an association uses, and shows that
 * source's organization and entity. The constructor keeps the association and its current source.
 * Load shows that source and decides whether the lookup button is enabled. The lookup writes the
 * chosen record's Id into a hidden text box. That box's TextChanged handler fetches the record,
 * shows it, assigns it to the association and marks the map dirty. _isLoading is the only state
 * the handlers share, and it keeps the map from being marked dirty while Load runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class FormMsCrm2011RealTimeDataSourceAssociation : PelroTecXtraForm
    {
        private MsCrm2011RealTimeDataSourceAssociation _msCrmRealTimeDataSourceAssociation;
        private MsCrm2011RealTimeDataSource _msCrmRealTimeDataSource;
        /// <summary>
        /// True only while the Load handler runs; txtTempControlNumber_TextChanged reads it so that
        /// it marks the map dirty only outside Load.
        /// </summary>
        private bool _isLoading;
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.TextEdit txtEntity;
        private DevExpress.XtraEditors.TextEdit txtTempControlNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Common.ScLabel scLabel1;
        private Common.ScLabel scLabel2;
        private DevExpress.XtraEditors.ButtonEdit txtOrginization;


        public FormMsCrm2011RealTimeDataSourceAssociation(MsCrm2011RealTimeDataSourceAssociation msCrmRealTimeDataSourceAssociation, bool createNew)
            : base()
        {
            InitializeComponent();
            _msCrmRealTimeDataSourceAssociation = msCrmRealTimeDataSourceAssociation;
            // The 'as' cast gives null when the association has no source or its source is of
            // another type; Load then leaves the fields empty.
            _msCrmRealTimeDataSource = msCrmRealTimeDataSourceAssociation.RealTimeDataSource as MsCrm2011RealTimeDataSource;
        }

        private void FormMsCrm2011RealTimeDataSourceAssociation_Load(object sender, EventArgs e)
        {
            _isLoading = true;

            // With no organization on the connector, the lookup button is disabled, so no source
            // can be chosen.
            if (string.IsNullOrEmpty((_msCrmRealTimeDataSourceAssociation.Connector as MsCrm2011Connector).Organization))
            {
                MessageHelper.Show(203, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, "Microsoft Dynamics CRM 2011");
                txtOrginization.Properties.Buttons[0].Enabled = false;
            }
            else
            {
                txtOrginization.Properties.Buttons[0].Enabled = true;

                if (_msCrmRealTimeDataSource != null)
                {
                    DisplayExistingRecord();

                    // When the map is linked on an event, the current source is still shown but
                    // the button is disabled so it can't be replaced.
                    if (RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(_msCrmRealTimeDataSourceAssociation.Map))
                        txtOrginization.Properties.Buttons[0].Enabled = false;
                    else
                        txtOrginization.Properties.Buttons[0].Enabled = true;
                }
            }
            _isLoading = false;
        }

        private void txtTempControlNumber_TextChanged(object sender, EventArgs e)
        {
            // The text is the Id that the lookup returned, parsed as a Guid and used to fetch the
            // stored record.
            _msCrmRealTimeDataSource = EntityBase.Get<MsCrm2011RealTimeDataSource>(new Guid(txtTempControlNumber.Text));

            if (_msCrmRealTimeDataSource != null)
                DisplayExistingRecord();

            if (!_isLoading)
                _msCrmRealTimeDataSourceAssociation.Map.IsDirty = true;
        }

        private void txtOrginization_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            List<ReturnToTextBoxOption> returnToTextBoxesOptions = new List<ReturnToTextBoxOption>();
            // Column 0 of the chosen row is the Id column added first below; writing it into the
            // hidden box raises txtTempControlNumber_TextChanged, which applies the choice.
            returnToTextBoxesOptions.Add(new ReturnToTextBoxOption(txtTempControlNumber, 0));

            List<ColumnOption> columns = new List<ColumnOption>();
            columns.Add(new ColumnOption("Id", "Id", false));

            // The instance column is shown only when the connector allows instances.
            if ((_msCrmRealTimeDataSourceAssociation.Connector as MsCrm2011Connector).AllowInstances)
                columns.Add(new ColumnOption("InstanceDescription", "Instance", true));

            columns.Add(new ColumnOption("OrganizationName", "Organization", true));
            columns.Add(new ColumnOption("EntityDescription", "Entity", true));

            using (FormLookup formDropDown = new FormLookup(new NHibernateLookup(typeof(MsCrm2011RealTimeDataSource), "Real Time Datasource Lookup", "Real Time Datasources", returnToTextBoxesOptions, columns, null)))
            {
                RoutineHelper.CentreWindowsForm(formDropDown, this);
                formDropDown.ShowDialog();
            }
        }

        private void DisplayExistingRecord()
        {
            txtOrginization.Text = _msCrmRealTimeDataSource.OrganizationName;
            txtEntity.Text = _msCrmRealTimeDataSource.EntityDescription;
            // Besides filling the read-only boxes, this assignment is what makes a selection take
            // effect on the association.
            _msCrmRealTimeDataSourceAssociation.RealTimeDataSource = _msCrmRealTimeDataSource;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtEntity = new DevExpress.XtraEditors.TextEdit();
            this.txtTempControlNumber = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.scLabel1 = new lanleRa.PelroTec.Common.ScLabel();
            this.scLabel2 = new lanleRa.PelroTec.Common.ScLabel();
            this.txtOrginization = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginization.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtEntity
            // 
            this.txtEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEntity.Location = new System.Drawing.Point(157, 29);
            this.txtEntity.Name = "txtEntity";
            this.txtEntity.Properties.ReadOnly = true;
            this.txtEntity.Size = new System.Drawing.Size(255, 20);
            this.txtEntity.TabIndex = 1;
            // 
            // txtTempControlNumber
            // 
            this.txtTempControlNumber.Location = new System.Drawing.Point(181, 8);
            this.txtTempControlNumber.Name = "txtTempControlNumber";
            this.txtTempControlNumber.Size = new System.Drawing.Size(100, 20);
            this.txtTempControlNumber.TabIndex = 79;
            this.txtTempControlNumber.Visible = false;
            this.txtTempControlNumber.TextChanged += new System.EventHandler(this.txtTempControlNumber_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.scLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.scLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtEntity, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtOrginization, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(415, 55);
            this.tableLayoutPanel1.TabIndex = 81;
            // 
            // scLabel1
            // 
            this.scLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.scLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLabel1.Location = new System.Drawing.Point(3, 3);
            this.scLabel1.Name = "scLabel1";
            this.scLabel1.Size = new System.Drawing.Size(148, 20);
            this.scLabel1.TabIndex = 77;
            this.scLabel1.Text = "Organization";
            // 
            // scLabel2
            // 
            this.scLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.scLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLabel2.Location = new System.Drawing.Point(3, 29);
            this.scLabel2.Name = "scLabel2";
            this.scLabel2.Size = new System.Drawing.Size(148, 23);
            this.scLabel2.TabIndex = 78;
            this.scLabel2.Text = "Entity";
            // 
            // txtOrginization
            // 
            this.txtOrginization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOrginization.Location = new System.Drawing.Point(157, 3);
            this.txtOrginization.Name = "txtOrginization";
            this.txtOrginization.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOrginization.Properties.ReadOnly = true;
            this.txtOrginization.Size = new System.Drawing.Size(255, 20);
            this.txtOrginization.TabIndex = 0;
            this.txtOrginization.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtOrginization_ButtonClick);
            // 
            // FormMsCrm2011RealTimeDataSourceAssociation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 59);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txtTempControlNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 700003;
            this.Name = "FormMsCrm2011RealTimeDataSourceAssociation";
            this.Load += new System.EventHandler(this.FormMsCrm2011RealTimeDataSourceAssociation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginization.Properties)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
