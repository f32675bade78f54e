/*
 * Edits the single web-service security record: which operations are allowed, the authentication
 * each needs, how each is logged, and the log clearing and emailing settings. Load fetches the
 * record (or starts a new one) and SetupForm copies its values into the controls. Each check box
 * and combo handler writes straight back into the shared _security object and sets _changed only
 * when the value really differs. Save checks required fields and persists the record. The OK
 * button, the Cancel button and the form's own closing all go through Save or a save prompt, and
 * each clears _changed first so the closing that follows does not prompt again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
  public partial class FormWebSecurity : PelroTecXtraForm
  {
    /// <summary>
    /// Becomes true as soon as a handler writes a value that differs from _security. It is cleared
    /// only by a successful Save or when the user declines to save, and it decides whether closing
    /// asks first.
    /// </summary>
    private bool _changed;
    /// <summary>
    /// The one record being edited. Handlers change it in place, so after any edit it holds unsaved
    /// values until Save persists it or the form is discarded.
    /// </summary>
    private WebServiceSecurity _security;
    private IContainer components;
    private BarManager barManager1;
    private Bar bar1;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarButtonItem btnOK;
    private BarButtonItem btnCancel;
    private GroupControl groupControl1;
    private CheckEdit chkRunMapDataTable;
    private CheckEdit chkRunMap;
    private CheckEdit chkRunMapSfRt;
    private CheckEdit chkRunMapInfoPath;
    private CheckEdit chkRunMapGpRt;
    private CheckEdit chkRunMapCrmRt;
    private CheckEdit chkGetData;
    private CheckEdit chkGetMapColumns;
    private CheckEdit chkGetMaps;
    private CheckEdit chkSaveProcessErrors;
    private CheckEdit chkRunMapXml;
    private ComboBoxEdit cmbSaveErrors;
    private ComboBoxEdit cmbGetData;
    private ComboBoxEdit cmbGetMapColumns;
    private ComboBoxEdit cmbGetMaps;
    private ComboBoxEdit cmbRunMapSfRealtime;
    private ComboBoxEdit cmbRunMapGpRealtime;
    private ComboBoxEdit cmbRunMapCrmRealtime;
    private ComboBoxEdit cmbRunMapInfoPath;
    private ComboBoxEdit cmbRunMapXml;
    private ComboBoxEdit cmbRunMapDataTable;
    private ComboBoxEdit cmbRunMap;
    private SimpleButton btnDefineStandard;
    private XtraTabControl xtraTabControl1;
    private XtraTabPage xtraTabPage1;
    private XtraTabPage xtraTabPage2;
    private GroupControl groupControl2;
    private SimpleButton btnDefineStandardLogging;
    private ComboBoxEdit cmbLogSaveProcessErrors;
    private ComboBoxEdit cmbLogGetData;
    private ComboBoxEdit cmbLogGetMapColumns;
    private ComboBoxEdit cmbLogGetMaps;
    private ComboBoxEdit cmbLogRunMapSfRealtime;
    private ComboBoxEdit cmbLogRunMapGpRealtime;
    private ComboBoxEdit cmbLogRunMapCrmRealtime;
    private ComboBoxEdit cmbLogRunMapInfoPath;
    private ComboBoxEdit cmbLogRunMapXml;
    private ComboBoxEdit cmbLogRunMapDataTable;
    private ComboBoxEdit cmbLogRunMap;
    private CheckEdit chkLogRunMapXml;
    private CheckEdit chkLogSaveProcessErrors;
    private CheckEdit chkLogGetData;
    private CheckEdit chkLogGetMapColumns;
    private CheckEdit chkLogGetMaps;
    private CheckEdit chkLogRunMapSFRealtime;
    private CheckEdit chkLogRunMapInfoPath;
    private CheckEdit chkLogRunMapGpRealtime;
    private CheckEdit chkLogRunMapCrmRealtime;
    private CheckEdit chkLogRunMapDataTable;
    private CheckEdit chkLogRunMap;
    private XtraTabPage xtraTabPage3;
    private GroupControl groupControl3;
    private CheckEdit chkAutoClearSecurityLogs;
    private LabelControl labelControl2;
    private TextEdit txtClearDays;
    private LabelControl labelControl1;
    private CheckEdit chkEmailSecurity;
    private TimeEdit timeSecurity;
    private TextEdit txtSecurityEmail;
    private LabelControl labelControl3;
    private MemoEdit memoMessage;
    private TextEdit txtEmailSubject;
    private LabelControl labelControl5;
    private TextEdit txtEmailTo;
    private LabelControl labelControl4;
    private ImageCollection imageCollection1;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel2;
    private ComboBoxEdit cmbRunMapMssqlRealtime;
    private ComboBoxEdit cmbLogRunMapMssqlRealtime;
    private CheckEdit chkLogRunMapMssqlRealtime;
    private CheckEdit chkRunMapMssqlRt;
    public FormWebSecurity() { InitializeComponent(); }

    /// <summary>
    /// Loading must happen before SetupForm, because every control value and every handler
    /// comparison reads _security.
    /// </summary>
    private void FormWebSecurity_Load(object sender, EventArgs e)
    {
      // Looks up the record with key 1; when none exists a fresh default instance is edited
      // instead, so _security is never null after load.
      _security = EntityBase.Get<WebServiceSecurity>(1) ?? new WebServiceSecurity();
      SetupForm();
    }

    /// <summary>
    /// Runs on every close, including the Close calls below; with _changed false it lets the form
    /// close without a prompt.
    /// </summary>
    private void FormWebSecurity_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (_changed)
      {
        // Asks about unsaved changes using message 393; Cancel keeps the form open, Yes tries to
        // save, No discards.
        switch (MessageHelper.Show(393, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
        {
          case DialogResult.Cancel:
            // Setting e.Cancel stops the close, so edits stay in _security and the form remains
            // usable.
            e.Cancel = true;
            return;
          case DialogResult.Yes:
            // A successful Save clears _changed, so the nested Close passes this handler without a
            // second prompt; a failed Save cancels the close and keeps _changed true.
            if (Save()) Close();
            else e.Cancel = true;
            break;
          case DialogResult.No:
            // Cleared before Close so the re-entered closing handler does not ask again; the
            // edited _security is simply dropped with the form.
            _changed = false;
            Close();
            break;
        }
      }
    }

    /// <summary>
    /// Closes only when Save returns true; on a failed check or a save error the form stays open
    /// with the edits intact.
    /// </summary>
    private void btnOK_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (Save()) Close();
    }

    /// <summary>
    /// Mirrors the closing prompt but offers only Yes or No, because this path has no close to
    /// cancel.
    /// </summary>
    private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (_changed)
      {
        switch (MessageHelper.Show(393, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {
          case DialogResult.Yes:
            // If Save fails nothing else happens and the form stays open, still marked as changed.
            if (Save()) Close();
            break;
          case DialogResult.No:
            // Clearing the flag first stops FormClosing from showing the same question a second
            // time.
            _changed = false;
            Close();
            break;
        }
      }
      else
      {
        Close();
      }
    }

    /// <summary>
    /// Returns true only when CheckRequired passes and the persist call completes; both OK and the
    /// save prompts depend on this result to decide whether to close.
    /// </summary>
    private bool Save()
    {
      // A failed required check returns false without writing anything, leaving _changed
      // unchanged.
      if (_security.CheckRequired())
      {
        try
        {
          // The timestamp is set on the object before saving, so it stays changed in memory even
          // if the save then throws.
          _security.ModifiedDate = DateTime.Now;
          _security.Save();
          _changed = false;
          return true;
        }
        catch (Exception ex)
        {
          // Any exception from saving is shown to the user and reported as false, so callers keep the
          // form open and _changed stays true.
          MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }

      return false;
    }

    /// <summary>
    /// Copies every stored value into its control and then sets the two button states. Because the
    /// handlers compare control values with _security, a control that only echoes the stored value
    /// does not mark the form changed.
    /// </summary>
    private void SetupForm()
    {
      chkRunMap.Checked = _security.RunMap;
      // The enum's numeric value is used as the item position, so the combo items must stay in the
      // order 0 Open, 1 UserAccount, 2 EncryptedUserAccount that the SelectedIndexChanged handlers
      // expect.
      cmbRunMap.SelectedIndex = Convert.ToInt32(_security.RunMapSecurity);
      chkLogRunMap.Checked = _security.LogRunMap;
      cmbLogRunMap.SelectedIndex = Convert.ToInt32(_security.LogRunMapType);
      chkRunMapDataTable.Checked = _security.RunMapDataTable;
      cmbRunMapDataTable.SelectedIndex = Convert.ToInt32(_security.RunMapDataTableSecurity);
      chkLogRunMapDataTable.Checked = _security.LogRunMapDataTable;
      cmbLogRunMapDataTable.SelectedIndex = Convert.ToInt32(_security.LogRunMapDataTableType);
      chkRunMapXml.Checked = _security.RunMapXml;
      cmbRunMapXml.SelectedIndex = Convert.ToInt32(_security.RunMapXmlSecurity);
      chkLogRunMapXml.Checked = _security.LogRunMapXml;
      cmbLogRunMapXml.SelectedIndex = Convert.ToInt32(_security.LogRunMapXmlType);
      chkRunMapInfoPath.Checked = _security.RunMapInfoPath;
      cmbRunMapInfoPath.SelectedIndex = Convert.ToInt32(_security.RunMapInfoPathSecurity);
      chkLogRunMapInfoPath.Checked = _security.LogRunMapInfoPath;
      cmbLogRunMapInfoPath.SelectedIndex = Convert.ToInt32(_security.LogRunMapInfoPathType);
      chkRunMapCrmRt.Checked = _security.RunMapCrmRealtime;
      cmbRunMapCrmRealtime.SelectedIndex = Convert.ToInt32(_security.RunMapCrmRealtimeSecurity);
      chkLogRunMapCrmRealtime.Checked = _security.LogRunMapCrmRealtime;
      cmbLogRunMapCrmRealtime.SelectedIndex = Convert.ToInt32(_security.LogRunMapCrmRealtimeType);
      chkRunMapGpRt.Checked = _security.RunMapGpRealtime;
      cmbRunMapGpRealtime.SelectedIndex = Convert.ToInt32(_security.RunMapGpRealtimeSecurity);
      chkLogRunMapGpRealtime.Checked = _security.LogRunMapGpRealtime;
      cmbLogRunMapGpRealtime.SelectedIndex = Convert.ToInt32(_security.LogRunMapGpRealtimeType);
      chkRunMapSfRt.Checked = _security.RunMapSfRealtime;
      cmbRunMapSfRealtime.SelectedIndex = Convert.ToInt32(_security.RunMapSfRealtimeSecurity);
      chkLogRunMapSFRealtime.Checked = _security.LogRunMapSfRealtime;
      cmbLogRunMapSfRealtime.SelectedIndex = Convert.ToInt32(_security.LogRunMapSfRealtimeType);
      chkRunMapMssqlRt.Checked = _security.RunMapMssqlRealtime;
      cmbRunMapMssqlRealtime.SelectedIndex = Convert.ToInt32(_security.RunMapMssqlRealtimeSecurity);
      chkLogRunMapMssqlRealtime.Checked = _security.LogRunMapMssqlRealtime;
      cmbLogRunMapMssqlRealtime.SelectedIndex = Convert.ToInt32(_security.LogRunMapMssqlRealtimeType);
      chkGetMaps.Checked = _security.GetMaps;
      cmbGetMaps.SelectedIndex = Convert.ToInt32(_security.GetMapsSecurity);
      chkLogGetMaps.Checked = _security.LogGetMaps;
      cmbLogGetMaps.SelectedIndex = Convert.ToInt32(_security.LogGetMapsType);
      chkGetMapColumns.Checked = _security.GetMapColumns;
      cmbGetMapColumns.SelectedIndex = Convert.ToInt32(_security.GetMapColumnsSecurity);
      chkLogGetMapColumns.Checked = _security.LogGetMapColumns;
      cmbLogGetMapColumns.SelectedIndex = Convert.ToInt32(_security.LogGetMapColumnsType);
      chkGetData.Checked = _security.GetData;
      cmbGetData.SelectedIndex = Convert.ToInt32(_security.GetDataSecurity);
      chkLogGetData.Checked = _security.LogGetData;
      cmbLogGetData.SelectedIndex = Convert.ToInt32(_security.LogGetDataType);
      chkSaveProcessErrors.Checked = _security.SaveProcessErrors;
      cmbSaveErrors.SelectedIndex = Convert.ToInt32(_security.SaveProcessErrorsSecurity);
      chkLogSaveProcessErrors.Checked = _security.LogSaveProcessErrors;
      cmbLogSaveProcessErrors.SelectedIndex = Convert.ToInt32(_security.LogSaveProcessErrorsType);
      chkAutoClearSecurityLogs.Checked = _security.AutoClearSecurityLogs;
      // The number of days is shown as plain text; for example, a stored 30 appears as "30".
      txtClearDays.Text = _security.ClearSecurityLogDays.ToString();
      chkEmailSecurity.Checked = _security.EmailSecurityLogs;
      // The stored time of day for the security log email goes directly into the time editor.
      timeSecurity.Time = _security.SecurityLogEmailTime;
      txtSecurityEmail.Text = _security.SecurityFromEmailAddress;
      txtEmailTo.Text = _security.SecurityToEmailAddress;
      txtEmailSubject.Text = _security.SecurityEmailSubject;
      // The message box is shown only when at least one schedule server is active; the query loads
      // the matching rows and only their count is used.
      memoMessage.Visible = EntityBase.GetByQuery<ScheduleServer>("from ScheduleServer where ServerActive = 1").Count > 0;
      // Both button states are worked out after all controls hold their loaded values, so they
      // reflect the complete record and not a half-filled form.
      SetupStandardButton();
      SetupStandardLoggingButton();
    }

    /// <summary>
    /// Enables the standard definition button when at least one allowed operation uses combo index
    /// 1, which the combo handlers record as UserAccount.
    /// </summary>
    private void SetupStandardButton()
    {
      // && binds tighter than ||, so the unbracketed first pair groups the same way as the
      // bracketed ones. For example, RunMap checked with index 1 enables the button even if every
      // other operation is Open.
      btnDefineStandard.Enabled = cmbRunMap.SelectedIndex == 1 && chkRunMap.Checked ||
        (cmbRunMapDataTable.SelectedIndex == 1 && chkRunMapDataTable.Checked) ||
        (cmbRunMapXml.SelectedIndex == 1 && chkRunMapXml.Checked) ||
        (cmbRunMapInfoPath.SelectedIndex == 1 && chkRunMapInfoPath.Checked) ||
        (cmbRunMapCrmRealtime.SelectedIndex == 1 && chkRunMapCrmRt.Checked) ||
        (cmbRunMapGpRealtime.SelectedIndex == 1 && chkRunMapGpRt.Checked) ||
        (cmbRunMapSfRealtime.SelectedIndex == 1 && chkRunMapSfRt.Checked) ||
        (cmbRunMapMssqlRealtime.SelectedIndex == 1 && chkRunMapMssqlRt.Checked) ||
        (cmbGetMaps.SelectedIndex == 1 && chkGetMaps.Checked) ||
        (cmbGetMapColumns.SelectedIndex == 1 && chkGetMapColumns.Checked) ||
        (cmbSaveErrors.SelectedIndex == 1 && chkSaveProcessErrors.Checked);
    }

    /// <summary>
    /// Enables the standard logging button when at least one operation with logging switched on has
    /// index 0 in its log type combo.
    /// </summary>
    private void SetupStandardLoggingButton()
    {
      // Same grouping as the security button: each pair needs its log check box ticked, and any
      // single true pair is enough.
      btnDefineStandardLogging.Enabled = cmbLogRunMap.SelectedIndex == 0 && chkLogRunMap.Checked ||
        (cmbLogRunMapDataTable.SelectedIndex == 0 && chkLogRunMapDataTable.Checked) ||
        (cmbLogRunMapXml.SelectedIndex == 0 && chkLogRunMapXml.Checked) ||
        (cmbLogRunMapInfoPath.SelectedIndex == 0 && chkLogRunMapInfoPath.Checked) ||
        (cmbLogRunMapCrmRealtime.SelectedIndex == 0 && chkLogRunMapCrmRealtime.Checked) ||
        (cmbLogRunMapGpRealtime.SelectedIndex == 0 && chkLogRunMapGpRealtime.Checked) ||
        (cmbLogRunMapSfRealtime.SelectedIndex == 0 && chkLogRunMapSFRealtime.Checked) ||
        (cmbLogRunMapMssqlRealtime.SelectedIndex == 0 && chkLogRunMapMssqlRealtime.Checked) ||
        (cmbLogGetMaps.SelectedIndex == 0 && chkLogGetMaps.Checked) ||
        (cmbLogGetMapColumns.SelectedIndex == 0 && chkLogGetMapColumns.Checked) ||
        (cmbLogSaveProcessErrors.SelectedIndex == 0 && chkLogSaveProcessErrors.Checked);
    }

    /// <summary>
    /// Records whether RunMap is allowed, then keeps its security combo in step. The other
    /// operation check box handlers below follow the same pattern for their own field and combo.
    /// </summary>
    private void chkRunMap_CheckedChanged(object sender, EventArgs e)
    {
      // Only a real difference counts as an edit, so setting the box to its stored value during
      // setup leaves _changed false.
      if (chkRunMap.Checked != _security.RunMap)
      {
        _security.RunMap = chkRunMap.Checked;
        _changed = true;
      }

      // A disallowed operation cannot have a security level picked, so its combo is disabled.
      cmbRunMap.Enabled = chkRunMap.Checked;
      // Unchecking forces index 0, and the combo handler turns that into Open security and marks a
      // change; when checked, the index is set to itself and so stays as it was.
      cmbRunMap.SelectedIndex = chkRunMap.Checked ? cmbRunMap.SelectedIndex : 0;
      // Recomputed here because the box state is one half of each condition for the standard
      // button.
      SetupStandardButton();
    }

    /// <summary>
    /// Same steps as chkRunMap_CheckedChanged, applied to the data table run and its combo.
    /// </summary>
    private void chkRunMapDataTable_CheckedChanged(object sender, EventArgs e)
    {
      if (chkRunMapDataTable.Checked != _security.RunMapDataTable)
      {
        _security.RunMapDataTable = chkRunMapDataTable.Checked;
        _changed = true;
      }

      cmbRunMapDataTable.Enabled = chkRunMapDataTable.Checked;
      cmbRunMapDataTable.SelectedIndex = chkRunMapDataTable.Checked ? cmbRunMapDataTable.SelectedIndex : 0;
      SetupStandardButton();
    }

    private void chkRunMapXml_CheckedChanged(object sender, EventArgs e)
    {
      if (chkRunMapXml.Checked != _security.RunMapXml)
      {
        _security.RunMapXml = chkRunMapXml.Checked;
        _changed = true;
      }

      cmbRunMapXml.Enabled = chkRunMapXml.Checked;
      cmbRunMapXml.SelectedIndex = chkRunMapXml.Checked ? cmbRunMapXml.SelectedIndex : 0;
      SetupStandardButton();
    }

    private void chkRunMapInfoPath_CheckedChanged(object sender, EventArgs e)
    {
      if (chkRunMapInfoPath.Checked != _security.RunMapInfoPath)
      {
        _security.RunMapInfoPath = chkRunMapInfoPath.Checked;
        _changed = true;
      }

      cmbRunMapInfoPath.Enabled = chkRunMapInfoPath.Checked;
      cmbRunMapInfoPath.SelectedIndex = chkRunMapInfoPath.Checked ? cmbRunMapInfoPath.SelectedIndex : 0;
      SetupStandardButton();
    }

    private void chkRunMapCrmRt_CheckedChanged(object sender, EventArgs e)
    {
      if (chkRunMapCrmRt.Checked != _security.RunMapCrmRealtime)
      {
        _security.RunMapCrmRealtime = chkRunMapCrmRt.Checked;
        _changed = true;
      }

      cmbRunMapCrmRealtime.Enabled = chkRunMapCrmRt.Checked;
      cmbRunMapCrmRealtime.SelectedIndex = chkRunMapCrmRt.Checked ? cmbRunMapCrmRealtime.SelectedIndex : 0;
      SetupStandardButton();
    }

    private void chkRunMapGpRt_CheckedChanged(object sender, EventArgs e)
    {
      if (chkRunMapGpRt.Checked != _security.RunMapGpRealtime)
      {
        _security.RunMapGpRealtime = chkRunMapGpRt.Checked;
        _changed = true;
      }

      cmbRunMapGpRealtime.Enabled = chkRunMapGpRt.Checked;
      cmbRunMapGpRealtime.SelectedIndex = chkRunMapGpRt.Checked ? cmbRunMapGpRealtime.SelectedIndex : 0;
      SetupStandardButton();
    }

    private void chkRunMapSfRt_CheckedChanged(object sender, EventArgs e)
    {
      if (chkRunMapSfRt.Checked != _security.RunMapSfRealtime)
      {
        _security.RunMapSfRealtime = chkRunMapSfRt.Checked;
        _changed = true;
      }

      cmbRunMapSfRealtime.Enabled = chkRunMapSfRt.Checked;
      cmbRunMapSfRealtime.SelectedIndex = chkRunMapSfRt.Checked ? cmbRunMapSfRealtime.SelectedIndex : 0;
      SetupStandardButton();
    }

    private void chkRunMapMssqlRt_CheckedChanged(object sender, EventArgs e)
    {
      if (chkRunMapMssqlRt.Checked != _security.RunMapMssqlRealtime)
      {
        _security.RunMapMssqlRealtime = chkRunMapMssqlRt.Checked;
        _changed = true;
      }

      cmbRunMapMssqlRealtime.Enabled = chkRunMapMssqlRt.Checked;
      cmbRunMapMssqlRealtime.SelectedIndex = chkRunMapMssqlRt.Checked ? cmbRunMapMssqlRealtime.SelectedIndex : 0;
      SetupStandardButton();
    }

    /// <summary>
    /// Same pattern for GetMaps. Unchecking resets the combo to 0, and the button check then drops
    /// this operation, since it needs index 1.
    /// </summary>
    private void chkGetMaps_CheckedChanged(object sender, EventArgs e)
    {
      if (chkGetMaps.Checked != _security.GetMaps)
      {
        _security.GetMaps = chkGetMaps.Checked;
        _changed = true;
      }

      cmbGetMaps.Enabled = chkGetMaps.Checked;
      cmbGetMaps.SelectedIndex = chkGetMaps.Checked ? cmbGetMaps.SelectedIndex : 0;
      SetupStandardButton();
    }

    private void chkGetMapColumns_CheckedChanged(object sender, EventArgs e)
    {
      if (chkGetMapColumns.Checked != _security.GetMapColumns)
      {
        _security.GetMapColumns = chkGetMapColumns.Checked;
        _changed = true;
      }

      cmbGetMapColumns.Enabled = chkGetMapColumns.Checked;
      cmbGetMapColumns.SelectedIndex = chkGetMapColumns.Checked ? cmbGetMapColumns.SelectedIndex : 0;
      SetupStandardButton();
    }

    private void chkGetData_CheckedChanged(object sender, EventArgs e)
    {
      if (chkGetData.Checked != _security.GetData)
      {
        _security.GetData = chkGetData.Checked;
        _changed = true;
      }

      cmbGetData.Enabled = chkGetData.Checked;
      cmbGetData.SelectedIndex = chkGetData.Checked ? cmbGetData.SelectedIndex : 0;
      SetupStandardButton();
    }

    /// <summary>
    /// Same pattern for saving process errors, whose combo is cmbSaveErrors rather than a name
    /// matching the check box.
    /// </summary>
    private void chkSaveProcessErrors_CheckedChanged(object sender, EventArgs e)
    {
      if (chkSaveProcessErrors.Checked != _security.SaveProcessErrors)
      {
        _security.SaveProcessErrors = chkSaveProcessErrors.Checked;
        _changed = true;
      }

      cmbSaveErrors.Enabled = chkSaveProcessErrors.Checked;
      cmbSaveErrors.SelectedIndex = chkSaveProcessErrors.Checked ? cmbSaveErrors.SelectedIndex : 0;
      SetupStandardButton();
    }

    /// <summary>
    /// Turns the combo index into the stored security type: 0 Open, 1 UserAccount, 2
    /// EncryptedUserAccount. The three handlers that follow do the same for their own operations.
    /// </summary>
    private void cmbRunMap_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Each branch writes only when the stored type differs, so choosing the current value again,
      // or an index outside 0 to 2 such as -1, changes nothing and does not flag the form.
      if (cmbRunMap.SelectedIndex == 0 && _security.RunMapSecurity != WebServiceSecurityType.Open)
      {
        _security.RunMapSecurity = WebServiceSecurityType.Open;
        _changed = true;
        // The button is recomputed only when the type actually changes, because only a change can
        // affect the index 1 condition.
        SetupStandardButton();
      }
      else if (cmbRunMap.SelectedIndex == 1 && _security.RunMapSecurity != WebServiceSecurityType.UserAccount)
      {
        _security.RunMapSecurity = WebServiceSecurityType.UserAccount;
        _changed = true;
        SetupStandardButton();
      }
      else if (cmbRunMap.SelectedIndex == 2 && _security.RunMapSecurity != WebServiceSecurityType.EncryptedUserAccount)
      {
        _security.RunMapSecurity = WebServiceSecurityType.EncryptedUserAccount;
        _changed = true;
        SetupStandardButton();
      }

      // Runs on every index change even without an edit, so after setup the second editor button
      // matches the stored type and is shown only for EncryptedUserAccount.
      cmbRunMap.Properties.Buttons[1].Visible = _security.RunMapSecurity == WebServiceSecurityType.EncryptedUserAccount;
    }

    /// <summary>
    /// Same mapping as cmbRunMap_SelectedIndexChanged, writing RunMapDataTableSecurity and toggling
    /// this combo's second button.
    /// </summary>
    private void cmbRunMapDataTable_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbRunMapDataTable.SelectedIndex == 0 && _security.RunMapDataTableSecurity != WebServiceSecurityType.Open)
      {
        _security.RunMapDataTableSecurity = WebServiceSecurityType.Open;
        _changed = true;
        SetupStandardButton();
      }
      else if (cmbRunMapDataTable.SelectedIndex == 1 && _security.RunMapDataTableSecurity != WebServiceSecurityType.UserAccount)
      {
        _security.RunMapDataTableSecurity = WebServiceSecurityType.UserAccount;
        _changed = true;
        SetupStandardButton();
      }
      else if (cmbRunMapDataTable.SelectedIndex == 2 && _security.RunMapDataTableSecurity != WebServiceSecurityType.EncryptedUserAccount)
      {
        _security.RunMapDataTableSecurity = WebServiceSecurityType.EncryptedUserAccount;
        _changed = true;
        SetupStandardButton();
      }

      cmbRunMapDataTable.Properties.Buttons[1].Visible = _security.RunMapDataTableSecurity == WebServiceSecurityType.EncryptedUserAccount;
    }

    /// <summary>
    /// Same mapping for the XML run. Its second button appears only while EncryptedUserAccount is
    /// stored.
    /// </summary>
    private void cmbRunMapXml_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbRunMapXml.SelectedIndex == 0 && _security.RunMapXmlSecurity != WebServiceSecurityType.Open)
      {
        _security.RunMapXmlSecurity = WebServiceSecurityType.Open;
        _changed = true;
        SetupStandardButton();
      }
      else if (cmbRunMapXml.SelectedIndex == 1 && _security.RunMapXmlSecurity != WebServiceSecurityType.UserAccount)
      {
        _security.RunMapXmlSecurity = WebServiceSecurityType.UserAccount;
        _changed = true;
        SetupStandardButton();
      }
      else if (cmbRunMapXml.SelectedIndex == 2 && _security.RunMapXmlSecurity != WebServiceSecurityType.EncryptedUserAccount)
      {
        _security.RunMapXmlSecurity = WebServiceSecurityType.EncryptedUserAccount;
        _changed = true;
        SetupStandardButton();
      }

      cmbRunMapXml.Properties.Buttons[1].Visible = _security.RunMapXmlSecurity == WebServiceSecurityType.EncryptedUserAccount;
    }

    /// <summary>
    /// Same mapping for the InfoPath run, reading and writing RunMapInfoPathSecurity.
    /// </summary>
    private void cmbRunMapInfoPath_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbRunMapInfoPath.SelectedIndex == 0 && _security.RunMapInfoPathSecurity != WebServiceSecurityType.Open)
      {
        _security.RunMapInfoPathSecurity = WebServiceSecurityType.Open;
        _changed = true;
        SetupStandardButton();
      }
      else if (cmbRunMapInfoPath.SelectedIndex == 1 && _security.RunMapInfoPathSecurity != WebServiceSecurityType.UserAccount)
      {
        _security.RunMapInfoPathSecurity = WebServiceSecurityType.UserAccount;
        _changed = true;
        SetupStandardButton();
      }
      else if (cmbRunMapInfoPath.SelectedIndex == 2 && _security.RunMapInfoPathSecurity != WebServiceSecurityType.EncryptedUserAccount)
      {
        _security.RunMapInfoPathSecurity = WebServiceSecurityType.EncryptedUserAccount;
        _changed = true;
        SetupStandardButton();
      }

      cmbRunMapInfoPath.Properties.Buttons[1].Visible = _security.RunMapInfoPathSecurity == WebServiceSecurityType.EncryptedUserAccount;
    }
  }
}
