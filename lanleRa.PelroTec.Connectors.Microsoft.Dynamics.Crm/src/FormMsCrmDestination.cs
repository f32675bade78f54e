/*
 * Shows the CRM server and organization that a destination sends data to, read-only, taking them
 * from the connector's defaults unless the destination overrides them. Load fills the boxes and
 * then fetches the destination's default lines. The organization box's button opens
 * FormCrmDefaultChange, which can change the override on the shared destination object. After that
 * dialog closes, a flipped override flag, or a changed server or organization while overridden,
 * triggers a fresh fetch of destination lines and a refresh of the boxes. _isLoading is true only
 * during the Load pass.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public partial class FormMsCrmDestination : PelroTecXtraForm
    {
        private readonly MsCrmConnector _connector;
        /// <summary>
        /// Holds the destination's override flag as it was just before the change dialog opens, so
        /// HasDestinationChanged can tell whether the dialog flipped it.
        /// </summary>
        private bool _defaultOverridden;
        private bool _isLoading;
        public MsCrmDestination _destination;
        

        public FormMsCrmDestination(MsCrmDestination destination)
        {
            InitializeComponent();
            _destination = destination;
            // The connector supplies the default server, organization and URLs used whenever the
            // destination is not overridden.
            _connector = MsCrmConnector.Get();
        }

        private void FormMsCrmDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitialiseUI();
            _isLoading = false;
        }

        private void InitialiseUI()
        {
            // With no default organization the override button is hidden, so no override can be
            // opened. The code still falls through to SetupDestinationLines afterwards.
            if(string.IsNullOrEmpty(_connector.Orginisation))
            {
                MessageHelper.Show(203,MessageBoxButtons.OK, MessageBoxIcon.Warning,"Microsoft Dynamics CRM");
                txtOrginization.Properties.Buttons[0].Visible = false;
            }
            else
            {
                try
                {
                    if (!_destination.DefaultOverridden)
                    {
                        txtMetadataUrl.Text = _connector.MetadataUrl;
                        txtServiceUrl.Text = _connector.ServiceUrl;
                        txtOrginization.Text = _connector.Orginisation;
                        txtServerPort.Text = _connector.ServerAndPort;
                        // The button shows only when the connector allows its default to be
                        // overwritten.
                        SetDefaultChange();
                    }
                    else
                    {
                        txtOrginization.Text = _destination.Orginisation;
                        // An overridden destination keeps its server and organization, and both
                        // URLs are worked out again from the organization on every load. If this
                        // lookup throws, the method returns early, so destination lines are not
                        // loaded.
                        _destination.MetaDataUrl = _destination.CrmHelper.GetOrganisationMetaUrl(_destination.Orginisation);
                        _destination.ServiceUrl = _destination.CrmHelper.GetOrganisationServiceUrl(_destination.Orginisation);

                        txtMetadataUrl.Text = _destination.MetaDataUrl;
                        txtServiceUrl.Text = _destination.ServiceUrl;
                        txtServerPort.Text = _destination.ServerAndPort;
                    }                 
                }
                catch(Exception)
                {
                    MessageHelper.Show(359, MessageBoxButtons.OK, MessageBoxIcon.Information,"Microsoft CRM 4");
                    return;
                }
            }
           
            SetupDestinationLines();
        }

        private void SetDefaultChange()
        {
            if(_connector.OverWriteDefault)
            {
                txtOrginization.Properties.Buttons[0].Visible = true;
            }
            else
            {
                txtOrginization.Properties.Buttons[0].Visible = false;
            }
        }

        /// <summary>
        /// Setups up the destination Lines
        /// </summary>
        private void SetupDestinationLines()
        {
            try
            {
                if (_destination.DefaultOverridden)
                {
                    // An empty organization from whichever source applies leaves nothing to fetch
                    // lines for. Errors from the fetch are shown instead of thrown, so the form
                    // still opens.
                    if (_destination.Orginisation == string.Empty)
                    {
                        return;
                    }
                }
                else
                {
                    if (_connector.Orginisation == string.Empty)
                    {
                        return;
                    }
                }

                _destination.GetDefaultDestinationLines();

            }
            catch (Exception err)
            {
                
                MessageHelper.ShowDetail("CRM could not retrieve destination lines",MessageBoxButtons.OK,MessageBoxIcon.Error,err.Message);
            }
        }

        private bool HasDestinationChanged()
        {
            // Switching between default and override always counts as a change. Otherwise only an
            // overridden destination can differ, through the box text compared with the values the
            // dialog left. Example: overridden before and after, the box shows org A and the
            // dialog set org B, so the result is true.
            if(_defaultOverridden != _destination.DefaultOverridden)
            {
                return true;
            }

            if (_destination.DefaultOverridden)
            {
                if((txtServerPort.Text != _destination.ServerAndPort) || (txtOrginization.Text != _destination.Orginisation))
                {
                    return true;
                }
            }

            return false;
        }

        private void txtOrginization_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            _defaultOverridden = _destination.DefaultOverridden;
            Form formDefaultChange = new FormCrmDefaultChange(_connector,_destination);
            RoutineHelper.CentreWindowsForm(formDefaultChange,this);
            // ShowDialog blocks, so the checks below see whatever the dialog wrote into
            // _destination.
            formDefaultChange.ShowDialog();
            formDefaultChange.Dispose();

            if(HasDestinationChanged())
            {
                try
                {
                   _destination.GetDefaultDestinationLines();
                }
                catch(Exception ex)
                {
                    MessageHelper.Show(ex.Message,MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }

            // Lines are fetched before the boxes update, so a fetch error still leaves the boxes
            // showing the dialog's values.
            if (_destination.DefaultOverridden)
            {
                txtMetadataUrl.Text = _destination.MetaDataUrl;
                txtServiceUrl.Text = _destination.ServiceUrl;
                txtOrginization.Text = _destination.Orginisation;
                txtServerPort.Text = _destination.ServerAndPort;
            }
            else
            {
                txtMetadataUrl.Text = _connector.MetadataUrl;
                txtServiceUrl.Text = _connector.ServiceUrl;
                txtOrginization.Text = _connector.Orginisation;
                txtServerPort.Text = _connector.ServerAndPort;
            }
        }

        private void txtServerPort_EditValueChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
                _destination.Map.IsDirty = true;
        }

        private void txtOrginization_EditValueChanged(object sender, EventArgs e)
        {
            if(!_isLoading)
                _destination.Map.IsDirty = true;
        }
    }
}
