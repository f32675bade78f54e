/*
 * Edits a SmartViewDataSource in place. Every control's change handler writes its value straight
 * onto the object passed to the constructor, so there is no separate save step. On load the icon
 * combo is filled from ImageList first. ShowExisting then copies stored values into the controls
 * when the map is showing an existing record, or selects icon 0 otherwise. Setting those control
 * values fires the same change handlers, which find equal values and skip the write. The list ID
 * is picked through a lookup that fills the hidden txtID, and its change handler is the only path
 * in this form to SmartListId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public partial class FormSmartViewDataSource : PelroTecXtraForm
    {
        #region fields
        private readonly SmartViewDataSource _smartViewDataSource;
        #endregion

        #region ui
        /// <summary>
        /// The integer is the image index into the combo's small-image collection, which the
        /// designer fills in this same order. Because items are added in list order, it also equals
        /// the SelectedIndex saved as DisplayIcon, so a stored 9 shows Invoice. Reordering entries
        /// would change which icon every saved number shows.
        /// </summary>
        private readonly IList<ImageComboBoxItem> ImageList = new List<ImageComboBoxItem>
        {
            new ImageComboBoxItem("Application", 0),
            new ImageComboBoxItem("Check", 1),
            new ImageComboBoxItem("Export Cloud", 2),
            new ImageComboBoxItem("Export CSV", 3),
            new ImageComboBoxItem("Export Database", 4),
            new ImageComboBoxItem("Export Excel", 5),
            new ImageComboBoxItem("Export Text", 6),
            new ImageComboBoxItem("Export Web", 7),
            new ImageComboBoxItem("Gear", 8),
            new ImageComboBoxItem("Invoice", 9),
            new ImageComboBoxItem("Order", 10),
            new ImageComboBoxItem("Proforma", 11),
            new ImageComboBoxItem("Query", 12),
            new ImageComboBoxItem("Record", 13),
            new ImageComboBoxItem("Shipment", 14),
            new ImageComboBoxItem("Task", 15)
        };
        #endregion

        #region construct
        public FormSmartViewDataSource(SmartViewDataSource smartListDataSource, bool creatingNew)
        {
            InitializeComponent();
            // Only the reference is kept, so edits made by the handlers land directly on the
            // caller's object.
            _smartViewDataSource = smartListDataSource;
        }
        #endregion

        #region form events
        private void FormSmartViewDataSource_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }
        #endregion

        #region initialisation
        private void InitializeUI()
        {
            //image combo
            icbIcon.Properties.Items.Clear();
            // Items must be in the combo before ShowExisting sets SelectedIndex, or there would be
            // nothing at index 0 or at a stored index to select.
            foreach (var imageComboBoxItem in ImageList)
            {
                icbIcon.Properties.Items.Add(imageComboBoxItem);
            }

            ShowExisting();
        }

        private void ShowExisting()
        {
            if (_smartViewDataSource.Map.DisplayingExistingRecord)
            {
                txtSmartListID.Text = _smartViewDataSource.SmartViewListName;
                txtGroup.Text = _smartViewDataSource.GroupName;
                icbIcon.SelectedIndex = _smartViewDataSource.DisplayIcon;
                cbLarge.Checked = _smartViewDataSource.LargeIcon;
                cbRefresh.Checked = _smartViewDataSource.RefreshAfterRun;
            }
            else
            {
                // For a new record this fires icbIcon_SelectedIndexChanged, which stores 0 as
                // DisplayIcon if it held anything else.
                icbIcon.SelectedIndex = 0;
            }
        }
        #endregion

        private void txtSmartListID_Click(object sender, EventArgs e)
        {
            try
            {
                var data = GPQueryHelper.GetSmartViews();

                var returns = new List<ReturnToTextBoxOption>();
                returns.Add(new ReturnToTextBoxOption(txtID, 0));
                returns.Add(new ReturnToTextBoxOption(txtSmartListID, 1));

                var columns = new List<ColumnOption>();
                columns.Add(new ColumnOption("SmartList_Name", "SmartList_Name", true));
                columns.Add(new ColumnOption("SmartList_ID", "SmartList ID", false));
                // The lookup works on a copy of the returned table. The returns list routes result
                // position 0 into the hidden txtID and position 1 into the visible txtSmartListID.
                using (var f = new FormLookup(new DataTableLookupOption(data.Copy(), "SmartView Lookup", "Views", returns, columns)))
                {
                    RoutineHelper.CentreWindowsForm(f, this);
                    f.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any failure while fetching views or opening the lookup is shown as a message,
                // and the form stays open with its values unchanged.
                MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void txtID_EditValueChanged(object sender, EventArgs e)
        {
            if (txtID.Text != _smartViewDataSource.SmartListId)
            {
                _smartViewDataSource.SmartListId = txtID.Text.Trim();
            }
        }

        private void txtGroup_EditValueChanged(object sender, EventArgs e)
        {
            // Group names are stored trimmed, so typing "  Sales " saves "Sales".
            if (txtGroup.Text.Trim() != _smartViewDataSource.GroupName)
            {
                _smartViewDataSource.GroupName = txtGroup.Text.Trim();
            }
        }

        private void icbIcon_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no item is selected, and storing that would put DisplayIcon
            // outside the 0 to 15 range of ImageList.
            if (icbIcon.SelectedIndex == -1)
            {
                return;
            }

            if (icbIcon.SelectedIndex != _smartViewDataSource.DisplayIcon)
            {
                _smartViewDataSource.DisplayIcon = icbIcon.SelectedIndex;
            }
        }

        private void cbLarge_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLarge.Checked != _smartViewDataSource.LargeIcon)
            {
                _smartViewDataSource.LargeIcon = cbLarge.Checked;
            }
        }

        private void cbRefresh_CheckedChanged(object sender, EventArgs e)
        {
            if (cbRefresh.Checked != _smartViewDataSource.RefreshAfterRun)
            {
                _smartViewDataSource.RefreshAfterRun = cbRefresh.Checked;
            }
        }
    }
}
