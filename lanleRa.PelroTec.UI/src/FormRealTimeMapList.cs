/*
 * Shows the map links of a real-time data source in a grid and lets the user tick create, update
 * and delete events for each map. The items come from GetRealTimeMapLinks into _listItem and reach
 * the grid through bindingDataSource. Each checkbox change adds or removes a sequence on the
 * source's linked-map lists, syncs _listItem with the source, then rebinds. Process writes the
 * list back and calls Register(false), and closing with unsaved changes offers to run it.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.UI
{
    public partial class FormRealTimeMapList : PelroTecXtraForm
    {
        /// <summary>
        /// These indexes follow the order in which BuildDataGrid adds columns: Company 0, Company
        /// Name 1, Map 2, Create 3, Update 4, Delete 5. Reordering the columns there means changing
        /// these values too.
        /// </summary>
        private const int CREATE_COLUMN = 3;
        private const int UPDATE_COLUMN = 4;
        private const int DELETE_COLUMN = 5;

        private RealTimeDataSourceBase _realTimeDataSource;
        /// <summary>
        /// The grid shows these same objects, because BindData copies them into bindingDataSource.
        /// </summary>
        private List<lanleRa.PelroTec.Engine.RealTimeDataSourceMapListItem> _listItem;
        /// <summary>
        /// Any cell value change sets this flag and Process clears it. FormClosing reads it to
        /// decide whether to ask about saving.
        /// </summary>
        private bool _formChanged;

        #region Constructor
        public FormRealTimeMapList(RealTimeDataSourceAssociationBase association)
        {
            // The data source is stored before InitializeUI, which reads it.
            InitializeComponent();
            _realTimeDataSource = association.RealTimeDataSource;
            InitializeUI();
        }

        #endregion
     
        #region Private Methods
        private void InitializeUI()
        {
            BuildDataGrid();

            _listItem = _realTimeDataSource.GetRealTimeMapLinks();
            BindData();
        }
        /// <summary>
        /// The columns are cleared first because BuildDataGrid always adds a fresh set. Without the
        /// clear, the grid would hold duplicate columns and the column index constants would no
        /// longer match.
        /// </summary>
        public void ShowExisting()
        {
            bindingDataSource.Clear();
            dgvMaps.Columns.Clear();
            dgvMaps.Rows.Clear();

            BuildDataGrid();

            _listItem = _realTimeDataSource.GetRealTimeMapLinks();
            BindData();
        }
        /// <summary>
        /// Every item is removed and added again, so sequence values changed on the items by the
        /// data source show up in the grid.
        /// </summary>
        private void BindData()
        {
            bindingDataSource.Clear();

            foreach (var item in _listItem)
            {
                bindingDataSource.Add(item);
            }
        }
        private void BuildDataGrid()
        {
            // Company
            DataGridViewColumn comapnyColumn = new DataGridViewTextBoxColumn();
            comapnyColumn.DataPropertyName = "Company";
            comapnyColumn.Name = "Company";
            comapnyColumn.Width = 100;
            dgvMaps.Columns.Add(comapnyColumn);

            // Company Name
            DataGridViewColumn comapnyNameColumn = new DataGridViewTextBoxColumn();
            comapnyNameColumn.DataPropertyName = "CompanyName";
            comapnyNameColumn.Name = "Company Name";
            comapnyNameColumn.Width = 150;
            dgvMaps.Columns.Add(comapnyNameColumn);

            // Map
            DataGridViewColumn mapColumn = new DataGridViewTextBoxColumn();
            mapColumn.DataPropertyName = "Map";
            mapColumn.Name = "Map";
            mapColumn.Width = 150;
            dgvMaps.Columns.Add(mapColumn);

            //Create
            DataGridViewColumn createColumn = new DataGridViewCheckBoxColumn();
            createColumn.DataPropertyName = "Create";
            createColumn.Name = "Create";
            createColumn.Width = 80;
            dgvMaps.Columns.Add(createColumn);

            //Update
            DataGridViewColumn updateColumn = new DataGridViewCheckBoxColumn();
            updateColumn.DataPropertyName = "Update";
            updateColumn.Name = "Update";
            updateColumn.Width = 80;
            dgvMaps.Columns.Add(updateColumn);

            //Delete
            DataGridViewColumn deleteColumn = new DataGridViewCheckBoxColumn();
            deleteColumn.DataPropertyName = "Delete";
            deleteColumn.Name = "Delete";
            deleteColumn.Width = 80;
            // Data sources that take no delete events get a read-only Delete column, so their maps
            // cannot be ticked for delete events.
            if (!_realTimeDataSource.AllowDeletes())
            {
                deleteColumn.ReadOnly = true;
            }
            dgvMaps.Columns.Add(deleteColumn);

            //Read Only properties
            dgvMaps.Columns["Map"].ReadOnly = true;
            dgvMaps.Columns["Company"].ReadOnly = true;
        }

        /// <summary>
        /// The current ticks are pushed to the source before FormMapLink opens, so the dialog sees
        /// them. Refreshing afterwards copies any sequence changes made in the dialog back into
        /// _listItem.
        /// </summary>
        private void btnMapSequence_Click(object sender, System.EventArgs e)
        {
            _realTimeDataSource.SetRealTimeMapLinks(_listItem);
            FormMapLink formMapLink = new FormMapLink(_realTimeDataSource, this);
            formMapLink.ShowDialog();
            _realTimeDataSource.RefreshRealTimeMapLinks(_listItem);
        }

        /// <summary>
        /// Edits to columns other than the three checkbox columns still mark the form as changed,
        /// but they return before any sequence handling.
        /// </summary>
        private void dgvMaps_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            _formChanged = true;

            lanleRa.PelroTec.Engine.RealTimeDataSourceMapListItem item = dgvMaps.Rows[e.RowIndex].DataBoundItem as lanleRa.PelroTec.Engine.RealTimeDataSourceMapListItem;
            if (e.ColumnIndex != CREATE_COLUMN && e.ColumnIndex != UPDATE_COLUMN && e.ColumnIndex != DELETE_COLUMN)
            {
                return;
            }
            // Convert.ToBoolean turns a null cell value into false, so an empty cell is handled as
            // an untick.
            bool value = Convert.ToBoolean(dgvMaps.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

            if (e.ColumnIndex == CREATE_COLUMN)
            {
                if (value)
                {
                    // Ticking gives the item the sequence that GetNextSequence computes from the
                    // links already in the source's create list.
                    item.CreateSeq = _realTimeDataSource.GetNextSequence(_realTimeDataSource.LinkedMapsForCreate.Cast<RealTimeDataSourceMapLinkBase>().ToList());
                }
                else
                {
                    // Unticking finds the create link whose sequence equals the item's CreateSeq
                    // and passes it with the create list to DeleteAndReOrder. The update and
                    // delete branches below follow the same pattern with their own lists.
                    CreateRealTimeDataSourceMapLink.DeleteAndReOrder(
                        _realTimeDataSource.LinkedMapsForCreate, (CreateRealTimeDataSourceMapLink)RealTimeDataSourceMapLinkBase.FindLinkBySequence(_realTimeDataSource.LinkedMapsForCreate.Cast<RealTimeDataSourceMapLinkBase>().ToList(), item.CreateSeq));
                }
            }
            else if (e.ColumnIndex == UPDATE_COLUMN)
            {
                if (value)
                {
                    item.UpdateSeq = _realTimeDataSource.GetNextSequence(_realTimeDataSource.LinkedMapsForUpdate.Cast<RealTimeDataSourceMapLinkBase>().ToList());
                }
                else
                {
                    UpdateRealTimeDataSourceMapLink.DeleteAndReOrder(
                        _realTimeDataSource.LinkedMapsForUpdate, (UpdateRealTimeDataSourceMapLink)RealTimeDataSourceMapLinkBase.FindLinkBySequence(_realTimeDataSource.LinkedMapsForUpdate.Cast<RealTimeDataSourceMapLinkBase>().ToList(), item.UpdateSeq));
                }
            }
            else if (e.ColumnIndex == DELETE_COLUMN)
            {
                if (value)
                {
                    item.DeleteSeq = _realTimeDataSource.GetNextSequence(_realTimeDataSource.LinkedMapsForDelete.Cast<RealTimeDataSourceMapLinkBase>().ToList());
                }
                else
                {
                    DeleteRealTimeDataSourceMapLink.DeleteAndReOrder(
                        _realTimeDataSource.LinkedMapsForDelete, (DeleteRealTimeDataSourceMapLink)RealTimeDataSourceMapLinkBase.FindLinkBySequence(_realTimeDataSource.LinkedMapsForDelete.Cast<RealTimeDataSourceMapLinkBase>().ToList(), item.DeleteSeq));
                }
            }
            // After an untick, the source's lists have already changed, so Refresh pulls them into
            // _listItem. After a tick, only the item changed, so Set pushes _listItem into the
            // source.
            if (!value)
            {
                _realTimeDataSource.RefreshRealTimeMapLinks(_listItem);
            }
            else
            {
                _realTimeDataSource.SetRealTimeMapLinks(_listItem);
            }

            BindData();
        }

        private void FormRealTimeMapList_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // EndEdit commits a checkbox edit still in progress. Its CellValueChanged then runs
            // and can set _formChanged before the check below.
            dgvMaps.EndEdit();

            if (_formChanged)
            {
                // Answering No leaves the stored record as it was; Yes and any other result save.
                var result = MessageHelper.Show(12, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                    default:
                        Process();
                        break;
                }
            }
        }
        private void btnProcess_Click(object sender, System.EventArgs e)
        {
            // Yes, or any result other than No, saves and closes the form. Process clears
            // _formChanged, so the FormClosing that Close raises does not ask again.
            DialogResult result = MessageHelper.Show(169, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            switch (result)
            {
                case DialogResult.No:
                    break;
                case DialogResult.Yes:
                default:
                    Process();
                    this.Close();
                    break;
            }
        }

        private void Process()
        {
            // The list is written to the source before Register runs, so the last ticks are part
            // of what gets registered.
            _realTimeDataSource.SetRealTimeMapLinks(_listItem);
            _realTimeDataSource.Register(false);
            _formChanged = false;
        }
        #endregion
    }
}
