/*
 * Loads every stored group into a DataTable bound to the grid and marks all loaded rows accepted,
 * so only rows added later are in the Added state. Users add rows with the button or the grid's
 * new-row line. Row validation rejects duplicate names and numbers each new row one above the
 * table's highest number. It also blocks renaming loaded rows, using the name recorded when the
 * editor opened. OK saves only Added rows that have both a name and a number, then calls
 * GPQueryHelper.ClearGroup and closes. Delete removes the focused row, first deleting its stored
 * group unless that group is protected or in use.
 */
using System;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	public class FormCreateUpdateGroup : PelroTecXtraForm
	{
		private DataTable _table;
		/// <summary>
		/// Name of the focused row when its editor opened; validation writes it back if a loaded
		/// row was renamed.
		/// </summary>
		private string _currentName;

		private System.ComponentModel.IContainer components = null;
		private BindingSource groupBindingSource;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.SimpleButton btnNew;

		public FormCreateUpdateGroup()
		{
			InitializeComponent();
		}

		private void CreateUpdateGroup_Load(object sender, EventArgs e)
		{
			BuildDataGrid();

			//Query SC database for Groups
			String query = @"select [GroupId] as GroupId, [GroupNumber] as GroupNumber from [Group]";
			_table = EntityBase.ReturnSQLResultsAsDataTable(query);
			// Loaded rows become Unchanged, which OK and row validation rely on to tell stored
			// groups from new ones.
			_table.AcceptChanges();

			//Database connection complete.
			groupBindingSource.DataSource = _table;
			gridControl1.DataSource = groupBindingSource;
		}

		private void BuildDataGrid()
		{
			gridView1.Columns.Clear();

			DevExpress.XtraGrid.Columns.GridColumn colName = new DevExpress.XtraGrid.Columns.GridColumn();
			colName.FieldName = "Col0";
			colName.Name = "GroupId";
			colName.Caption = "Group Name";
			colName.VisibleIndex = 0;

			gridView1.Columns.Add(colName);

			DevExpress.XtraGrid.Columns.GridColumn colNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			colNumber.FieldName = "Col1";
			colNumber.Name = "GroupNumber";
			colNumber.Caption = "Group Number";
			// Hidden because the number is assigned during validation, never typed by the user.
			colNumber.Visible = false;

			gridView1.Columns.Add(colNumber);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			foreach(DataRow row in _table.Rows)
			{
				// Skips stored groups and unnamed rows, so existing groups are never saved again.
				if (String.IsNullOrEmpty(row["Col0"].ToString()) || row.RowState != DataRowState.Added)
				{
					continue;
				}

				// A row without a number was never numbered by validation, so it is not saved.
				if (String.IsNullOrEmpty(row["Col1"].ToString()))
				{
					continue;
				}


				Group newGroup = new Group();
				newGroup.GroupNumber = Convert.ToInt32(row["Col1"]);
				newGroup.Id = row["Col0"].ToString();
				newGroup.Save();
			}
			GPQueryHelper.ClearGroup();

			Close();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (gridView1.SelectedRowsCount == 0)
			{
				return;
			}

			// Only an explicit No stops the delete.
			DialogResult result = MessageHelper.Show(24, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.No)
			{
				return;
			}

			RemoveRow();
		}

		private void RemoveRow()
		{
			// Acts on the focused row only, even when several rows are selected.
			DataRow currentRow = gridView1.GetFocusedDataRow();
			if (currentRow == null)
			{
				return;
			}

			Group group = null;
			// A row with no number was never stored, so it is only removed from the table.
			if (currentRow["Col1"] != null && currentRow["Col1"] != DBNull.Value)
				{
					string query = String.Format("from Group where GroupNumber = {0}", Convert.ToInt32(currentRow["Col1"]));
					group = EntityBase.GetFirstByQuery<Group>(query);
				}

			if (group != null)
			{
				// Groups whose number is a Group.GroupId value, or that still have node types, are
				// refused and their row stays.
				if (Enum.IsDefined(typeof(Group.GroupId), group.GroupNumber))
				{
					MessageHelper.Show(362, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				
				else if (group.NodeTypes.Count > 0)
				{
					MessageHelper.Show(363, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				else
				{
					group.Delete();
				}
			}

			// Removing the row takes it out of the table entirely, so OK never sees it.
			_table.Rows.Remove(currentRow);
		}

		private void gridView1_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
		{
				DataRow currentRow = gridView1.GetFocusedDataRow();

				// An empty number marks a new row that has not been numbered yet.
				if(String.IsNullOrEmpty(currentRow["col1"].ToString()))
				{
					// A fully blank row passes validation; OK later skips it.
					if (String.IsNullOrEmpty(currentRow["Col0"].ToString()))
					{
						e.Valid = true;
						return;
					}

					int count = 0;
					int max = 0;
					foreach(DataRow row in _table.Rows)
					{
						// The count skips the current row itself, so any match means a duplicate.
						// The comparison is exact, so "Sales" and "sales" are both
						// allowed.
						if(!ReferenceEquals(row, currentRow) && row["Col0"].ToString() == currentRow["Col0"].ToString())
						{
							count++;
						}
						if(String.IsNullOrEmpty(row["Col1"].ToString()) == false && Convert.ToInt32(row["Col1"]) > max)
						{
							max = Convert.ToInt32(row["Col1"]);
						}
					}
					if (count > 0)
					{
						MessageHelper.Show(364, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.Valid = false;
            			return;
					}

					// Example: with existing numbers 1, 2 and 5 the new row gets 6; if no row has
					// a number it gets 1.
					currentRow["Col1"] = max+1;
					
				}
				else
				{
					//Don't let the user rename an existing group.
					if(currentRow.RowState == DataRowState.Unchanged && currentRow["Col0"].ToString() != _currentName)
					{
						MessageHelper.Show(365, MessageBoxButtons.OK, MessageBoxIcon.Error);
						currentRow["Col0"] = _currentName;
						e.Valid = true;
						return;
					}
					//Don't let the user add a name with no value.
					else if (currentRow.RowState == DataRowState.Added && String.IsNullOrEmpty(currentRow["Col0"].ToString()))
					{
						MessageHelper.Show(366, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            			e.Valid = false;
            			return;
					}
					
				}

			e.Valid = true;
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			foreach(DataRow row in _table.Rows)
			{
				// Allows only one fully blank row at a time; a second click adds nothing.
				if(String.IsNullOrEmpty(row["Col0"].ToString()) && String.IsNullOrEmpty(row["Col1"].ToString()))
				{
					return;
				}
			}
			DataRow newRow = _table.NewRow();
			_table.Rows.Add(newRow);
			// Focuses the new row so the user can type its name at once.
			gridView1.MoveLast();
		}


		private void gridView1_ShownEditor(object sender, EventArgs e)
		{
			DataRow currentRow = gridView1.GetFocusedDataRow();

			// Records the name before editing so validation can detect a rename.
			if (!String.IsNullOrEmpty(currentRow["Col0"].ToString()))
			{
				_currentName = currentRow["Col0"].ToString();
			}
			else
			{
				_currentName = String.Empty;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			groupBindingSource = new BindingSource();
			btnOk = new DevExpress.XtraEditors.SimpleButton();
			btnDelete = new DevExpress.XtraEditors.SimpleButton();
			gridControl1 = new DevExpress.XtraGrid.GridControl();
			gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			btnNew = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)groupBindingSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
			SuspendLayout();

			btnOk.Location = new System.Drawing.Point(329, 326);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 2;
			btnOk.Text = "O&K";
			btnOk.Click += new EventHandler(btnOk_Click);

			btnDelete.Location = new System.Drawing.Point(248, 326);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new System.Drawing.Size(75, 23);
			btnDelete.TabIndex = 3;
			btnDelete.Text = "D&elete";
			btnDelete.Click += new EventHandler(btnDelete_Click);

			gridControl1.Location = new System.Drawing.Point(3, 3);
			gridControl1.MainView = gridView1;
			gridControl1.Name = "gridControl1";
			gridControl1.Size = new System.Drawing.Size(400, 317);
			gridControl1.TabIndex = 4;
			gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });

			gridView1.GridControl = gridControl1;
			gridView1.Name = "gridView1";
			gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			gridView1.OptionsCustomization.AllowFilter = false;
			gridView1.OptionsCustomization.AllowGroup = false;
			gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			gridView1.OptionsSelection.MultiSelect = true;
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.ShownEditor += new EventHandler(gridView1_ShownEditor);
			gridView1.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(gridView1_ValidateRow);

			btnNew.Location = new System.Drawing.Point(167, 326);
			btnNew.Name = "btnNew";
			btnNew.Size = new System.Drawing.Size(75, 23);
			btnNew.TabIndex = 5;
			btnNew.Text = "Add &New";
			btnNew.Click += new EventHandler(btnNew_Click);

			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(407, 355);
			Controls.Add(btnNew);
			Controls.Add(gridControl1);
			Controls.Add(btnDelete);
			Controls.Add(btnOk);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			HelpContextKey = 500020;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormCreateUpdateGroup";
			Text = "Create / Update Group";
			Load += new EventHandler(CreateUpdateGroup_Load);
			((System.ComponentModel.ISupportInitialize)groupBindingSource).EndInit();
			((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
			((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
			ResumeLayout(false);
		}
	}
}
