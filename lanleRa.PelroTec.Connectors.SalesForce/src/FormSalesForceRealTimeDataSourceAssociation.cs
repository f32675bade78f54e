/*
 * Links a map's association to one saved real-time source. The lookup writes the chosen source's
 * Id into the hidden txtTempControlNumber. Its TextChanged handler loads that source, shows its
 * object name in txtEntity and stores it on the association. Edits to txtEntity mark the map
 * dirty, except while the form is loading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
	public partial class FormSalesForceRealTimeDataSourceAssociation : PelroTecXtraForm
	{
		#region FIELDS - All Initialised

		private SalesForceRealTimeDataSourceAssociation _association;
		private SalesForceRealTimeDataSource _dataSource;

        private bool _createNew;

        /// <summary>
        /// True only while Load fills the box, so the first display does not mark the map dirty.
        /// </summary>
        private bool _isLoading;

        #endregion

		#region CONSTRUCTOR

		public FormSalesForceRealTimeDataSourceAssociation(SalesForceRealTimeDataSourceAssociation association, bool createNew)
		{
			InitializeComponent();
			_association = association;
            _dataSource = _association.RealTimeDataSource as SalesForceRealTimeDataSource;
		}

		#endregion

		#region EVENTS

		private void FormSalesForceRealTimeDataSourceAssociation_Load(object sender, EventArgs e)
		{
			if (_dataSource != null)
			{
                _isLoading = true;
                DisplayExistingRecord();
                
                // Every Map needs something after the Realtime Datasource
                txtEntity.Properties.Buttons[0].Enabled =
                    !RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(_association.Map);
                _isLoading = false;

            }
		}

		private void DisplayExistingRecord()
		{
			if (_dataSource != null)
			{
				txtEntity.Text = _dataSource.SObject;

				// On load this stores the same source again; after a lookup it stores the newly
				// chosen one.
				_association.RealTimeDataSource = _dataSource;
			}
		}

		private void txtEntity_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtTempControlNumber_TextChanged( object sender, EventArgs e )
		{
			// new Guid throws on text that is not a Guid. If Get returns null, the display and
			// association are left as they were.
			_dataSource = EntityBase.Get<SalesForceRealTimeDataSource>(new Guid(txtTempControlNumber.Text));

			if (_dataSource != null)
			{
				DisplayExistingRecord();
			}
		}

		private void txtEntity_ButtonClick( object sender, ButtonPressedEventArgs e )
		{
			// Column 0 of the chosen row, the hidden Id column, goes into txtTempControlNumber,
			// whose change handler loads the source.
			var tbOptions = new List<ReturnToTextBoxOption> {new ReturnToTextBoxOption(txtTempControlNumber, 0)};
			var columnOptions = new List<ColumnOption>
			{
				new ColumnOption("Id", "Id", false),
				new ColumnOption("EntityDescription", "Entity", true),
				new ColumnOption("EntityTechnicalName", "Technical Name", true)
			};
			Form form =
				new FormLookup(new NHibernateLookup(typeof(SalesForceRealTimeDataSource), "Real Time Datasource Lookup", "Real Time Datasources", tbOptions, columnOptions, null));
			form.CentreWindowsForm(this);
			form.ShowDialog();
			form.Dispose();
		}

		private void txtEntity_EditValueChanged( object sender, EventArgs e )
		{
            if (!_isLoading)
            {
                _association.Map.IsDirty = true;
            }
        }

        #endregion

	}
}
