/*
 * Lets the user pick a saved list and its favorite for a data source, and writes each choice back
 * onto that data source as soon as a text box changes. The lookup button fills three text boxes
 * from the list query. Each box's TextChanged handler then copies its value into the data source
 * and clears the cached data. On load, an existing record's values are shown with _isLoading set,
 * so filling the boxes does not mark the map as changed.
 */
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

using System;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public partial class FormSmartListDataSource : PelroTecXtraForm
    {
        /// <summary>
        /// Passed in by the caller; every handler writes straight into it, so edits take effect
        /// with no separate save step.
        /// </summary>
        readonly SmartListDataSource _smartListDataSource;
        /// <summary>
        /// True only while Load fills the boxes; the number and name handlers check it before
        /// setting IsDirty.
        /// </summary>
        private bool _isLoading;

        public FormSmartListDataSource(SmartListDataSource smartListDataSource, bool creatingNew)
        {
            InitializeComponent();
            _smartListDataSource = smartListDataSource;
        }

        private void FormTextFileDataSource_Load(object sender, EventArgs e)
        {
            // The flag is set before ShowExisting, so the TextChanged events raised while filling
            // the boxes still clear cached data but leave the map clean.
            _isLoading = true;
            InitializeUI();
            _isLoading = false;
        }

        private void InitializeUI()
        {
            ShowExisting();
        }

        private void ShowExisting()
        {
            // Only a record being redisplayed has values to show; for a new record the boxes stay
            // empty.
            if (_smartListDataSource.Map.DisplayingExistingRecord)
            {
                // The number box is hidden and read-only; it only carries the lookup's column 0
                // into SmartListNumber.
                txtTempNumber.Text = _smartListDataSource.SmartListNumber.ToString();
                txtSmartListName.Text = _smartListDataSource.SmartListName;
                txtSmartListItemName.Text = _smartListDataSource.SmartListFavoriteName;
            }
        }

        private void txtTempNumber_TextChanged(object sender, EventArgs e)
        {
            // Stop the object being marked as dirty when we simply refresh
            if (txtTempNumber.Text != _smartListDataSource.SmartListNumber.ToString())
            {
                // Example: if the stored number is 5 and the lookup returns 12, the texts differ,
                // so SmartListNumber becomes 12.
                _smartListDataSource.SmartListNumber = Convert.ToInt32(txtTempNumber.Text);
                // Dropping SmartListData keeps rows read for the previous list from being reused
                // for the new choice.
                _smartListDataSource.SmartListData = null;
                if (!_isLoading)
                {
                    _smartListDataSource.Map.IsDirty = true;
                }
            }
        }

        private void txtSmartListName_TextChanged(object sender, EventArgs e)
        {
            // Stop the object being marked as dirty when we simply refresh
            if (txtSmartListName.Text != _smartListDataSource.SmartListName) 
            {
                _smartListDataSource.SmartListName = txtSmartListName.Text;
                _smartListDataSource.SmartListData = null;
                if (!_isLoading)
                {
                    _smartListDataSource.Map.IsDirty = true;
                }
            }
        }        

        private void txtSmartListItemName_TextChanged(object sender, EventArgs e)
        {
            // Stop the object being marked as dirty when we simply refresh
            if (txtSmartListItemName.Text != _smartListDataSource.SmartListFavoriteName)
            {
                // Outside loading, a change to the favorite alone also flags the map as changed.
                _smartListDataSource.SmartListFavoriteName = txtSmartListItemName.Text;
                if (!_isLoading)
                {
                    _smartListDataSource.Map.IsDirty = true;
                }
                _smartListDataSource.SmartListData = null;                
            }
        }

        private void txtSmartListName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Get the table
            var sl = GPQueryHelper.GetSmartLists();

            // Check table for data
            if (sl.Rows.Count == 0)
            {
                // With no rows, a warning is shown, no lookup opens, and the current choice stays
                // as it was.
                lanleRa.PelroTec.Engine.MessageHelper.Show(StockMessage.NoDataLookupFields, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Set return fields
            var retList = new System.Collections.Generic.List<ReturnToTextBoxOption>
            {
                new ReturnToTextBoxOption(txtTempNumber, 0),
                new ReturnToTextBoxOption(this.txtSmartListName, 1),
                new ReturnToTextBoxOption(txtSmartListItemName, 2)
            };

            var columns = new System.Collections.Generic.List<ColumnOption>
            {
                new ColumnOption("SmartList_Number", "SmartList_Number", false),
                new ColumnOption("SmartList_Name", "SmartList Name", true),
                new ColumnOption("SmartList_Item_Name", "SmartList Favorite Name", true)
            };
            // The lookup receives a copy of the table; retList maps columns 0, 1 and 2 of a chosen
            // row to the three boxes, which fires the TextChanged handlers above.
            using (var lk = new FormLookup(new DataTableLookupOption(sl.Copy(), "Fields Lookup", "Fields", retList, columns)))
            {
                RoutineHelper.CentreWindowsForm(lk, this);
                // ShowDialog blocks until the lookup closes, and the using block then disposes it.
                lk.ShowDialog();
            }
        }
    }
}
