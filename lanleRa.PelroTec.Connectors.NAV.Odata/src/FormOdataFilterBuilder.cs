/*
 * Lets a user compose a filter expression in the meScript editor for one entity of the connector's
 * data source, and shows the request address that expression produces. The constructor stores the
 * data source, entity and starting filter. Load then runs InitializeUi under the _isSetup guard to
 * bind the operator, variable and field lists and to set the checkboxes. Fields, operators and
 * variables reach the editor by drag and drop, double click or the operator buttons, and every
 * text change rebuilds meUrl from Url and the script. PreviewData substitutes variable values into
 * a copy of the script, calls the service and shows the returned rows, while Cancel restores the
 * starting filter before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public partial class FormOdataFilterBuilder : PelroTecXtraForm
    {
        #region Private Variables

        /// <summary>
        /// _filter seeds the editor on load; _oldFilter holds the same starting value so Cancel can
        /// put it back after edits.
        /// </summary>
        private readonly string _filter;
        private readonly string _oldFilter;
        private readonly bool   _useKey;
        private readonly bool   _includeRelationship;
        /// <summary>
        /// True only while InitializeUi runs, so that setting chkUseKey from _useKey does not fire
        /// the key template logic and overwrite the loaded filter.
        /// </summary>
        private bool            _isSetup;
        
        private IList<FilterOperator>    _allOperators;
        private IList<FilterFunction>   _allFunctions;
        /// <summary>
        /// Set from the constructor argument, then replaced in InitializeUi by the setup's variable
        /// list, which is the list the selection panel shows.
        /// </summary>
        private IList<GlobalVariable>    _allGlobalVariables;

        private EdmxEntity                  _entity;
        private HttpWebHelper               _webhelper;
        private MsNavOdataDatasource        _dataSource;
        private MsNavOdataDatasourceService _service;
      
        /// <summary>
        /// Caret position saved when meScript loses focus; it starts at 0, so inserts go at the
        /// start of the text until the editor has been left once.
        /// </summary>
        private int                         _textPosition;

        #endregion

        #region Public Properties

        /// <summary>
        /// Base request address made of the service URL, the company segment and the entity name,
        /// adding a slash only when the service URL lacks one. For example a ServiceUrl of "svc"
        /// and one of "svc/" both give "svc/Company('C')/Customer" for company C and entity
        /// Customer.
        /// </summary>
        private string Url
        {
            get
            {
                if (!_dataSource.MsNavConnector.ServiceUrl.EndsWith("/"))
                {
                    return String.Format("{0}/Company('{1}')/{2}", _dataSource.MsNavConnector.ServiceUrl,
                                _dataSource.Company, _entity.Name);
                }

                return String.Format("{0}Company('{1}')/{2}", _dataSource.MsNavConnector.ServiceUrl,
                            _dataSource.Company, _entity.Name);
            }
        }

        /// <summary>
        /// These read the controls live, so they reflect whatever the editor and checkboxes hold at
        /// the moment of reading, including the restored text after Cancel.
        /// </summary>
        public string FilterString
        {
            get { return meScript.Text; }
        }

        public bool UseKey
        {
            get { return chkUseKey.Checked; }
        }

        public bool IncludeRelationship
        {
            get { return chkIncludeRelationship.Checked; }
        }

        #endregion

        #region Constructor

        public FormOdataFilterBuilder(MsNavOdataDatasource datasource, EdmxEntity entity, MsNavOdataDatasourceService service, bool useKey, bool includeRelationship, IList<GlobalVariable> globalVariables)
        {
            InitializeComponent();
            
            _dataSource = datasource;
            _entity     = entity;
            _service    = service;
            _filter     = service.Filter;
            _oldFilter  = service.Filter;
            _useKey     = useKey;

            _includeRelationship = includeRelationship;

            _allGlobalVariables = globalVariables;
        } 

        #endregion

        #region Private events
               
        /// <summary>
        /// _isSetup must be set before and cleared after InitializeUi; if it stayed true, later
        /// clicks on the key checkbox would do nothing.
        /// </summary>
        private void FormOdataFilterBuilder_Load(object sender, EventArgs e)
        {
            _isSetup = true;

            InitializeUi();

            _isSetup = false;
        }
        
        private void FormOdataFilterBuilder_FormClosing(object sender, FormClosingEventArgs e)
        {
           
        }
               
        private void btnOk_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }
        
        private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Puts back the text from before editing so FilterString reports the unchanged filter;
            // Ok closes without touching the text.
            chkUseKey.Checked               = _useKey;
            chkIncludeRelationship.Checked  = _includeRelationship;
            meScript.Text   = _oldFilter;
            Close();
        }
        
        private void btnClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            meScript.Text = string.Empty;
        }
        
        private void btnPreview_ItemClick(object sender, ItemClickEventArgs e)
        {
            PreviewData();
        }
               
        /// <summary>
        /// Rebinds tlSelection to the list named by the selected item. The three checks are
        /// independent and compare the item text exactly, so a value matching none leaves the list
        /// empty after the reset. Global variables bind Name to both columns.
        /// </summary>
        private void lbMain_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lbMain.SelectionMode == SelectionMode.None)
            {
                return;
            }
            
            // Reset first, so each selection starts from an empty list and an empty description.
            tlSelection.Nodes.Clear();
            tlSelection.DataSource = null;
            meDescription.Text = string.Empty;

            if (lbMain.SelectedValue.ToString() == @"Operators")
            {
                tlSelection.DataSource = _allOperators;
                tlSelection.Columns[0].FieldName = "DisplayName";
                tlSelection.Columns[1].FieldName = "Value";
            }

            if (lbMain.SelectedValue.ToString() == @"Functions")
            {
                tlSelection.DataSource = _allFunctions;
                tlSelection.Columns[0].FieldName = "DisplayName";
                tlSelection.Columns[1].FieldName = "Value";
            }

            if (lbMain.SelectedValue.ToString() == @"Global Variables")
            {
                tlSelection.DataSource = _allGlobalVariables;
                tlSelection.Columns[0].FieldName = "Name";
                tlSelection.Columns[1].FieldName = "Name";
            }
        }
        
        /// <summary>
        /// In key mode the filter is a fixed key template, so dragging operators or variables is
        /// disabled. The node itself is the drag payload, and txtSyntax_DragDrop reads it back as a
        /// TreeListNode to find the bound record.
        /// </summary>
        private void tlSelection_MouseDown(object sender, MouseEventArgs e)
        {
            if (chkUseKey.Checked)
            {
                return;
            }

            var hitInfo = tlSelection.CalcHitInfo(e.Location);

            if (hitInfo != null)
            {
                var node = hitInfo.Node;

                if (node == null)
                {
                    return;
                }

                meDescription.Text = string.Empty;
                tlSelection.DoDragDrop(node, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        /// <summary>
        /// A double click inserts the field name plus a space at the saved caret. A single click
        /// starts a drag carrying the name as plain text, which txtSyntax_DragDrop handles in its
        /// non-node branch.
        /// </summary>
        private void tlColumns_MouseDown(object sender, MouseEventArgs e)
        {

            var hitInfo = tlColumns.CalcHitInfo(e.Location);
            var node    = hitInfo.Node;

            if (node == null)
            {
                return;
            }

            if (e.Clicks > 1)
            {
                AddValueToEnd(node.GetValue(tlColumnsCol1) + " ");
            }
            else
            {
                tlColumns.DoDragDrop(node.GetValue(tlColumnsCol1).ToString(), DragDropEffects.Copy | DragDropEffects.Move);
            }
        }
        
        /// <summary>
        /// Switching mode replaces the whole script: checking builds a key template and unchecking
        /// clears it. Include relationships is always reset and is enabled only in key mode. For
        /// keys No (a string) and Line (not a string) the template is "(No='', Line=)".
        /// </summary>
        private void chkUseKey_CheckedChanged(object sender, EventArgs e)
        {
            if (_isSetup)
            {
                return;
            }

            chkIncludeRelationship.Checked  = false;
            chkIncludeRelationship.Enabled  = chkUseKey.Checked;

            if (chkUseKey.Checked)
            {
                string strKeys = string.Empty;

                foreach (EdmxField key in _entity.Fields.Where(x => x.FieldType == "Key"))
                {
                    // The separator goes before every key except the first.
                    if (!string.IsNullOrEmpty(strKeys))
                    {
                        strKeys += ", ";
                    }

                    strKeys = GetFieldScript(strKeys, key);
                }

                meScript.Text = @"(" + strKeys + ")";
            }
            else
            {
                meScript.Text = string.Empty;
            }

            EnableDisableFields();
        } 

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Order matters here. Setting meScript.Text raises TextChanged, which fills meUrl through
        /// Url, so _dataSource and _entity must already be set by the constructor. Selecting index
        /// 0 raises lbMain_SelectedValueChanged, so the lists must be loaded before that line.
        /// </summary>
        private void InitializeUi()
        {
            meScript.Text           = _filter;

            _allOperators           = FilterOperator.GetAllOperators();
            _allFunctions           = FilterFunction.GetAllFunctions();
            _allGlobalVariables     = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables();

            lbMain.SelectedIndex    = 0;

            // Key fields are left out of the column list; they are reached only through the key
            // template.
            tlColumns.DataSource            = _entity.Fields.Where(x => x.FieldType != "Key").OrderBy(x => x.Name).ToList();
            tlColumns.Columns[0].FieldName  = "Name";
            tlColumns.Columns[1].FieldName  = "FieldType";

            chkUseKey.Checked               = _useKey;
            chkIncludeRelationship.Enabled  = chkUseKey.Checked;
            chkIncludeRelationship.Checked  = _includeRelationship;

            txtSyntax_TextChanged(meScript, EventArgs.Empty);
        }
        
        /// <summary>
        /// Works on a copy of the script and leaves the editor text untouched. Variable names are
        /// replaced by their values, the result is URL encoded and appended to a company/entity
        /// path, and the service is called with GET. The JSON "value" array is then loaded into a
        /// table shaped from the connector's entity. On failure it shows the error and opens no
        /// preview.
        /// </summary>
        private void PreviewData()
        {
            DataTable dt = NavEdmxHelper.BuildEmptyTable(_dataSource.MsNavConnector.Entities.First(x => x.Name == _entity.Name));

            string url  = string.Format("Company('{0}')/{1}", _dataSource.Company, _entity.Name);
            string script = meScript.Text;

            // Map runtime variables are replaced first, then setup variables, so a name present in
            // both gets the runtime value. Single quotes in values are doubled to stay inside an
            // OData string literal, so O'Neil becomes O''Neil.
            foreach (GlobalVariable variable in _dataSource.Map.RuntimeVariables)
            {
                if (script.Contains(variable.Name))
                {
                    script = script.Replace(variable.Name, variable.Value.Replace("'", "''"));
                }
            }

            foreach (GlobalVariable setupVariable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                if (ScSystemHelper.IsValueInScript(setupVariable.Name, script))
                {
                    script = script.Replace(setupVariable.Name, setupVariable.Value.Replace("'", "''"));
                }
            }

            if (!meScript.Text.Contains("?$"))
            {
                script = HttpUtility.UrlEncode(script);
            }

            // These branches test the unsubstituted editor text. An empty filter fetches just five
            // records. Key mode, and text that already holds query options, append the script
            // directly; anything else becomes a $filter option.
            if (!string.IsNullOrEmpty(meScript.Text))
            {
                if (!chkUseKey.Checked)
                {
                    if (!meScript.Text.Contains("?$"))
                    {
                        url += string.Format("?$filter={0}", script);
                    }
                    else
                    {
                        url += script;
                    }
                }
                else
                {
                    url += script;
                }
            }
            else
            {
                url += "?$top=5";
            }

            string result;

            try
            {
                result = _dataSource.MsNavConnector.WebHelper.CallService(0, url, String.Empty,
                    String.Empty, false);

                JsonHelper.AddRecordToTableFromJson(dt, result, "value");
            }
            catch (Exception ex)
            {
                MessageHelper.ShowDetail("Unable to preview data.", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
                return;
            }

            // The preview form is disposed explicitly because ShowDialog does not dispose a form
            // when it closes.
            FormPreview preview = new FormPreview(dt);
            RoutineHelper.CentreWindowsForm(preview, this);
            preview.ShowDialog();
            preview.Dispose();
        }
        
        private void EnableDisableFields()
        {
        }
        
        /// <summary>
        /// Appends "Name=" to script and, when the field's type contains "String", an empty quoted
        /// literal for the user to fill in. The type is looked up from the entity's non-key field
        /// entry of the same name.
        /// </summary>
        private string GetFieldScript(string script, EdmxField field)
        {
            script += field.Name + "=";

            string type = _entity.Fields.FirstOrDefault(x => x.Name == field.Name && x.FieldType != "Key").FieldType;

            if (type.Contains("String"))
            {
                script += "''";
            }

            return script;
        }
        
        /// <summary>
        /// Inserts at the caret saved on Leave rather than at the current selection, because
        /// clicking a button or list takes focus from meScript first. The clamp keeps the index
        /// valid after the text has shrunk; for example, a saved position of 12 after Clear inserts
        /// at 0.
        /// </summary>
        private void AddValueToEnd(string value)
        {
            meScript.Text = meScript.Text.Insert(Math.Min(_textPosition, meScript.Text.Length), value);
        }

        #endregion

        #region Button Events

        /// <summary>
        /// Each button inserts its OData comparison or logical keyword with a trailing space, so
        /// consecutive clicks stay separated.
        /// </summary>
        private void btnEqual_Click(object sender, EventArgs e)
        {
            AddValueToEnd("eq ");
        }
        
        private void btnNotEqual_Click(object sender, EventArgs e)
        {
            AddValueToEnd("ne ");
        }

        private void btnSmaller_Click(object sender, EventArgs e)
        {
            AddValueToEnd("lt ");
        }
        
        private void btnSmallerEqual_Click(object sender, EventArgs e)
        {
            AddValueToEnd("le ");
        }
                
        private void btnBiggerEqual_Click(object sender, EventArgs e)
        {
            AddValueToEnd("ge ");
        }
        
        private void btnBigger_Click(object sender, EventArgs e)
        {
            AddValueToEnd("gt ");
        }
        
        private void btnAnd_Click(object sender, EventArgs e)
        {
            AddValueToEnd("and ");
        }
        
        private void btnOr_Click(object sender, EventArgs e)
        {
            AddValueToEnd("or ");
        }

        #endregion
        
        /// <summary>
        /// Drops insert at meScript's current SelectionStart. A node dropped from tlSelection is
        /// resolved to its bound record. The ServiceKey operator replaces the whole script with the
        /// key template, while other operators, functions and variables insert their value or name
        /// plus a space. Anything else is inserted as its text; if there is no text, the
        /// concatenation adds only a space.
        /// </summary>
        private void txtSyntax_DragDrop(object sender, DragEventArgs e)
        {
            TreeListNode node = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            if (node != null)
            {
                if (tlSelection.GetDataRecordByNode(node) is FilterOperator)
                {
                    FilterOperator op = tlSelection.GetDataRecordByNode(node) as FilterOperator;
                    if (op.Value == "ServiceKey")
                    {
                        string strKeys = string.Empty;
                        foreach (EdmxField key in _entity.Fields.Where(x => x.FieldType == "Key"))
                        {
                            if (!string.IsNullOrEmpty(strKeys))
                            {
                                strKeys += ", ";
                            }
                            
                            strKeys = GetFieldScript(strKeys, key);
                        }

                        meScript.Text = "(" + strKeys + ")";
                    }
                    else
                    {
                        meScript.Text = meScript.Text.Insert(meScript.SelectionStart, op.Value  + " ");
                    }
                }
                else if (tlSelection.GetDataRecordByNode(node) is FilterFunction)
                {
                    FilterFunction function   = tlSelection.GetDataRecordByNode(node) as FilterFunction;
                    meScript.Text   = meScript.Text.Insert(meScript.SelectionStart, function.Value + " ");
                }
                else if (tlSelection.GetDataRecordByNode(node) is GlobalVariable)
                {
                    var variable = tlSelection.GetDataRecordByNode(node) as GlobalVariable;
                    meScript.Text = meScript.Text.Insert(meScript.SelectionStart, variable.Name + " ");
                }
            }
            else
            {
                meScript.Text = meScript.Text.Insert(meScript.SelectionStart, e.Data.GetData(DataFormats.Text) + " ");
            }
        }

        private void txtSyntax_DragOver(object sender, DragEventArgs e)
        {
            // Always Copy, so the editor accepts every drag over it whatever the payload.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Rebuilds the displayed address from Url on every edit. Key mode appends the script
        /// directly, so "(No='10000')" gives ".../Customer(No='10000')". A script containing "?$"
        /// is taken as ready query options and appended as is; any other script is wrapped in
        /// ?$filter=. The script is not encoded here, unlike in PreviewData.
        /// </summary>
        private void txtSyntax_TextChanged(object sender, EventArgs e)
        {
            string script   = meScript.Text;
            if (string.IsNullOrEmpty(meScript.Text))
            {
                meUrl.Text = Url;
                return;
            }
            
            if (chkUseKey.Checked)
            {
                meUrl.Text = String.Format("{0}{1}", Url, script);
            }
            else
            {
                if (!meScript.Text.Contains("?$"))
                {
                    meUrl.Text = String.Format("{0}?$filter={1}", Url, script);
                }
                else
                {
                    meUrl.Text = String.Format("{0}", Url + script);
                }
            }
        }
        
        private void txtSyntax_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.A)
                {
                    meScript.SelectAll();
                }
            }
        }
        
        private void txtSyntax_Leave(object sender, EventArgs e)
        {
            // Records the caret so AddValueToEnd can insert there after focus has moved to a
            // button or list.
            _textPosition = meScript.SelectionStart;
       }
    }
}
