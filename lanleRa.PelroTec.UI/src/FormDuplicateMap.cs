/*
 * Lets the user pick a stored map and copy it under a new id and description. On load the
 * drop-down is filled from the Map table, the user's permission is checked and the form is
 * centred. A committed map choice seeds the new id and description boxes, whose TextChanged
 * handlers keep _newId and _newDescription current. The Duplicate button checks those fields,
 * loads the map through the engine and asks it to duplicate itself.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
	public partial class FormDuplicateMap : PelroTecXtraForm
	{

        public FormDuplicateMap()
		{
            InitializeComponent();
            // The copy is made in the program database, so there is no company to choose.
            cmbCompany.Visible = label5.Visible = false;
        }

        /// <summary>
        /// Opens with the given map chosen, as the map list's Duplicate does.
        /// </summary>
        public FormDuplicateMap(string mapId) : this()
        {
            // FillDropDown reads this on load to preselect the map; an id not in the list leaves
            // nothing selected.
            _mapToProcess = mapId;
        }

        private Map _map;

        private string _mapToProcess = string.Empty;
        /// <summary>
        /// These mirror the new-map text boxes through their TextChanged handlers; empty means
        /// nothing has been entered yet.
        /// </summary>
        private string _newId = string.Empty;
        private string _newDescription = string.Empty;
        private string _destCompany = string.Empty;

        private void cmbMap_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void FormRunMap_Load(object sender, System.EventArgs e)
		{
            FillDropDown();
			CheckUser();
			RoutineHelper.CentreWindowsForm(this);
		}

		private void FillDropDown()
		{
			DataTable maps = new DataTable();
			maps.Columns.Add("MAPID");
			maps.Columns.Add("MAPDESC");
			foreach (object[] row in EntityBase.ReturnSQLResults("SELECT MapId, MapDescription FROM Map ORDER BY MapId"))
			{
				maps.Rows.Add(row[0], row[1]);
			}
			cmbMap.DataSource = maps;
            // The value member is the description column and the display member is the id column,
            // so SelectedValue yields the description and Text yields the id.
            cmbMap.ValueMember = maps.Columns[1].ColumnName;
            cmbMap.DisplayMember = maps.Columns[0].ColumnName;
			// Nothing is preselected unless a map id was given, so _mapToProcess stays empty until
			// the user commits a choice.
			cmbMap.SelectedIndex = -1;
			if (_mapToProcess != string.Empty)
			{
				cmbMap.SelectedIndex = cmbMap.FindStringExact(_mapToProcess);
				// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
				// handler is called directly to fill the text boxes.
				if (cmbMap.SelectedIndex >= 0) cmbMap_SelectionChangeCommitted(cmbMap, EventArgs.Empty);
			}
        }

		private void cmbMap_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Choosing M01, described as Stock map, puts Stock map in both description boxes and
			// M01 in the new id box, so btnRun_Click stops at the same-id check until the new id
			// is edited.
			txtDescription.Text = cmbMap.SelectedValue.ToString().Trim();
            _mapToProcess = cmbMap.Text.Trim();
            txtNewDecription.Text = cmbMap.SelectedValue.ToString().Trim();
            txtNewName.Text = _mapToProcess;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnRun_Click(object sender, System.EventArgs e)
		{
            if (this._newId == string.Empty || this._newDescription == string.Empty || this._mapToProcess == string.Empty)
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Message 174 rejects a copy whose trimmed id equals the source id.
            if (this._newId.Trim() == this._mapToProcess.Trim())
            {
                MessageHelper.Show(174, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

			// The engine's Duplicate reloads the stored map with the map access check and saves the
			// copy, with its lines, tasks and variables, under the new id and description.
			try
			{
				_map = Map.Get(_mapToProcess, Map.SecurityCheck.MapAccess, false, Map.MapRunType.Setup);
			}
			catch (Exception ex)
			{
				// A failed load shows the exception's message and leaves the form open for another
				// try.
				MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (_map == null || !_map.Duplicate(_newId.Trim(), _newDescription))
			{
				MessageHelper.Show("The map could not be duplicated.", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

            // After a successful copy, this form closes and a fresh one with nothing preselected
            // opens.
            this.Close();
            {
                FormDuplicateMap frmRunMap = new FormDuplicateMap();
                frmRunMap.Show();
            }
		}

		public void CheckUser()
		{
			if (Setup.User == null)
				this.Close();

			// Without the RunMaps permission the form still opens, but the Duplicate button is
			// disabled.
			if (!Setup.User.AccessSystem(SystemPermission.SecurityPermission.RunMaps))
				this.btnRun.Enabled = false;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			FormExport objFrmExport = new FormExport();
			objFrmExport.Show();
		}

        private void txtNewName_TextChanged(object sender, EventArgs e)
        {
            this._newId = this.txtNewName.Text;
        }

        private void txtNewDecription_TextChanged(object sender, EventArgs e)
        {
            this._newDescription = this.txtNewDecription.Text;
        }

        private void cmbCompany_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this._destCompany = this.cmbCompany.SelectedValue.ToString();
        }

        private void txtNewName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed symbol characters, spaces and apostrophes are dropped from the new id;
            // char.IsSymbol covers characters such as + and $, but not punctuation such as - or _.
            if(char.IsSymbol(e.KeyChar) || e.KeyChar==char.Parse(" ") ||  e.KeyChar==char.Parse("'"))
                e.Handled = true;
        }

	}
}
