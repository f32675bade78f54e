/*
 * Edits an MsNavDestination in place: each control change is written straight back to the instance
 * passed to the constructor. While InitializeUi fills the controls from the destination,
 * _isLoading is set so the checkbox and path handlers do not write back. Picking a service opens a
 * lookup over the services listed by SystemServiceHelper. The resulting change of the name editor
 * stores the name, clears settings, refreshes the URL and loads the default lines. The path editor
 * is enabled only while "Send to file" is checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;


namespace lanleRa.PelroTec.Connectors.Nav
{
    public partial class FormMsNavDestination : PelroTecXtraForm
    {
        private MsNavDestination _destination;
        /// <summary>
        /// True only while InitializeUi runs, so change events raised by filling the controls are
        /// not taken as user edits.
        /// </summary>
        private bool _isLoading;
        private SystemServiceHelper _systemHelper;

        /// <summary>
        /// Created on first use, so its connector lookup runs only when the service lookup is first
        /// opened.
        /// </summary>
        private SystemServiceHelper SystemServiceHelper
        {
            get
            {
                return _systemHelper ?? (_systemHelper = new SystemServiceHelper());
            }
        }

        public FormMsNavDestination(MsNavDestination destination)
        {
            InitializeComponent();
            _destination = destination;
        }

        private void FormMsNavDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitializeUi();
            _isLoading = false;
        }

        /// <summary>
        /// beServiceName with column 0 is passed as the return target, so any value the lookup
        /// writes there raises beServiceName_EditValueChanged; errors from reading the service
        /// listing are not caught here.
        /// </summary>
        private void beDestinationService_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var servicesTable = SystemServiceHelper.GetServices();
            var returnOptions = new List<ReturnToTextBoxOption>
                                    {
                                        new ReturnToTextBoxOption(beServiceName, 0)
                                    };
            var columnOptions = new List<ColumnOption>
                                    {
                                        new ColumnOption("Name", "Name", true),
                                        new ColumnOption("URL", "URL", true)
                                    };
            var lookupOption = new DataTableLookupOption(
                           servicesTable,
                           "Service Lookup",
                           "Services",
                           returnOptions,
                           columnOptions);
            using (var lookupForm = new FormLookup(lookupOption))
            {
                RoutineHelper.CentreWindowsForm(lookupForm, this);
                lookupForm.ShowDialog();
            }
        }

        private void beServiceName_EditValueChanged(object sender, EventArgs e)
        {
            // Acts only when the text differs from the stored name, so InitializeUi setting the
            // saved name skips the reset. The name is stored first so ClearSettings, DisplayUrl
            // and the default lines are all read with the new name in place.
            if(beServiceName.Text != _destination.ServiceName)
            {
                //   update ServiceName
                _destination.ServiceName = beServiceName.Text;

                //   clear settings
                _destination.ClearSettings();

                //   update the URL field
                txtServiceUrl.Text = _destination.DisplayUrl;

                //   set the destination lines
                try
                {
                    _destination.GetDefaultDestinationLines();
                }
                catch (Exception exception)
                {
                    MessageHelper.ShowDetail("Unable to retrieve the Map Lines for the selected service.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, exception.Message);
                }
            }
        }

        private void chkToFile_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped during load because InitializeUi sets txtFilePath.Enabled itself after
            // setting Checked.
            if (_isLoading) return;

            //   enable/disable the dest FilePath
            txtFilePath.Enabled = chkToFile.Checked;

            //   set the destination setting
            _destination.ToFile = chkToFile.Checked;
        }

        /// <summary>
        /// Cancelling leaves the path as it is; a chosen folder raises
        /// txtFilePath_EditValueChanged, which stores it.
        /// </summary>
        private void txtFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var dialog = new FolderBrowserDialog();
            dialog.Description = "Select a directory.";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtFilePath.Text = dialog.SelectedPath;
            }
        }

        private void txtFilePath_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading) return;

            //   update the FilePath
            _destination.FilePath = txtFilePath.Text;
        }

        /// <summary>
        /// Controls are filled only when a service name is saved; otherwise they keep their
        /// designer defaults and only the path editor's enabled state is set from ToFile.
        /// </summary>
        private void InitializeUi()
        {
            //   if a service is already selected, set the fields
            if (!string.IsNullOrEmpty(_destination.ServiceName))
            {
                beServiceName.EditValue = _destination.ServiceName;
                txtServiceUrl.Text = _destination.DisplayUrl;
                chkToFile.Checked = _destination.ToFile;
                txtFilePath.Text = _destination.FilePath;

                //   set the destination lines
                try
                {
                    // Exceptions here are discarded without a message, unlike in
                    // beServiceName_EditValueChanged.
                    _destination.GetDefaultDestinationLines();
                }
                catch (Exception)
                {

                }
            }

            //   enable or disable the FilePath
            txtFilePath.Enabled = _destination.ToFile;
        }
    }
}
