/*
 * Runs a dialog that creates or edits one MsGpExtenderObject, writing each control change straight
 * into that object and setting a dirty flag. Load seeds the controls from the object in a fixed
 * order, then clears the flag so that seeding does not count as an edit. Company and
 * extender-object values come from modal lookup dialogs over DataTables. The chosen node decides
 * which helper query feeds the object lookup. Save, Cancel and Delete close the dialog with Yes,
 * Cancel and Abort results. A close with unsaved edits asks the user and can still return Yes.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Form used to add a new extender object.
    /// </summary>
    public class FormExtenderObjectAdd : PelroTecXtraForm
    {
        #region Public Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FormExtenderObjectAdd"/> class.
        /// </summary>
        public FormExtenderObjectAdd(MsGpDestinationBase destination)
        {
            // Creates a fresh extender object bound to the given destination, so the dialog starts
            // empty.
            InitializeComponent();
            _destination = destination;
            _extenderObject = new MsGpExtenderObject(_destination);
        }
        public FormExtenderObjectAdd(MsGpExtenderObject extenderObject)
        {
            // Edits an existing object in place; the destination is read back from it, so both
            // constructors leave _destination and _extenderObject set.
            InitializeComponent();
            _extenderObject = extenderObject;
            _destination = extenderObject.MsGpDestinationBase;
        }
        #endregion

        #region Private Fields

        private MsGpExtenderObject _extenderObject;
        private MsGpDestinationBase _destination;
        private DataTable _companyList;
        private ExtenderHelper _helper;
        /// <summary>
        /// Dirty flag set by the change handlers and read by FormClosing; every button clears it
        /// before Close so only a window-close with edits prompts.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Company IDs parsed from the object's comma-separated SelectedCompanies during
        /// InitialiseUI; empty unless that string has content.
        /// </summary>
        private IList<string> _selectedCompanies = new List<string>();

        #endregion

        #region Private Properties

        private ExtenderHelper Helper
        {
            get
            {
                // Created on first use and reused for the life of the dialog.
                return (_helper ?? (_helper = new ExtenderHelper()));
            }
        }

        private DataTable CompanyList
        {
            get
            {
                // The company query runs once per dialog; later calls return the cached copy of
                // the first result table.
                if (_companyList == null)
                {
                    DataSet ds = GPQueryHelper.GetCompanies();
                    _companyList = ds.Tables[0].Copy();
                }
                return _companyList;
            }
        }

        private DataTable ExtenderIDs
        {
            get
            {

                // The node constant picks which helper query lists the objects, always scoped to
                // the company shown in beDefaultCompany.
                switch (_extenderObject.NodeId)
                {
                    case EXT_FRM_ADDUPDATE:
                    case EXT_FRM_DELETE: return Helper.Get2013Forms(beDefaultCompany.Text);
                    case EXT_DFRM_ADDUPDATE:
                    case EXT_DFRM_DELETE: return Helper.Get2013DetailForms(beDefaultCompany.Text);
                    case EXT_WIN_ADDUPDATE:
                    case EXT_WIN_DELETE: return Helper.Get2013Windows(beDefaultCompany.Text);
                    case EXT_WIN_NOTEADD:
                    case EXT_WIN_NOTEDELETE: return Helper.Get2013NoteWindows(beDefaultCompany.Text);
                    case EXT_DWIN_ADDUPDATE:
                    case EXT_DWIN_DELETE: return Helper.Get2013DetailWindows(beDefaultCompany.Text);
                    // The remaining nodes, and an empty NodeId, land here; the flag is true only
                    // for EXT_WFRM_ADDUPDATE, so EXT_WFRM_ADDNOTE or EXT_WFRM_NOTEDELETE pass
                    // false.
                    default: return Helper.Get2013ExtraWindows(beDefaultCompany.Text, _extenderObject.NodeId == EXT_WFRM_ADDUPDATE ? true : false);
                }
            }
        }

        private IList<KeyValuePair<string,string>> ExtenderFormNodes
        {
            get
            {
                // A new list on every call, keyed by the node constant with a label for display;
                // FillExtenderNodes binds Key as the stored value.
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>(EXT_FRM_ADDUPDATE,"Form : Add Update"),
                    new KeyValuePair<string, string>(EXT_FRM_DELETE,"Form : Delete"),
                    new KeyValuePair<string, string>(EXT_DFRM_ADDUPDATE,"Form Detail Line : Add Update"),
                    new KeyValuePair<string, string>(EXT_DFRM_DELETE,"Form Detail Line : Delete"),
                    new KeyValuePair<string, string>(EXT_WFRM_ADDUPDATE,"Form Extra Window : Add Update"),
                    new KeyValuePair<string, string>(EXT_WFRM_ADDNOTE,"Form Extra Window Note : Add Update"),
                    new KeyValuePair<string, string>(EXT_WFRM_NOTEDELETE,"Form Extra Window Note : Delete")
                };
            }
        }

        private IList<KeyValuePair<string,string>> ExtenderWindowNodes
        {
            get
            {
                // Window-type counterpart of ExtenderFormNodes, bound when the type combo is at
                // index 1.
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>(EXT_WIN_ADDUPDATE,"Window : Add Update"),
                    new KeyValuePair<string, string>(EXT_WIN_DELETE,"Window : Delete"),
                    new KeyValuePair<string, string>(EXT_DWIN_ADDUPDATE,"Window Detail Line: Add Update"),
                    new KeyValuePair<string, string>(EXT_DWIN_DELETE,"Window Detail Line: Delete"),
                    new KeyValuePair<string, string>(EXT_WIN_NOTEADD,"Window Note : Add Update"),
                    new KeyValuePair<string, string>(EXT_WIN_NOTEDELETE,"Window Note : Delete")
                };
            }
        }
        #endregion

        #region Public Properties

        public MsGpExtenderObject MsGpExtenderObject
        {
            get { return _extenderObject; }
        }

        #endregion

        #region Column Constants

        /// <summary>
        /// Column names expected in the company table and in the tables returned for the extender
        /// lookup.
        /// </summary>
        private const string COLUMN_INTERID = "INTERID";
        private const string COLUMN_COMPANYNAME = "CMPNYNAM";
        private const string COLUMN_EXT_ID = "FormID";
        private const string COLUMN_EXT_NAME = "FormName";

        #endregion

        #region Method Call Constants

        /// <summary>
        /// Node identifiers stored in NodeId, used as lookup keys in the node lists and matched in
        /// ExtenderIDs.
        /// </summary>
        private const string EXT_FRM_ADDUPDATE = "taExtenderFormAddUpdate";
        private const string EXT_FRM_DELETE = "taExtenderFormDelete";
        private const string EXT_DFRM_ADDUPDATE = "taExtenderFormLineAddUpdate";
        private const string EXT_DFRM_DELETE = "taExtenderFormDeleteLine";
        private const string EXT_WFRM_ADDUPDATE = "taExtenderFormExtraWindowAddUpdate";
        private const string EXT_WFRM_ADDNOTE = "taExtenderFormExtraWindowNoteAdd";
        private const string EXT_WFRM_NOTEDELETE = "taExtenderFormExtraWindowNoteDelete";
        private const string EXT_WFRM_NOTEDELETEALL = "taExtenderFormExtraWindowNoteDeleteAll";
        private const string EXT_WIN_ADDUPDATE = "taExtenderWindowAddUpdate";
        private const string EXT_WIN_DELETE = "taExtenderWindowDelete";
        private const string EXT_DWIN_ADDUPDATE = "taExtenderWindowLineAddUpdate";
        private const string EXT_DWIN_DELETE = "taExtenderWindowDeleteLine";
        private const string EXT_WIN_NOTEADD = "taExtenderNoteAdd";
        private const string EXT_WIN_NOTEDELETE = "taExtenderNoteDelete";
        private const string EXT_WIN_NOTEDELETEALL = "taExtenderNoteDeleteAll";

        #endregion

        #region Eventhandler

        private void FormExtenderObjectAdd_Load(object sender, EventArgs e)
        {
            // Seeding runs at Load rather than in the constructor, so the designer controls and
            // their handlers already exist.
            InitialiseUI();
        }

        private void beDefaultCompany_TextChanged(object sender, EventArgs e)
        {
        }

        private void beDefaultCompany_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            LookupCompany();
        }

        private void cmbExtenderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only when the combo disagrees with the stored type, or the stored type is
            // Unknown. Example: a Form object switched to index 1 is marked changed, its extender
            // ID is cleared and its type becomes Window.
            if (((_extenderObject.ExtenderType == ExtenderType.Form) && (cmbExtenderType.SelectedIndex != 0)) || (((_extenderObject.ExtenderType == ExtenderType.Window) && (cmbExtenderType.SelectedIndex != 1) || (_extenderObject.ExtenderType == ExtenderType.Unknown))))
            {
                _changed = true;
                // Clearing the text also fires beExtenderID_TextChanged, which empties ExtenderId,
                // because an object from the other type's list no longer fits.
                beExtenderID.Text = string.Empty;
                _extenderObject.ExtenderType = cmbExtenderType.SelectedIndex == 0 ? ExtenderType.Form : ExtenderType.Window;
            }
            // Runs on every index change, so the node list always matches the current type.
            FillExtenderNodes();
        }

        private void leNode_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue holds the node constant (the Key of the bound pair); it is trimmed before
            // comparing, so only a real change sets the flag.
            if (_extenderObject.NodeId != (leNode.EditValue).ToString().Trim())
            {
                _changed = true;
                _extenderObject.NodeId = leNode.EditValue.ToString().Trim();
            }
        }

        private void txtDisplayName_EditValueChanged(object sender, EventArgs e)
        {
            // Copies typed text into the object only when it differs, so reseeding the same name
            // does not mark the dialog dirty.
            if (_extenderObject.ExtenderDisplayName != txtDisplayName.Text)
            {
                _changed = true;
                _extenderObject.ExtenderDisplayName = txtDisplayName.Text;
            }
        }

        private void beExtenderID_TextChanged(object sender, EventArgs e)
        {
            // beExtenderID is read-only, so this mostly fires after the lookup writes into it or
            // after a type switch clears it.
            if (beExtenderID.Text != _extenderObject.ExtenderId)
            {
                _changed = true;
                _extenderObject.ExtenderId = beExtenderID.Text;
            }
        }

        private void txtExtenderDesc_EditValueChanged(object sender, EventArgs e)
        {
            // txtExtenderDesc is hidden and is filled by the object lookup. When no display name
            // exists yet, one is composed from the node label and the description. For example,
            // "Form : Add Update" and "Orders" give "Form : Add Update, Orders". The field is then
            // unlocked for editing.
            if (string.IsNullOrEmpty(txtDisplayName.Text))
            {
                txtDisplayName.Text = leNode.Text + ", " + txtExtenderDesc.Text;
                txtDisplayName.Enabled = true;
            }
        }

        private void beExtenderID_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // ExtenderIDs depends on the chosen node, so the lookup is not offered until a node
            // label is showing.
            if (leNode.Text == string.Empty)
            {
                return;
            }
            LookupExtenderID();
        }

        private void rblCompanies_EditValueChanged(object sender, EventArgs e)
        {
            // true is the "All" item and false is "Selected"; the flag is set only when the mode
            // actually flips.
            if (Convert.ToBoolean(rblCompanies.EditValue))
            {
                if (_extenderObject.AllCompanies == false)
                {
                    _changed = true;
                }
                _extenderObject.AllCompanies = true;
                // All companies means no explicit list, and the checklist is locked.
                _extenderObject.SelectedCompanies = string.Empty;
                clbCompanies.Enabled = false;
            }
            else
            {
                if (_extenderObject.AllCompanies == true)
                {
                    _changed = true;
                }
                _extenderObject.AllCompanies = false;
                // Switching to Selected rebuilds the checklist, pre-checking companies found in
                // the object's current SelectedCompanies.
                FillCompanies();
                clbCompanies.Enabled = true;
            }
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // On failed validation the dialog stays open and lists what is missing. The
            // display-name hint appears only once an object is picked. If CheckRequired fails for
            // another reason, sb stays empty and nothing is shown.
            if (!_extenderObject.CheckRequired())
            {
                StringBuilder sb = new StringBuilder();
                if (string.IsNullOrEmpty(_extenderObject.NodeId))
                {
                    sb.AppendLine("Please select an extender eConnect node");
                }
                if (string.IsNullOrEmpty(_extenderObject.ExtenderId))
                {
                    sb.AppendLine("Please select an extender object");
                }
                else if (string.IsNullOrEmpty(_extenderObject.ExtenderDisplayName))
                {
                    sb.AppendLine("Please enter a display name");
                }
                if (sb.Length > 0)
                {
                    MessageHelper.Show(sb.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return;
            }
            // Rebuilds the company list from the checklist at save time. Example: checked items A
            // and C give "A,C", and the comma is added only after the first entry. With All
            // selected the list stays empty.
            _extenderObject.SelectedCompanies = string.Empty;
            if (!_extenderObject.AllCompanies)
            {
                foreach (CheckedListBoxItem item in clbCompanies.Items)
                {
                    if (item.CheckState == CheckState.Checked)
                    {
                        _extenderObject.SelectedCompanies = string.Format("{0}{1}{2}", _extenderObject.SelectedCompanies, _extenderObject.SelectedCompanies.Length > 0 ? "," : "", item.Value);
                    }
                }
            }
            // Cleared before Close so FormClosing does not ask about unsaved changes again.
            _changed = false;
            // Yes tells the caller to keep the object; Cancel and Abort below report the other two
            // outcomes.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            _changed = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Asks for confirmation with a message looked up by number; answering No leaves the
            // dialog open and unchanged.
            if (MessageHelper.Show(417, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            _changed = false;
            // Abort is the result the caller receives for a confirmed delete.
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void FormExtenderObjectAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reached on any close. After the buttons the flag is false, so this only triggers for
            // a window close with edits. A Yes answer on an incomplete object keeps the dialog open
            // with Save's message; otherwise it builds the company list the same way Save does and
            // returns Yes. A No answer lets the close proceed with the result already set.
            if (_changed && (MessageHelper.Show(418, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                if (!_extenderObject.CheckRequired())
                {
                    e.Cancel = true;
                    btnSave_ItemClick(sender, null);
                    return;
                }
                _extenderObject.SelectedCompanies = string.Empty;
                if (!_extenderObject.AllCompanies)
                {
                    foreach (CheckedListBoxItem item in clbCompanies.Items)
                    {
                        if (item.CheckState == CheckState.Checked)
                        {
                            _extenderObject.SelectedCompanies = string.Format("{0}{1}{2}", _extenderObject.SelectedCompanies, _extenderObject.SelectedCompanies.Length > 0 ? "," : "", item.Value);
                        }
                    }
                }
                DialogResult = DialogResult.Yes;
            }
        }

        #endregion

        private void clbCompanies_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Any check or uncheck counts as an edit, even one that is later undone.
            _changed = true;
        }

        #region Private Methods

        private void InitialiseUI()
        {
            // Tenants are loaded on demand if the map has none yet.
            if (_destination.Map.Tenants.Count == 0)
            {
                _destination.Map.SetTenants();
            }
            if (_destination.Map.Tenants.Any(t=>t.Selected==true))
            {
                // When the selected tenant is the system database, the default inter-company ID is
                // shown instead of the tenant's technical name.
                if (_destination.Map.Tenants.First(t => t.Selected ==true).TechnicalName == MsGpConnector.Instance.DynamicsDbName)
                {
                    beDefaultCompany.Text = MsGpConnector.Instance.DefaultInterCompanyId;
                }
                else
                {
                    beDefaultCompany.Text = _destination.Map.Tenants.First(t => t.Selected==true).TechnicalName;
                }
                // Setting the index fires cmbExtenderType_SelectedIndexChanged, which binds the
                // node list; this must happen before leNode.EditValue is set below so the stored
                // node resolves to a label.
                cmbExtenderType.SelectedIndex = _extenderObject.ExtenderType == ExtenderType.Form ? 0 : 1;
            }
            else
            {
                beDefaultCompany.Text = string.Empty;
                cmbExtenderType.SelectedIndex = _extenderObject.ExtenderType == ExtenderType.Form ? 0 : 1;
            }
            // A non-empty list such as "A,B" splits into {"A","B"} for checking items further
            // down.
            if (_extenderObject.SelectedCompanies != string.Empty)
            {
                _selectedCompanies = _extenderObject.SelectedCompanies.Split(',');
            }
            // These assignments fire their change handlers, but the values match the object, so
            // nothing is rewritten; any flag they raise is cleared at the end.
            beExtenderID.Text = _extenderObject.ExtenderId;
            leNode.EditValue = _extenderObject.NodeId;
            txtDisplayName.Text = _extenderObject.ExtenderDisplayName;
            if (!string.IsNullOrEmpty(txtDisplayName.Text))
            {
                txtDisplayName.Enabled = true;
            }
            // Setting false fires rblCompanies_EditValueChanged, which fills the checklist, so the
            // loop below has items to check.
            rblCompanies.EditValue = _extenderObject.AllCompanies ? true : false;
            if (!_extenderObject.AllCompanies)
            {
                foreach (CheckedListBoxItem item in clbCompanies.Items)
                {
                    item.CheckState = _selectedCompanies.Contains(item.Value.ToString()) ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            // Discards the dirty state raised while seeding, so a freshly opened dialog closes
            // without a prompt.
            _changed = false;
        }

        private void LookupCompany()
        {
            // The lookup writes the picked row back into beDefaultCompany, which in turn scopes
            // the later extender-object query.
            List<ReturnToTextBoxOption> returnOptions = new List<ReturnToTextBoxOption>
                {
                    new ReturnToTextBoxOption(beDefaultCompany, 1)
                };

            List<ColumnOption> columns = new List<ColumnOption>
                {
                    new ColumnOption(COLUMN_INTERID, COLUMN_INTERID, true),
                    new ColumnOption(COLUMN_COMPANYNAME, COLUMN_COMPANYNAME, true)
                };

            // Modal and centred on this dialog; the lookup form is disposed when it closes.
            using (FormLookup frm = new FormLookup(new DataTableLookupOption
                (CompanyList, "Database Lookup", "Databases", returnOptions, columns)))
            {
                RoutineHelper.CentreWindowsForm(frm, this);
                frm.ShowDialog();
            }
        }

        private void LookupExtenderID()
        {
            // The picked row fills beExtenderID and the hidden txtExtenderDesc, which triggers the
            // two handlers that update ExtenderId and may compose a display name.
            List<ReturnToTextBoxOption> returnOptions = new List<ReturnToTextBoxOption>
                {
                    new ReturnToTextBoxOption(beExtenderID, 0),
                    new ReturnToTextBoxOption(txtExtenderDesc, 1)
                };

            List<ColumnOption> columns = new List<ColumnOption>
                {
                    new ColumnOption(COLUMN_EXT_ID, COLUMN_EXT_ID, true),
                    new ColumnOption(COLUMN_EXT_NAME, COLUMN_EXT_NAME, true)
                };

            using (FormLookup frm = new FormLookup(new DataTableLookupOption
                (ExtenderIDs, "Extender Object Lookup", "Objects", returnOptions, columns)))
            {
                RoutineHelper.CentreWindowsForm(frm, this);
                frm.ShowDialog();
            }
        }

        private void FillExtenderNodes()
        {
            // Index -1 means no type is chosen, so the node list keeps its previous binding.
            if (cmbExtenderType.SelectedIndex == -1)
            {
                return;
            }
            switch (cmbExtenderType.SelectedIndex)
            {
                case 0:
                    leNode.Properties.DataSource = ExtenderFormNodes;
                    break;
                case 1:
                    leNode.Properties.DataSource = ExtenderWindowNodes;
                    break;
            }
            // Columns are reset on each rebind so only the label column shows. ValueMember makes
            // EditValue the node constant, and DisplayMember makes leNode.Text the label read
            // elsewhere.
            leNode.Properties.Columns.Clear();
            leNode.Properties.Columns.Add(new LookUpColumnInfo("Value", "Node Name"));
            leNode.Properties.ValueMember = "Key";
            leNode.Properties.DisplayMember = "Value";
        }

        private void FillCompanies()
        {
            // Rebuilt from the cached company table on every switch to Selected. Each item's value
            // is the INTERID that Save joins into SelectedCompanies.
            clbCompanies.Items.Clear();
            foreach (DataRow dr in CompanyList.Rows)
            {
                // The caption shows "(INTERID) - name". The check state comes from whether
                // SelectedCompanies contains the ID text.
                clbCompanies.Items.Add(dr[COLUMN_INTERID], string.Format("({0}) - {1}", dr[COLUMN_INTERID], dr[COLUMN_COMPANYNAME]), _extenderObject.SelectedCompanies.Contains(dr[COLUMN_INTERID].ToString()) ? CheckState.Checked : CheckState.Unchecked, true);
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Designer-created controls. beDefaultCompany and beExtenderID are read-only, so only
        /// their lookups change them. The company radio group, checklist, their label and
        /// txtExtenderDesc start hidden.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem btnSave;
        private BarButtonItem btnCancel;
        private BarButtonItem btnDelete;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ImageCollection imageCollection1;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl labelControl1;
        private ButtonEdit beDefaultCompany;
        private GroupControl groupControl1;
        private TableLayoutPanel tableLayoutPanel2;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private ButtonEdit beExtenderID;
        private TextEdit txtDisplayName;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private RadioGroup rblCompanies;
        private CheckedListBoxControl clbCompanies;
        private ComboBoxEdit cmbExtenderType;
        private LabelControl labelControl6;
        private LookUpEdit leNode;
        private TextEdit txtExtenderDesc;

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then defers to the base
            // form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires each control event to the handlers above, including Load and
        /// FormClosing on the form itself. txtDisplayName starts disabled until a name exists, and
        /// the company checklist starts disabled until Selected is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExtenderObjectAdd));
            this.barManager1 = new BarManager();
            this.bar1 = new Bar();
            this.btnSave = new BarButtonItem();
            this.btnCancel = new BarButtonItem();
            this.btnDelete = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.imageCollection1 = new ImageCollection();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.labelControl1 = new LabelControl();
            this.beDefaultCompany = new ButtonEdit();
            this.groupControl1 = new GroupControl();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.labelControl3 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.beExtenderID = new ButtonEdit();
            this.txtDisplayName = new TextEdit();
            this.labelControl4 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.rblCompanies = new RadioGroup();
            this.clbCompanies = new CheckedListBoxControl();
            this.cmbExtenderType = new ComboBoxEdit();
            this.leNode = new LookUpEdit();
            this.labelControl6 = new LabelControl();
            this.txtExtenderDesc = new TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beDefaultCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beExtenderID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rblCompanies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbCompanies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExtenderType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leNode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtenderDesc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new BarItem[] { this.btnSave, this.btnCancel, this.btnDelete });
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.btnSave),
                new LinkPersistInfo(this.btnCancel, true),
                new LinkPersistInfo(this.btnDelete, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.Id = 0;
            this.btnSave.ImageIndex = 1;
            this.btnSave.Name = "btnSave";
            this.btnSave.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnSave.ItemClick += new ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.Id = 2;
            this.btnCancel.ImageIndex = 2;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnCancel.ItemClick += new ItemClickEventHandler(this.btnCancel_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "Delete";
            this.btnDelete.Id = 3;
            this.btnDelete.ImageIndex = 0;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.btnDelete.ItemClick += new ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(521, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 361);
            this.barDockControlBottom.Size = new System.Drawing.Size(521, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 330);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(521, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 330);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(1, "16_save.gif");
            this.imageCollection1.Images.SetKeyName(2, "clear1.gif");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32.67327F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 67.32674F));
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.beDefaultCompany, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupControl1, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(521, 330);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl1.Dock = DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(164, 20);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "   GP Company";
            // 
            // beDefaultCompany
            // 
            this.beDefaultCompany.Dock = DockStyle.Fill;
            this.beDefaultCompany.Location = new System.Drawing.Point(173, 3);
            this.beDefaultCompany.MenuManager = this.barManager1;
            this.beDefaultCompany.Name = "beDefaultCompany";
            this.beDefaultCompany.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.beDefaultCompany.Properties.ReadOnly = true;
            this.beDefaultCompany.Size = new System.Drawing.Size(345, 20);
            this.beDefaultCompany.TabIndex = 1;
            this.beDefaultCompany.ButtonClick += new ButtonPressedEventHandler(this.beDefaultCompany_ButtonClick);
            this.beDefaultCompany.TextChanged += new EventHandler(this.beDefaultCompany_TextChanged);
            // 
            // groupControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupControl1, 2);
            this.groupControl1.Controls.Add(this.tableLayoutPanel2);
            this.groupControl1.Dock = DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(3, 29);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(515, 298);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "Extender Details";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32.7907F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 67.2093F));
            this.tableLayoutPanel2.Controls.Add(this.labelControl3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.beExtenderID, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtDisplayName, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelControl4, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelControl5, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.rblCompanies, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.clbCompanies, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.cmbExtenderType, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.leNode, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelControl6, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtExtenderDesc, 0, 6);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 21);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(511, 275);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl3.Dock = DockStyle.Fill;
            this.labelControl3.Location = new System.Drawing.Point(3, 55);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(161, 20);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "   Extender ID";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl2.Dock = DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(161, 20);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "   Extender Type";
            // 
            // beExtenderID
            // 
            this.beExtenderID.Dock = DockStyle.Fill;
            this.beExtenderID.Location = new System.Drawing.Point(170, 55);
            this.beExtenderID.MenuManager = this.barManager1;
            this.beExtenderID.Name = "beExtenderID";
            this.beExtenderID.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.beExtenderID.Properties.ReadOnly = true;
            this.beExtenderID.Size = new System.Drawing.Size(338, 20);
            this.beExtenderID.TabIndex = 5;
            this.beExtenderID.ButtonClick += new ButtonPressedEventHandler(this.beExtenderID_ButtonClick);
            this.beExtenderID.TextChanged += new EventHandler(this.beExtenderID_TextChanged);
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Dock = DockStyle.Fill;
            this.txtDisplayName.Enabled = false;
            this.txtDisplayName.Location = new System.Drawing.Point(170, 81);
            this.txtDisplayName.MenuManager = this.barManager1;
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(338, 20);
            this.txtDisplayName.TabIndex = 6;
            this.txtDisplayName.EditValueChanged += new EventHandler(this.txtDisplayName_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl4.Dock = DockStyle.Fill;
            this.labelControl4.Location = new System.Drawing.Point(3, 81);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(161, 20);
            this.labelControl4.TabIndex = 7;
            this.labelControl4.Text = "   Display Name";
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl5.Dock = DockStyle.Fill;
            this.labelControl5.Location = new System.Drawing.Point(3, 107);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(161, 25);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "   Enabled Companies";
            this.labelControl5.Visible = false;
            // 
            // rblCompanies
            // 
            this.rblCompanies.Dock = DockStyle.Fill;
            this.rblCompanies.EditValue = true;
            this.rblCompanies.Location = new System.Drawing.Point(170, 107);
            this.rblCompanies.MenuManager = this.barManager1;
            this.rblCompanies.Name = "rblCompanies";
            this.rblCompanies.Properties.Columns = 2;
            this.rblCompanies.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(true, "All"),
                new RadioGroupItem(false, "Selected")});
            this.rblCompanies.Size = new System.Drawing.Size(338, 25);
            this.rblCompanies.TabIndex = 9;
            this.rblCompanies.Visible = false;
            this.rblCompanies.EditValueChanged += new EventHandler(this.rblCompanies_EditValueChanged);
            // 
            // clbCompanies
            // 
            this.clbCompanies.Dock = DockStyle.Fill;
            this.clbCompanies.Enabled = false;
            this.clbCompanies.HotTrackItems = true;
            this.clbCompanies.Location = new System.Drawing.Point(170, 138);
            this.clbCompanies.Name = "clbCompanies";
            this.clbCompanies.Size = new System.Drawing.Size(338, 134);
            this.clbCompanies.TabIndex = 10;
            this.clbCompanies.Visible = false;
            this.clbCompanies.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbCompanies_ItemCheck);
            // 
            // cmbExtenderType
            // 
            this.cmbExtenderType.Dock = DockStyle.Fill;
            this.cmbExtenderType.Location = new System.Drawing.Point(170, 3);
            this.cmbExtenderType.MenuManager = this.barManager1;
            this.cmbExtenderType.Name = "cmbExtenderType";
            this.cmbExtenderType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cmbExtenderType.Properties.Items.AddRange(new object[] { "Form", "Window" });
            this.cmbExtenderType.Properties.PopupSizeable = true;
            this.cmbExtenderType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cmbExtenderType.Size = new System.Drawing.Size(338, 20);
            this.cmbExtenderType.TabIndex = 6;
            this.cmbExtenderType.SelectedIndexChanged += new EventHandler(this.cmbExtenderType_SelectedIndexChanged);
            // 
            // leNode
            // 
            this.leNode.Dock = DockStyle.Fill;
            this.leNode.Location = new System.Drawing.Point(170, 29);
            this.leNode.MenuManager = this.barManager1;
            this.leNode.Name = "leNode";
            this.leNode.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.leNode.Properties.NullText = "";
            this.leNode.Size = new System.Drawing.Size(338, 20);
            this.leNode.TabIndex = 13;
            this.leNode.EditValueChanged += new EventHandler(this.leNode_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl6.Dock = DockStyle.Fill;
            this.labelControl6.Location = new System.Drawing.Point(3, 29);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(161, 20);
            this.labelControl6.TabIndex = 12;
            this.labelControl6.Text = "   Extender Node";
            // 
            // txtExtenderDesc
            // 
            this.txtExtenderDesc.Location = new System.Drawing.Point(3, 138);
            this.txtExtenderDesc.MenuManager = this.barManager1;
            this.txtExtenderDesc.Name = "txtExtenderDesc";
            this.txtExtenderDesc.Size = new System.Drawing.Size(100, 20);
            this.txtExtenderDesc.TabIndex = 14;
            this.txtExtenderDesc.Visible = false;
            this.txtExtenderDesc.EditValueChanged += new EventHandler(this.txtExtenderDesc_EditValueChanged);
            // 
            // FormExtenderObjectAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 361);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpContextKey = 500010;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExtenderObjectAdd";
            this.Text = "Add Extender Object";
            this.FormClosing += new FormClosingEventHandler(this.FormExtenderObjectAdd_FormClosing);
            this.Load += new EventHandler(this.FormExtenderObjectAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beDefaultCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beExtenderID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rblCompanies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbCompanies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExtenderType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leNode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtenderDesc.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
