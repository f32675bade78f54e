/*
 * Edits a WebDestinationDataSource. The user picks a web service from the WsService table through
 * a lookup dialog that fills the destination name and method return type, and ticks whether the
 * map runs on destination success or failure. Each change is written straight to the data source
 * and marks its Map dirty, except while the form is loading. DisplayExisting shows a previously
 * chosen destination, reading its return type back from WsService.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors.Controls;

namespace lanleRa.PelroTec.Connectors.WebService
{
  public partial class FormWebDestinationDataSource : PelroTecXtraForm
  {
    #region private
    WebDestinationDataSource _dataSource;
    /// <summary>
    /// Set while DisplayExisting fills the check boxes, so their handlers skip writing back values
    /// they just read.
    /// </summary>
    bool _display;
    /// <summary>
    /// Set during Load, so control events fired by filling the form do not mark the map dirty.
    /// </summary>
    bool _isLoading;
    #endregion

    public FormWebDestinationDataSource(WebDestinationDataSource dataSource, bool createNew)
    {
      InitializeComponent();
      _dataSource = dataSource;
    }

    private void FormWebServiceQueryDataSource_Load(object sender, EventArgs e)
    {

      this._isLoading = true;

      this.DisplayExisting();

      this._isLoading = false;
    }

    private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      List<ReturnToTextBoxOption> returnList = new List<ReturnToTextBoxOption>();
      // Ties each text box to a column position of the select below: 0 for the name and 1 for the
      // return type.
      returnList.Add(new ReturnToTextBoxOption(txtDestinationName, 0));
      returnList.Add(new ReturnToTextBoxOption(txtReturnType, 1));

      List<ColumnOption> returnColumns = new List<ColumnOption>();
      returnColumns.Add(new ColumnOption("WebServiceName", "Web Service Name", true));
      returnColumns.Add(new ColumnOption("MethodReturnType", "Method Return Type", true));



      FormLookup lookupForm = new FormLookup(new DataTableLookupOption(EntityBase.ReturnSQLResults("Select WebServiceName, MethodReturnType from WsService order by WebServiceName"),
          "Web Service Destination Lookup", "Web Service Destinations", returnList, returnColumns));

      RoutineHelper.CentreWindowsForm(lookupForm, this);
      lookupForm.ShowDialog();
      lookupForm.Dispose();
    }

    private void txtDestinationName_EditValueChanged(object sender, EventArgs e)
    {
      // An empty name is ignored, so a cleared box never blanks the stored destination.
      if (string.IsNullOrEmpty(txtDestinationName.Text))
      {
        return;
      }

      if (_dataSource.WebDestinationName != txtDestinationName.Text)
      {
        if (!_isLoading) _dataSource.Map.IsDirty = true;

        _dataSource.WebDestinationName = txtDestinationName.Text;
      }
    }


    private void chkOnsuccess_CheckedChanged(object sender, EventArgs e)
    {
      if (_display == true) return;

      if (_dataSource.OnSuccess != chkOnsuccess.Checked)
      {
        _dataSource.OnSuccess = chkOnsuccess.Checked;
        if (!_isLoading) _dataSource.Map.IsDirty = true;
      }
    }

    private void chkOnFail_CheckedChanged(object sender, EventArgs e)
    {
      if (_display == true) return;

      if (_dataSource.OnFail != chkOnFail.Checked)
      {
        _dataSource.OnFail = chkOnFail.Checked;
        if (!_isLoading) _dataSource.Map.IsDirty = true;
      }

    }

    private void DisplayExisting()
    {
      if (!string.IsNullOrEmpty(_dataSource.WebDestinationName))
      {
        _display = true;
        txtDestinationName.Text = _dataSource.WebDestinationName;
        var returnType = EntityBase.ReturnSQLResults(
          string.Format("Select MethodReturnType from WsService where WebServiceName = '{0}'", _dataSource.WebDestinationName.Replace("'", "''")));
        // A service renamed or deleted since leaves no row, and the return type is shown empty.
        txtReturnType.Text = returnType.Count > 0 ? returnType[0].ToString() : string.Empty;
        chkOnFail.Checked = _dataSource.OnFail;
        chkOnsuccess.Checked = _dataSource.OnSuccess;
        _display = false;
      }


    }

    private void txtReturnType_EditValueChanged(object sender, EventArgs e)
    {
      // Nothing is stored here; a changed return type only marks the map dirty outside loading.
      if (!_isLoading) _dataSource.Map.IsDirty = true;
    }

  }
}
