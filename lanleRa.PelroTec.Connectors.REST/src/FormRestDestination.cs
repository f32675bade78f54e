/*
 * Edits a web service destination: the user picks a provider, then a method group, and sets
 * whether unmapped parameters are sent as null. Each lookup dialog writes the display name into a
 * visible button editor and the id into a hidden text box. The hidden box's change handler then
 * updates the destination. Choosing a provider clears the group, and choosing a group reloads the
 * destination's default lines. The _isLoading flag keeps these handlers from acting while the form
 * fills the controls from saved settings.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Connectors.REST.Helpers;
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Data;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class FormRestDestination : PelroTecXtraForm
    {
        RestDestination _destination;
        /// <summary>
        /// True only while InitializeUI runs. Without it, restoring saved text would re-set the
        /// provider, clear the group and mark the map dirty.
        /// </summary>
        bool _isLoading;

        public FormRestDestination(RestDestination destination)
        {
            InitializeComponent();

            _destination = destination;
        }

        private void FormRestDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;

            InitializeUI();

            _isLoading = false;
        }

        private void beProvider_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            LookupProviders();
        }

        private void beGroup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            LookupGroups();
        }

        /// <summary>
        /// Fires when the provider lookup writes a provider id into the hidden box.
        /// </summary>
        private void txtProvider_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;

            if (!string.IsNullOrEmpty(txtProvider.Text))
            {
                // SetRestProvider runs and the map is marked dirty only when the id differs from
                // the current provider.
                if (_destination.RestProvider == null || txtProvider.Text != _destination.RestProvider.Id.ToString())
                {
                    _destination.SetRestProvider(txtProvider.Text);
                    _destination.Map.IsDirty = true;
                }

                // Any provider selection clears the displayed group and hidden group id and resets
                // the destination's group, because groups belong to one provider.
                beGroup.Text = string.Empty;
                beGroup.Enabled = true;
                txtGroup.Text = string.Empty;

                _destination.SetGroup(txtGroup.Text);               
            }

            // The hidden group box is enabled only once a provider is set on the destination.
            txtGroup.Enabled = _destination.RestProvider != null;
        }

        /// <summary>
        /// Fires when the group lookup writes a group id into the hidden box. It ends by marking
        /// the map dirty and reloading default destination lines for the group.
        /// </summary>
        private void txtGroup_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;

            if (string.IsNullOrEmpty(txtGroup.Text))
                _destination.SetGroup(txtGroup.Text);

            if (_destination.RestProviderGroup == null || txtGroup.Text != _destination.RestProviderGroup.Id.ToString())
            {
                if (_destination.RestProviderGroup != null)
                    _destination.SetGroup(txtGroup.Text);
            }

            _destination.SetGroup(txtGroup.Text);

            _destination.Map.IsDirty = true;

            _destination.GetDefaultDestinationLines();
        }

        /// <summary>
        /// Writes the checkbox straight to the destination's UseNull flag, except while the form is
        /// loading.
        /// </summary>
        private void chkUseNull_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;

            _destination.UseNull = chkUseNull.Checked;
        }

        #region Methods

        /// <summary>
        /// Lists only providers that have at least one method shown as a destination, sorted by
        /// name. The lookup puts column 1 (Name) in the visible editor and column 0 (Id) in the
        /// hidden box, which triggers the provider handler.
        /// </summary>
        private void LookupProviders()
        {
            StringBuilder query = new StringBuilder();

            query.Append("select distinct p.RestProviderId, p.ProviderName from RestProvider p ");
            query.Append("inner join RestMethod m on m.RestProviderId = p.RestProviderId and m.ShowAsDestination = 1 ");
            query.Append("order by p.ProviderName asc");

            IList results = EntityBase.ReturnSQLResults(query.ToString());

            DataTable data = new DataTable("Providers");
            data.Columns.Add("Id");
            data.Columns.Add("Name");

            // Each result row is an object array in the query's select order: id first, then name.
            foreach (object[] entity in results)
            {
                DataRow row = data.NewRow();
                row["Id"] = entity[0].ToString();
                row["Name"] = entity[1].ToString();
                data.Rows.Add(row);
            }

            List<ReturnToTextBoxOption> returns = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(beProvider, 1),
                new ReturnToTextBoxOption(txtProvider, 0)
            };

            List<ColumnOption> columns = new List<ColumnOption>()
            {
                new ColumnOption("Name","Provider", true)
            };

            using (FormLookup top = new FormLookup(new DataTableLookupOption(data, "Select Provider", "Providers", returns, columns)))
            {
                RoutineHelper.CentreWindowsForm(top, this);
                top.ShowDialog();
            }
        }

        /// <summary>
        /// Lists groups of the chosen provider that contain at least one method shown as a
        /// destination.
        /// </summary>
        private void LookupGroups()
        {
            // With no id in the hidden box, it falls back to the destination's current provider
            // id.
            if (string.IsNullOrEmpty(txtProvider.Text))
                txtProvider.Text = _destination.RestProvider.Id.ToString();

            StringBuilder query = new StringBuilder();

            query.AppendFormat("select distinct g.RestProviderGroupId, g.GroupName from RestProviderGroup g ");
            query.AppendFormat("inner join RestGroupMethodAssociation gma on gma.RestProviderGroupId = g.RestProviderGroupId ");
            query.AppendFormat("inner join RestMethod m on m.RestMethodId = gma.RestMethodId and m.ShowAsDestination = 1 ");
            // Single quotes are doubled so the provider id stays inside the SQL string literal.
            query.AppendFormat("where g.RestProviderId = '{0}' ", (txtProvider.Text ?? string.Empty).Replace("'", "''"));
            query.Append("order by GroupName asc");

            IList results = EntityBase.ReturnSQLResults(query.ToString());

            DataTable data = new DataTable("Groups");
            data.Columns.Add("Id");
            data.Columns.Add("Name");

            foreach (object[] entity in results)
            {
                DataRow row = data.NewRow();
                row["Id"] = entity[0].ToString();
                row["Name"] = entity[1].ToString();
                data.Rows.Add(row);
            }

            // The id goes to the hidden group box, whose change handler applies the group to the
            // destination.
            List<ReturnToTextBoxOption> returns = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(beGroup, 1),
                new ReturnToTextBoxOption(txtGroup, 0)
            };

            List<ColumnOption> columns = new List<ColumnOption>()
            {
                new ColumnOption("Name","Group Name", true)
            };

            using (FormLookup flu = new FormLookup(new DataTableLookupOption(data, "Select Group", "Groups", returns, columns)))
            {
                RoutineHelper.CentreWindowsForm(flu, this);
                flu.ShowDialog();
            }
        }

        /// <summary>
        /// Restores saved settings into the controls. The group name is shown only when a provider
        /// name exists. Default lines are reloaded when a group is saved.
        /// </summary>
        private void InitializeUI()
        {
            if (!string.IsNullOrEmpty(_destination.ProviderName))
            {
                beProvider.Text = _destination.ProviderName;

                if (_destination.RestProvider != null)
                    txtProvider.Text = _destination.RestProvider.Id.ToString();

                if (!string.IsNullOrEmpty(_destination.GroupName))
                {
                    beGroup.Text = _destination.GroupName;
                    _destination.GetDefaultDestinationLines();
                }
            }

            txtGroup.Enabled = _destination.RestProvider != null;
            beGroup.Enabled = _destination.RestProvider != null;
            chkUseNull.Checked = _destination.UseNull;
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ButtonEdit beProvider;
        private DevExpress.XtraEditors.ButtonEdit beGroup;
        /// <summary>
        /// Hidden box holding the chosen group id.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtGroup;
        /// <summary>
        /// Hidden box holding the chosen provider id, compared against RestProvider.Id.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtProvider;
        private DevExpress.XtraEditors.CheckEdit chkUseNull;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The layout has a label column, an editor column, and a fixed 110-pixel column that holds
        /// the invisible id boxes. The button editors block typing, so values arrive only through
        /// the lookups. The group editor starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtGroup = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.beProvider = new DevExpress.XtraEditors.ButtonEdit();
            this.beGroup = new DevExpress.XtraEditors.ButtonEdit();
            this.txtProvider = new DevExpress.XtraEditors.TextEdit();
            this.chkUseNull = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseNull.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.72926F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 72.27074F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.Controls.Add(this.txtGroup, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.beProvider, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.beGroup, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtProvider, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkUseNull, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(522, 116);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtGroup
            // 
            this.txtGroup.Location = new System.Drawing.Point(414, 29);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new System.Drawing.Size(100, 20);
            this.txtGroup.TabIndex = 7;
            this.txtGroup.Visible = false;
            this.txtGroup.EditValueChanged += new System.EventHandler(this.txtGroup_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(108, 20);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "   REST Provider";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 29);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(108, 20);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "   Method Group";
            // 
            // beProvider
            // 
            this.beProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beProvider.Location = new System.Drawing.Point(117, 3);
            this.beProvider.Name = "beProvider";
            this.beProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beProvider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beProvider.Size = new System.Drawing.Size(291, 20);
            this.beProvider.TabIndex = 3;
            this.beProvider.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beProvider_ButtonClick);
            // 
            // beGroup
            // 
            this.beGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beGroup.Enabled = false;
            this.beGroup.Location = new System.Drawing.Point(117, 29);
            this.beGroup.Name = "beGroup";
            this.beGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beGroup.Size = new System.Drawing.Size(291, 20);
            this.beGroup.TabIndex = 4;
            this.beGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beGroup_ButtonClick);
            // 
            // txtProvider
            // 
            this.txtProvider.Location = new System.Drawing.Point(414, 3);
            this.txtProvider.Name = "txtProvider";
            this.txtProvider.Size = new System.Drawing.Size(100, 20);
            this.txtProvider.TabIndex = 6;
            this.txtProvider.Visible = false;
            this.txtProvider.EditValueChanged += new System.EventHandler(this.txtProvider_EditValueChanged);
            // 
            // chkUseNull
            // 
            this.chkUseNull.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUseNull.Location = new System.Drawing.Point(117, 55);
            this.chkUseNull.Name = "chkUseNull";
            this.chkUseNull.Properties.Caption = "Use null for umapped parameters";
            this.chkUseNull.Size = new System.Drawing.Size(291, 19);
            this.chkUseNull.TabIndex = 8;
            this.chkUseNull.CheckedChanged += new System.EventHandler(this.chkUseNull_CheckedChanged);
            // 
            // FormRestDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 116);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRestDestination";
            this.Text = "FormRestDestination";
            this.Load += new System.EventHandler(this.FormRestDestination_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseNull.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
