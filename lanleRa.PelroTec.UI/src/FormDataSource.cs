/*
 * Lets the user pick a map's data source kind and a concrete source, then embeds that source's own
 * setup form in the window. InitializeUI fills the kind list, selects the map's current kind and
 * source, and shows the setup form. The two combo handlers rebuild the source list or swap the
 * map's source, with a confirmation when a saved map is being edited. Validate, Preview and Modify
 * all work through the map's current source and write the schema into _tblGeneric, which
 * FormClosing hands back to the parent setup form after saving an existing record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Bridge;

using lanleRa.PelroTec.Engine;
using ADODB;

namespace lanleRa.PelroTec.UI
{
    public partial class FormDataSource : PelroTecForm
    {
        /// <summary>
        /// These texts are both the display text and the value of the kind combo, and
        /// BuildDataSourceList and HasDataSourceTypeChanged compare the selected value against
        /// them.
        /// </summary>
        private const string TYPE_BULK = "Bulk Data Load";
        private const string TYPE_REALTIME = "Real-Time Event";
        private const string TYPE_CHANGE = "Changes Only";

        private Map _map;
        private MessageHelper _message;
        private DataTable _tblGeneric;
        private dsTables _dsTables;
        private FormMapSetup _frmMapSetup;
        /// <summary>
        /// True while a saved map is being edited, so the first change of kind or source asks for
        /// confirmation; it is cleared once a change goes through.
        /// </summary>
        private bool _displayExistingRecord;

        public FormDataSource(FormMapSetup frmMapSetup, Map map, dsTables dsTables, DataTable tblGeneric)
        {
            InitializeComponent();
            _map = map;
            _dsTables = dsTables;
            _tblGeneric = tblGeneric;
            _frmMapSetup = frmMapSetup;
            // Messages are shown through a helper built on the map's connection.
            _message = new MessageHelper(_map.Connection);
        }

        private void InitializeUI()
        {
            BuildSourceList();

            // A new map with no source leaves both combos empty and the window at its initial
            // size.
            if (_map.DataSource != null)
            {
                // The kind checks run in this order and the first match wins.
                if (_map.DataSource is ChangeDataSource)
                {
                    cmbDataSourceType.SelectedValue = TYPE_CHANGE;
                }
                else if (_map.DataSource is RealTimeDataSource)
                {
                    cmbDataSourceType.SelectedValue = TYPE_REALTIME;

                    // A real-time source that the map is already running on cannot be reconfigured
                    // here, so its settings panel is locked.
                    if (_map.IsMapOnRealTimeSource())
                    {
                        panel1.Enabled = false;
                    }
                }
                else if (_map.DataSource is BulkDataSource)
                {
                    cmbDataSourceType.SelectedValue = TYPE_BULK;
                }

                // Order matters: the source list must be rebuilt for the selected kind before
                // SetCurrentDataSource can find the matching item, and SetupSourceFields reads
                // that selected item.
                DatsSourceTypeSelected();

                SetCurrentDataSource();

                SetupSourceFields();

                if (_map.DisplayingExistingRecord)
                {
                    _displayExistingRecord = true;
                }
            }
        }

        private void SetCurrentDataSource()
        {
            // Takes the first EntityAttribute on the source's class; other attributes are not
            // listed. If none is found, entityAttribute stays null and the comparison below throws.
            Object[] customAttributes = _map.DataSource.GetType().GetCustomAttributes(typeof(EntityAttribute), false);
            EntityAttribute entityAttribute = null;
            foreach (EntityAttribute attribute in customAttributes)
            {
                entityAttribute = attribute;
                break;
            }

            // The match is on the item's description text, which BuildDataSourceList takes from
            // the same attribute's FriendlyName.
            foreach (DataSourceListItem dataSource in cmbDataSource.Items)
            {
                if (dataSource.Description == entityAttribute.FriendlyName)
                {
                    cmbDataSource.SelectedItem = dataSource;
                    break;
                }
            }
        }

        private void BuildSourceList()
        {
            // The designer-time items are dropped here and replaced by a bound table, so the kind
            // constants become the combo's values.
            cmbDataSourceType.Items.Clear();
            cmbDataSourceType.DataSource = null;
            var tblSourceType = new DataTable();
            tblSourceType.Columns.Add(new DataColumn("Type", typeof(String)));
            tblSourceType.Rows.Add(tblSourceType.NewRow());
            tblSourceType.Rows.Add(tblSourceType.NewRow());
            tblSourceType.Rows.Add(tblSourceType.NewRow());
            tblSourceType.Rows[0][0] = TYPE_BULK;
            tblSourceType.Rows[1][0] = TYPE_CHANGE;
            tblSourceType.Rows[2][0] = TYPE_REALTIME;
            cmbDataSourceType.DataSource = tblSourceType;
            cmbDataSourceType.DisplayMember = "Type";
            cmbDataSourceType.ValueMember = "Type";
            // Nothing is preselected; InitializeUI selects the map's kind afterwards when one
            // exists.
            cmbDataSourceType.SelectedIndex = -1;
        }

        private void BuildDataSourceList()
        {
            cmbDataSource.DataSource = null;
            cmbDataSource.Items.Clear();

            // Every listed type must have a public constructor taking exactly these three
            // parameters in this order, matching paramValues below.
            var paramCounts = new Type[] {typeof (Map), typeof (DataHelper), typeof (Int32)};
            var paramValues = new Object[]
            {
                _map, _map.Connection, Convert.ToInt32(Microsoft.Dexterity.Applications.Dynamics.Globals.LanguageId.Value)
            };

            cmbDataSource.DisplayMember = "Description";
            // With ValueMember set to DataSource, SelectedValue is the constructed instance, which
            // cmbDataSource_SelectionChangeCommitted compares by type.
            cmbDataSource.ValueMember = "DataSource";

            Assembly assembly = Assembly.GetAssembly(typeof (DataSource));

            var sortedList = new List<DataSourceListItem>();

            foreach (Type type in assembly.GetTypes())
            {
                // Only direct subclasses of the selected kind pass, because BaseType is checked
                // rather than the whole inheritance chain.
                if (cmbDataSourceType.SelectedValue.ToString() == TYPE_REALTIME &&
                    type.BaseType != typeof (RealTimeDataSource))
                {
                    continue;
                }
                if (cmbDataSourceType.SelectedValue.ToString() == TYPE_CHANGE &&
                    type.BaseType != typeof (ChangeDataSource))
                {
                    continue;
                }
                if (cmbDataSourceType.SelectedValue.ToString() == TYPE_BULK &&
                    type.BaseType != typeof (BulkDataSource))
                {
                    continue;
                }
                Object[] customAttributes = type.GetCustomAttributes(typeof(EntityAttribute), false);
                EntityAttribute entityAttribute = null;
                foreach (EntityAttribute attribute in customAttributes)
                {
                    entityAttribute = attribute;
                    break;
                }

                // Types without the attribute, with ShowInUI off, or with an empty FriendlyName
                // are skipped; each remaining type is instantiated once just to fill the list.
                if (entityAttribute != null && entityAttribute.ShowInUI && entityAttribute.FriendlyName != string.Empty)
                {
                    ConstructorInfo dsConstructor = type.GetConstructor(paramCounts);
                    DataSource instance = dsConstructor.Invoke(paramValues) as DataSource;
                    sortedList.Add(new DataSourceListItem(instance, entityAttribute.FriendlyName));
                }
            }

            // Sorted by description so the drop-down is alphabetical regardless of the order of
            // types in the assembly.
            sortedList.Sort(DataSourceListItem.CompareDescription);

            cmbDataSource.DataSource = sortedList;
            cmbDataSource.DisplayMember = "Description";
        }

        private void FormDataSource_Load(object sender, EventArgs e)
        {
            InitializeUI();
        }

        private void SetupSourceFields()
        {
            SetupSourceFieldsForAll();
        }

        private void SetupSourceFieldsForAll()
        {
            panel1.Controls.Clear();
            DataSourceListItem selectedItem = ((DataSourceListItem) cmbDataSource.SelectedItem);
            // The map's source is replaced only when its type differs from the selected item's
            // type, so settings of an unchanged source are kept.
            if (_map.DataSource == null || _map.DataSource.GetType() != selectedItem.DataSource.GetType())
            {
                _map.DataSource = null;
                // CreateMapDataSource builds the new source from this full type name.
                _map.DataSourceType = selectedItem.DataSource.GetType().ToString();
                _map.DataSource = DataSource.CreateMapDataSource(_map);
            }

            var frm = _map.DataSource.GetSetupFormAll(System.Reflection.Assembly.GetExecutingAssembly(), false);
            // The setup form must stop being top-level before it can be hosted inside panel1.
            frm.TopLevel = false;
            panel1.Controls.Add(frm);
            frm.BackColor = this.BackColor;
            frm.Invalidate();
            frm.Refresh();
            frm.Show();
            // The panel takes the setup form's size so ResizeWindow can grow the window around it.
            panel1.Width = frm.Width;
            panel1.Height = frm.Height;
            // Only these two kinds offer the query builder reached through Modify.
            if (_map.DataSource is ChangeDataSource || _map.DataSource is ExtenderBulkDataSource)
            {
                btnModify.Visible = true;
            }
            else
            {
                btnModify.Visible = false;
            }
            ResizeWindow();
        }

        private void ResizeWindow()
        {
            // Example: a 100-pixel setup form gives panel 110, group box 132, window height 292
            // and the Modify button at y 230.
            panel1.Height += 10;
            groupBox1.Height = panel1.Height + 22;
            Height = 160 + groupBox1.Height;
            btnModify.Location = new System.Drawing.Point(btnModify.Location.X, Height - 62);
        }

        private void ResetWindow()
        {
            // Collapses the window to just the two selectors while no setup form is shown.
            Size = new System.Drawing.Size(547, 119);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnValidate_Click(object sender, EventArgs e)
        {
            if (Validate(false))
            {
                _message.Show(_map.LanguageID, 63, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            Validate(true);
        }

        private bool Validate(bool isPreview)
        {
            bool isValid = false;
            // On success the schema in _tblGeneric is also copied into the shared columns table.
            if (_map.ValidateDataSource(out _tblGeneric, false, true))
            {
                _map.FillColumnsTable(_dsTables.tblColumns, _tblGeneric);
                isValid = true;
            }

            // Preview opens whenever a table exists, even if validation failed, in which case it
            // shows the table left from an earlier call.
            if (isPreview)
            {
                if (_tblGeneric != null)
                {
                    FormPreview frm = new FormPreview(_tblGeneric);
                }
            }

            return isValid;
        }

        private void FormDataSource_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An existing record cannot close while required fields are missing, and it is saved
            // before the parent form is updated.
            if (_map.DisplayingExistingRecord)
            {
                if (!((EntityBase)_map.DataSource).CheckRequired())
                {
                    _message.Show(_map.LanguageID, 171, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
                _map.Save();
            }

            // The parent setup form always receives the latest schema table, including one built
            // by Modify.
            _frmMapSetup.UpdateDateGenericTable(_tblGeneric);

            if(_map.DataSource is ChangeDataSource && ((ChangeDataSource)_map.DataSource).CheckAddKeyUpdateField())
            {
                _map.MessageHelper.Show(_map.LanguageID, 170, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void DatsSourceTypeSelected()
        {
            BuildDataSourceList();
            cmbDataSource.SelectedIndex = -1;
            ResetWindow();
        }

        /// <summary>
        /// A declined change restores the combos to the map's current source instead of leaving the
        /// new choice shown.
        /// </summary>
        private void cmbDataSourceType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!HasDataSourceTypeChanged())
            {
                return;
            }

            if (_displayExistingRecord && !HandleDataSourceChange())
            {
                ResetDataSource();
                return;
            }

            // Rebuilding the source list clears the selected source and shrinks the window until a
            // source is picked.
            DatsSourceTypeSelected();
            _displayExistingRecord = false;
        }

        private void FormDataSource_BackColorChanged(object sender, EventArgs e)
        {
            // Every child of panel1 is cast to Form, which holds because only setup forms are
            // added to it.
            foreach (Form control in panel1.Controls)
            {
                control.BackColor = this.BackColor;
                control.Invalidate();
                control.Refresh();
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            // The query builder needs a valid source and a freshly built schema; a schema failure
            // shows message 64 with the exception text and stops.
            if (!Validate(false))
            {
                return;
            }

            try
            {
                _map.DataSource.BuildSchema(out _tblGeneric, (string)null);
            }
            catch (Exception ex)
            {
                _map.MessageHelper.Show(_map.LanguageID, 64, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
                return;
            }

            using (FormQueryBuilder frm = new FormQueryBuilder(_map.DataSource))
            {
                frm.ShowDialog();
            }
        }

        private void cmbDataSource_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Picking a source of the same type as the map's current one changes nothing.
            if (_map.DataSource != null && _map.DataSource.GetType() == cmbDataSource.SelectedValue.GetType())
            {
                return;
            }

            if (_displayExistingRecord && !HandleDataSourceChange())
            {
                ResetDataSource();
                return;
            }

            // SetupSourceFields replaces the map's source with the picked type and shows its setup
            // form.
            SetupSourceFields();

            _displayExistingRecord = false;
        }

        private bool HandleDataSourceChange()
        {
            // A real-time source the map is running on cannot be changed; the user is warned and
            // the change is refused.
            if (_map.DataSource is RealTimeDataSource && _map.IsMapOnRealTimeSource())
            {
                _message.Show((short)Microsoft.Dexterity.Applications.Dynamics.Globals.LanguageId, 187, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            DialogResult userVerification = _message.Show((short)Microsoft.Dexterity.Applications.Dynamics.Globals.LanguageId, 178, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (userVerification)
            {
                case DialogResult.No:
                    return false;
                // Any answer other than No deletes the map's stored source, so the caller can go
                // on and build a new one.
                case DialogResult.Yes:
                default:
                    _map.DeleteDataSource();
                    return true;
            }
        }

        public bool HasDataSourceTypeChanged()
        {
            // A map without a source always counts as changed.
            if (_map.DataSource == null)
            {
                return true;
            }

            // Only a source that is displaying a saved record can count as unchanged, and then
            // only when its kind matches the selected kind.
            if (((EntityBase)_map.DataSource).DisplayingExistingRecord)
            {
                if (_map.DataSource is RealTimeDataSource && cmbDataSourceType.SelectedValue == (object)TYPE_REALTIME)
                {
                    return false;
                }
                if (_map.DataSource is BulkDataSource && cmbDataSourceType.SelectedValue == (object)TYPE_BULK)
                {
                    return false;
                }
                if (_map.DataSource is ChangeDataSource && cmbDataSourceType.SelectedValue == (object)TYPE_CHANGE)
                {
                    return false;
                }
            }

            return true;
        }

        private void ResetDataSource()
        {
            // Reselects the kind of the source the map still holds, then rebuilds the list, the
            // selection and the setup form in the same order as InitializeUI.
            if (_map.DataSource is ChangeDataSource)
            {
                cmbDataSourceType.SelectedValue = TYPE_CHANGE;
            }
            else if (_map.DataSource is RealTimeDataSource)
            {
                cmbDataSourceType.SelectedValue = TYPE_REALTIME;
            }
            else if (_map.DataSource is BulkDataSource)
            {
                cmbDataSourceType.SelectedValue = TYPE_BULK;
            }

            DatsSourceTypeSelected();

            SetCurrentDataSource();

            SetupSourceFields();
        }
    }
}
