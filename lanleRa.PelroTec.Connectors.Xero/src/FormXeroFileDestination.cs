/*
 * Settings panel that ties a destination's output folder and entity choice to two read-only button
 * editors. On load it checks the connector, copies the destination's saved entities and path into
 * the editors, and asks the destination for its default lines. `_isLoading` is set during load so
 * that the change handlers fired by these writes don't mark the map dirty. The entity button opens
 * a multi-select lookup over the connector's entity table, which returns its choice into the
 * entity editor. That editor's change handler pushes the text into the destination and rebuilds
 * the default lines. The folder button writes the chosen folder into the path editor, whose text
 * handler copies it straight to the destination.
 */
using System;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using System.Data;
using System.IO;
using System.Xml;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using System.Windows.Forms;
using lanleRa.PelroTec.RemoteLoader;
using XeroApi.Model;
using XeroApi;
using System.Runtime.Remoting;

namespace lanleRa.PelroTec.Connectors.Xero
{
    public class FormXeroFileDestination : PelroTecXtraForm
    {
        #region Constants

        /// <summary>
        /// These column names are shared by the lookup's column options and the `DataTable` filter
        /// expressions. `COLUMN_DISPLAYNAME` and `COLUMN_ENTITY` must name real columns of the
        /// connector's entity table, or `Select` throws when the filter is evaluated.
        /// </summary>
        private const string COLUMN_DISPLAYNAME = "DisplayName";
        private const string COLUMN_ENTITY = "Entity";
        private const string COLUMN_SELECT = "Select";

        #endregion

        #region Fields

        /// <summary>
        /// Starts as an empty table so the edit-value handler fetches it on first use. It is
        /// replaced with a fresh copy each time the lookup button is pressed.
        /// </summary>
        DataTable _entityDataTable = new DataTable();
        /// <summary>
        /// Holds the entity text last read from the editor, compared with the destination's
        /// `SelectedEntities` so that only a real change rebuilds lines.
        /// </summary>
        private string _entities = string.Empty;
        private FormMultiSelectLookup _formLookup;
        XeroFileDestination _destination;
        /// <summary>
        /// True only while the Load handler runs, so the change handlers raised by its own writes
        /// leave `Map.IsDirty` untouched.
        /// </summary>
        private bool _isLoading;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditEntities;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private lanleRa.PelroTec.Common.ScLabel scLabel1;
        private DevExpress.XtraEditors.ButtonEdit txtPath;

        #endregion

        #region Constructors

        /// <summary>
        /// The destination is held for the form's lifetime, and every handler reads and writes its
        /// settings through it.
        /// </summary>
        public FormXeroFileDestination(XeroFileDestination destination)
        {
            InitializeComponent();
            _destination = destination;
        }

        #endregion

        #region Events

        #region Form Events

        private void FormXeroFileDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            // When the connector check fails, only a warning is shown; the editors stay empty and
            // no default lines are built.
            if (!_destination.XeroConnector.Required())
            {
                MessageHelper.Show(MessageHelper.MessageCode.NotAllFieldsCompleted, MessageBoxButtons.OK, MessageBoxIcon.Warning, "Xero");
            }
            else
            {

                // Writing editor text here can raise the editors' change handlers, which is why
                // `_isLoading` was set first.
                buttonEditEntities.Text = _destination.SelectedEntities;

                if (buttonEditEntities.Text != string.Empty)
                {
                    buttonEditEntities.Text = buttonEditEntities.Text;
                }

                // This also fires `txtPath_TextChanged`, which writes the same path back to the
                // destination.
                txtPath.Text = _destination.Path;

                // Default lines are built only after both saved values have been restored.
                _destination.GetDefaultDestinationLines();
            }
            _isLoading = false;
        }
        #endregion

        #region Control Events
        private void buttonEditEntities_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var returnToOptions = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(buttonEditEntities, 1) };

            var columnOptions = new List<ColumnOption>();
            columnOptions.Add(new ColumnOption(COLUMN_SELECT, COLUMN_SELECT, true));
            columnOptions.Add(new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true));
            columnOptions.Add(new ColumnOption(COLUMN_ENTITY, COLUMN_ENTITY, true));
            // The table is fetched again on every click so the lookup shows current entities; a
            // null result closes nothing and opens no dialog.
            _entityDataTable = _destination.XeroConnector.Helper.GetEntitiesDataTable();

            if (_entityDataTable == null)
            {
                return;
            }

            // The filter drops four entities by display name, so a row whose DisplayName is
            // `'Users'` never reaches the lookup while any other name passes.
            string filterExpression = string.Format("{0} <> '{1}' AND {0} <>'{2}' AND {0} <> '{3}' AND {0} <> '{4}'",
                            COLUMN_DISPLAYNAME, "TaxRates", "Currencies", "BrandingThemes", "Users");

            DataRow[] filterRows = _entityDataTable.Select(filterExpression);

            // The lookup table puts a `Select` column first, followed by the source's first two
            // columns. `ImportRow` matches columns by name, so the `Select` column, absent in the
            // source, takes its default of false.
            DataTable filterDataTable = new DataTable();
            filterDataTable.Columns.Add(COLUMN_SELECT);
            filterDataTable.Columns[COLUMN_SELECT].DefaultValue = false;
            filterDataTable.Columns.Add(_entityDataTable.Columns[0].ColumnName);
            filterDataTable.Columns.Add(_entityDataTable.Columns[1].ColumnName);

            foreach (DataRow row in filterRows)
            {
                filterDataTable.ImportRow(row);
            }

            var options = new DataTableLookupOption(filterDataTable, "Entity Lookup", "Entities", returnToOptions, columnOptions);

            // The lookup is keyed on the `Entity` column and seeded with the editor's current text
            // as its selected items. The dialog is modal and is disposed as soon as it closes.
            _formLookup = new FormMultiSelectLookup(options, COLUMN_ENTITY);
            RoutineHelper.CentreWindowsForm(_formLookup, this);
            _formLookup.SelectedItems = buttonEditEntities.Text;
            _formLookup.ShowDialog();
            _formLookup.Dispose();
        }

        private void buttonEditEntities_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                
                Cursor.Current = Cursors.WaitCursor;

                // This reloads the entity table when the lookup has never been opened, for example
                // on the change raised during Load.
                if (_entityDataTable == null || _entityDataTable.Rows.Count == 0)
                {
                    _entityDataTable = _destination.XeroConnector.Helper.GetEntitiesDataTable();
                }
                if (_entityDataTable != null)
                    _entities = GetString(Convert.ToString(buttonEditEntities.EditValue), _entityDataTable, COLUMN_DISPLAYNAME, COLUMN_ENTITY);
                _entities = Convert.ToString(buttonEditEntities.EditValue);

                // Only a changed value reaches the destination: it stores the comma-separated text
                // and rebuilds its default lines, and the map is marked dirty unless the form is
                // still loading.
                if (_entities != _destination.SelectedEntities)
                {
                    _destination.SelectedEntities = _entities;
                    _destination.GetDefaultDestinationLines();

                    if (!_isLoading)                
                        _destination.Map.IsDirty = true;
                }
            }
            catch
            {

            }
            finally
            {
                var temp = Cursor.Current;
            }
        }

        /// <summary>
        /// Cancel leaves the path as it was. OK writes the folder into `txtPath`, which raises
        /// `TextChanged` to store it and `EditValueChanged` to mark the map dirty.
        /// </summary>
        private void txtPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FolderBrowserDialog fDlg = new FolderBrowserDialog();
            fDlg.Description = "Select a directory.";

            if (fDlg.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = fDlg.SelectedPath;
            }
            fDlg.Dispose();
        }

        /// <summary>
        /// Only changes made after loading count as user edits.
        /// </summary>
        private void txtPath_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
                _destination.Map.IsDirty = true;
        }

        /// <summary>
        /// Every text change is copied, including the one made during Load, so the destination's
        /// `Path` always mirrors the editor.
        /// </summary>
        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            _destination.Path = txtPath.Text;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Maps a comma-separated list of `fromColumn` values to a comma-joined list of the
        /// matching `toColumn` values, taking the first matching row for each. `", "` is normalised
        /// to `","` first, empty items are skipped, and single quotes are doubled so a name fits
        /// inside the filter literal. Example: `"Contacts, Invoices"` with rows Contacts→A and
        /// Invoices→B gives `"A,B"`. A name with no row ends the scan, returning only the values
        /// found before it, and an empty table yields an empty string.
        /// </summary>
        private string GetString(string text, DataTable dataTable, string fromColumn, string toColumn)
        {
            string[] splitColumns = text.Replace(", ", ",").Split(',');
            string retVal = string.Empty;

            foreach (string splitColumn in splitColumns)
            {
                if (splitColumn != string.Empty)
                {
                    string filterExpression = string.Format("{0} = '{1}'", fromColumn, splitColumn.Replace("'", "''"));

                    if (dataTable.Rows.Count > 0)
                    {
                        DataRow[] rows = dataTable.Select(filterExpression);

                        if (rows.Length == 0)
                            {
                                return retVal;
                            }

                        if (rows[0] != null)
                            {
                                string value = rows[0][toColumn].ToString();

                                if (retVal == string.Empty)
                                {
                                    retVal = value;
                                }
                                else
                                {
                                    retVal = retVal + "," + value;
                                }
                            }    
                    }
                

                }
            }

            return retVal;
        }
        #endregion
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both editors are set read-only, so their text changes only through the button handlers
        /// and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditEntities = new DevExpress.XtraEditors.ButtonEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPath = new DevExpress.XtraEditors.ButtonEdit();
            this.scLabel1 = new lanleRa.PelroTec.Common.ScLabel();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntities.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(103, 18);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "Entities to Process";
            // 
            // buttonEditEntities
            // 
            this.buttonEditEntities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditEntities.Location = new System.Drawing.Point(112, 38);
            this.buttonEditEntities.Name = "buttonEditEntities";
            this.buttonEditEntities.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditEntities.Properties.ReadOnly = true;
            this.buttonEditEntities.Size = new System.Drawing.Size(384, 20);
            this.buttonEditEntities.TabIndex = 21;
            this.buttonEditEntities.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEntities_ButtonClick);
            this.buttonEditEntities.EditValueChanged += new System.EventHandler(this.buttonEditEntities_EditValueChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.txtPath, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.scLabel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditEntities, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.94118F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.05882F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(508, 80);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // txtPath
            // 
            this.txtPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPath.Location = new System.Drawing.Point(112, 11);
            this.txtPath.Name = "txtPath";
            this.txtPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, global::lanleRa.PelroTec.Connectors.Xero.Properties.Resources.Folder__Adorner_in_Front_16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.txtPath.Properties.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(384, 22);
            this.txtPath.TabIndex = 76;
            this.txtPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtPath_ButtonClick);
            this.txtPath.EditValueChanged += new System.EventHandler(this.txtPath_EditValueChanged);
            this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
            // 
            // scLabel1
            // 
            this.scLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.scLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLabel1.Location = new System.Drawing.Point(3, 11);
            this.scLabel1.Name = "scLabel1";
            this.scLabel1.Size = new System.Drawing.Size(103, 21);
            this.scLabel1.TabIndex = 75;
            this.scLabel1.Text = "Output Xml Path";
            // 
            // FormXeroFileDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 80);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormXeroFileDestination";
            this.Text = "FormXeroFileDestination";
            this.Load += new System.EventHandler(this.FormXeroFileDestination_Load);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntities.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
