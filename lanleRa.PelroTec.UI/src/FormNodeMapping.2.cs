/*
 * Lets a user map the columns of a source data set onto the parameters or attributes of one map
 * line, and saves the result when the form closes. The constructor takes the caller's MapLine and
 * shared dsTables, binds the grids, warns if access is not allowed, and then shows the form
 * modally. DisplayExisting rebuilds tblColumns in a fixed order. It strips rows of the
 * calculation, translation, lookup, rolling and three constant types, syncs the real columns with
 * the map line, re-adds the derived rows, and then checks each parameter's mapped name against the
 * rebuilt table. The left grid edits tblColumns rows and their MapLineColumn objects. The right
 * grid edits MapLineParameter objects through bindingSourceParameters, and dragging a source row
 * onto a destination row copies its type and name. FormClosing saves through the map line unless
 * Cancel has set _cancelled, then refreshes the setup form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Microsoft.Dexterity.Applications;
using lanleRa.PelroTec.Engine;



namespace lanleRa.PelroTec.UI
{
    public partial class FormNodeMapping : Microsoft.Dexterity.Shell.UI.DexUIForm
    {
        #region "Member Declarations"

            /// <summary>
            /// ParameterNumbers whose mapped column was not found in tblColumns. SyncParameters
            /// adds to it, dgvDestination_CellValueChanged removes every copy once a new name is
            /// picked, and dgvDestination_RowPrePaint reads it to set the error icon.
            /// SyncParameters never clears it, so the same number can be listed more than once.
            /// </summary>
            private List<long> _missingParameters = new List<long>();
            private MapLine _mapLine;                             //The maintained object for mapping
            /// <summary>
            /// Only btnSave_Click sets this. When it is true, FormClosing skips the HandleChanges
            /// prompt and goes straight to Save.
            /// </summary>
            private Boolean _safeClose;                     //Boolean used to allow the form to close if update was safely completed
            /// <summary>
            /// FormClosing calls ShowExisting on it after a successful save, and btnCancel_Click
            /// calls it before closing.
            /// </summary>
            private FormMapSetup _frmMapSetup;              //Object instance of the Mapping Window to allow refreshing on close
            private MessageHelper _message;                 //Centralized class for handling messages
            /// <summary>
            /// Not read in this form itself; it is passed on to FormNodeFields and
            /// FormNodeRestriction.
            /// </summary>
            private System.Data.DataTable _tblGeneric;                 //generic datat table for dynamic queries
            /// <summary>
            /// Runs MapLine methods wrapped in CrmHelper.Executer delegates, always with a null
            /// argument here.
            /// </summary>
            private CrmHelper _crmHelper;                   //helper used to get data from the crm api
            /// <summary>
            /// Set by btnCancel_Click before Close. FormClosing then ends the grid edits and
            /// returns without checking or saving.
            /// </summary>
            private Boolean _cancelled;
            private int _lastRow;
            /// <summary>
            /// Sort toggle for source header clicks. A value of 0 means the next click sorts
            /// ascending and 1 means descending. It flips on every click whatever column is
            /// clicked, so clicking Name and then Type sorts Type descending.
            /// </summary>
            private int _directiion;
       
        #endregion

        /// <summary>
        /// The order matters. _mapLine must be set before MessageHelper and CrmHelper are built
        /// from its Parent.Connection, and the caller's dataset must replace the designer's before
        /// Bind. ShowDialog blocks, so the Load event, InitializeUI and DisplayExisting all run,
        /// and the user's whole session ends, before the constructor returns.
        /// </summary>
        public FormNodeMapping(MapLine mapLine, dsTables i_dsTables, FormMapSetup frmMapSetup, DataTable tblGeneric)
        {
            InitializeComponent();

            _mapLine = mapLine;
            _message = new MessageHelper(_mapLine.Parent.Connection);
            // This overwrites the dsTables instance created in InitializeComponent. The designer
            // binding sources still point at the old instance until Bind repoints them.
            _dsTables = i_dsTables;
            _tblGeneric = tblGeneric;
            _frmMapSetup = frmMapSetup;
            _crmHelper = new CrmHelper(new Setup(_mapLine.Parent.Connection));

            // Bind runs before HandleSecurity. HandleSecurity only shows a warning and does not
            // stop the form from opening.
            Bind();
            HandleSecurity();

            this.ShowDialog();
        }

        /// <summary>
        /// Repoints the three designer binding sources at the shared dataset and fills the two
        /// combo columns of the destination grid. Column 1 (Map To) lists column types with one
        /// type left out: CrmEntityLookup when IsGPDestination is true, ListConstant otherwise.
        /// Column 2 uses tblColumns' Column as both display and value, so a parameter stores the
        /// plain column name.
        /// </summary>
        private void Bind()
        {
            tblColumnsBindingSource.DataSource = _dsTables;
            tblColumnsBindingSource.DataMember = _dsTables.tblColumns.TableName;

            tblColumnTypeBindingSource.DataSource = _dsTables;
            tblColumnTypeBindingSource.DataMember = _dsTables.tblColumnTypes.TableName;

            tblFunctionsBindingSource.DataSource = _dsTables;
            tblFunctionsBindingSource.DataMember = _dsTables.tblFunctions.TableName;

            ((DataGridViewComboBoxColumn)dgvDestination.Columns[1]).Items.Clear();
            // Select returns a snapshot array of DataRows, so type rows added to tblColumnTypes
            // later do not appear in this combo.
            if (_mapLine.Parent.IsGPDestination(_mapLine.Parent.Destination))
            {
                ((DataGridViewComboBoxColumn)dgvDestination.Columns[1]).DataSource = _dsTables.tblColumnTypes.Select("Value <> " + Convert.ToInt32(ColumnType.CrmEntityLookup).ToString());
            }
            else
            {
                ((DataGridViewComboBoxColumn)dgvDestination.Columns[1]).DataSource = _dsTables.tblColumnTypes.Select("Value <> " + Convert.ToInt32(ColumnType.ListConstant).ToString());
            }
            
            ((DataGridViewComboBoxColumn)dgvDestination.Columns[1]).DisplayMember = _dsTables.tblColumnTypes.ColumnTypeColumn.ColumnName;
            ((DataGridViewComboBoxColumn)dgvDestination.Columns[1]).ValueMember = _dsTables.tblColumnTypes.ValueColumn.ColumnName;
            ((DataGridViewComboBoxColumn)dgvDestination.Columns[1]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            

            ((DataGridViewComboBoxColumn)dgvDestination.Columns[2]).Items.Clear();
            ((DataGridViewComboBoxColumn)dgvDestination.Columns[2]).DataSource = _dsTables.tblColumns;

            ((DataGridViewComboBoxColumn)dgvDestination.Columns[2]).DisplayMember = _dsTables.tblColumns.ColumnColumn.ColumnName;
            ((DataGridViewComboBoxColumn)dgvDestination.Columns[2]).ValueMember = _dsTables.tblColumns.ColumnColumn.ColumnName;
            ((DataGridViewComboBoxColumn)dgvDestination.Columns[2]).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            // The grid stays empty until FillParametersSource fills bindingSourceParameters in
            // DisplayExisting.
            dgvDestination.DataSource = bindingSourceParameters;

        }

        private void button3_Click(object sender, EventArgs e)
        {
            return;
        }

        private void FormNodeMapping_Load(object sender, EventArgs e)
        {
            // Load fires inside the ShowDialog call made by the constructor, so this runs once,
            // after Bind and HandleSecurity.
            InitializeUI();
        }

        /// <summary>
        /// Sets captions for the destination kind and then loads the data. For an IsGPDestination
        /// map it hides For Delete and the third source menu item, which is Entity Lookup in the
        /// designer's order. Otherwise it shows those and reuses the source Grouped column as a key
        /// flag.
        /// </summary>
        private void InitializeUI()
        {
            if (_mapLine.Parent.IsGPDestination(_mapLine.Parent.Destination))
            {
                this.Text = "Node Mapping";
                lblType.Text = "Node";
                lblParameters.Text = "Parameters";
                dgvDestination.Columns[0].HeaderText = "Parameter";
                chkForDelete.Visible = false;
                contextMenuSourceColumns.Items[2].Visible = false;
            }
            else
            {
                this.Text = "Entity Mapping";
                lblType.Text = "Entity";
                dgvSource.Columns[3].Visible = true;
                // This header is temporary. ShowExisting, called from DisplayExisting, runs
                // SourceWindowModeChange, which renames the header to Key when grouping is off or
                // Group by when it is on.
                dgvSource.Columns[3].HeaderText = "Update Key";
                lblParameters.Text = "Attributes";
                dgvDestination.Columns[0].HeaderText = "Attribute";

                chkForDelete.Visible = true;
                contextMenuSourceColumns.Items[2].Visible = true;
            }
            DisplayExisting();
        }

        /// <summary>
        /// Acts only when the box differs from _mapLine.Grouped, so the programmatic sets in
        /// ShowExisting and the revert below fire this handler without doing anything. If
        /// RemoveGrouping refuses, the box is set back, and the second firing finds the values
        /// equal. On success, functions and group flags are cleared in both the table and
        /// MapLineColumns, and the display is rebuilt.
        /// </summary>
        private void chkGroupDate_CheckedChanged(object sender, EventArgs e)
        {
           if (chkGroupDate.Checked != _mapLine.Grouped)
           {
               if (_mapLine.RemoveGrouping())
               {
                   ResetColumnTable(true);
                   _mapLine.Changed = true;
                   _mapLine.Grouped = chkGroupDate.Checked;
                   // Grouped is already updated at this point, so the chkGroupDate.Checked set
                   // inside ShowExisting matches the model and does not re-enter this handler.
                   this.DisplayExisting();
                   SourceWindowModeChange();
               }
               else
               {
                   chkGroupDate.Checked = _mapLine.Grouped;
               }

               // Preview is available only for grouped maps whose data source is not a
               // RealTimeDataSource. DisplayExisting applies the same rule.
               if (_mapLine.Parent.DataSource is RealTimeDataSource)
               {
                   btnPreview.Enabled = false;
               }
               else
               {
                  btnPreview.Enabled = chkGroupDate.Checked;
               }
           }
        }

        /// <summary>
        /// Shows the source Function (2) and Group by (3) columns only while grouping is on. When
        /// grouping is off, Function is hidden. Column 3 is then hidden for IsGPDestination maps
        /// and kept as Key for the others.
        /// </summary>
        private void SourceWindowModeChange()
        {
            if (chkGroupDate.Checked)
            {
                dgvSource.Columns[2].Visible = true;
                dgvSource.Columns[3].Visible = true;
                dgvSource.Columns[3].HeaderText = "Group by";
            }
            else
            {
               dgvSource.Columns[2].Visible = false;
               if (_mapLine.Parent.IsGPDestination(_mapLine.Parent.Destination))
               {
                   dgvSource.Columns[3].Visible = false;
               }
               else
               {
                   dgvSource.Columns[3].HeaderText = "Key";
               }
            }
        }

        /// <summary>
        /// Only informs the user with message MSG13. No controls are disabled and the form stays
        /// open.
        /// </summary>
        private void HandleSecurity()
        {
            if (!_mapLine.Allowed)
            {
                _message.Show((Int16)Dynamics.Globals.LanguageId, (int)MessageID.MSG13, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Full refresh of both grids from the map line. Each run of steps removes and re-adds
        /// every derived tblColumns row, so repeated calls do not duplicate them. SyncParameters
        /// must run after all rows are back, otherwise constants and lookups would be reported as
        /// missing.
        /// </summary>
        private void DisplayExisting()
        {
            ShowExisting();
            // Reloads the map line's record after the header fields are copied. The rest of the
            // refresh uses the reloaded collections.
            _mapLine.DisplayExistingRecord();
            
            if (!_mapLine.Parent.IsGPDestination(_mapLine.Parent.Destination))
            {
                // Only non-GP destinations run SyncCrmForUI, through CrmHelper, before the lookup
                // rows are rebuilt.
                _crmHelper.Execute(new CrmHelper.Executer(_mapLine.SyncCrmForUI), null);
            }

            if (_mapLine.Parent.DataSource is RealTimeDataSource)
            {
                btnPreview.Enabled = false;
            }
            else
            {
                btnPreview.Enabled = chkGroupDate.Checked;
            }

            // Passing false clears Function and Grouped in the table rows only. The MapLineColumn
            // objects keep their own settings.
            ResetColumnTable(false);
            // Derived rows are removed before SyncCollectionAndTable so that only true source
            // columns are matched against the map line's column collection.
            RemoveCalculated();
            RemoveTranslation();
            RemoveCrmLookups();
            RemoveRollingColumn();
            RemoveGlobalConstants();
            RemoveLocalConstants();
            RemoveListConstants();

            MapLineColumn.SyncCollectionAndTable(_mapLine, _dsTables.tblColumns);

            // The Add calls run in a fixed order, and that order is the row order of tblColumns
            // and of the source grid until the user sorts it.
            AddCalculated();
            AddTranslation();
            AddCrmLookups();
            AddRollingColumn();
            AddConstants();            
            AddListConstants();

            // Runs after every row type is back, so only names truly absent from tblColumns are
            // cleared and reported.
            SyncParameters();

            // Filling happens after SyncParameters so that cleared names show as blank in the
            // grid.
            _mapLine.FillParametersSource(bindingSourceParameters, chkShowRequired.Checked);

            
            // Writes True or False into the update-if-exists parameter to match the box, then
            // refills the grid again.
            ChangeUpdateIfExists();

            dgvSource.ClearSelection();
            dgvDestination.ClearSelection();
        }

        /// <summary>
        /// Resolves each non-blank mapped name against tblColumns. If found, FieldType takes the
        /// Type of the first matching row. If not found, the name is cleared, the ParameterNumber
        /// is recorded and a line is added to one combined message. Example: a parameter named
        /// Total mapped to Amount with no Amount row adds the line "Amount to Total", adds its
        /// number to _missingParameters and blanks ColumnName.
        /// </summary>
        public void SyncParameters()
        {
            string missingColumns = string.Empty;
            Boolean columnsIsMissing = false;
            foreach (MapLineParameter param in _mapLine.Parameters)
            {
                if (param.ColumnName.Trim() != string.Empty)
                {
                    // Single quotes are doubled so a name like it's stays a valid DataTable filter
                    // literal.
                    DataRow[] rows = _dsTables.tblColumns.Select("Column = '" + param.ColumnName.Trim().Replace("'", "''") + "'");

                    if (rows.Length != 0)
                    {
                        param.FieldType = Convert.ToInt32(rows[0]["Type"]);
                    }
                    else
                    {
                        missingColumns = missingColumns + param.ColumnName + " to " + param.ParameterName + Environment.NewLine;

                        _missingParameters.Add(param.ParameterNumber);
                        param.ColumnName = string.Empty;
                        columnsIsMissing = true;
                    }

                }
            }

            if (columnsIsMissing)
            {
                var message = "The following fields were mapped but are no longer available in the source data " +
                              Environment.NewLine + Environment.NewLine
                              + missingColumns + Environment.NewLine + "Ensure they are corrected before attempting to run the map.";
              // Message id 0 is used together with the text built here, and the message is shown
              // in the map's LanguageID.
              this._message.Show(this._mapLine.Parent.LanguageID, 0, 
                                 MessageBoxButtons.OK, MessageBoxIcon.Information, message);

             
            }
        }

        /// <summary>
        /// Select returns a snapshot array, so removing each listed row from the table while
        /// walking that array is safe. An empty result skips the loop. The other Remove methods
        /// below repeat this pattern for one row type each.
        /// </summary>
        public void RemoveCalculated()
        {
            DataRow[] rows = _dsTables.tblColumns.Select("Type = " + Convert.ToInt32(ColumnType.Calculation).ToString());

            if (rows.Length != 0)
            {
                for (int i = 0; i != rows.Length ; i++)
                {
                    _dsTables.tblColumns.Rows.Remove(rows[i]);
                }
            }
        }

        public void RemoveTranslation()
        {
            DataRow[] rows = _dsTables.tblColumns.Select("Type = " + Convert.ToInt32(ColumnType.Translation).ToString());

            if (rows.Length != 0)
            {
                for (int i = 0; i != rows.Length; i++)
                {
                    _dsTables.tblColumns.Rows.Remove(rows[i]);
                }
            }
        }

        /// <summary>
        /// Removes rows that AddCrmLookups created from the map's lookups.
        /// </summary>
        public void RemoveCrmLookups()
        {
            DataRow[] rows = _dsTables.tblColumns.Select("Type = " + Convert.ToInt32(ColumnType.CrmEntityLookup).ToString());

            if (rows.Length != 0)
            {
                for (int i = 0; i != rows.Length; i++)
                {
                    _dsTables.tblColumns.Rows.Remove(rows[i]);
                }
            }
        }

        public void RemoveGlobalConstants()
        {
            DataRow[] rows = _dsTables.tblColumns.Select("Type = " + Convert.ToInt32(ColumnType.Constant).ToString());

            if (rows.Length != 0)
            {
                for (int i = 0; i != rows.Length; i++)
                {
                    _dsTables.tblColumns.Rows.Remove(rows[i]);
                }
            }
        }

        /// <summary>
        /// Besides DisplayExisting, comboControl_Leave calls this before AddConstants so the local
        /// constant rows are rebuilt from the parameters' current names.
        /// </summary>
        public void RemoveLocalConstants()
        {
            DataRow[] rows = _dsTables.tblColumns.Select("Type = " + Convert.ToInt32(ColumnType.LocalConstant).ToString());

            if (rows.Length != 0)
            {
                for (int i = 0; i != rows.Length; i++)
                {
                    _dsTables.tblColumns.Rows.Remove(rows[i]);
                }
            }
        }

        /// <summary>
        /// Removes every ListConstant row for every parameter. AddListConstants rebuilds them from
        /// each parameter's list table.
        /// </summary>
        public void RemoveListConstants()
        {
            DataRow[] rows = _dsTables.tblColumns.Select("Type = " + Convert.ToInt32(ColumnType.ListConstant).ToString());

            if (rows.Length != 0)
            {
                for (int i = 0; i != rows.Length; i++)
                {
                    _dsTables.tblColumns.Rows.Remove(rows[i]);
                }
            }
        }

        public void RemoveRollingColumn()
        {
            DataRow[] rows = _dsTables.tblColumns.Select("Type = " + Convert.ToInt32(ColumnType.RollingColumn).ToString());

            if (rows.Length != 0)
            {
                for (int i = 0; i != rows.Length; i++)
                {
                    _dsTables.tblColumns.Rows.Remove(rows[i]);
                }
            }
        }

        /// <summary>
        /// Adds one tblColumns row per calculation, with Function None and Grouped 0. Value and the
        /// node and parameter numbers stay at their defaults.
        /// </summary>
        public void AddCalculated()
        {

            foreach (MapLineCalculation calc in _mapLine.Calculations)
            {

                DataRow row = _dsTables.tblColumns.NewRow();

                row[_dsTables.tblColumns.ColumnColumn.ColumnName] = calc.Name;
                row[_dsTables.tblColumns.TypeColumn.ColumnName] = (int)ColumnType.Calculation;
                row[_dsTables.tblColumns.FunctionColumn.ColumnName] = (int)Function.None;
                row[_dsTables.tblColumns.GroupedColumn.ColumnName] = 0;
                _dsTables.tblColumns.Rows.Add(row);
            }

        }

        /// <summary>
        /// Same row shape as AddCalculated, built from the map line's translations.
        /// </summary>
        public void AddTranslation()
        {

            foreach (MapLineTranslation translation in _mapLine.Translations)
            {

                DataRow row = _dsTables.tblColumns.NewRow();

                row[_dsTables.tblColumns.ColumnColumn.ColumnName] = translation.Name;
                row[_dsTables.tblColumns.TypeColumn.ColumnName] = (int)ColumnType.Translation;
                row[_dsTables.tblColumns.FunctionColumn.ColumnName] = (int)Function.None;
                row[_dsTables.tblColumns.GroupedColumn.ColumnName] = 0;
                _dsTables.tblColumns.Rows.Add(row);
            }

        }

        /// <summary>
        /// Constants have no collection here. Their rows are rebuilt from the parameters that use
        /// them, with FieldType deciding between global Constant and LocalConstant. A global
        /// constant is listed only if MapConstant.Exists finds it through the connection. A local
        /// constant counts as existing. Example: two parameters using local constant X add one row,
        /// because the second finds X with the same type already present.
        /// </summary>
        public void AddConstants()
        {
            foreach (MapLineParameter param in _mapLine.Parameters)
            {
              if (param.FieldType == (int)ColumnType.Constant || param.FieldType == (int)ColumnType.LocalConstant)
              {
                  Boolean exists = true;
                  if (param.FieldType == (int)ColumnType.Constant)
                  {
                      exists = MapConstant.Exists(param.ColumnName, _mapLine.Parent.Connection);
                  }

                  // The duplicate check matches on both name and type, so a Constant and a
                  // LocalConstant with the same name each get their own row.
                  if (_dsTables.tblColumns.Select("Column = '" + param.ColumnName.Replace("'", "''") +
                                                 "' and Type =" +
                                                 param.FieldType.ToString()).Length == 0)
                  {
                      if (exists)
                      {
                        DataRow row = _dsTables.tblColumns.NewRow();

                        row[_dsTables.tblColumns.ColumnColumn.ColumnName] = param.ColumnName;
                        row[_dsTables.tblColumns.TypeColumn.ColumnName] = (int)param.FieldType;
                        row[_dsTables.tblColumns.FunctionColumn.ColumnName] = (int)Function.None;
                        row[_dsTables.tblColumns.GroupedColumn.ColumnName] = 0;
                        _dsTables.tblColumns.Rows.Add(row);
                      }
                  }
              }
           }
        }

        /// <summary>
        /// For each parameter whose MasterFieldType is 6, every row of its ListTable becomes a
        /// ListConstant row. DisplayString goes into Column, ValueString into Value, and the row is
        /// tagged with the parameter's NodeNumber and ParameterNumber. Those tags let
        /// dgvDestination_EditingControlShowing offer only that parameter's list, while the source
        /// grid hides these rows.
        /// </summary>
        public void AddListConstants()
        {
            foreach (MapLineParameter param in _mapLine.Parameters)
            {
                if (param.MasterFieldType == 6)
                {
                    foreach (DataRow row in param.ListTable(_mapLine).Rows)
                    {
                        DataRow newRow = _dsTables.tblColumns.NewRow();

                        newRow[_dsTables.tblColumns.ColumnColumn.ColumnName] = row["DisplayString"].ToString().Trim();
                        newRow[_dsTables.tblColumns.ValueColumn.ColumnName] = row["ValueString"].ToString().Trim();
                        newRow[_dsTables.tblColumns.NodeNumberColumn.ColumnName] = param.NodeNumber;
                        newRow[_dsTables.tblColumns.ParameterNumberColumn.ColumnName] = param.ParameterNumber;
                        newRow[_dsTables.tblColumns.TypeColumn.ColumnName] = (int)ColumnType.ListConstant;
                        newRow[_dsTables.tblColumns.FunctionColumn.ColumnName] = (int)Function.None;
                        newRow[_dsTables.tblColumns.GroupedColumn.ColumnName] = 0;
                        _dsTables.tblColumns.Rows.Add(newRow);
                    }
                }
            }
        }

        /// <summary>
        /// Lookups come from the parent map, not the line. A lookup's Grouped follows the parameter
        /// mapped to the lookup name, converted to 1 or 0, and is 0 when no parameter uses it.
        /// </summary>
        public void AddCrmLookups()
        {
            foreach (CrmEntityLookup crmLookup in _mapLine.Parent.CrmLookups)
            {

                DataRow row = _dsTables.tblColumns.NewRow();

                row[_dsTables.tblColumns.ColumnColumn.ColumnName] = crmLookup.Name;
                row[_dsTables.tblColumns.TypeColumn.ColumnName] = (int)ColumnType.CrmEntityLookup;
                row[_dsTables.tblColumns.FunctionColumn.ColumnName] = (int)Function.None;

                MapLineParameter param = _mapLine.FindParameterByColumnName(crmLookup.Name);

                if (param != null)
                {
                    row[_dsTables.tblColumns.GroupedColumn.ColumnName] = Convert.ToInt32(param.Grouped);
                }
                else
                {
                    row[_dsTables.tblColumns.GroupedColumn.ColumnName] = 0;
                }

                _dsTables.tblColumns.Rows.Add(row);
            }
        }

        /// <summary>
        /// Adds at most one row, named after the parent's rolling column, and only when the parent
        /// marks that column as used.
        /// </summary>
        public void AddRollingColumn()
        {
            if (!_mapLine.Parent.RollingColumnUsed)
            {
                return;
            }

            DataRow row = _dsTables.tblColumns.NewRow();
            row[_dsTables.tblColumns.ColumnColumn.ColumnName] = _mapLine.Parent.RollingColumnName;
            row[_dsTables.tblColumns.TypeColumn.ColumnName] = (int)ColumnType.RollingColumn;
            row[_dsTables.tblColumns.FunctionColumn.ColumnName] = (int)Function.None;
            row[_dsTables.tblColumns.GroupedColumn.ColumnName] = 0;

            _dsTables.tblColumns.Rows.Add(row);
            
        }

        /// <summary>
        /// Copies the header values and mode flags from the model into the controls. Each checkbox
        /// handler compares the control with the model and finds them equal, so setting these boxes
        /// here does not mark anything changed.
        /// </summary>
        public void ShowExisting()
        {
            txtMapID.Text = _mapLine.MapID;
            txtNode.Text = _mapLine.Node;
            txtMapDescription.Text = _mapLine.Parent.MapDescription;
            chkGroupDate.Checked = _mapLine.Grouped;
            SourceWindowModeChange();
            chkUpdateIfExists.Checked = _mapLine.UpdateIfExists;
            chkForDelete.Checked = _mapLine.ForDelete;
            // The name and type columns stay read-only so they can only change through code or the
            // add-column dialogs.
            this.dgvSource.Columns[0].ReadOnly = true;
            this.dgvSource.Columns[1].ReadOnly = true;
            this.dgvDestination.Columns[0].ReadOnly = true;
        }

        /// <summary>
        /// Adds a global constant both as a Constant row carrying its value and as a MapLineColumn
        /// on the map line, so the table and the model list it together. Only a clash with a row of
        /// a different type stops it, and IsColumnNameUsed reports that clash.
        /// </summary>
        public void AddConstant(string constant, string value)
        {
            if (IsColumnNameUsed(constant, (int)ColumnType.Constant))
            {
                return;
            }

            DataRow row = _dsTables.tblColumns.NewRow();

            // These literal names are the same columns that the typed accessors such as
            // ColumnColumn and TypeColumn resolve to elsewhere.
            row["Column"] = constant;
            row["Type"] = (int)ColumnType.Constant;
            row["Function"] = (int)Function.None;
            row["Grouped"] = 0;
            row["Value"] = value;

            _dsTables.tblColumns.Rows.Add(row);

            MapLineColumn column = new MapLineColumn(_mapLine.Parent);
            column.ColumnName = constant;
            column.ColumnType = (int)ColumnType.Constant;
            column.ColumnFunction = (int)Function.None;
            column.MapID = _mapLine.MapID;
            column.NodeNumber = _mapLine.NodeNumber;

            _mapLine.Columns.Add(column);
        }


        /// <summary>
        /// Returns true, after showing MSG14 with the name, when any tblColumns row has the same
        /// name but a different type. An empty name returns false without a query. Example: a local
        /// constant named Total clashes with a source column Total of another type.
        /// </summary>
        private bool IsColumnNameUsed(string column, int columnType)
        {
            if (column == string.Empty)
            {
                return false;
            }

            DataRow[] rows = _dsTables.tblColumns.Select("Column = '" + column.Replace("'", "''") + "' and Type <> " + columnType);

            if (rows.Length != 0)
            {
                this._message.Show((Int16)Dynamics.Globals.LanguageId, (int)MessageID.MSG14, MessageBoxButtons.OK, MessageBoxIcon.Stop, column);
                return true;
            }

            return false;
        }



        /// <summary>
        /// Grid edits are ended first so that pending cell values reach the objects before
        /// CheckRecords runs. If CheckRecords fails, the form stays open. If there are changes and
        /// the form is not closing through Save, HandleChanges decides: Cancel keeps the form open,
        /// No closes without saving, and Yes saves. A failed Save does not stop the close.
        /// </summary>
        private void FormNodeMapping_FormClosing(object sender, FormClosingEventArgs e)
        {
            dgvSource.EndEdit();
            dgvDestination.EndEdit();

            if (_cancelled)
            {
                return;
            }

            if (_mapLine.CheckRecords(_dsTables.tblColumns))
            {
                // Yes is the default, so a close through Save, or a close with nothing changed,
                // goes straight to saving.
                System.Windows.Forms.DialogResult update = DialogResult.Yes;

                if (_mapLine.Changed && !_safeClose)
                {
                    update = _mapLine.HandleChanges();

                    if (update == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                if (update == DialogResult.Yes)
                {

                    if (_mapLine.Save())
                    {
                        if (_mapLine.Changed)
                        {
                            // Mapped is set only when a save actually carried changes.
                            _mapLine.Mapped = true;

                            if (!_mapLine.Parent.IsGPDestination(_mapLine.Parent.Destination))
                            {
                                // For non-GP destinations only, message MSG149 asks a yes/no
                                // question. Yes runs EnableDuplicateDetection through CrmHelper,
                                // and any other answer does nothing more.
                                DialogResult result = _message.Show((Int16)Dynamics.Globals.LanguageId, (int)MessageID.MSG149, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                switch (result)
                                {
                                    case DialogResult.No:
                                        break;
                                    case DialogResult.Yes:
                                        _crmHelper.Execute(new CrmHelper.Executer(_mapLine.EnableDuplicateDetection), null);
                                        break;
                                    default:
                                        break;
                                }

                            }
                        }


                        // The setup window is refreshed only after a successful save.
                        _frmMapSetup.ShowExisting();
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Ignores changes that already match the model, such as the programmatic sets in
        /// ShowExisting and in the revert paths below.
        /// </summary>
        private void chkUpdateIfExists_CheckedChanged(object sender, EventArgs e)
        {
            if (_mapLine.UpdateIfExists == chkUpdateIfExists.Checked)
            {
                return;
            }

            ParameterWindowModeChange();
        }

        /// <summary>
        /// For IsGPDestination maps, the box is honoured only if the line has an update-if-exists
        /// parameter. If it has none, checking the box shows MSG50 and undoes the check. For other
        /// destinations the flag is stored directly, and turning it on clears For Delete, so the
        /// two flags are never both set by this form.
        /// </summary>
        private void ParameterWindowModeChange()
        {
            if (_mapLine.Parent.IsGPDestination(_mapLine.Parent.Destination))
            {
                if (_mapLine.UpdateIfExistsParameterExists())
                {
                    // ChangeUpdateIfExists reads the checkbox rather than the model, so calling it
                    // before the model is updated still writes the new True or False.
                    ChangeUpdateIfExists();
                    _mapLine.Changed = true;
                    _mapLine.UpdateIfExists = chkUpdateIfExists.Checked;
                }
                else
                {
                    if (chkUpdateIfExists.Checked)
                    {
                        _message.Show((Int16)Dynamics.Globals.LanguageId, (int)MessageID.MSG50, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _mapLine.UpdateIfExists = false;
                        // The model is set false first, so the CheckedChanged this raises finds
                        // the values equal and returns.
                        chkUpdateIfExists.Checked = false;
                    }
                }
            }
            else
            {
                _mapLine.Changed = true;
                _mapLine.UpdateIfExists = chkUpdateIfExists.Checked;

                if (_mapLine.UpdateIfExists)
                {
                    // This fires chkForDelete_CheckedChanged while the model still says ForDelete,
                    // so that handler clears ForDelete and sets Changed. The next line repeats the
                    // same value.
                    chkForDelete.Checked = false;
                    _mapLine.ForDelete = false;
                }
            }
        }

        /// <summary>
        /// Finds the parameter by the display name stored in UpdateIfExistsParameterName. A
        /// parameter with an empty MapID is treated as absent, and nothing changes. Otherwise the
        /// box state is written as the literal ColumnName "True" or "False" and the grid is
        /// refilled.
        /// </summary>
        private void ChangeUpdateIfExists()
        {
            MapLineParameter param = _mapLine.FindParameterByDisplayName(_mapLine.UpdateIfExistsParameterName);

            if (param.MapID == string.Empty)
            {
                return;
            }

            if (chkUpdateIfExists.Checked)
            {
                param.ColumnName = "True";
            }
            else
            {
                param.ColumnName = "False";
            }

            _mapLine.FillParametersSource(bindingSourceParameters, chkShowRequired.Checked);
        }

        /// <summary>
        /// Edits are committed before _safeClose is set. The actual saving happens in FormClosing,
        /// which Close triggers.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvDestination.EndEdit();
            dgvSource.EndEdit();

            _safeClose = true;
            this.Close();
        }

        
        

        /// <summary>
        /// The payload is a source grid row started by dgvSource_CellMouseDown. A drop on any cell
        /// of a destination row sets that row's Map To from the source Type and its Name from the
        /// source Column. A drop outside the cells is ignored.
        /// </summary>
        private void dgvDestination_DragDrop(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridViewRow)))
            {
                System.Windows.Forms.DataGridViewRow row =
                    (System.Windows.Forms.DataGridViewRow)e.Data.GetData(typeof(System.Windows.Forms.DataGridViewRow));

                DataGridView dgv = (DataGridView)sender;
                Point clientPoint = dgv.PointToClient(new Point(e.X, e.Y));
                
            // Get the row index of the item the mouse is below.
                DataGridView.HitTestInfo hit = dgv.HitTest(clientPoint.X, clientPoint.Y);

                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    DataGridViewCell cell = dgv.Rows[hit.RowIndex].Cells[1];
                    // Type must be set first. Setting it raises dgvDestination_CellValueChanged,
                    // which blanks the name or fills in the rolling column name, and only then is
                    // the dragged name written over it.
                    cell.Value = row.Cells[1].Value;

                    DataGridViewCell cell2 = dgv.Rows[hit.RowIndex].Cells[2];
                    cell2.Value = row.Cells[0].Value;
                }

            }

        }
        /// <summary>
        /// Copy is allowed only over cells. Headers and empty grid area get None, so no drop
        /// happens there.
        /// </summary>
        private void dgvDestination_DragOver(object sender, DragEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            Point clientPoint = dgv.PointToClient(new Point(e.X, e.Y));
            // Get the row index of the item the mouse is below.
            DataGridView.HitTestInfo hit = dgv.HitTest(clientPoint.X, clientPoint.Y);

            if (hit.Type == DataGridViewHitTestType.Cell)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Header events (row -1) are ignored. The parameter is flagged Changed before validation.
        /// If validation refuses, the map line is not marked changed, but the edited value stays in
        /// place. A non-blank name in column 2 clears the row's missing-column marker. A new type
        /// in column 1 resets the name, because a name only makes sense for its type.
        /// </summary>
        private void dgvDestination_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                MapLineParameter param = (MapLineParameter)dgvDestination.Rows[e.RowIndex].DataBoundItem;
                param.Changed = true;

                if (!ValidateParameterColumnChange(param))
                {
                    return;
                }

                _mapLine.Changed = true;
                if (e.ColumnIndex == 2 && param.ColumnName != null && param.ColumnName.Trim() != string.Empty)
                {
                    _missingParameters.RemoveAll(p => p == param.ParameterNumber);
                    dgvDestination.Rows[e.RowIndex].Cells[0].ErrorText = string.Empty;
                }
                if (e.ColumnIndex == 1)
                {
                    Int32 type = (Int32)dgvDestination[1, e.RowIndex].Value;

                    // A rolling column has only one possible name, so it is filled in and locked.
                    // Any other type, for example moving from Constant to Calculation, empties the
                    // name and unlocks it so a matching column must be chosen.
                    if (type == (Int32)ColumnType.RollingColumn)
                    {
                        dgvDestination[2, e.RowIndex].Value = _mapLine.Parent.RollingColumnName;
                        dgvDestination[2, e.RowIndex].ReadOnly = true;
                    }
                    else
                    {
                        dgvDestination[2, e.RowIndex].Value = string.Empty;
                        dgvDestination[2, e.RowIndex].ReadOnly = false;
                    }
                }
            }

        }

        /// <summary>
        /// Does two things. It refuses edits to the update-if-exists parameter with MSG51, because
        /// that parameter is driven by the checkbox. Even when it refuses, it copies Grouped from
        /// the first tblColumns row whose name matches the parameter's column.
        /// </summary>
        private Boolean ValidateParameterColumnChange(MapLineParameter param)
        {
            bool retVal = true;

            if (param.ParameterName == _mapLine.UpdateIfExistsParameterName)
            {
                this._message.Show((Int16)Dynamics.Globals.LanguageId, (int)MessageID.MSG51, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                retVal = false;
            }



            DataRow[] rows = _dsTables.tblColumns.Select("Column = '" + param.ColumnName.Replace("'", "''") + "'");
            if (rows != null && rows.Length != 0)
            {
                param.Grouped = Convert.ToBoolean(rows[0][_dsTables.tblColumns.GroupedColumn.ColumnName]);
            }

            return retVal;
        }


        /// <summary>
        /// Puts Function None and Grouped 0 on every table row. With resetObject it does the same
        /// on the matching MapLineColumn. Rows with no MapLineColumn change only in the table.
        /// </summary>
        private void ResetColumnTable(Boolean resetObject)
        {
            foreach (DataRow column in _dsTables.tblColumns.Rows)
            {
                column[_dsTables.tblColumns.FunctionColumn.ColumnName] = (Int32)Function.None;
                column[_dsTables.tblColumns.GroupedColumn.ColumnName] = 0;
                if (resetObject)
                {
                    MapLineColumn mlColumn = _mapLine.FindColumn(column[_dsTables.tblColumns.ColumnColumn.ColumnName].ToString());
                    if (mlColumn != null)
                    {
                        mlColumn.ColumnFunction = (Int32)Function.None;
                        mlColumn.Grouped = false;
                    }
                }
            }

        }

        /// <summary>
        /// Copies the edited row's Type, Function and Grouped onto the MapLineColumn with the same
        /// name. A DBNull Grouped counts as false. Every parameter mapped to that column is flagged
        /// Changed and inherits Grouped. With no matching MapLineColumn, the parameters are only
        /// flagged.
        /// </summary>
        private void dgvSource_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            _mapLine.Changed = true;
            
            string column = dgvSource.Rows[e.RowIndex].Cells[0].Value.ToString();

            MapLineColumn mlColumn = _mapLine.FindColumn(column);

            if (mlColumn != null)
            {

                mlColumn.ColumnType = (Int32)dgvSource.Rows[e.RowIndex].Cells[1].Value;
                mlColumn.ColumnFunction = (Int32)dgvSource.Rows[e.RowIndex].Cells[2].Value;
                
                if (dgvSource.Rows[e.RowIndex].Cells[3].Value == DBNull.Value)
                {
                    mlColumn.Grouped = false;
                }
                else
                {
                    mlColumn.Grouped = Convert.ToBoolean(dgvSource.Rows[e.RowIndex].Cells[3].Value);
                }
            }

            foreach (MapLineParameter param in _mapLine.Parameters)
            {
                if (param.ColumnName == column)
                {
                    param.Changed = true;
                    if (mlColumn != null)
                    {
                        param.Grouped = mlColumn.Grouped;
                    }
                }
            }
        }

        /// <summary>
        /// Saves first and previews only if both Save and ValidateDataSource succeed.
        /// ValidateDataSource supplies the table through its out parameter, so the new DataTable
        /// here is replaced. FormPreview is only constructed here.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {

            if (_mapLine.Save())
            {
                DataTable tblTemp = new DataTable();
                if (_mapLine.Parent.ValidateDataSource(out tblTemp, true, true))
                {
                    FormPreview preview = new FormPreview(_mapLine, tblTemp);
                }
            }
        }

        private void dgvDestination_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        private void btnAddConstant_Click(object sender, EventArgs e)
        {
        }

        private void btnAddRolling_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Skips rows before parameters exist and indexes beyond the parameter count. Required
        /// parameters get red text in the name cell, parameters recorded in _missingParameters get
        /// an error text, and every row's tooltip shows ParameterType.
        /// </summary>
        private void dgvDestination_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (_mapLine.Parameters == null)
            {
                return;
            }

            if (_mapLine.Parameters.Count == 0 || _mapLine.Parameters.Count - 1 < e.RowIndex)
            {
                return;
            }

            var param = (MapLineParameter)dgvDestination.Rows[e.RowIndex].DataBoundItem;

            if (param.Required)
            {
                dgvDestination.Rows[e.RowIndex].Cells[0].Style.ForeColor = Color.Red;
            }

            foreach (var missingparam in _missingParameters)
            {
                if (missingparam == param.ParameterNumber)
                {
                    dgvDestination.Rows[e.RowIndex].Cells[0].ErrorText = "Mapped to non-existant source field.";
                    break;
                }
            }

            dgvDestination.Rows[e.RowIndex].Cells[0].ToolTipText = ((MapLineParameter)dgvDestination.Rows[e.RowIndex].DataBoundItem).ParameterType;
        }

        /// <summary>
        /// A drag starts only from a Name or Type cell (column 0 or 1) of a row with a non-empty
        /// string name, so Function and Group by cells stay editable by click. DoDragDrop returns
        /// when the drop ends.
        /// </summary>
        private void dgvSource_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (dgvSource.Rows[e.RowIndex].Cells[0].ValueType != System.Type.GetType("System.String"))
            {
                return;
            }

            if (dgvSource.Rows[e.RowIndex].Cells[0].Value.ToString() == string.Empty)
            {
                return;
            }

            if (e.ColumnIndex > 1)
            {
                return;
            }

            dgvSource.DoDragDrop(dgvSource.Rows[e.RowIndex],
              DragDropEffects.Copy);
        }

        /// <summary>
        /// _cancelled must be set before Close so FormClosing skips CheckRecords and Save. The map
        /// line's record is reloaded, Changed is cleared and the setup form is refreshed before
        /// closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _cancelled = true;
            _mapLine.DisplayExistingRecord();
            _mapLine.Changed = false;
            _frmMapSetup.ShowExisting();
            this.Close();
        }

        private void btnAutoMatch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The calculated-fields editor opens only after a successful Save and receives this form
        /// and _tblGeneric.
        /// </summary>
        private void btnCalculated_Click(object sender, EventArgs e)
        {
            if (_mapLine.Save())
            {
                FormNodeFields formCalc = new FormNodeFields(_mapLine, _message, this, _tblGeneric, FormNodeFields.FieldMode.Calculated);
            }
        }

        private void btnMatch_Click(object sender, EventArgs e)
        {
        }

        private void onTechnicalNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The grid is refilled after AutoMatch so the matched names appear. The destination
            // menu handlers below follow the same pattern.
            _mapLine.AutoMatch(MapLine.MatchOptions.TechnicalName);
            _mapLine.FillParametersSource(bindingSourceParameters, chkShowRequired.Checked);
        }

        private void onDisplayNameToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void chkShowRequired_CheckedChanged(object sender, EventArgs e)
        {
            // Refills the parameter grid, keeping only required parameters when the box is
            // checked.
            _mapLine.FillParametersSource(bindingSourceParameters, chkShowRequired.Checked);
        }

        private void btnRestrictions_Click(object sender, EventArgs e)
        {
            // Restrictions open modally, and only after a successful Save.
            if (_mapLine.Save())
            {
                FormNodeRestriction formRestrictions = new FormNodeRestriction(this, _mapLine, _tblGeneric);
                formRestrictions.ShowDialog();

            }
        }

        private void rollingColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives the parent map and the shared dsTables. No refresh of this form
            // follows it here.
            FormAddRollingColumn formRollingColumns = new FormAddRollingColumn(_mapLine.Parent, _dsTables);
            formRollingColumns.ShowDialog();
        }

        private void constantToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives this form, which gives it access to public members such as
            // AddConstant.
            FormAddRemoveConstant addConstant = new FormAddRemoveConstant(_mapLine, this);
            addConstant.ShowDialog();
        }

        private void crmEntityLookupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCrmEntityLookups entityLook = new FormCrmEntityLookups(_mapLine, _message, this);
            entityLook.ShowDialog();
        }

        private void onTechnicalNameToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            _mapLine.AutoMatch(MapLine.MatchOptions.TechnicalName);
            _mapLine.FillParametersSource(bindingSourceParameters, chkShowRequired.Checked);
        }

        private void onDisplayNameToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            _mapLine.AutoMatch(MapLine.MatchOptions.DisplayName);
            _mapLine.FillParametersSource(bindingSourceParameters, chkShowRequired.Checked);
        }

        /// <summary>
        /// Mirrors ParameterWindowModeChange: turning For Delete on turns Update existing off.
        /// Unchecking chkUpdateIfExists raises its handler while the model may still be true, and
        /// that handler stores the false value and marks the line changed.
        /// </summary>
        private void chkForDelete_CheckedChanged(object sender, EventArgs e)
        {
            if (_mapLine.ForDelete != chkForDelete.Checked)
            {
                _mapLine.ForDelete = chkForDelete.Checked;
                if (_mapLine.ForDelete)
                {
                    chkUpdateIfExists.Checked = false;
                    _mapLine.UpdateIfExists = false;
                }
                _mapLine.Changed = true;
            }
        }

        /// <summary>
        /// Having any handler attached stops the grid's default data-error dialog. Bad values are
        /// silently left unapplied.
        /// </summary>
        private void dgvDestination_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            
        }

        private void dgvDestination_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Editing starts as soon as a cell is entered, so combo editors open on the first
            // click and EditingControlShowing configures them at once.
            dgvDestination.BeginEdit(false);
        }

        /// <summary>
        /// Configures the reused combo editor for the Name column based on the row's Map To type. A
        /// LocalConstant row gets a free-text box with a character filter and a commit on Leave.
        /// Any other type gets a drop-down list of tblColumns rows of that type, preselected to the
        /// current name. Each handler removes itself on Leave so the shared editor does not pile up
        /// handlers.
        /// </summary>
        private void dgvDestination_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgvDestination.CurrentRow == null || dgvDestination.CurrentRow.Cells[1].Value == null)
            {
                return;
            }

            int columnType = (int)dgvDestination.CurrentRow.Cells[1].Value;
            MapLineParameter param = dgvDestination.CurrentRow.DataBoundItem as MapLineParameter;

            DataGridViewComboBoxEditingControl cell = e.Control as DataGridViewComboBoxEditingControl;

            

            int colIndex = dgvDestination.CurrentCell.ColumnIndex;

            if (cell != null && colIndex == 2)
            {
                if (columnType == (int)ColumnType.LocalConstant)
                {
                    cell.DropDownStyle = ComboBoxStyle.Simple;
                    // The data source is dropped so the user can type a new constant name, which
                    // is not yet in any list.
                    cell.DataSource = null;

                    if (columnType == (int)ColumnType.LocalConstant)
                    {
                        cell.Text = dgvDestination.CurrentRow.Cells[2].Value.ToString();

                        cell.KeyPress += comboControl_KeyPress;
                        cell.Leave += comboControl_Leave;
                    }
                }
                else
                {
                    cell.DropDownStyle = ComboBoxStyle.DropDownList;

                    if (columnType == (int)ColumnType.ListConstant)
                    {
                        // A ListConstant row sees only the list rows tagged with its own
                        // ParameterNumber and NodeNumber. Example: parameter 12 on node 3 is
                        // offered only the rows AddListConstants made for that pair.
                        cell.DataSource = _dsTables.tblColumns.Select("Type = " + columnType.ToString() +
                                                                    " and ParameterNumber = " + param.ParameterNumber.ToString().Replace("'", "''") +
                                                                    " and NodeNumber = " + param.NodeNumber.ToString());
                    }
                    else
                    {
                        cell.DataSource = _dsTables.tblColumns.Select("Type = " + columnType.ToString());
                    }


                    cell.DisplayMember = _dsTables.tblColumns.ColumnColumn.ColumnName;
                    cell.ValueMember = _dsTables.tblColumns.ColumnColumn.ColumnName;
                    if (dgvDestination.CurrentRow.Cells[2].Value == null ||
                        dgvDestination.CurrentRow.Cells[2].Value.ToString() == string.Empty)
                    {
                        // With no current name, nothing is selected, so the editor does not
                        // silently commit the first item.
                        cell.SelectedIndex = -1;
                    }
                    else
                    {
                        cell.SelectedValue = dgvDestination.CurrentRow.Cells[2].Value;
                    }
                    cell.KeyDown += comboControl_KeyDown;
                    cell.Leave += comboControl_Leave2;
                    
                    
                }
            }
        }

        /// <summary>
        /// The Delete key clears the selection so that a parameter can be unmapped from a drop-down
        /// list.
        /// </summary>
        void comboControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ((ComboBox)sender).SelectedIndex = -1;
            }
        }

        void comboControl_Leave2(object sender, EventArgs e)
        {
            ((ComboBox)sender).KeyDown -= comboControl_KeyDown;
            ((ComboBox)sender).Leave -= comboControl_Leave2;
        }

        /// <summary>
        /// Allows letters, digits, control keys such as Backspace, and space; Handled drops
        /// anything else. Example: A, 3 and space pass, $ fails as a symbol, and - fails because it
        /// is none of the allowed kinds.
        /// </summary>
        void comboControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsSymbol(e.KeyChar) || 
               (!char.IsLetterOrDigit(e.KeyChar) &&
               !Char.IsControl(e.KeyChar) &&
               e.KeyChar != ' '))
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Commits a typed local constant. The name is blanked if it clashes with a row of another
        /// type. It is then written to the current row's Name cell, and the local constant rows are
        /// rebuilt so new names appear and unused ones drop. Finally the editor is turned back into
        /// a list, and its handlers are detached. The control is hidden while it is reworked.
        /// </summary>
        void comboControl_Leave(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl cell = sender as DataGridViewComboBoxEditingControl;
            cell.Visible = false;
            if (IsColumnNameUsed(cell.Text.Trim(), (int)ColumnType.LocalConstant))
            {
                cell.Text = string.Empty;

            }

            dgvDestination[2, dgvDestination.CurrentCell.RowIndex].Value = cell.Text;
            RemoveLocalConstants();
            AddConstants();

            // A non-blank name is shown as a selection from the rebuilt local constant rows. A
            // blank one leaves nothing selected.
            if (dgvDestination[2, dgvDestination.CurrentCell.RowIndex].Value.ToString().Trim() != string.Empty)
            {                 
                cell.DataSource = _dsTables.tblColumns.Select("Type = " + Convert.ToInt32(ColumnType.LocalConstant).ToString());
                cell.DisplayMember = _dsTables.tblColumns.ColumnColumn.ColumnName;
                cell.ValueMember = _dsTables.tblColumns.ColumnColumn.ColumnName;

                if (dgvDestination.CurrentRow.Cells[2].Value != null)
                {
                    cell.Text = dgvDestination.CurrentRow.Cells[2].Value.ToString();
                }
            }
            else
            {
                cell.SelectedIndex = -1;
            }
            cell.Visible = true;
            cell.DropDownStyle = ComboBoxStyle.DropDownList;
            cell.Leave -= comboControl_Leave;
            cell.KeyPress -= comboControl_KeyPress;
        }

        /// <summary>
        /// ListConstant rows stay in tblColumns for the destination combos but are hidden here, so
        /// per-parameter list values are not offered as source columns.
        /// </summary>
        private void dgvSource_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                if (((int)dgvSource.Rows[i].Cells[1].Value) == (int)ColumnType.ListConstant)
                {
                   dgvSource.Rows[i].Visible = false;
                }
            }
        }

        private void translationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_mapLine.Save())
            {
                FormNodeFields formCalc = new FormNodeFields(_mapLine, _message, this, _tblGeneric, FormNodeFields.FieldMode.Translation);
            }
        }

        /// <summary>
        /// Sorts tblColumns itself by the clicked column's DataPropertyName and sets the matching
        /// header glyph. The grid-wide colors are then cleared and the rows re-hidden, so per-row
        /// banding and hidden list rows stay correct in the new order.
        /// </summary>
        private void dgvSource_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dgvSource.EndEdit();

            if (_directiion == 0)
            {
                RoutineHelper.SortDataTable(_dsTables.tblColumns, dgvSource.Columns[e.ColumnIndex].DataPropertyName, true);
                _directiion = 1;
                dgvSource.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            else
            {
                RoutineHelper.SortDataTable(_dsTables.tblColumns, dgvSource.Columns[e.ColumnIndex].DataPropertyName, false);
                _directiion = 0;
                dgvSource.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }

            // Only the per-row colors set in dgvSource_RowPrePaint remain, so the banding follows
            // visible rows.
            dgvSource.RowsDefaultCellStyle.BackColor = Color.Empty;
            dgvSource.AlternatingRowsDefaultCellStyle.BackColor = Color.Empty;
            ShowHideRows();
        }

        /// <summary>
        /// Manual banding that skips hidden rows. Each row takes the opposite color of the nearest
        /// visible row above it. The search stops before row 0 and falls back to row 0. Example:
        /// row 0 visible with no color, row 1 hidden, so row 2 finds nothing above 1, compares with
        /// row 0 and becomes Gainsboro. Row 0 keeps its own color.
        /// </summary>
        private void dgvSource_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            int i = 0;
            if (e.RowIndex == 0)
            {
                return;
            }

            for (int x = e.RowIndex - 1; x > 0; x--)
            {
                if (dgvSource.Rows[x].Visible)
                {
                    i = x;
                    break;
                }
            }

            if (dgvSource.Rows[i].DefaultCellStyle.BackColor == Color.Empty)
            {

                dgvSource.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Gainsboro;
            }
            else
            {
                dgvSource.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Empty;
            }
        }

        private void ShowHideRows()
        {
            // WinForms cannot hide the row holding the current cell, so the current cell is
            // cleared before any row is hidden.
            dgvSource.CurrentCell = null;
            
            // Every row is set explicitly, visible unless it is a ListConstant row, so rows that
            // moved during a sort get the right state.
            for(int i = 0; i < dgvSource.Rows.Count; i++)
            {
                if ((int)dgvSource.Rows[i].Cells[1].Value == (int)ColumnType.ListConstant)
                {
                    dgvSource.Rows[i].Visible = false;   
                }
                else
                {
                    dgvSource.Rows[i].Visible = true;      
                }
            }
        }

        private void dgvSource_Scroll(object sender, ScrollEventArgs e)
        {

        }
    }
}
