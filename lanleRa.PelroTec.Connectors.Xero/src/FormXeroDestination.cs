/*
 * A borderless settings panel that lets the user choose which record kinds a Xero destination
 * processes. On load it checks the connector, shows the saved choice in a read-only button editor
 * and builds the default lines. The editor's button opens a multi-select lookup over the entity
 * table, minus four excluded kinds. When the editor's value changes, the panel stores it on the
 * shared destination and rebuilds the default lines, but only if the value differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;

namespace lanleRa.PelroTec.Connectors.Xero
{
    public class FormXeroDestination : PelroTecXtraForm
    {
        const string COLUMN_DISPLAYNAME = "DisplayName";
        const string COLUMN_ENTITY = "Entity";
        const string COLUMN_SELECT = "Select";

        /// <summary>
        /// Starts as an empty table rather than null, so the value-changed handler can spot that no
        /// entity data has been loaded yet.
        /// </summary>
        DataTable _entityDataTable = new DataTable();
        string _entities = string.Empty;
        FormMultiSelectLookup _formLookup;

        XeroDestination _destination;

        private IContainer components;
        private ButtonEdit buttonEditEntities;
        private LabelControl labelControl1;

        public FormXeroDestination(XeroDestination destination)
        {
            InitializeComponent();

            _destination = destination;
        }

        private void FormXeroDestination_Load(object sender, EventArgs e)
        {
            // If the connector is not configured, the panel warns and returns before filling the
            // editor or building any lines.
            if (!_destination.XeroConnector.Required())
            {
                MessageHelper.Show(MessageHelper.MessageCode.NotAllFieldsCompleted, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, "Xero");
                return;
            }

            this.buttonEditEntities.Text = _destination.SelectedEntities;
            if (this.buttonEditEntities.Text != string.Empty)
            {
                this.buttonEditEntities.Text = this.buttonEditEntities.Text;
            }

            // Builds lines for the saved selection on every load, whether or not the editor's text
            // is empty.
            _destination.GetDefaultDestinationLines();
        }

        private void buttonEditEntities_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>
            {
                new ReturnToTextBoxOption(this.buttonEditEntities, 1),
            };

            List<ColumnOption> columnsToFilterOn = new List<ColumnOption>
            {
                new ColumnOption(COLUMN_SELECT, COLUMN_SELECT, true),
                new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true),
                new ColumnOption(COLUMN_ENTITY, COLUMN_ENTITY, true)
            };

            this._entityDataTable = _destination.XeroConnector.Helper.GetEntitiesDataTable();

            if (this._entityDataTable == null)
            {
                return;
            }

            // Removes the four reference kinds by display name, so the user can never pick them
            // from the lookup.
            string filterExpression = string.Format(@"{0} <> '{1}' AND {0} <>'{2}' AND {0} <> '{3}' AND {0} <> '{4}'", 
                COLUMN_DISPLAYNAME, "TaxRates", "Currencies", "BrandingThemes", "Users");

            DataRow[] foundRows = _entityDataTable.Select(filterExpression);

            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(COLUMN_SELECT);
            // New rows get false in the Select column, so every entity starts unticked and only
            // the editor's current text preselects some.
            dataTable.Columns[COLUMN_SELECT].DefaultValue = false;
            // Copies the names of the source table's first two columns, so that ImportRow, which
            // matches columns by name, brings their values across.
            dataTable.Columns.Add(this._entityDataTable.Columns[0].ColumnName);
            dataTable.Columns.Add(this._entityDataTable.Columns[1].ColumnName);

            foreach (DataRow dataRow in foundRows)
            {
                dataTable.ImportRow(dataRow);
            }

            DataTableLookupOption option = new DataTableLookupOption(dataTable, @"Entity Lookup", @"Entities", 
                returnToTextBoxOptions, columnsToFilterOn);

            this._formLookup = new FormMultiSelectLookup(option, COLUMN_ENTITY);

            RoutineHelper.CentreWindowsForm(this._formLookup, this);

            // Passes the current text to the lookup so it opens with the saved choices already
            // selected.
            this._formLookup.SelectedItems = this.buttonEditEntities.Text;
            this._formLookup.ShowDialog();
            this._formLookup.Dispose();
        }

        private void buttonEditEntities_EditValueChanged(object sender, EventArgs e)
        {
            // Fetches the entities only when none are loaded, as when the value changes before the
            // lookup has ever been opened.
            if (this._entityDataTable == null || this._entityDataTable.Rows.Count == 0)
            {
                this._entityDataTable = this._destination.XeroConnector.Helper.GetEntitiesDataTable();
            }

            if (this._entityDataTable != null)
                this._entities = GetString(Convert.ToString(this.buttonEditEntities.EditValue), this._entityDataTable, COLUMN_DISPLAYNAME, COLUMN_ENTITY);
            this._entities = Convert.ToString(this.buttonEditEntities.EditValue);

            // Skips the rebuild when the value matches the stored selection, so the lines are not
            // rebuilt needlessly.
            if (this._entities != this._destination.SelectedEntities)
            {
                this._destination.SelectedEntities = this._entities;

                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this._destination.GetDefaultDestinationLines();
                // The earlier cursor is put back once the lines are built.
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Maps a comma-separated list from one column to another, row by row. For "Contacts,
        /// Invoices", ", " becomes ",", then each name is looked up in fromColumn and its toColumn
        /// values are joined as "c1,i1". Empty items are skipped, an empty table gives an empty
        /// string, and the first name with no match ends the scan, returning only what was built so
        /// far.
        /// </summary>
        private string GetString(string text, DataTable dataTable, string fromColumn, string toColumn)
        {
            string[] splitText = text.Replace(", ", ",").Split(',');

            string outString = string.Empty;

            foreach (string splitItem in splitText)
            {
                if (splitItem == string.Empty)
                {
                    continue;
                }

                string row = string.Format("{0} = '{1}'", fromColumn, splitItem);

                if (dataTable.Rows.Count > 0)
                {
                    DataRow[] foundRows = dataTable.Select(row);

                    if (foundRows.Length == 0)
                    {
                        return outString;
                    }

                    if (foundRows[0] != null)
                    {
                        string value = foundRows[0][toColumn].ToString();

                        if (outString == string.Empty)
                        {
                            outString = value;
                        }
                        else
                        {
                            outString += @"," + value;
                        }
                    }
                }
            }

            return outString;
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when it exists, since InitializeComponent never assigns
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows generated code

        /// <summary>
        /// The editor is read-only, so its value can change only through the lookup, which writes
        /// back into it.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonEditEntities = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntities.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEditEntities
            // 
            this.buttonEditEntities.Location = new System.Drawing.Point(154, 12);
            this.buttonEditEntities.Name = "buttonEditEntities";
            this.buttonEditEntities.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditEntities.Properties.ReadOnly = true;
            this.buttonEditEntities.Size = new System.Drawing.Size(285, 20);
            this.buttonEditEntities.TabIndex = 19;
            this.buttonEditEntities.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEntities_ButtonClick);
            this.buttonEditEntities.EditValueChanged += new EventHandler(this.buttonEditEntities_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(88, 13);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Entities to Process";
            // 
            // FormXeroDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 46);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.buttonEditEntities);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormXeroDestination";
            this.Text = "FormXeroDestination";
            this.Load += new System.EventHandler(this.FormXeroDestination_Load);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntities.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
