/*
 * Edits an MsNavOdataDestination in place: the chosen services, whether linked entities are
 * included, and whether output goes to a folder. Load copies the destination's values into the
 * controls while _isLoading is raised, so the change handlers do not write them back. After that,
 * every handler writes straight into the destination. Picking services turns the box's comma list
 * into Services entries and drops entries whose names were removed. GetDefaultDestinationLines
 * then runs again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public partial class FormMsNavOdataDestination : PelroTecXtraForm
    {
        /// <summary>
        /// Rebuilt from scratch by FillDataTable, so each lookup shows the connector's current
        /// entities.
        /// </summary>
        private DataTable _entitiesDataTable;

        private const string COLUMN_SELECT = "Select";
        private const string COLUMN_DISPLAYNAME = "DisplayName";
        private const string COLUMN_ENTITY = "Entity";
        private MsNavOdataDestination _destination;
        /// <summary>
        /// True only while InitializeUi runs, so the change handlers ignore values that came from
        /// the destination itself.
        /// </summary>
        private bool _isLoading = false;
        private string _entities = string.Empty;
        public FormMsNavOdataDestination(MsNavOdataDestination destination)
        {
            InitializeComponent();
            _destination = destination;
        }

        private void FormNavOdataDestination_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            InitializeUi();
            _isLoading = false;
        }

        private void txtEntityTechnicalName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FillDataTable();
            List<ReturnToTextBoxOption> returnToTextBoxOptions = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(txtEntityTechnicalName, 0)
            };
            List<ColumnOption> columnOptions = new List<ColumnOption>()
            {
                new ColumnOption(COLUMN_SELECT, COLUMN_SELECT, true),
                new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME, true),
                new ColumnOption(COLUMN_ENTITY, COLUMN_ENTITY, true)
            };
            FormMultiSelectLookup formMultiSelectLookup = new FormMultiSelectLookup(new DataTableLookupOption(_entitiesDataTable, "Service Lookup", "Services", returnToTextBoxOptions, columnOptions), COLUMN_DISPLAYNAME);
            RoutineHelper.CentreWindowsForm(formMultiSelectLookup, this);
            // The current box text is passed in so earlier picks show as selected. The modal
            // dialog is disposed once it closes.
            formMultiSelectLookup.SelectedItems = txtEntityTechnicalName.Text;
            formMultiSelectLookup.ShowDialog();
            formMultiSelectLookup.Dispose();
        }

        private void txtEntityTechnicalName_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }
            if (string.IsNullOrEmpty(txtEntityTechnicalName.EditValue?.ToString()))
            {
                foreach (var destinationService in _destination.Services.ToList())
                {
                    _destination.Services.Remove(destinationService);
                }
                _destination.GetDefaultDestinationLines();
                return;
            }
            txtEntityTechnicalName.Text = txtEntityTechnicalName.EditValue.ToString();
            if (_entitiesDataTable.Rows.Count == 0)
            {
                FillDataTable();
            }
            // Turns ", " into "," before splitting, so "Customer, Item" gives "Customer" and
            // "Item". Any other spaces stay part of the name.
            var services = txtEntityTechnicalName.EditValue.ToString().Replace(", ", ",").Split(',');
            foreach (string serviceName in services)
            {
                // Only names not yet in Services are added, so an existing entry keeps its id and
                // flags.
                if (!_destination.Services.Any(x => x.Name == serviceName))
                {
                    // First throws if the connector has no entity with this name, so every listed
                    // name must match a connector entity.
                    var service =  _destination.MsNavConnector.Entities.First(x=> x.Name == serviceName);
                    _destination.Services.Add(new MsNavOdataDestinationService
                    {
                        Name = service.Name,
                        EntityType = service.EntityType,
                        Insertable = service.Insertable,
                        Updatable = service.Updatable,
                        Deletable = service.Deletable,
                        MsNavOdataDestination = _destination,
                    });
                }
            }
            try
            {
                // ToList takes a copy first, because removing from Services while enumerating it
                // would throw.
                foreach (var destinationService in _destination.Services.Where(destinationService => services.All(x=> x != destinationService.Name)).ToList())
                {
                    _destination.Services.Remove(destinationService);
                }
            }
            catch
            {
                // ignored
            }
            // Runs after Services is rebuilt, so the default lines follow the new set.
            _destination.GetDefaultDestinationLines();
        }

        private void chkToFile_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }
            // FilePath is kept when the box is unchecked; only the editor is disabled.
            txtPath.Enabled = chkToFile.Checked;
            _destination.ToFile = chkToFile.Checked;
        }

        private void txtPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog openDirecoryDialog = new System.Windows.Forms.FolderBrowserDialog();
            openDirecoryDialog.Description = "Select a directory.";
            if (openDirecoryDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Setting the text raises EditValueChanged, which stores the folder in FilePath.
                // Cancelling leaves the path unchanged.
                txtPath.Text = openDirecoryDialog.SelectedPath;
            }
        }

        private void txtPath_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }
            _destination.FilePath = txtPath.Text;
        }

        private void FillDataTable()
        {
            _entitiesDataTable = new DataTable("Services");
            _entitiesDataTable.Columns.Add(COLUMN_DISPLAYNAME);
            _entitiesDataTable.Columns.Add(COLUMN_ENTITY);
            _entitiesDataTable.Columns.Add(COLUMN_SELECT);
            _entitiesDataTable.Columns[COLUMN_SELECT].DefaultValue = false;
            // Offers only top-level entities that allow insert, update or delete. Each row's
            // Select column falls back to its default of false.
            foreach (var entity in _destination.MsNavConnector.Entities.Where(x=> (x.Insertable || x.Updatable || x.Deletable) && !x.IsChild).ToList())
            {
                _entitiesDataTable.Rows.Add(entity.Name, entity.EntityType);
            }
        }

        private void InitializeUi()
        {
            string displayList = string.Empty;
            foreach (MsNavOdataDestinationService destinationService in _destination.Services)
            {
                if (!string.IsNullOrEmpty(displayList))
                {
                    displayList += ",";
                }
                displayList += destinationService.Name;
            }
            // Joined with "," and no space; the edit handler accepts this form as well as ", ".
            txtEntityTechnicalName.Text = displayList;
            chkIncludeLines.Checked = _destination.IncludeLinks;
            chkToFile.Checked = _destination.ToFile;
            txtPath.Text = _destination.FilePath;
            txtPath.Enabled = _destination.ToFile;
            _destination.GetDefaultDestinationLines();
        }

        private void btnMetaData_Click(object sender, EventArgs e)
        {
            // The new metadata shows in the service lookup the next time it opens, because
            // FillDataTable reads the entities afresh.
            _destination.MsNavConnector.SetMetaData();
            _destination.MsNavConnector.Save();
        }

        private void chkIncludeLines_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }
            // Lines are rebuilt only when the stored flag actually changes.
            if (_destination.IncludeLinks != chkIncludeLines.Checked)
            {
                _destination.IncludeLinks = chkIncludeLines.Checked;
                _destination.GetDefaultDestinationLines();
            }
        }
    }
}
