/*
 * Edits a connector's settings in a Windows Forms dialog that writes each change straight into the
 * connector object passed in. A snapshot taken in the constructor lets a discard restore the
 * earlier values. Loading fills the controls from the connector, text boxes push changes back on
 * Leave or EditValueChanged and set _changed, and the company box turns a company name into its id
 * by querying the configured database. Saving goes through HandleSave, from the Save button or the
 * close prompt. When connection settings changed, saving also rebuilds shared connector state and
 * re-registers every real-time data source. A grid lists service-based setups, which can be added,
 * edited or removed unless maps still reference them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using ColumnOption = lanleRa.PelroTec.Engine.ColumnOption;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp {
  public class FormMsGpConnector : PelroTecXtraForm {

    /// <summary>
    /// Set when a connection or web-service field differs from the stored value. It decides whether
    /// closing prompts about unsaved changes and whether HandleSave takes the full reconnect path.
    /// </summary>
    private bool _changed;
    /// <summary>
    /// The connector being edited. Every handler writes into it directly, so edits take effect
    /// before Save and have to be undone by HandleCancel.
    /// </summary>
    private readonly MsGpConnector _connectorSetup;
    /// <summary>
    /// Copy of the connector's values at open time. It is used to restore them on discard and to
    /// tell whether the Dynamics database name changed.
    /// </summary>
    private MsGpConnector _currentMsGpConnector;
    private FormLookup _formLookup;
    /// <summary>
    /// True while InitializeUi loads the controls, so chkUseCredentials_CheckedChanged does not
    /// treat the programmatic check as a user edit and wipe the credentials.
    /// </summary>
    private bool _isSetup;
    /// <summary>
    /// Shared settings that supply the default web service URL, user, password and domain shown
    /// when the connector has none of its own.
    /// </summary>
    private readonly Setup _scSetup = Setup.Instance;
    /// <summary>
    /// Setup row last focused or clicked in the grid. It is null after BindData or when no row is
    /// selected, and Remove then does nothing.
    /// </summary>
    private MsGpSbaSetup _selectedSetup;

    public FormMsGpConnector(Connector setup) {
      InitializeComponent();
      _connectorSetup = setup as MsGpConnector;
      // Copies each field by value into a new object, so later edits to _connectorSetup leave this
      // snapshot unchanged.
      _currentMsGpConnector = new MsGpConnector {
        Server = _connectorSetup.Server,
        DefaultInterCompanyId = _connectorSetup.DefaultInterCompanyId,
        UseCredentials = _connectorSetup.UseCredentials,
        UserName = _connectorSetup.UserName,
        Password = _connectorSetup.Password,
        WebServiceUrl = _connectorSetup.WebServiceUrl,
        WebServiceDomain = _connectorSetup.WebServiceDomain,
        WebServiceUsername = _connectorSetup.WebServiceUsername,
        WebServicePassword = _connectorSetup.WebServicePassword,
        GpVersion = _connectorSetup.GpVersion,
        DynamicsDbName = _connectorSetup.DynamicsDbName,
        RequireProxyService = _connectorSetup.RequireProxyService
      };
    }

    /// <summary>
    /// InitializeUi fills every control from the connector. SetWebServiceControls then enables
    /// domain, user and password only when the URL ends in svc.
    /// </summary>
    private void FormMSGPSetup_Load(object sender, EventArgs e) {
      InitializeUi();
      SetWebServiceControls();
    }

    /// <summary>
    /// Prompts only when _changed is set. Cancel keeps the form open. Yes saves and keeps the form
    /// open if HandleSave returns false. No restores the snapshot through HandleCancel and lets the
    /// close go ahead.
    /// </summary>
    private void FormMsGpConnector_FormClosing(object sender, FormClosingEventArgs e) {
      if (_changed) {

        switch (MessageHelper.Show(406, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) {
          case DialogResult.Cancel:
            e.Cancel = true;
            return;
          case DialogResult.Yes:
            if (HandleSave() == false) {
              e.Cancel = true;
              return;
            }
            break;
          case DialogResult.No:
            HandleCancel();
            break;
        }
      }
    }

    /// <summary>
    /// Clears _changed before Close so FormClosing does not prompt again for what was just saved.
    /// </summary>
    private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      if (HandleSave()) {
        _changed = false;
        Close();
      }
    }

    /// <summary>
    /// Drops every registration for the open-time settings, then asks each real-time and extender
    /// data source to register again. Each step swallows its own exceptions so one failing source
    /// does not stop the rest. The finally block restores the cursor even if listing the sources
    /// throws.
    /// </summary>
    private void buttonReregister_Click(object sender, EventArgs e) {
      try {
        Cursor = Cursors.WaitCursor;

        try {
          GPQueryHelper.DeregisterAll(_currentMsGpConnector);
        }
        catch (Exception ex) {
          // don't worry about it
        }

        foreach (var source in EntityBase.GetList<MsGpRealTimeDataSource>()) {
          try {
            source.HandleRegister(true);
          } catch (Exception ex) {
            // don't worry about it
          }
        }
        foreach (var source in EntityBase.GetList<ExtenderRealTimeDataSource>()) {
          try {
            source.HandleRegister(true);
          } catch (Exception ex) {
            // don't worry about it
          }
        }
      }
      finally {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Runs when the lookup writes a company name into the box. A null value clears the default
    /// company id. A non-empty name is matched on the trimmed company name to find its id, and the
    /// name is copied into the hidden txtDefaultCompany. An empty string skips the query.
    /// </summary>
    private void buttonEditCompanies_EditValueChanged(object sender, EventArgs e) {
      if (buttonEditCompanies.EditValue == null) {
        _connectorSetup.DefaultInterCompanyId = string.Empty;
        return;
      }

      if (buttonEditCompanies.EditValue.ToString() != string.Empty) {
        // Closing brackets in the database name and quotes in the company name are doubled, so
        // each stays inside its bracketed identifier or string literal.
        var dh = new DataHelper(_connectorSetup.ConnectionString) {
          Execute = string.Format("Select RTRIM(CMPNYNAM) as CMPNYNAM,RTRIM(INTERID) as INTERID from [{0}].[dbo].[SY01500] WHERE RTRIM(CMPNYNAM) = '{1}'",
            (_connectorSetup.DynamicsDbName ?? string.Empty).Replace("]", "]]"),
            buttonEditCompanies.EditValue.ToString().Replace("'", "''"))
        };

        using (dh) {
          // Reads column 1, which the query aliases INTERID. If no row matches, Rows[0] throws,
          // and nothing here catches it.
          DataTable table = dh.FillDataSet().Tables[0];
          string columnName = table.Columns[1].ColumnName;
          _connectorSetup.DefaultInterCompanyId = table.Rows[0][columnName].ToString();
        }
      }
      txtDefaultCompany.Text = buttonEditCompanies.EditValue.ToString();
    }

    private void buttonEditCompanies_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      LookupCompanies();
    }

    private void btnCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      Close();
    }

    /// <summary>
    /// Applied to the connector immediately, without setting _changed.
    /// </summary>
    private void chkRequireProxy_CheckedChanged(object sender, EventArgs e) {
      _connectorSetup.RequireProxyService = chkRequireProxy.Checked;
    }

    /// <summary>
    /// Skipped while InitializeUi sets the box. A user toggle clears both credential boxes and the
    /// stored user, password and default company, then enables the boxes only when checked.
    /// </summary>
    private void chkUseCredentials_CheckedChanged(object sender, EventArgs e) {
      if (_isSetup == false) {
        _connectorSetup.UseCredentials = chkUseCredentials.Checked;
        txtUserName.Text = string.Empty;
        txtPassword.Text = string.Empty;
        _connectorSetup.UserName = string.Empty;
        _connectorSetup.Password = string.Empty;
        _connectorSetup.DefaultInterCompanyId = string.Empty;
        ClearCompanies();
        ShowHideField();
      }
    }

    /// <summary>
    /// Compares before writing, so InitializeUi assigning the stored version back does not reset
    /// anything. A real change wipes the server, credentials and company through ResetConnection.
    /// </summary>
    private void cmbGpVersion_EditValueChanged(object sender, EventArgs e) {
      if ((MsGpConnector.GpVersions)cmbGpVersion.EditValue != _connectorSetup.GpVersion) {
        _connectorSetup.GpVersion = (MsGpConnector.GpVersions)cmbGpVersion.EditValue;
        ResetConnection();
      }
    }

    /// <summary>
    /// The advanced dialog gets the same connector object, so anything it changes lands on the
    /// connector being edited.
    /// </summary>
    private void simpleButton1_Click(object sender, EventArgs e) {
      using (var x = new FormWebServiceAdvanced(_connectorSetup))
      {
        x.ShowDialog();
      }
    }

    private void txtDynamicsDbName_EditValueChanged(object sender, EventArgs e) {

    }

    /// <summary>
    /// Commits only on Leave and only when the text differs. A new database name clears the company
    /// box because the old company came from the previous database.
    /// </summary>
    private void txtDynamicsDbName_Leave(object sender, EventArgs e) {
      if (txtDynamicsDbName.Text != _connectorSetup.DynamicsDbName) {
        _connectorSetup.DynamicsDbName = txtDynamicsDbName.Text;
        ClearCompanies();
        _changed = true;
      }
    }

    /// <summary>
    /// A changed SQL password clears the chosen company, since the list it came from may no longer
    /// be reachable with the new login.
    /// </summary>
    private void txtPassword_Leave(object sender, EventArgs e) {
      if (txtPassword.Text != _connectorSetup.Password) {
        _connectorSetup.Password = txtPassword.Text;
        ClearCompanies();
        _changed = true;
      }
    }

    /// <summary>
    /// An empty server box is never written back, so clearing the text keeps the previous server
    /// value.
    /// </summary>
    private void txtServer_Leave(object sender, EventArgs e) {
      if (txtServer.Text != _connectorSetup.Server
        && txtServer.Text != string.Empty) {
        _connectorSetup.Server = txtServer.Text;

        ClearCompanies();
        _changed = true;
      }
    }

    /// <summary>
    /// Same commit-on-leave rule as the password box, for the SQL user name.
    /// </summary>
    private void txtUserName_Leave(object sender, EventArgs e) {
      if (txtUserName.Text != _connectorSetup.UserName) {
        _connectorSetup.UserName = txtUserName.Text;
        ClearCompanies();
        _changed = true;
      }
    }

    private void txtWebService_EditValueChanged(object sender, EventArgs e) {

    }

    #region Web Service

    /// <summary>
    /// Stores an empty domain when the box shows the shared default domain and the URL box shows
    /// the shared default URL, so a connector left on defaults keeps following the shared settings.
    /// Any other combination stores the trimmed text. Example: default URL plus default domain
    /// stores empty, while a custom URL with the same domain stores the domain.
    /// </summary>
    private void txtWebDomain_EditValueChanged(object sender, EventArgs e) {
      if (txtWebDomain.Text.Trim() != _connectorSetup.WebServiceDomain) {
        _changed = true;
        _connectorSetup.WebServiceDomain = txtWebDomain.Text.Trim() != lanleRa.PelroTec.Engine.Setup.Instance.DefaultWebServiceDomain ||
          txtWebService.Text != lanleRa.PelroTec.Engine.Setup.Instance.WebserviceURL
            ? txtWebDomain.Text.Trim()
            : string.Empty;
      }
    }

    /// <summary>
    /// Same rule as the domain handler, applied to the web service user name.
    /// </summary>
    private void txtWebUser_EditValueChanged(object sender, EventArgs e) {
      if (txtWebUser.Text.Trim() != _connectorSetup.WebServiceUsername) {
        _changed = true;
        _connectorSetup.WebServiceUsername = txtWebUser.Text.Trim() != lanleRa.PelroTec.Engine.Setup.Instance.DefaultWebServiceUser ||
          txtWebService.Text != lanleRa.PelroTec.Engine.Setup.Instance.WebserviceURL
            ? txtWebUser.Text.Trim()
            : string.Empty;
      }
    }

    /// <summary>
    /// Same rule for the password. Trimmed text is compared, so leading or trailing spaces alone do
    /// not count as a change.
    /// </summary>
    private void txtWebPass_EditValueChanged(object sender, EventArgs e) {
      if (txtWebPass.Text.Trim() != _connectorSetup.WebServicePassword) {
        _changed = true;
        _connectorSetup.WebServicePassword =
          txtWebPass.Text.Trim() != lanleRa.PelroTec.Engine.Setup.Instance.DefaultWebServicePassword ||
          txtWebService.Text != lanleRa.PelroTec.Engine.Setup.Instance.WebserviceURL
            ? txtWebPass.Text.Trim()
            : string.Empty;
      }
    }

    /// <summary>
    /// Strips one trailing slash, so "host/Service.svc/" becomes "host/Service.svc". If the URL
    /// then differs and is not empty, it must start with http and end in asmx or svc. A failed
    /// check only warns and refocuses, and _changed is still set. An asmx URL empties the domain,
    /// user and password boxes, which fires their change handlers.
    /// </summary>
    private void txtWebService_Leave(object sender, EventArgs e) {
      if (txtWebService.Text.EndsWith("/")) {
        txtWebService.Text = txtWebService.Text.Substring(0, txtWebService.Text.Length - 1);
      }

      if (txtWebService.Text != _connectorSetup.WebServiceUrl) {
        if (!string.IsNullOrEmpty(txtWebService.Text)) {
          if (!txtWebService.Text.ToLower().StartsWith("http") ||
             (!txtWebService.Text.ToLower().TrimEnd('/').EndsWith("asmx") && !txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc"))) {
            MessageHelper.Show("Please enter a valid URL.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            txtWebService.Focus();
          }
          if (txtWebService.Text.ToLower().TrimEnd('/').EndsWith("asmx")) {
            txtWebDomain.Text = string.Empty;
            txtWebUser.Text = string.Empty;
            txtWebPass.Text = string.Empty;
          }
        }
        _changed = true;
      }
      // Domain, user and password are editable only for an svc URL. Any other ending, including an
      // empty URL, disables them.
      txtWebDomain.Enabled = txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc");
      txtWebUser.Enabled = txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc");
      txtWebPass.Enabled = txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc");
    }

    private void txtWebService_TextChanged(object sender, EventArgs e) {

    }

    /// <summary>
    /// Applies the same enable rule as the end of txtWebService_Leave, once after loading.
    /// </summary>
    private void SetWebServiceControls() {
      txtWebDomain.Enabled = txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc");
      txtWebUser.Enabled = txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc");
      txtWebPass.Enabled = txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc");
    }

    #endregion Web Service

    #region SBA Setups
    /// <summary>
    /// Passing null opens the setup dialog with no existing setup. The grid is rebound when the
    /// dialog closes.
    /// </summary>
    private void btnAddServiceSetup_Click(object sender, EventArgs e) {
      OpenSbaSetup(null);
    }

    /// <summary>
    /// Passes _selectedSetup unchanged. When nothing is selected it is null, and the call is the
    /// same as Add.
    /// </summary>
    private void btnEditServiceSetup_Click(object sender, EventArgs e) {
      OpenSbaSetup(_selectedSetup);
    }

    /// <summary>
    /// Refuses to delete while any map uses the setup as a data source or destination. Otherwise it
    /// deletes after confirmation and rebinds the grid.
    /// </summary>
    private void btnRemoveServiceSetup_Click(object sender, EventArgs e) {
      if (_selectedSetup == null) return;

      if (MessageHelper.Show(24, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
        return;
      }

      // Quotes in the name are doubled so it stays inside the SQL string literal in both queries
      // below.
      string setupName = (_selectedSetup.Name ?? string.Empty).Replace("'", "''");
      IList sources = EntityBase.ReturnSQLResults(string.Format(
                             @"select MapId from Map m
                                        inner join MsGpServiceDataSource d on m.DataSourceId = d.MsGpServiceDataSourceId
                                        where d.SbaSetupName = '{0}'",
                                        setupName));
      IList destinations = EntityBase.ReturnSQLResults(String.Format(
                             @"select MapId from Map m
                                        inner join MsGpServiceDestination d on m.DestinationId = d.MsGpServiceDestinationId
                                        where d.SbaSetupName = '{0}'",
                                        setupName));

      // Each map id becomes an indented line, with destinations listed before data sources. The
      // lists go into the message detail and the delete is abandoned. Example: destinations 7 and
      // 9 with no sources give one Destination Maps block of two lines and no Data Source Maps
      // block.
      if (sources.Count > 0 || destinations.Count > 0) {
        string destString = String.Empty;
        string sourceString = string.Empty;
        destString = destinations.Cast<object>().Aggregate(destString,
                                     (current, source) => current + ("  " + source + Environment.NewLine));
        sourceString = sources.Cast<object>().Aggregate(sourceString,
                                     (current, source) => current + ("  " + source + Environment.NewLine));

        string details = string.Empty;
        if (!string.IsNullOrEmpty(destString)) {
          details += "Destination Maps: " + Environment.NewLine + destString;
        }
        if (!string.IsNullOrEmpty(sourceString)) {
          details += "Data Source Maps: " + Environment.NewLine + sourceString;
        }
        MessageHelper.ShowDetail("Please remove the Service Based Setup from the foloowing maps before you delete it.",
          MessageBoxButtons.OK, MessageBoxIcon.Asterisk, details);
        return;
      }

      _selectedSetup.Delete();
      BindData();
    }

    /// <summary>
    /// Keeps _selectedSetup in step with keyboard and programmatic focus changes. The as cast
    /// yields null for anything that is not a setup.
    /// </summary>
    private void dgvServiceSetups_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
      _selectedSetup = dgvServiceSetups.GetRow(e.FocusedRowHandle) as MsGpSbaSetup;
    }

    /// <summary>
    /// A click on a data cell selects that row, and a double click also opens it for editing.
    /// Clicks on headers or empty space leave the selection as it was.
    /// </summary>
    private void dgvServiceSetups_MouseDown(object sender, MouseEventArgs e) {
      var view = (sender as DevExpress.XtraGrid.Views.Grid.GridView);
      DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
      if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell) {
        _selectedSetup = dgvServiceSetups.GetRow(hitInfo.RowHandle) as MsGpSbaSetup;
        if (e.Clicks > 1) {
          OpenSbaSetup(_selectedSetup);
        }
      }
    }
    #endregion SBA Setups

    /// <summary>
    /// Only the visible company text is cleared. IsValid then fails on the empty box until a
    /// company is chosen again.
    /// </summary>
    private void ClearCompanies() {
      buttonEditCompanies.Text = string.Empty;
    }

    /// <summary>
    /// Handles the cancel.
    /// </summary>
    private void HandleCancel() {
      // Copies the snapshot's server, company, credential, web-service, version, database and
      // proxy values back onto the live connector. InitializeUi runs after the copy because it reads the connector to refill
      // the controls.
      _connectorSetup.Server = _currentMsGpConnector.Server;
      _connectorSetup.DefaultInterCompanyId = _currentMsGpConnector.DefaultInterCompanyId;
      _connectorSetup.UseCredentials = _currentMsGpConnector.UseCredentials;
      _connectorSetup.UserName = _currentMsGpConnector.UserName;
      _connectorSetup.Password = _currentMsGpConnector.Password;
      _connectorSetup.WebServiceDomain = _currentMsGpConnector.WebServiceDomain;
      _connectorSetup.WebServicePassword = _currentMsGpConnector.WebServicePassword;
      _connectorSetup.WebServiceUrl = _currentMsGpConnector.WebServiceUrl;
      _connectorSetup.WebServiceUsername = _currentMsGpConnector.WebServiceUsername;
      _connectorSetup.GpVersion = _currentMsGpConnector.GpVersion;
      _connectorSetup.DynamicsDbName = _currentMsGpConnector.DynamicsDbName;
      _connectorSetup.RequireProxyService = _currentMsGpConnector.RequireProxyService;
      InitializeUi();
      _changed = false;
    }

    /// <summary>
    /// Returns false only when the user chooses to go back and fix an invalid form. Every other
    /// path returns true so the caller may close.
    /// </summary>
    private bool HandleSave() {
      if (IsValid() == false) {
        // Yes means keep editing. No discards through HandleCancel and still reports success. Any
        // other answer also returns true.
        var isCancel = MessageHelper.Show(292, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        switch (isCancel) {
          case DialogResult.Yes:
            return false;
          case DialogResult.No:
            HandleCancel();
            return true;
        }
        return true;
      }

      // Takes the full reconnect path when something changed and the snapshot had a server, or
      // whenever the database name differs from the one at open. Example: a first setup with no
      // saved server and an unchanged database name skips this branch and uses the plain save
      // below.
      if ((_changed && string.IsNullOrEmpty(_currentMsGpConnector.Server) == false)
          || _currentMsGpConnector.DynamicsDbName != _connectorSetup.DynamicsDbName) {
        // Declining the confirmation discards all edits through HandleCancel instead of saving.
        if (MessageHelper.Show(405, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {

          // Each flag is true when the connector has no value of its own and the box still shows
          // the shared default, so the shared setting is the one in effect.
          bool useDefaultUrl = string.IsNullOrEmpty(_connectorSetup.WebServiceUrl) && txtWebService.Text.Trim() == _scSetup.WebserviceURL;
          bool useDefaultUser = string.IsNullOrEmpty(_connectorSetup.WebServiceUsername) && txtWebUser.Text.Trim() == _scSetup.DefaultWebServiceUser;
          bool useDefaultPass = string.IsNullOrEmpty(_connectorSetup.WebServicePassword) && txtWebPass.Text.Trim() == _scSetup.DefaultWebServicePassword;
          bool useDefaultDomain = string.IsNullOrEmpty(_connectorSetup.WebServiceDomain) && txtWebDomain.Text.Trim() == _scSetup.DefaultWebServiceDomain;

          // A URL equal to the shared default is stored as empty so the connector keeps following
          // the shared setting.
          if (txtWebService.Text.Trim() != _connectorSetup.WebServiceUrl && !useDefaultUrl) {
            _connectorSetup.WebServiceUrl = txtWebService.Text.Trim() != lanleRa.PelroTec.Engine.Setup.Instance.WebserviceURL
            ? txtWebService.Text.Trim()
            : string.Empty;
          }

          if (txtWebUser.Text.Trim() != _connectorSetup.WebServiceUsername) {
            // The box value becomes the connector's own unless both this field and the URL are on
            // their shared defaults.
            if (!useDefaultUser || !useDefaultUrl) {
              _connectorSetup.WebServiceUsername = txtWebUser.Text.Trim();
            }
          }
          if (txtWebPass.Text.Trim() != _connectorSetup.WebServicePassword) {
            if (!useDefaultPass || !useDefaultUrl) {
              _connectorSetup.WebServicePassword = txtWebPass.Text.Trim();
            }
          }
          if (txtWebDomain.Text.Trim() != _connectorSetup.WebServiceDomain) {
            if (!useDefaultDomain || !useDefaultUrl) {
              _connectorSetup.WebServiceDomain = txtWebDomain.Text.Trim();
            }
          }
          // After saving, cached connectors are cleared and the shared connector instance drops
          // its connection and takes the new default company, so later work connects with the
          // saved settings.
          _connectorSetup.Save();
          SessionFactory.GetConnectors()
            .Connectors.Clear();
          MsGpConnector.Instance.ClearInstance();
          MsGpConnector.Instance.Connection = null;
          MsGpConnector.Instance.InterCompanyId = _connectorSetup.DefaultInterCompanyId;
          // FormGpUpdate receives the saved connector together with the database name from open
          // time.
          using (var formGpUpdate = new FormGpUpdate(_connectorSetup, _currentMsGpConnector.DynamicsDbName)) {
            RoutineHelper.CentreWindowsForm(formGpUpdate, this);
            formGpUpdate.ShowDialog();
          }

          // Registrations for the open-time settings are removed, then every real-time and
          // extender source registers again. All failures are ignored, as in the re-register
          // button.
          try {
            GPQueryHelper.DeregisterAll(_currentMsGpConnector);
          }
          catch (Exception ex) {
            // don't worry about it
          }

          foreach (var source in EntityBase.GetList<MsGpRealTimeDataSource>()) {
            try {
              source.HandleRegister(true);
            }
            catch (Exception ex) {
              // don't worry about it
            }
          }
          foreach (var source in EntityBase.GetList<ExtenderRealTimeDataSource>()) {
            try {
              source.HandleRegister(true);
            }
            catch (Exception ex) {
              // don't worry about it
            }
          }
          return true;
        }
        HandleCancel();
        return true;
      }

      // Plain save when nothing requiring a reconnect changed. It stores the connector, clears its
      // instance and the cached sources and destinations, and resets the shared instance's company
      // and connection.
      _connectorSetup.Save();
      _connectorSetup.ClearInstance();
      SessionFactory.GetConnectors().ClearAllDataSources();
      SessionFactory.GetConnectors().ClearAllDestinations();
      MsGpConnector.Instance.InterCompanyId = string.Empty;
      MsGpConnector.Instance.Connection = null;
      return true;
    }

    private void InitializeUi() {
      cmbGpVersion.Properties.DataSource = Enum.GetValues(typeof(MsGpConnector.GpVersions));

      // Raised before chkUseCredentials is set so its handler leaves the loaded credentials alone,
      // and lowered only at the end of loading.
      _isSetup = true;
      chkUseCredentials.Checked = _connectorSetup.UseCredentials;

      txtUserName.Text = _connectorSetup.UserName;
      txtPassword.Text = _connectorSetup.Password;
      txtServer.Text = _connectorSetup.Server;
      txtDynamicsDbName.Text = _connectorSetup.DynamicsDbName;

      cmbGpVersion.EditValue = _connectorSetup.GpVersion;
      chkRequireProxy.Checked = _connectorSetup.RequireProxyService;

      // The enum comparison relies on declaration order: only GP2013 and later allow editing the
      // database name.
      if (_connectorSetup.GpVersion >= MsGpConnector.GpVersions.GP2013) {
        txtDynamicsDbName.Enabled = true;
      }
      else {
        txtDynamicsDbName.Enabled = false;
      }

      ShowHideField();

      // With a stored company id, the company name is read by id for display. Any failure, such as
      // an unreachable server or no matching row, is swallowed and leaves the box unchanged.
      if (string.IsNullOrEmpty(_connectorSetup.DefaultInterCompanyId)) {
        buttonEditCompanies.Text = string.Empty;
      }
      else {
        var dh = new DataHelper(_connectorSetup.ConnectionString) {
          Execute = string.Format("Select RTRIM(CMPNYNAM) as CMPNYNAM,RTRIM(INTERID) as INTERID from [{0}].[dbo].[SY01500] WHERE RTRIM(INTERID) = '{1}'",
            (_connectorSetup.DynamicsDbName ?? string.Empty).Replace("]", "]]"),
            _connectorSetup.DefaultInterCompanyId.Replace("'", "''"))
        };

        using (dh) {
          try {
            DataTable table = dh.FillDataSet().Tables[0];
            // Column 0 is CMPNYNAM, the display name.
            string columnName = table.Columns[0].ColumnName;
            buttonEditCompanies.Text = table.Rows[0][columnName].ToString();
          }
          catch {
            //don't handle
          }
        }
      }
      // An empty connector URL falls back to the shared default URL. For an svc URL the same
      // fallback applies to user, password and domain, while other URLs leave those boxes as they
      // were.
      txtWebService.Text = string.IsNullOrEmpty(_connectorSetup.WebServiceUrl)
        ? _scSetup.WebserviceURL
        : _connectorSetup.WebServiceUrl;
      if (txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc")) {
        txtWebUser.Text = string.IsNullOrEmpty(_connectorSetup.WebServiceUsername)
          ? _scSetup.DefaultWebServiceUser
          : _connectorSetup.WebServiceUsername;
        txtWebPass.Text = string.IsNullOrEmpty(_connectorSetup.WebServicePassword)
          ? _scSetup.DefaultWebServicePassword
          : _connectorSetup.WebServicePassword;
        txtWebDomain.Text = string.IsNullOrEmpty(_connectorSetup.WebServiceDomain)
          ? _scSetup.DefaultWebServiceDomain
          : _connectorSetup.WebServiceDomain;
      }
      txtWebDomain.Enabled = txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc");
      txtWebUser.Enabled = txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc");
      txtWebPass.Enabled = txtWebService.Text.ToLower().TrimEnd('/').EndsWith("svc");

      // Columns are rebuilt before binding so the grid shows only Name, Url, Tenant and IsDefault.
      SetupGridColumns();
      BindData();
      _isSetup = false;
    }

    /// <summary>
    /// Lists every company in the configured database in a lookup whose choice is written back to
    /// the company box from column 0. Any failure, including a connection error, shows a message
    /// with the exception text instead of propagating.
    /// </summary>
    private void LookupCompanies() {
      try {
        var dh = new DataHelper(_connectorSetup.ConnectionString) {
          Execute = string.Format("Select RTRIM(CMPNYNAM) as CMPNYNAM,RTRIM(INTERID) as INTERID from [{0}].[dbo].[SY01500]", (_connectorSetup.DynamicsDbName ?? string.Empty).Replace("]", "]]"))
        };

        using (dh) {
          DataSet dataSet = dh.FillDataSet();
          if (dataSet != null) {
            //Clear previous selections
            ClearCompanies();
            var returnOptions = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(buttonEditCompanies, 0) };
            var columnOptions = new List<ColumnOption> { new ColumnOption("CMPNYNAM", "CMPNYNAM", true), new ColumnOption("INTERID", "Company Id", true) };
            var lookup = new DataTableLookupOption(dataSet.Tables[0], "Company Lookup", "Companies", returnOptions, columnOptions);
            using (_formLookup = new FormLookup(lookup)) {
              RoutineHelper.CentreWindowsForm(_formLookup, this);
              _formLookup.DefaultLookupText = buttonEditCompanies.Text;
              _formLookup.ShowDialog();
            }
          }
        }
      }
      catch (Exception ex) {
        MessageHelper.ShowDetail("Could not retrive the Great Plains Companies.",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk,
                                 ex.Message);
      }
    }

    /// <summary>
    /// Called after a version change and wipes the server, database name, credentials and company
    /// from both the controls and the connector. Versions before GP2013 get the fixed database name
    /// DYNAMICS and a locked box, while GP2013 and later unlock it. The proxy box is enabled for
    /// GP2010 and for GP2013 and later. GP10 clears and disables it, and other versions leave it as
    /// it was.
    /// </summary>
    private void ResetConnection() {
      txtServer.Text = string.Empty;
      txtDynamicsDbName.Text = string.Empty;
      // Unchecking fires chkUseCredentials_CheckedChanged, which also clears the stored
      // credentials and company when the box was checked.
      chkUseCredentials.Checked = false;
      txtUserName.Text = string.Empty;
      txtPassword.Text = string.Empty;
      txtServer.Text = string.Empty;
      _connectorSetup.Server = string.Empty;

      _connectorSetup.DynamicsDbName = string.Empty;
      _connectorSetup.UserName = string.Empty;
      _connectorSetup.Password = string.Empty;
      _connectorSetup.Server = string.Empty;
      _connectorSetup.DefaultInterCompanyId = string.Empty;
      ClearCompanies();
      ShowHideField();


      if (_connectorSetup.GpVersion >= MsGpConnector.GpVersions.GP2013) {
        txtDynamicsDbName.Enabled = true;
        chkRequireProxy.Enabled = true;

      }
      else {
        txtDynamicsDbName.Enabled = false;
        txtDynamicsDbName.Text = "DYNAMICS";
        _connectorSetup.DynamicsDbName = "DYNAMICS";
      }

      if (_connectorSetup.GpVersion == MsGpConnector.GpVersions.GP2010) {
        chkRequireProxy.Enabled = true;
      } else if (_connectorSetup.GpVersion == MsGpConnector.GpVersions.GP10) {
        chkRequireProxy.Enabled = false;
        chkRequireProxy.Checked = false;
        _connectorSetup.RequireProxyService = false;
      }
    }

    /// <summary>
    /// The credential boxes are editable only while Use Credentials is checked.
    /// </summary>
    private void ShowHideField() {
      txtUserName.Enabled = chkUseCredentials.Checked;
      txtPassword.Enabled = chkUseCredentials.Checked;
    }

    /// <summary>
    /// The form is valid only with a visible company name, a non-empty server and a non-empty
    /// company id.
    /// </summary>
    private bool IsValid() {
      if (buttonEditCompanies.Text.Trim() == string.Empty) {
        return false;
      }

      if (_connectorSetup.Server == string.Empty) {
        return false;
      }

      if (_connectorSetup.DefaultInterCompanyId == string.Empty) {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Clears and recreates the four read-only columns each time, so reloading after a discard does
    /// not add duplicate columns.
    /// </summary>
    private void SetupGridColumns() {
      dgvServiceSetups.Columns.Clear();

      DevExpress.XtraGrid.Columns.GridColumn colName = new DevExpress.XtraGrid.Columns.GridColumn();
      colName.FieldName = "Name";
      colName.Name = "Name";
      colName.OptionsColumn.AllowEdit = false;
      colName.VisibleIndex = 0;
      colName.Width = 100;
      dgvServiceSetups.Columns.Add(colName);
      DevExpress.XtraGrid.Columns.GridColumn colUrl = new DevExpress.XtraGrid.Columns.GridColumn();
      colUrl.FieldName = "Url";
      colUrl.Name = "Url";
      colUrl.OptionsColumn.AllowEdit = false;
      colUrl.VisibleIndex = 1;
      colUrl.Width = 300;
      dgvServiceSetups.Columns.Add(colUrl);

      DevExpress.XtraGrid.Columns.GridColumn colTenant = new DevExpress.XtraGrid.Columns.GridColumn();
      colTenant.FieldName = "Tenant";
      colTenant.Name = "Tenant";
      colTenant.OptionsColumn.AllowEdit = false;
      colTenant.VisibleIndex = 2;
      colTenant.Width = 100;
      dgvServiceSetups.Columns.Add(colTenant);
      DevExpress.XtraGrid.Columns.GridColumn colDefault = new DevExpress.XtraGrid.Columns.GridColumn();
      colDefault.FieldName = "IsDefault";
      colDefault.Name = "IsDefault";
      colDefault.Caption = "Default";
      colDefault.OptionsColumn.AllowEdit = false;
      colDefault.VisibleIndex = 3;
      dgvServiceSetups.Columns.Add(colDefault);
    }

    /// <summary>
    /// Clears the selection and detaches the data source first, so the grid shows the freshly
    /// loaded list and no stale setup remains selected for Edit or Remove.
    /// </summary>
    private void BindData() {
      _selectedSetup = null;
      gridControl1.DataSource = null;
      IList<MsGpSbaSetup> setups = EntityBase.GetList<MsGpSbaSetup>();
      gridControl1.DataSource = setups;
    }

    /// <summary>
    /// The dialog is modal, and the grid reloads after it closes whatever its result, picking up
    /// any add or edit.
    /// </summary>
    private void OpenSbaSetup(MsGpSbaSetup setup) {
      using (var form = new FormMsGpSbaSetup(setup)) {
        RoutineHelper.CentreWindowsForm(form, this);
        form.ShowDialog();
      }
      BindData();
    }

    #region Designer

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.BindingSource mSGPSetupBindingSource;
    private DevExpress.XtraEditors.TextEdit eConnectErrorLogServerTextBox;
    private DevExpress.XtraEditors.TextEdit queueNameTextBox;
    private DevExpress.XtraEditors.GroupControl groupBox1;
    private DevExpress.XtraEditors.TextEdit txtDefaultCompany;
    private DevExpress.XtraEditors.TextEdit txtPassword;
    private DevExpress.XtraEditors.TextEdit txtUserName;
    private DevExpress.XtraEditors.CheckEdit chkUseCredentials;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.TextEdit txtWebUser;
    private DevExpress.XtraEditors.LabelControl labelControl10;
    private DevExpress.XtraEditors.LabelControl labelControl9;
    private DevExpress.XtraEditors.TextEdit txtWebPass;
    private DevExpress.XtraEditors.TextEdit txtWebDomain;
    private DevExpress.XtraEditors.LabelControl labelControl11;
    private DevExpress.XtraEditors.LabelControl labelControl12;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.BarButtonItem btnSave;
    private DevExpress.XtraBars.BarButtonItem btnCancel;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private ScLabel requiredFieldLabel2;
    private ScLabel requiredFieldLabel1;
    private ScLabel lblDefaultCompany;
    private ScLabel lblConnectionString;
    private ScLabel eConnectErrorLogServerLabel;
    private ScLabel queueNameLabel;
    private ScLabel scLabel1;
    private DevExpress.Utils.ImageCollection imageCollection1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private DevExpress.XtraEditors.LookUpEdit cmbGpVersion;
    private DevExpress.XtraEditors.TextEdit txtDynamicsDbName;
    private ScLabel scLabel2;
    private ScLabel scLabel3;
    private DevExpress.XtraEditors.TextEdit txtServer;
    private DevExpress.XtraEditors.ButtonEdit buttonEditCompanies;
    private DevExpress.XtraEditors.HyperLinkEdit txtWebService;
    private DevExpress.XtraEditors.SimpleButton buttonReregister;
    private DevExpress.XtraEditors.CheckEdit chkRequireProxy;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView dgvServiceSetups;
    private DevExpress.XtraEditors.SimpleButton btnEditServiceSetup;
    private DevExpress.XtraEditors.SimpleButton btnAddServiceSetup;
    private DevExpress.XtraEditors.SimpleButton btnRemoveServiceSetup;

    /// <summary>
    /// Disposes the designer components, then the base form.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and wires their events, including Load and FormClosing. The hidden error
    /// log server and queue name boxes are bound through mSGPSetupBindingSource, whose data source
    /// is set to the MsGpConnector type.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMsGpConnector));
      requiredFieldLabel2 = new ScLabel();
      requiredFieldLabel1 = new ScLabel();
      lblDefaultCompany = new ScLabel();
      lblConnectionString = new ScLabel();
      eConnectErrorLogServerLabel = new ScLabel();
      queueNameLabel = new ScLabel();
      scLabel1 = new ScLabel();
      eConnectErrorLogServerTextBox = new DevExpress.XtraEditors.TextEdit();
      mSGPSetupBindingSource = new System.Windows.Forms.BindingSource();
      queueNameTextBox = new DevExpress.XtraEditors.TextEdit();
      groupBox1 = new DevExpress.XtraEditors.GroupControl();
      tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      buttonEditCompanies = new DevExpress.XtraEditors.ButtonEdit();
      barManager1 = new DevExpress.XtraBars.BarManager();
      bar1 = new DevExpress.XtraBars.Bar();
      btnSave = new DevExpress.XtraBars.BarButtonItem();
      btnCancel = new DevExpress.XtraBars.BarButtonItem();
      barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      imageCollection1 = new DevExpress.Utils.ImageCollection();
      scLabel2 = new ScLabel();
      txtDynamicsDbName = new DevExpress.XtraEditors.TextEdit();
      txtPassword = new DevExpress.XtraEditors.TextEdit();
      txtUserName = new DevExpress.XtraEditors.TextEdit();
      chkUseCredentials = new DevExpress.XtraEditors.CheckEdit();
      txtServer = new DevExpress.XtraEditors.TextEdit();
      chkRequireProxy = new DevExpress.XtraEditors.CheckEdit();
      labelControl1 = new DevExpress.XtraEditors.LabelControl();
      txtDefaultCompany = new DevExpress.XtraEditors.TextEdit();
      groupControl1 = new DevExpress.XtraEditors.GroupControl();
      tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      labelControl9 = new DevExpress.XtraEditors.LabelControl();
      txtWebPass = new DevExpress.XtraEditors.TextEdit();
      txtWebUser = new DevExpress.XtraEditors.TextEdit();
      labelControl11 = new DevExpress.XtraEditors.LabelControl();
      labelControl10 = new DevExpress.XtraEditors.LabelControl();
      txtWebDomain = new DevExpress.XtraEditors.TextEdit();
      labelControl12 = new DevExpress.XtraEditors.LabelControl();
      txtWebService = new DevExpress.XtraEditors.HyperLinkEdit();
      cmbGpVersion = new DevExpress.XtraEditors.LookUpEdit();
      scLabel3 = new ScLabel();
      buttonReregister = new DevExpress.XtraEditors.SimpleButton();
      groupControl2 = new DevExpress.XtraEditors.GroupControl();
      tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      gridControl1 = new DevExpress.XtraGrid.GridControl();
      dgvServiceSetups = new DevExpress.XtraGrid.Views.Grid.GridView();
      btnEditServiceSetup = new DevExpress.XtraEditors.SimpleButton();
      btnAddServiceSetup = new DevExpress.XtraEditors.SimpleButton();
      btnRemoveServiceSetup = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(eConnectErrorLogServerTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(mSGPSetupBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(queueNameTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(groupBox1)).BeginInit();
      groupBox1.SuspendLayout();
      tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(buttonEditCompanies.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(imageCollection1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtDynamicsDbName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtUserName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(chkUseCredentials.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtServer.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(chkRequireProxy.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtDefaultCompany.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
      groupControl1.SuspendLayout();
      tableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(txtWebPass.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtWebUser.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtWebDomain.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtWebService.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(cmbGpVersion.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
      groupControl2.SuspendLayout();
      tableLayoutPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(dgvServiceSetups)).BeginInit();
      SuspendLayout();
      //
      // requiredFieldLabel2
      //
      requiredFieldLabel2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      requiredFieldLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      requiredFieldLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
      requiredFieldLabel2.Location = new System.Drawing.Point(3, 108);
      requiredFieldLabel2.Name = "requiredFieldLabel2";
      requiredFieldLabel2.Size = new System.Drawing.Size(153, 20);
      requiredFieldLabel2.TabIndex = 15;
      requiredFieldLabel2.Text = "Password";
      //
      // requiredFieldLabel1
      //
      requiredFieldLabel1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      requiredFieldLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      requiredFieldLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
      requiredFieldLabel1.Location = new System.Drawing.Point(3, 82);
      requiredFieldLabel1.Name = "requiredFieldLabel1";
      requiredFieldLabel1.Size = new System.Drawing.Size(153, 20);
      requiredFieldLabel1.TabIndex = 14;
      requiredFieldLabel1.Text = "SQL User";
      //
      // lblDefaultCompany
      //
      lblDefaultCompany.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblDefaultCompany.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      lblDefaultCompany.Dock = System.Windows.Forms.DockStyle.Fill;
      lblDefaultCompany.Location = new System.Drawing.Point(3, 134);
      lblDefaultCompany.Name = "lblDefaultCompany";
      lblDefaultCompany.Size = new System.Drawing.Size(153, 20);
      lblDefaultCompany.TabIndex = 9;
      lblDefaultCompany.Text = "Default Company";
      //
      // lblConnectionString
      //
      lblConnectionString.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblConnectionString.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      lblConnectionString.Dock = System.Windows.Forms.DockStyle.Fill;
      lblConnectionString.Location = new System.Drawing.Point(3, 3);
      lblConnectionString.Name = "lblConnectionString";
      lblConnectionString.Size = new System.Drawing.Size(153, 22);
      lblConnectionString.TabIndex = 7;
      lblConnectionString.Text = "Server";
      //
      // eConnectErrorLogServerLabel
      //
      eConnectErrorLogServerLabel.Location = new System.Drawing.Point(11, 670);
      eConnectErrorLogServerLabel.Name = "eConnectErrorLogServerLabel";
      eConnectErrorLogServerLabel.Size = new System.Drawing.Size(128, 13);
      eConnectErrorLogServerLabel.TabIndex = 1;
      eConnectErrorLogServerLabel.Text = "eConnect Error Log Server";
      eConnectErrorLogServerLabel.Visible = false;
      //
      // queueNameLabel
      //
      queueNameLabel.Location = new System.Drawing.Point(11, 696);
      queueNameLabel.Name = "queueNameLabel";
      queueNameLabel.Size = new System.Drawing.Size(62, 13);
      queueNameLabel.TabIndex = 3;
      queueNameLabel.Text = "Queue Name";
      queueNameLabel.Visible = false;
      //
      // scLabel1
      //
      scLabel1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      scLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      scLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
      scLabel1.Location = new System.Drawing.Point(3, 57);
      scLabel1.Name = "scLabel1";
      scLabel1.Size = new System.Drawing.Size(153, 19);
      scLabel1.TabIndex = 16;
      scLabel1.Text = "Use Credentials";
      //
      // eConnectErrorLogServerTextBox
      //
      eConnectErrorLogServerTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", mSGPSetupBindingSource, "eConnectErrorLogServer", true));
      eConnectErrorLogServerTextBox.Location = new System.Drawing.Point(170, 667);
      eConnectErrorLogServerTextBox.Name = "eConnectErrorLogServerTextBox";
      eConnectErrorLogServerTextBox.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
      eConnectErrorLogServerTextBox.Properties.Appearance.Options.UseBackColor = true;
      eConnectErrorLogServerTextBox.Size = new System.Drawing.Size(302, 20);
      eConnectErrorLogServerTextBox.TabIndex = 2;
      eConnectErrorLogServerTextBox.Visible = false;
      //
      // mSGPSetupBindingSource
      //
      mSGPSetupBindingSource.DataSource = typeof(MsGpConnector);
      //
      // queueNameTextBox
      //
      queueNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", mSGPSetupBindingSource, "QueueName", true));
      queueNameTextBox.Location = new System.Drawing.Point(170, 693);
      queueNameTextBox.Name = "queueNameTextBox";
      queueNameTextBox.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
      queueNameTextBox.Properties.Appearance.Options.UseBackColor = true;
      queueNameTextBox.Size = new System.Drawing.Size(302, 20);
      queueNameTextBox.TabIndex = 4;
      queueNameTextBox.Visible = false;
      //
      // groupBox1
      //
      groupBox1.Controls.Add(tableLayoutPanel1);
      groupBox1.Controls.Add(txtDefaultCompany);
      groupBox1.Location = new System.Drawing.Point(4, 70);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new System.Drawing.Size(480, 211);
      groupBox1.TabIndex = 9;
      groupBox1.Text = "Settings";
      //
      // tableLayoutPanel1
      //
      tableLayoutPanel1.ColumnCount = 3;
      tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanel1.Controls.Add(buttonEditCompanies, 1, 6);
      tableLayoutPanel1.Controls.Add(scLabel2, 0, 1);
      tableLayoutPanel1.Controls.Add(txtDynamicsDbName, 1, 1);
      tableLayoutPanel1.Controls.Add(lblDefaultCompany, 0, 6);
      tableLayoutPanel1.Controls.Add(lblConnectionString, 0, 0);
      tableLayoutPanel1.Controls.Add(requiredFieldLabel2, 0, 4);
      tableLayoutPanel1.Controls.Add(requiredFieldLabel1, 0, 3);
      tableLayoutPanel1.Controls.Add(scLabel1, 0, 2);
      tableLayoutPanel1.Controls.Add(txtPassword, 1, 4);
      tableLayoutPanel1.Controls.Add(txtUserName, 1, 3);
      tableLayoutPanel1.Controls.Add(chkUseCredentials, 1, 2);
      tableLayoutPanel1.Controls.Add(txtServer, 1, 0);
      tableLayoutPanel1.Controls.Add(chkRequireProxy, 1, 7);
      tableLayoutPanel1.Controls.Add(labelControl1, 0, 7);
      tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanel1.Location = new System.Drawing.Point(2, 21);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 9;
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel1.Size = new System.Drawing.Size(476, 188);
      tableLayoutPanel1.TabIndex = 16;
      //
      // buttonEditCompanies
      //
      buttonEditCompanies.Location = new System.Drawing.Point(162, 134);
      buttonEditCompanies.MenuManager = barManager1;
      buttonEditCompanies.Name = "buttonEditCompanies";
      buttonEditCompanies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
      buttonEditCompanies.Properties.ReadOnly = true;
      buttonEditCompanies.Size = new System.Drawing.Size(311, 20);
      buttonEditCompanies.TabIndex = 23;
      buttonEditCompanies.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(buttonEditCompanies_ButtonClick);
      buttonEditCompanies.EditValueChanged += new System.EventHandler(buttonEditCompanies_EditValueChanged);
      //
      // barManager1
      //
      barManager1.AllowCustomization = false;
      barManager1.AllowShowToolbarsPopup = false;
      barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
        bar1});
      barManager1.DockControls.Add(barDockControlTop);
      barManager1.DockControls.Add(barDockControlBottom);
      barManager1.DockControls.Add(barDockControlLeft);
      barManager1.DockControls.Add(barDockControlRight);
      barManager1.Form = this;
      barManager1.Images = imageCollection1;
      barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
        btnSave,
        btnCancel});
      barManager1.MaxItemId = 3;
      //
      // bar1
      //
      bar1.BarName = "Tools";
      bar1.DockCol = 0;
      bar1.DockRow = 0;
      bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(btnSave),
        new DevExpress.XtraBars.LinkPersistInfo(btnCancel, true)});
      bar1.OptionsBar.AllowQuickCustomization = false;
      bar1.OptionsBar.DrawDragBorder = false;
      bar1.OptionsBar.RotateWhenVertical = false;
      bar1.OptionsBar.UseWholeRow = true;
      bar1.Text = "Tools";
      //
      // btnSave
      //
      btnSave.Caption = "Save";
      btnSave.Id = 0;
      btnSave.ImageIndex = 1;
      btnSave.Name = "btnSave";
      btnSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnSave_ItemClick);
      //
      // btnCancel
      //
      btnCancel.Caption = "Cancel";
      btnCancel.Id = 2;
      btnCancel.ImageIndex = 2;
      btnCancel.Name = "btnCancel";
      btnCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnCancel_ItemClick);
      //
      // barDockControlTop
      //
      barDockControlTop.CausesValidation = false;
      barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      barDockControlTop.Location = new System.Drawing.Point(0, 0);
      barDockControlTop.Size = new System.Drawing.Size(488, 31);
      //
      // barDockControlBottom
      //
      barDockControlBottom.CausesValidation = false;
      barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      barDockControlBottom.Location = new System.Drawing.Point(0, 649);
      barDockControlBottom.Size = new System.Drawing.Size(488, 0);
      //
      // barDockControlLeft
      //
      barDockControlLeft.CausesValidation = false;
      barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      barDockControlLeft.Location = new System.Drawing.Point(0, 31);
      barDockControlLeft.Size = new System.Drawing.Size(0, 618);
      //
      // barDockControlRight
      //
      barDockControlRight.CausesValidation = false;
      barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      barDockControlRight.Location = new System.Drawing.Point(488, 31);
      barDockControlRight.Size = new System.Drawing.Size(0, 618);
      //
      // imageCollection1
      //
      imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
      imageCollection1.Images.SetKeyName(0, "16_l_remove.gif");
      imageCollection1.Images.SetKeyName(1, "16_save.gif");
      imageCollection1.Images.SetKeyName(2, "clear1.gif");
      //
      // scLabel2
      //
      scLabel2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      scLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      scLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
      scLabel2.Location = new System.Drawing.Point(3, 31);
      scLabel2.Name = "scLabel2";
      scLabel2.Size = new System.Drawing.Size(153, 20);
      scLabel2.TabIndex = 22;
      scLabel2.Text = "Dynamics DB Name";
      //
      // txtDynamicsDbName
      //
      tableLayoutPanel1.SetColumnSpan(txtDynamicsDbName, 2);
      txtDynamicsDbName.Dock = System.Windows.Forms.DockStyle.Fill;
      txtDynamicsDbName.Location = new System.Drawing.Point(162, 31);
      txtDynamicsDbName.MenuManager = barManager1;
      txtDynamicsDbName.Name = "txtDynamicsDbName";
      txtDynamicsDbName.Size = new System.Drawing.Size(311, 20);
      txtDynamicsDbName.TabIndex = 1;
      txtDynamicsDbName.EditValueChanged += new System.EventHandler(txtDynamicsDbName_EditValueChanged);
      txtDynamicsDbName.Leave += new System.EventHandler(txtDynamicsDbName_Leave);
      //
      // txtPassword
      //
      tableLayoutPanel1.SetColumnSpan(txtPassword, 2);
      txtPassword.Dock = System.Windows.Forms.DockStyle.Fill;
      txtPassword.Location = new System.Drawing.Point(162, 108);
      txtPassword.Name = "txtPassword";
      txtPassword.Properties.UseSystemPasswordChar = true;
      txtPassword.Size = new System.Drawing.Size(311, 20);
      txtPassword.TabIndex = 4;
      txtPassword.Leave += new System.EventHandler(txtPassword_Leave);
      //
      // txtUserName
      //
      tableLayoutPanel1.SetColumnSpan(txtUserName, 2);
      txtUserName.Dock = System.Windows.Forms.DockStyle.Fill;
      txtUserName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      txtUserName.Location = new System.Drawing.Point(162, 82);
      txtUserName.Name = "txtUserName";
      txtUserName.Size = new System.Drawing.Size(311, 20);
      txtUserName.TabIndex = 3;
      txtUserName.Leave += new System.EventHandler(txtUserName_Leave);
      //
      // chkUseCredentials
      //
      chkUseCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
      chkUseCredentials.Location = new System.Drawing.Point(162, 57);
      chkUseCredentials.Name = "chkUseCredentials";
      chkUseCredentials.Properties.Caption = "";
      chkUseCredentials.Size = new System.Drawing.Size(311, 19);
      chkUseCredentials.TabIndex = 2;
      chkUseCredentials.CheckedChanged += new System.EventHandler(chkUseCredentials_CheckedChanged);
      //
      // txtServer
      //
      tableLayoutPanel1.SetColumnSpan(txtServer, 2);
      txtServer.Location = new System.Drawing.Point(162, 3);
      txtServer.MenuManager = barManager1;
      txtServer.Name = "txtServer";
      txtServer.Size = new System.Drawing.Size(311, 20);
      txtServer.TabIndex = 0;
      txtServer.Leave += new System.EventHandler(txtServer_Leave);
      //
      // chkRequireProxy
      //
      chkRequireProxy.Location = new System.Drawing.Point(162, 160);
      chkRequireProxy.MenuManager = barManager1;
      chkRequireProxy.Name = "chkRequireProxy";
      chkRequireProxy.Properties.Caption = "";
      chkRequireProxy.Size = new System.Drawing.Size(75, 19);
      chkRequireProxy.TabIndex = 24;
      chkRequireProxy.CheckedChanged += new System.EventHandler(chkRequireProxy_CheckedChanged);
      //
      // labelControl1
      //
      labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      labelControl1.Location = new System.Drawing.Point(3, 160);
      labelControl1.Name = "labelControl1";
      labelControl1.Size = new System.Drawing.Size(153, 19);
      labelControl1.TabIndex = 25;
      labelControl1.Text = "Ignore Service Proxy";
      //
      // txtDefaultCompany
      //
      txtDefaultCompany.Location = new System.Drawing.Point(183, 116);
      txtDefaultCompany.Name = "txtDefaultCompany";
      txtDefaultCompany.Size = new System.Drawing.Size(170, 20);
      txtDefaultCompany.TabIndex = 10;
      txtDefaultCompany.Visible = false;
      //
      // groupControl1
      //
      groupControl1.Controls.Add(tableLayoutPanel2);
      groupControl1.Location = new System.Drawing.Point(4, 285);
      groupControl1.Name = "groupControl1";
      groupControl1.Size = new System.Drawing.Size(480, 130);
      groupControl1.TabIndex = 11;
      groupControl1.Text = "Real time and SmartList web service";
      //
      // tableLayoutPanel2
      //
      tableLayoutPanel2.ColumnCount = 4;
      tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanel2.Controls.Add(labelControl9, 0, 0);
      tableLayoutPanel2.Controls.Add(txtWebPass, 1, 3);
      tableLayoutPanel2.Controls.Add(txtWebUser, 1, 2);
      tableLayoutPanel2.Controls.Add(labelControl11, 0, 3);
      tableLayoutPanel2.Controls.Add(labelControl10, 0, 1);
      tableLayoutPanel2.Controls.Add(txtWebDomain, 1, 1);
      tableLayoutPanel2.Controls.Add(labelControl12, 0, 2);
      tableLayoutPanel2.Controls.Add(txtWebService, 1, 0);
      tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanel2.Location = new System.Drawing.Point(2, 21);
      tableLayoutPanel2.Name = "tableLayoutPanel2";
      tableLayoutPanel2.RowCount = 4;
      tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanel2.Size = new System.Drawing.Size(476, 107);
      tableLayoutPanel2.TabIndex = 16;
      //
      // labelControl9
      //
      labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      labelControl9.Dock = System.Windows.Forms.DockStyle.Fill;
      labelControl9.Location = new System.Drawing.Point(3, 3);
      labelControl9.Name = "labelControl9";
      labelControl9.Size = new System.Drawing.Size(153, 20);
      labelControl9.TabIndex = 16;
      labelControl9.Text = "Web Service Url";
      //
      // txtWebPass
      //
      txtWebPass.Dock = System.Windows.Forms.DockStyle.Fill;
      txtWebPass.Location = new System.Drawing.Point(162, 81);
      txtWebPass.Name = "txtWebPass";
      txtWebPass.Properties.PasswordChar = '*';
      txtWebPass.Size = new System.Drawing.Size(174, 20);
      txtWebPass.TabIndex = 3;
      txtWebPass.EditValueChanged += new System.EventHandler(txtWebPass_EditValueChanged);
      //
      // txtWebUser
      //
      txtWebUser.Dock = System.Windows.Forms.DockStyle.Fill;
      txtWebUser.Location = new System.Drawing.Point(162, 55);
      txtWebUser.Name = "txtWebUser";
      txtWebUser.Size = new System.Drawing.Size(174, 20);
      txtWebUser.TabIndex = 2;
      txtWebUser.EditValueChanged += new System.EventHandler(txtWebUser_EditValueChanged);
      //
      // labelControl11
      //
      labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      labelControl11.Dock = System.Windows.Forms.DockStyle.Fill;
      labelControl11.Location = new System.Drawing.Point(3, 81);
      labelControl11.Name = "labelControl11";
      labelControl11.Size = new System.Drawing.Size(153, 23);
      labelControl11.TabIndex = 20;
      labelControl11.Text = "Password";
      //
      // labelControl10
      //
      labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      labelControl10.Dock = System.Windows.Forms.DockStyle.Fill;
      labelControl10.Location = new System.Drawing.Point(3, 29);
      labelControl10.Name = "labelControl10";
      labelControl10.Size = new System.Drawing.Size(153, 20);
      labelControl10.TabIndex = 22;
      labelControl10.Text = "Domain";
      //
      // txtWebDomain
      //
      txtWebDomain.Dock = System.Windows.Forms.DockStyle.Fill;
      txtWebDomain.Location = new System.Drawing.Point(162, 29);
      txtWebDomain.Name = "txtWebDomain";
      txtWebDomain.Size = new System.Drawing.Size(174, 20);
      txtWebDomain.TabIndex = 1;
      txtWebDomain.EditValueChanged += new System.EventHandler(txtWebDomain_EditValueChanged);
      //
      // labelControl12
      //
      labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      labelControl12.Dock = System.Windows.Forms.DockStyle.Fill;
      labelControl12.Location = new System.Drawing.Point(3, 55);
      labelControl12.Name = "labelControl12";
      labelControl12.Size = new System.Drawing.Size(153, 20);
      labelControl12.TabIndex = 18;
      labelControl12.Text = "Username";
      //
      // txtWebService
      //
      tableLayoutPanel2.SetColumnSpan(txtWebService, 3);
      txtWebService.Dock = System.Windows.Forms.DockStyle.Fill;
      txtWebService.EditValue = "";
      txtWebService.Location = new System.Drawing.Point(162, 3);
      txtWebService.MenuManager = barManager1;
      txtWebService.Name = "txtWebService";
      txtWebService.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      txtWebService.Size = new System.Drawing.Size(311, 20);
      txtWebService.TabIndex = 23;
      txtWebService.EditValueChanged += new System.EventHandler(txtWebService_EditValueChanged);
      txtWebService.TextChanged += new System.EventHandler(txtWebService_TextChanged);
      txtWebService.Leave += new System.EventHandler(txtWebService_Leave);
      //
      // cmbGpVersion
      //
      cmbGpVersion.Location = new System.Drawing.Point(168, 37);
      cmbGpVersion.MenuManager = barManager1;
      cmbGpVersion.Name = "cmbGpVersion";
      cmbGpVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      cmbGpVersion.Properties.DropDownRows = 5;
      cmbGpVersion.Properties.NullText = "";
      cmbGpVersion.Size = new System.Drawing.Size(162, 20);
      cmbGpVersion.TabIndex = 1;
      cmbGpVersion.EditValueChanged += new System.EventHandler(cmbGpVersion_EditValueChanged);
      //
      // scLabel3
      //
      scLabel3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      scLabel3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      scLabel3.Location = new System.Drawing.Point(9, 37);
      scLabel3.Name = "scLabel3";
      scLabel3.Size = new System.Drawing.Size(153, 20);
      scLabel3.TabIndex = 23;
      scLabel3.Text = "GP Version";
      //
      // buttonReregister
      //
      buttonReregister.Location = new System.Drawing.Point(379, 36);
      buttonReregister.Name = "buttonReregister";
      buttonReregister.Size = new System.Drawing.Size(100, 23);
      buttonReregister.TabIndex = 28;
      buttonReregister.Text = "Re-Register Maps";
      buttonReregister.Click += new System.EventHandler(buttonReregister_Click);
      //
      // groupControl2
      //
      groupControl2.Controls.Add(tableLayoutPanel3);
      groupControl2.Location = new System.Drawing.Point(4, 422);
      groupControl2.Name = "groupControl2";
      groupControl2.Size = new System.Drawing.Size(480, 215);
      groupControl2.TabIndex = 33;
      groupControl2.Text = "Service Architecture";
      //
      // tableLayoutPanel3
      //
      tableLayoutPanel3.ColumnCount = 4;
      tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
      tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
      tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
      tableLayoutPanel3.Controls.Add(gridControl1, 0, 0);
      tableLayoutPanel3.Controls.Add(btnEditServiceSetup, 2, 1);
      tableLayoutPanel3.Controls.Add(btnAddServiceSetup, 1, 1);
      tableLayoutPanel3.Controls.Add(btnRemoveServiceSetup, 3, 1);
      tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanel3.Location = new System.Drawing.Point(2, 21);
      tableLayoutPanel3.Name = "tableLayoutPanel3";
      tableLayoutPanel3.RowCount = 2;
      tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanel3.Size = new System.Drawing.Size(476, 192);
      tableLayoutPanel3.TabIndex = 0;
      //
      // gridControl1
      //
      tableLayoutPanel3.SetColumnSpan(gridControl1, 4);
      gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      gridControl1.Location = new System.Drawing.Point(3, 3);
      gridControl1.MainView = dgvServiceSetups;
      gridControl1.Name = "gridControl1";
      gridControl1.Size = new System.Drawing.Size(470, 157);
      gridControl1.TabIndex = 3;
      gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        dgvServiceSetups});
      //
      // dgvServiceSetups
      //
      dgvServiceSetups.GridControl = gridControl1;
      dgvServiceSetups.Name = "dgvServiceSetups";
      dgvServiceSetups.OptionsCustomization.AllowColumnMoving = false;
      dgvServiceSetups.OptionsCustomization.AllowFilter = false;
      dgvServiceSetups.OptionsCustomization.AllowGroup = false;
      dgvServiceSetups.OptionsCustomization.AllowQuickHideColumns = false;
      dgvServiceSetups.OptionsSelection.MultiSelect = true;
      dgvServiceSetups.OptionsView.EnableAppearanceEvenRow = true;
      dgvServiceSetups.OptionsView.ShowGroupPanel = false;
      dgvServiceSetups.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(dgvServiceSetups_FocusedRowChanged);
      dgvServiceSetups.MouseDown += new System.Windows.Forms.MouseEventHandler(dgvServiceSetups_MouseDown);
      //
      // btnEditServiceSetup
      //
      btnEditServiceSetup.Location = new System.Drawing.Point(329, 166);
      btnEditServiceSetup.Name = "btnEditServiceSetup";
      btnEditServiceSetup.Size = new System.Drawing.Size(69, 23);
      btnEditServiceSetup.TabIndex = 4;
      btnEditServiceSetup.Text = "Edit";
      btnEditServiceSetup.Click += new System.EventHandler(btnEditServiceSetup_Click);
      //
      // btnAddServiceSetup
      //
      btnAddServiceSetup.Location = new System.Drawing.Point(254, 166);
      btnAddServiceSetup.Name = "btnAddServiceSetup";
      btnAddServiceSetup.Size = new System.Drawing.Size(69, 23);
      btnAddServiceSetup.TabIndex = 5;
      btnAddServiceSetup.Text = "Add";
      btnAddServiceSetup.Click += new System.EventHandler(btnAddServiceSetup_Click);
      //
      // btnRemoveServiceSetup
      //
      btnRemoveServiceSetup.Location = new System.Drawing.Point(404, 166);
      btnRemoveServiceSetup.Name = "btnRemoveServiceSetup";
      btnRemoveServiceSetup.Size = new System.Drawing.Size(69, 23);
      btnRemoveServiceSetup.TabIndex = 6;
      btnRemoveServiceSetup.Text = "Remove";
      btnRemoveServiceSetup.Click += new System.EventHandler(btnRemoveServiceSetup_Click);
      //
      // FormMsGpConnector
      //
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(488, 649);
      Controls.Add(groupControl2);
      Controls.Add(buttonReregister);
      Controls.Add(scLabel3);
      Controls.Add(cmbGpVersion);
      Controls.Add(groupControl1);
      Controls.Add(groupBox1);
      Controls.Add(eConnectErrorLogServerTextBox);
      Controls.Add(eConnectErrorLogServerLabel);
      Controls.Add(queueNameLabel);
      Controls.Add(queueNameTextBox);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      HelpContextKey = 500026;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "FormMsGpConnector";
      Text = "MS GP Connector Setup";
      FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormMsGpConnector_FormClosing);
      Load += new System.EventHandler(FormMSGPSetup_Load);
      ((System.ComponentModel.ISupportInitialize)(eConnectErrorLogServerTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(mSGPSetupBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(queueNameTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(groupBox1)).EndInit();
      groupBox1.ResumeLayout(false);
      tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(buttonEditCompanies.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(imageCollection1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtDynamicsDbName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtUserName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(chkUseCredentials.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtServer.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(chkRequireProxy.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtDefaultCompany.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
      groupControl1.ResumeLayout(false);
      tableLayoutPanel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(txtWebPass.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtWebUser.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtWebDomain.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtWebService.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(cmbGpVersion.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
      groupControl2.ResumeLayout(false);
      tableLayoutPanel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(dgvServiceSetups)).EndInit();
      ResumeLayout(false);
    }

    #endregion Designer
  }
}
