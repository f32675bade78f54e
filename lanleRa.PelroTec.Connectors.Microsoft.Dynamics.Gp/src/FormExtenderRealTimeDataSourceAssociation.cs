/*
 * Shows which real-time data source an import map's association points to, and lets the user pick
 * a different one. The constructor keeps the association and its source, and the Load handler
 * fills the read-only fields while _isLoading is set. Picking works in steps: the lookup button
 * opens a modal lookup that writes the chosen row's Id into the hidden txtTempControlNumber. That
 * box's TextChanged handler then loads the entity, refreshes the fields and assigns it to the
 * association. Once loading is done, the EditValueChanged handlers mark the map dirty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public partial class FormExtenderRealTimeDataSourceAssociation : PelroTecXtraForm
    {
        #region Constructors

        private ExtenderRealTimeDataSourceAssociation _extenderRealTimeDataSourceAssociation;
        private ExtenderRealTimeDataSource _extenderRealTimeDataSource;
        private ExtenderHelper _extenderHelper;
        private bool _keyFieldChanged;
        private bool _createNew;
        private bool _isLoading;

        public FormExtenderRealTimeDataSourceAssociation(ExtenderRealTimeDataSourceAssociation extenderRealTimeDataSourceAssociation, bool creatingNew)
        {
            _extenderRealTimeDataSourceAssociation = extenderRealTimeDataSourceAssociation;
            // The as-cast gives null when the association has no source or a source of another
            // type; InitializeUI then leaves every field empty.
            _extenderRealTimeDataSource = extenderRealTimeDataSourceAssociation.RealTimeDataSource as ExtenderRealTimeDataSource;
            _extenderHelper = new ExtenderHelper();
            _createNew = creatingNew;

            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Form Event Methods

        private void FormDataSourceGpTrigger_Load(object sender, EventArgs e)
        {
            // Setting the flag here stops the text assignments in DisplayExisting from marking the
            // map dirty just because the form opened.
            _isLoading = true;
            InitializeUI();
            _isLoading = false;
        }

        #endregion

        private void InitializeUI()
        {
            if (_extenderRealTimeDataSource != null)
            {
                DisplayExisting();

                // When the map is linked on an event, the lookup button is disabled so the source
                // cannot be swapped.
                if (RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(_extenderRealTimeDataSourceAssociation.Map))
                {
                    txtCompanyId.Properties.Buttons[0].Enabled = false;
                }
                else
                {
                    txtCompanyId.Properties.Buttons[0].Enabled = true;
                }
            }
        }

        private void DisplayExisting()
        {
            // The company field holds the name resolved from InterCompanyId, not the raw ID.
            txtCompanyId.Text = GPQueryHelper.GetCompanyName(_extenderRealTimeDataSource.InterCompanyId);
            txtExtenderType.Text = _extenderRealTimeDataSource.ExtenderTypeName;
            txtExtenderId.Text = _extenderRealTimeDataSource.ExtenderId;
        }

        #region Control Event Methods

        private void txtTempControlNumber_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _extenderRealTimeDataSource = EntityBase.Get<ExtenderRealTimeDataSource>(new Guid(txtTempControlNumber.Text));

                if (_extenderRealTimeDataSource != null)
                {
                    DisplayExisting();
                }

                _extenderRealTimeDataSourceAssociation.RealTimeDataSource = _extenderRealTimeDataSource;
            }
            catch
            {
            }
        }

        private void txtCompanyId_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Column 0 of the selected row goes into the hidden text box, and that assignment
            // drives txtTempControlNumber_TextChanged above.
            var requestedColumns = new List<ReturnToTextBoxOption>
                                       {
                                           new ReturnToTextBoxOption(txtTempControlNumber, 0)
                                       };

            var displayColumns = new List<ColumnOption>
                                  {
                                      new ColumnOption("Id", "Id", false),
                                      new ColumnOption("InterCompanyId", "Company Id", true),
                                      new ColumnOption("ExtenderTypeName", "Extender Type", true),
                                      new ColumnOption("ExtenderId", "Extender ID", true)
                                  };

            Form frmLookup = new FormLookup(new NHibernateLookup(typeof(ExtenderRealTimeDataSource), "Real Time Datasource Lookup", "Real Time Datasources", requestedColumns, displayColumns, null));
            RoutineHelper.CentreWindowsForm(frmLookup, this);

            frmLookup.ShowDialog();
            frmLookup.Dispose();
        }

        private void txtCompanyId_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                // The fields are read-only, so after load this fires only when DisplayExisting
                // refreshes them after a lookup pick.
                _extenderRealTimeDataSourceAssociation.Map.IsDirty = true;
            }
        }

        private void txtExtenderType_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _extenderRealTimeDataSourceAssociation.Map.IsDirty = true;
            }
        }

        private void txtExtenderId_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _extenderRealTimeDataSourceAssociation.Map.IsDirty = true;
            }
        }

        #endregion

        #endregion
    }
}
