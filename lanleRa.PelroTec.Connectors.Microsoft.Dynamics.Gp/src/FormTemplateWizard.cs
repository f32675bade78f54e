/*
 * Builds a spreadsheet import template by writing the user's choices into the ExcelTemplateObject
 * of the registered MsGpConnector. Load gives that connector a fresh template with empty header
 * and details destination objects and trimmed web service credentials. The user then moves down a
 * chain of lookups: group, then node type (which stores the chosen NodeTypeId in _headerType),
 * then the header and details nodes (which fill the destination objects and rebuild their field
 * lists from the Field table), and finally the key fields. Changing an earlier choice clears the
 * later ones. SetFormControls runs after every change and on every layout pass, and it only
 * enables a step once the step before it has a value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using System.Text;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Summary description for FormTemplateWizard.
    /// </summary>
    public partial class FormTemplateWizard : PelroTecXtraForm
    {
        /// <summary>
        /// Set in Load to the first registered MsGpConnector. Every handler writes into its
        /// ExcelTemplateObject, so that object holds all of this page's selections.
        /// </summary>
        private MsGpConnector _connector;
        /// <summary>
        /// Holds the NodeTypeId chosen in the node type lookup, and not a header value. The node
        /// lookups filter on it, and the header and details objects resolve their NodeType and
        /// Group from it. It stays null until the first node type is picked; SetFormControls keeps
        /// the node buttons disabled until the node type box has text.
        /// </summary>
        private string _headerType;

        /// <summary>
        /// These column names are shared by the DataTables built here and the ColumnOption lists
        /// passed to the lookups, so a table column must be renamed to exactly one of these strings
        /// before a lookup can find it.
        /// </summary>
        private const string COLUMN_SELECT = "Select";
        private const string COLUMN_DISPLAYNAME = "DisplayName";
        private const string COLUMN_GROUP = "Group";
        private const string COLUMN_NODETYPEID = "NodeTypeId";
        private const string COLUMN_TECHNICALNAME = "TechnicalName";
        private const string COLUMN_TYPE = "Type";
        private const string COLUMN_ORDER = "Order";
        /// <summary>
        /// Used only as a DataTable column name in BuildDetailsFieldList, where its value decides
        /// whether a details field becomes HeaderCopy.
        /// </summary>
        private const string COLUMN_COPYFROMHEADER = "Copy From Header";
        /// <summary>
        /// Must match the 'uniqueName' alias in the node queries. That column carries NodeId +
        /// '___' + association name id, which the node handlers later split.
        /// </summary>
        private const string COLUMN_UNIQUEID = "uniqueName";
        private const string COLUMN_REQUIRED = "Required";
        /// <summary>
        /// Starts as a copy of Required for each field and is stored separately as
        /// DestinationField.MakeRequired.
        /// </summary>
        private const string COLUMN_MAKEREQUIRED = "MakeRequired";


        /// <summary>
        /// Default Constructor
        /// </summary>
        public FormTemplateWizard()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }



        /// <summary>
        /// Include Header or no
        /// </summary>
        public bool IncludeHeader { get; set; }

        /// <summary>
        /// Include Details or no
        /// </summary>
        public bool IncludeDetails { get; set; }

        /// <summary>
        /// Create Map or no
        /// </summary>
        public bool CreateMap { get; set; }
                

        #region | Control Events |

        /// <summary>
        /// Runs once when the form loads, before any lookup can be used. Everything else assumes
        /// _connector and both destination objects exist after this.
        /// </summary>
        private void FormTemplateWizard_Load(object sender, EventArgs e)
        {
            //init connector
            foreach (var item in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                // The loop stops at the first MsGpConnector found, so any later ones in the list
                // are ignored.
                if (item is MsGpConnector)
                {
                    _connector = (MsGpConnector) item;
                    // A new template object replaces whatever the connector held, so each load of
                    // this page starts from empty selections.
                    _connector.ExcelTemplateObject = new GPExcelTemplateObject();
                    break;
                }
            }

            //new objects for details and header objects
            _connector.ExcelTemplateObject.DetailsObject = new GPDestinationObject();
            // Both objects are created even when IncludeHeader or IncludeDetails is false, so the
            // later casts to GPDestinationObject and the property writes always have a target.
            _connector.ExcelTemplateObject.HeaderObject = new GPDestinationObject();

            ////set our webservice credentials
            _connector.ExcelTemplateObject.DestinationWebPassword = _connector.WebServicePassword.Trim();
            // Credentials are copied with surrounding whitespace trimmed, so a stored value of "
            // admin " reaches the template as "admin".
            _connector.ExcelTemplateObject.DestinationWebUsername = _connector.WebServiceUsername.Trim();
            _connector.ExcelTemplateObject.DestinationDomain = _connector.WebServiceDomain.Trim();
            _connector.ExcelTemplateObject.DestinationWebServiceUrl = _connector.WebServiceUrl.Trim();
                        
            //set up controls
            SetFormControls();
        }

        /// <summary>
        /// Layout fires whenever the form lays itself out, so changes to IncludeHeader or
        /// IncludeDetails made after Load take effect here.
        /// </summary>
        private void FormTemplateWizard_Layout(object sender, LayoutEventArgs e)
        {
            //ensure we clean up our header/detail sections if we want/don't want to create them
            if (!IncludeHeader)
            {
                // Clearing the text raises EditValueChanged, which calls SetFormControls again.
                // This clears only the boxes and does not touch HeaderObject or HeaderFields.
                buttonEditHeaderNode.Text = string.Empty;
                textEditHeaderNodeName.Text = string.Empty;
            }
            // This mirrors the header branch for a page where details are switched off, so no
            // details node text is left behind.
            if (!IncludeDetails)
            {
                buttonEditDetailsNode.Text = string.Empty;
                textEditDetailsNodeName.Text = string.Empty;
            }
            //keep them up to date
            SetFormControls();
        }

        /// <summary>
        /// Shows the group lookup. If the chosen group differs from the one before, it clears every
        /// choice that depends on it.
        /// </summary>
        private void buttonEditGroup_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                //copy current group so we can see if it changed..if it does we need to clean out header/detail objects
                string groupCopy = buttonEditGroup.Text;

                //create the group lookup
                List<ReturnToTextBoxOption> lstReturn = new List<ReturnToTextBoxOption>
                {  new ReturnToTextBoxOption(buttonEditGroup, (int)eReturnToTextBoxMapping.MFirst)};

                //columns - * or none are visible
                List<ColumnOption> lstCol = new List<ColumnOption>
                {new ColumnOption(COLUMN_GROUP, COLUMN_GROUP)};

                //do the lookup
                using (FormLookup lookup = new FormLookup(new DataTableLookupOption(EntityBase.ReturnSQLResults("Select GroupId from [Group] Order By GroupId"), "Group Lookup", "Groups", lstReturn, lstCol)))
                {
                    // Centres the lookup over this page before it is shown modally.
                    RoutineHelper.CentreWindowsForm(lookup, this);
                    // The return option maps the lookup's first column (GroupId) into
                    // buttonEditGroup. The comparison below relies on the lookup writing the box
                    // directly, because this handler never reads a return value.
                    lookup.ShowDialog();
                }

                //if changed - be sure to clean up header/detail objects
                if (buttonEditGroup.Text != groupCopy)
                {
                    // A new group makes the node type, both nodes and the key fields meaningless,
                    // so all are cleared. Their EditValueChanged handlers also re-run
                    // SetFormControls.
                    buttonEditHeaderNode.Text = string.Empty;
                    buttonEditDetailsNode.Text = string.Empty;
                    buttonEditNodeType.Text = string.Empty;
                    textEditHeaderNodeName.Text = string.Empty;
                    textEditDetailsNodeName.Text = string.Empty;
                    buttonEditKeyFields.Text = string.Empty;
                    // Both nodes' objects and fields and the key fields in the template are reset
                    // together, so no key can refer to a field list that has been dropped.
                    _connector.ExcelTemplateObject.HeaderObject = new GPDestinationObject();
                    _connector.ExcelTemplateObject.HeaderFields = new List<DestinationField>();
                    _connector.ExcelTemplateObject.DetailsObject = new GPDestinationObject();
                    _connector.ExcelTemplateObject.DetailsFields = new List<DestinationField>();
                    _connector.ExcelTemplateObject.KeyFields = string.Empty;
                    //update form controls
                    SetFormControls();
                }
            }
            catch { }
        }

        /// <summary>
        /// Lets the user pick one of the selected group's node types by display name, then recovers
        /// its id into _headerType. It does nothing when no group is chosen.
        /// </summary>
        private void buttonEditNodeType_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                //toggle window
                Cursor = Cursors.WaitCursor;

                //copy current group so we can see if it changed..if it does we need to clean out header/detail objects
                string groupCopy = buttonEditNodeType.Text;

                //lookup
                if (buttonEditGroup.Text != string.Empty)
                {
                    //get group and all header node types for that group
                    Group header = Group.GetById(buttonEditGroup.Text);

                    //if no nodes, tell user and return
                    if (header.NodeTypes.Count == 0)
                    {
                        // The group's id is passed as the message argument. Returning here leaves
                        // the node type unchanged, and the finally block still restores the
                        // cursor.
                        MessageHelper.Show(PelroTecMessages.NodeTypeCountZero, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, header.Id);
                        return;
                    }

                    //reset lookup
                    List<ReturnToTextBoxOption> lstReturn = new List<ReturnToTextBoxOption>
                    {
                        new ReturnToTextBoxOption(buttonEditNodeType, (int) eReturnToTextBoxMapping.MFirst)
                    };

                    //columns
                    List<ColumnOption> lstCol = new List<ColumnOption>
                    {
                        new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME),                        
                        new ColumnOption(COLUMN_NODETYPEID, COLUMN_NODETYPEID)
                    };

                    //for the lookup, get all of our nodetypes and store a reference to the true value as a virtual field so that we know what to use later
                    //as we are filtering by display name in the lookup
                    IList<NodeType> ntAll = header.NodeTypes;
                    // The lookup shows DisplayName, but the code needs the NodeTypeId. This table
                    // keeps both columns side by side so the id can be found again from the
                    // display name the lookup writes back.
                    DataTable finalTable = new DataTable();
                    finalTable.Columns.Add(COLUMN_DISPLAYNAME);
                    finalTable.Columns.Add(COLUMN_NODETYPEID);
                    foreach (NodeType obj in ntAll)
                    {
                        // The row order follows header.NodeTypes, and that order decides which row
                        // wins a duplicate display name below.
                        finalTable.Rows.Add(new object[] { obj.DisplayName, obj.Id });
                    }

                    //lookup
                    using (FormLookup lookup = new FormLookup(new DataTableLookupOption(finalTable, "NodeType Lookup", "NodeType", lstReturn, lstCol)))
                    {
                        RoutineHelper.CentreWindowsForm(lookup, this);
                        lookup.ShowDialog();
                    }

                    //get virtual value
                    if (buttonEditNodeType.Text != String.Empty)
                    { 
                        // The chosen display name is matched back to its id with a trimmed
                        // comparison, and the first match wins. If two node types are both shown
                        // as "Sales", the id of the earlier one is stored.
                        foreach (DataRow dr in finalTable.Rows)
                        {
                            if (dr[COLUMN_DISPLAYNAME].ToString().Trim() == buttonEditNodeType.Text.Trim())
                            {
                                // This is the only place _headerType is set. If nothing matches,
                                // it keeps its previous value.
                                _headerType = dr[COLUMN_NODETYPEID].ToString();
                                break;
                            }
                        }
                    }

                    //if changed - be sure to clean up header/detail objects
                    if (buttonEditNodeType.Text != groupCopy)
                    {
                        // A different node type invalidates the node choices and key fields. The
                        // hidden unique-name boxes are cleared along with the visible ones, so the
                        // node handlers cannot split an old value.
                        buttonEditHeaderNode.Text = string.Empty;
                        textEditHeaderNodeName.Text = string.Empty;

                        buttonEditDetailsNode.Text = string.Empty;
                        textEditDetailsNodeName.Text = string.Empty;

                        buttonEditKeyFields.Text = string.Empty;
                        _connector.ExcelTemplateObject.HeaderObject = new GPDestinationObject();
                        _connector.ExcelTemplateObject.HeaderFields = new List<DestinationField>();
                        _connector.ExcelTemplateObject.DetailsObject = new GPDestinationObject();
                        _connector.ExcelTemplateObject.DetailsFields = new List<DestinationField>();
                        _connector.ExcelTemplateObject.KeyFields = string.Empty;
                        //update form controls
                        SetFormControls();
                    }
                }
            }
            catch { }
            finally
            {
                // Runs on every exit path, including the early return for an empty node type list.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Do we change our Details table?
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEditDetailsNode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Picks the details node, then rebuilds DetailsObject and DetailsFields from it. This
            // happens even when the same node is picked again; key fields are cleared only when
            // the node actually changes.
            try
            {
                //copy current value so we can see if it changed..if it does we need to clean out object
                string detailsNodeCopy = buttonEditDetailsNode.Text;

                //reset lookup
                List<ReturnToTextBoxOption> lstReturn_Details = new List<ReturnToTextBoxOption>
                 {
                    new ReturnToTextBoxOption(buttonEditDetailsNode, (int)eReturnToTextBoxMapping.MFirst),
                    new ReturnToTextBoxOption(textEditDetailsNodeName, (int)eReturnToTextBoxMapping.MFourth)
                 };
                
                // The lookup writes the display name (first column) into buttonEditDetailsNode and
                // uniqueName (fourth column of the node query) into the hidden
                // textEditDetailsNodeName.
                PopulateDetailsNode(lstReturn_Details);

                //toggle window
                Cursor = Cursors.WaitCursor;

                //lets get our fields
                _connector.ExcelTemplateObject.DetailsObject = new GPDestinationObject();                
                // DetailsObjectName takes the unique name from the hidden box, whereas the header
                // handler stores the display name as HeaderObjectName.
                _connector.ExcelTemplateObject.DetailsObjectName = textEditDetailsNodeName.Text;
                _connector.ExcelTemplateObject.DetailsObject.NiceName = buttonEditDetailsNode.Text;
                // The unique name is NodeId + '___' + association id, so the text before the first
                // "___" is the NodeId. For example, "ORDERLINE___3" gives "ORDERLINE".
                _connector.ExcelTemplateObject.DetailsObject.TechnicalName = textEditDetailsNodeName.Text.Substring(0, textEditDetailsNodeName.Text.IndexOf("___"));
                // The full unique name is kept as well, because one NodeId can appear under
                // several association names.
                _connector.ExcelTemplateObject.DetailsObject.UniqueTechnicalName = textEditDetailsNodeName.Text;
                ((GPDestinationObject)_connector.ExcelTemplateObject.DetailsObject).NodeType = NodeType.GetById(_headerType);
                ((GPDestinationObject)_connector.ExcelTemplateObject.DetailsObject).Group = NodeType.GetById(_headerType).Group;
                // This must run after TechnicalName is set and after the hidden box is filled,
                // because it queries fields by the same parsed NodeId.
                BuildDetailsFieldList();

                //determine if we have changed, if so clean up some other stuff so we don't map on columns that dont exist
                if (buttonEditDetailsNode.Text != detailsNodeCopy)
                {
                    // Key fields were chosen from the old node's columns, so they are dropped when
                    // the node changes.
                    buttonEditKeyFields.Text = string.Empty;
                    _connector.ExcelTemplateObject.KeyFields = string.Empty;

                    //update form controls
                    SetFormControls();
                }

            }
            catch { }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Do we change our Header table?
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEditHeaderNode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Same flow as the details handler, but for HeaderObject. HeaderObject is reused here
            // rather than replaced.
            try
            {
                //copy current value so we can see if it changed..if it does we need to clean out object
                string headerNodeCopy = buttonEditHeaderNode.Text;

                //reset lookup
                List<ReturnToTextBoxOption> lstReturn_Header = new List<ReturnToTextBoxOption>
                 {
                    new ReturnToTextBoxOption(buttonEditHeaderNode, (int)eReturnToTextBoxMapping.MFirst),
                    new ReturnToTextBoxOption(textEditHeaderNodeName, (int)eReturnToTextBoxMapping.MFourth)
                 };

                // Writes the display name into buttonEditHeaderNode and uniqueName into the hidden
                // textEditHeaderNodeName, with the details node already filtered out.
                PopulateHeaderNode(lstReturn_Header);

                //toggle window
                Cursor = Cursors.WaitCursor;
                
                //lets get our fields
                _connector.ExcelTemplateObject.HeaderObjectName = buttonEditHeaderNode.Text;
                // NiceName is the display name shown to the user, and TechnicalName below is the
                // NodeId parsed from the hidden unique name.
                _connector.ExcelTemplateObject.HeaderObject.NiceName = buttonEditHeaderNode.Text;
                // For example, "CUSTOMER___12" gives "CUSTOMER", the value the Field queries
                // filter on.
                _connector.ExcelTemplateObject.HeaderObject.TechnicalName = textEditHeaderNodeName.Text.Substring(0, textEditHeaderNodeName.Text.IndexOf("___"));
                // The unique name is what PopulateDetailsNode filters on to keep this node out of
                // the details lookup.
                _connector.ExcelTemplateObject.HeaderObject.UniqueTechnicalName = textEditHeaderNodeName.Text;
                ((GPDestinationObject)_connector.ExcelTemplateObject.HeaderObject).NodeType = NodeType.GetById(_headerType);
                ((GPDestinationObject)_connector.ExcelTemplateObject.HeaderObject).Group = NodeType.GetById(_headerType).Group;
                // This rebuilds HeaderFields from the node just parsed, so it must follow the
                // hidden box update above.
                BuildHeaderFieldList();

                //determine if we have changed, if so clean up some other stuff so we don't map on columns that dont exist
                if (buttonEditHeaderNode.Text != headerNodeCopy)
                {
                    // Key fields may have come from the old header's columns, so they are cleared
                    // when the header node changes.
                    buttonEditKeyFields.Text = string.Empty;
                    _connector.ExcelTemplateObject.KeyFields = string.Empty;

                    //update form controls
                    SetFormControls();
                }
            }
            catch { }
            finally
            {
                // Restores the cursor even when the lookup or the parse above fails.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// These four handlers also fire when code clears the boxes, so every cascade above ends
        /// with the enabled state recomputed.
        /// </summary>
        private void buttonEditGroup_EditValueChanged(object sender, EventArgs e)
        {
            //update form controls
            SetFormControls();
        }

        private void buttonEditNodeType_EditValueChanged(object sender, EventArgs e)
        {
            //update form controls
            SetFormControls();
        }

        private void buttonEditHeaderNode_EditValueChanged(object sender, EventArgs e)
        {
            //update form controls
            SetFormControls();
        }

        private void buttonEditDetailsNode_EditValueChanged(object sender, EventArgs e)
        {
            //update form controls
            SetFormControls();
        }

        /// <summary>
        /// Collects the fields of the included header and details nodes into one table and lets the
        /// user tick several as key fields. The selection is stored in KeyFields.
        /// </summary>
        private void buttonEditKeyFields_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                //toggle window
                Cursor = Cursors.WaitCursor;

                //if we have chosen a detail node, then get those fields
                DataTable dtDetail = new DataTable();
                // If details are not included, dtDetail stays an empty table with no columns, and
                // merging it below adds nothing.
                if (IncludeDetails)
                {
                    StringBuilder sqlDetail = new StringBuilder();
                    // Same NodeId parse as in the node handlers. The column order DisplayName,
                    // TechnicalName, Required, FieldType is what the index-based renames below
                    // expect.
                    sqlDetail.AppendFormat("select DisplayName, TechnicalName, Required, FieldType from Field where Node = '{0}'", EscapeSqlValue(textEditDetailsNodeName.Text.Substring(0, textEditDetailsNodeName.Text.IndexOf("___"))));
                    dtDetail = EntityBase.ReturnSQLResultsAsDataTable(sqlDetail.ToString());
                    // TechnicalName (index 1) is the primary key, so Merge matches rows by
                    // technical name. A details field with the same technical name as a header
                    // field updates that row instead of adding a second one.
                    dtDetail.PrimaryKey = new DataColumn[] { dtDetail.Columns[1] };
                }
                DataTable dtHeader = new DataTable();
                // When only details are included, dtHeader starts with no columns, and Merge
                // brings in the detail schema and rows. The renames below then work on either
                // source.
                if (IncludeHeader && textEditHeaderNodeName.Text != string.Empty)
                {
                    StringBuilder sqlHeader = new StringBuilder();
                    sqlHeader.AppendFormat("select DisplayName, TechnicalName, Required, FieldType from Field where Node = '{0}'", EscapeSqlValue(textEditHeaderNodeName.Text.Substring(0, textEditHeaderNodeName.Text.IndexOf("___"))));
                    dtHeader = EntityBase.ReturnSQLResultsAsDataTable(sqlHeader.ToString());
                    // The key is set on both tables so the merge can line up rows that share a
                    // technical name.
                    dtHeader.PrimaryKey = new DataColumn[] { dtHeader.Columns[1] };
                }
                
                //merge dataTables
                dtHeader.Merge(dtDetail);
                
                //more friendly column names
                dtHeader.Columns[0].ColumnName = COLUMN_DISPLAYNAME;
                // Index 2 (Required) keeps its database name because no lookup column refers to
                // it.
                dtHeader.Columns[1].ColumnName = COLUMN_TECHNICALNAME;
                dtHeader.Columns[3].ColumnName = COLUMN_TYPE;

                //sort by displayname
                RoutineHelper.SortDataTable(dtHeader, COLUMN_DISPLAYNAME);

                //build up our lookup - FormMultiSelectLookup
                List<ReturnToTextBoxOption> lstReturn = new List<ReturnToTextBoxOption>
                 {
                    new ReturnToTextBoxOption(buttonEditKeyFields, (int)eReturnToTextBoxMapping.MFirst),
                    new ReturnToTextBoxOption(textEditKeyFields, (int)eReturnToTextBoxMapping.MSecond)
                 };

                // Columns named here are looked up by the names set just above. Select is listed
                // even though it is added to the table only afterwards.
                List<ColumnOption> lstCol = new List<ColumnOption>
                 {
                    new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME),
                    new ColumnOption(COLUMN_TECHNICALNAME, COLUMN_TECHNICALNAME),
                    new ColumnOption(COLUMN_TYPE, COLUMN_TYPE),
                    new ColumnOption(COLUMN_SELECT, COLUMN_SELECT)
                 };

                //add select columns
                dtHeader.Columns.Add(COLUMN_SELECT);
                dtHeader.Columns[COLUMN_SELECT].DefaultValue = false;
               
                //lookup
                using (FormMultiSelectLookup lookup = new FormMultiSelectLookup(new DataTableLookupOption(dtHeader, "Key Field Lookup", "Key Fields", lstReturn, lstCol), COLUMN_DISPLAYNAME))
                {
                    // The lookup uses DisplayName as its key column, and the previous selection
                    // below is given in display names.
                    RoutineHelper.CentreWindowsForm(lookup, this);

                    //setup previous selected items if we have
                    lookup.SelectedItems = buttonEditKeyFields.Text;

                    // The lookup writes the first column (display names) into buttonEditKeyFields
                    // and the second (technical names) into the hidden textEditKeyFields.
                    // KeyFields is then taken from the hidden box, so it stores technical names.
                    lookup.ShowDialog();
                }


                //add key fields to store object
                _connector.ExcelTemplateObject.KeyFields = textEditKeyFields.Text;



            }
            catch { }
            finally
            {
                // Restores the cursor whether the queries and lookup succeed or not.
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region | Routines |

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL or filter literal.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Null is returned as null. "O'Brien" becomes "O''Brien", which keeps the quote inside
            // a quoted literal in both the SQL strings and the DataView RowFilter expressions.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds HeaderFields from the header node's Field rows. It reads the NodeId from
        /// textEditHeaderNodeName, so the header lookup must have filled that box first.
        /// </summary>
        private void BuildHeaderFieldList()
        {
            //do a select for all of the fields of our header node and bind
            StringBuilder sqlHeaderField = new StringBuilder();
            // Results are ordered by ParameterNumber, and the columns come back as
            // ParameterNumber, TechnicalName, DisplayName, Required, FieldType. Both the renames
            // and the Order values below depend on this order.
            sqlHeaderField.AppendFormat("select ParameterNumber, TechnicalName, DisplayName, Required, FieldType from Field where Node = '{0}' order by ParameterNumber", EscapeSqlValue(textEditHeaderNodeName.Text.Substring(0, textEditHeaderNodeName.Text.IndexOf("___"))));

            //wrap
            DataTable dtHeaderField = EntityBase.ReturnSQLResultsAsDataTable(sqlHeaderField.ToString());

            //order
            int idx = 0;

            //more friendly names
            dtHeaderField.Columns[1].ColumnName = COLUMN_TECHNICALNAME;
            // Select is appended as column 5 before indexes 3 and 4 are renamed. Appending does
            // not shift them, so the renames still hit Required and FieldType.
            dtHeaderField.Columns[2].ColumnName = COLUMN_DISPLAYNAME;

            //add our select columns
            dtHeaderField.Columns.Add(COLUMN_SELECT);
            dtHeaderField.Columns[3].ColumnName = COLUMN_REQUIRED;
            dtHeaderField.Columns[4].ColumnName = COLUMN_TYPE;
            dtHeaderField.Columns.Add(COLUMN_MAKEREQUIRED);
            // The extra columns are added without a type, so they hold strings. The Convert calls
            // below turn them back into bool and int.
            dtHeaderField.Columns.Add(COLUMN_ORDER);

            //init our header fields
            _connector.ExcelTemplateObject.HeaderFields = new List<DestinationField>();
            
            //iterate through and add in details, required etc
            foreach (DataRow dr in dtHeaderField.Rows)
            {
                // Select is set to "False" just above the FieldType test, so every header field
                // built here gets ColumnCopy.
                dr[COLUMN_SELECT] = "False";
                // MakeRequired copies the database Required flag. Convert.ToBoolean then reads
                // both from the same value.
                dr[COLUMN_MAKEREQUIRED] = dr[COLUMN_REQUIRED];
                // Order is the row position, not ParameterNumber. Parameters 1, 2 and 5 get Order
                // 0, 1 and 2.
                dr[COLUMN_ORDER] = idx;
                idx++;

                //setup SC object
                DestinationField dstField = new DestinationField
                {
                    FieldType =
                        dr[COLUMN_SELECT].ToString() == "True"
                            ? DestinationField.Type.ManualMappingCopy
                            : DestinationField.Type.ColumnCopy,
                    NiceName = dr[COLUMN_DISPLAYNAME].ToString(),
                    TechnicalName = dr[COLUMN_TECHNICALNAME].ToString(),
                    ParrentObject = _connector.ExcelTemplateObject.HeaderObject,
                    IsRequired = Convert.ToBoolean(dr[COLUMN_REQUIRED]),
                    MakeRequired = Convert.ToBoolean(dr[COLUMN_MAKEREQUIRED]),
                    Order = Convert.ToInt32(dr[COLUMN_ORDER]),
                    DataType = dr[COLUMN_TYPE].ToString()
                };
                
                // Each field points back to HeaderObject through ParrentObject, so this list
                // belongs to that object. Calling the method again replaces the whole list.
                _connector.ExcelTemplateObject.HeaderFields.Add(dstField);
            }
        }

        
        /// <summary>
        /// Details counterpart of BuildHeaderFieldList. It adds a CopyFromHeader flag and prefixes
        /// technical names when a header is present.
        /// </summary>
        private void BuildDetailsFieldList()
        {
            //do a select for all of the fields of our details node and bind
            StringBuilder sqlDetailField = new StringBuilder();
            // Same query shape as for the header, filtered by the NodeId parsed from the hidden
            // details box.
            sqlDetailField.AppendFormat("select ParameterNumber, TechnicalName, DisplayName, Required, FieldType from Field where Node = '{0}' order by ParameterNumber", EscapeSqlValue(textEditDetailsNodeName.Text.Substring(0, textEditDetailsNodeName.Text.IndexOf("___"))));

            //wrap
            DataTable dtDetailField = EntityBase.ReturnSQLResultsAsDataTable(sqlDetailField.ToString());

            //order
            int idx = 0;

            //more friendly names
            dtDetailField.Columns[1].ColumnName = COLUMN_TECHNICALNAME;
            dtDetailField.Columns[2].ColumnName = COLUMN_DISPLAYNAME;

            //add our select columns
            dtDetailField.Columns.Add(COLUMN_SELECT);
            dtDetailField.Columns[3].ColumnName = COLUMN_REQUIRED;
            dtDetailField.Columns[4].ColumnName = COLUMN_TYPE;
            dtDetailField.Columns.Add(COLUMN_MAKEREQUIRED);
            dtDetailField.Columns.Add(COLUMN_ORDER);
            // The extra column drives the first test in the FieldType choice, where HeaderCopy
            // takes precedence over ManualMappingCopy and ColumnCopy.
            dtDetailField.Columns.Add(COLUMN_COPYFROMHEADER);

            //init our detail fields
            _connector.ExcelTemplateObject.DetailsFields = new List<DestinationField>();

            //iterate through and add in details, required etc
            foreach (DataRow dr in dtDetailField.Rows)
            {
                dr[COLUMN_SELECT] = "False";
                // With both flags set to "False" here, every details field built by this method
                // gets ColumnCopy.
                dr[COLUMN_COPYFROMHEADER] = "False";
                dr[COLUMN_MAKEREQUIRED] = dr[COLUMN_REQUIRED];
                // Order restarts at 0 for the details list, independent of the header list.
                dr[COLUMN_ORDER] = idx;
                idx++;

                //setup SC object
                DestinationField dstField = new DestinationField
                {
                    FieldType =
                        dr[COLUMN_COPYFROMHEADER].ToString() == "True"
                            ? DestinationField.Type.HeaderCopy
                            : dr[COLUMN_SELECT].ToString() == "True"
                                ? DestinationField.Type.ManualMappingCopy
                                : DestinationField.Type.ColumnCopy,
                    NiceName = dr[COLUMN_DISPLAYNAME].ToString(),
                    IsRequired = Convert.ToBoolean(dr[COLUMN_REQUIRED]),
                    MakeRequired = Convert.ToBoolean(dr[COLUMN_MAKEREQUIRED]),
                    TechnicalName = IncludeHeader ? "D_" + dr[COLUMN_TECHNICALNAME] : dr[COLUMN_TECHNICALNAME].ToString(),
                    ParrentObject = _connector.ExcelTemplateObject.DetailsObject,
                    Order = Convert.ToInt32(dr[COLUMN_ORDER]),
                    DataType = dr[COLUMN_TYPE].ToString()
                };

                // When IncludeHeader is true, each TechnicalName is prefixed with "D_". A details
                // field ITEM becomes D_ITEM, which differs from a header field named ITEM.
                _connector.ExcelTemplateObject.DetailsFields.Add(dstField);
            }
           
        }

        /// <summary>
        /// Shows the nodes of the chosen node type and returns the pick through the given return
        /// options. It leaves out the node already chosen as details.
        /// </summary>
        private void PopulateHeaderNode(List<ReturnToTextBoxOption> listReturnOptions)
        {
            //reset lookup
            List<ColumnOption> lstCol_Header = new List<ColumnOption>
             {
                new ColumnOption(COLUMN_UNIQUEID, COLUMN_UNIQUEID, false),
                new ColumnOption(COLUMN_TECHNICALNAME, COLUMN_TECHNICALNAME),
                new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME)
             };

            //fill header node 
            if (_headerType != string.Empty)
            {
                //sql - headers
                string sqlHeader;

                //use admin rights
                if (Setup.User.CheckIsAdmin())
                {
                    // Admin users see every node associated with the node type. The four result
                    // columns (display name, NodeId, sequence, unique name) are in the order the
                    // renames and the MFourth mapping rely on.
                    sqlHeader = @"select distinct nnn.DisplayName, n.NodeId, nnn.Sequence, CAST( n.NodeId + '___' + (CAST(nnn.NodeToNodeTypeAssociationNameId as nvarchar(max)))  as nvarchar(max)) as uniqueName
                    from Node n
                        inner join NodeToNodeTypeAssociation nna on nna.NodeId = n.NodeId
                        inner join NodeToNodeTypeAssociationName nnn on nnn.Node = nna.NodeId and nnn.NodeType = nna.NodeType
	                    inner join NodeType nt on nt.NodeTypeId = nna.NodeTypeId
                    where nt.NodeTypeId = '" + EscapeSqlValue(_headerType) + "' order by nnn.Sequence";
                }
                else //use connector permissions
                {
                    // Other users see only nodes with an enabled NodePermission under a connector
                    // permission tied to their user id. The result shape is the same as the admin
                    // query, so the code below works for either.
                    sqlHeader = @"
                    select distinct nnn.DisplayName, n.NodeId, nnn.Sequence, CAST( n.NodeId + '___' + (CAST(nnn.NodeToNodeTypeAssociationNameId as nvarchar(max)))  as nvarchar(max)) as uniqueName
                    from ConnectorPermissionBase cpb
	                    inner join GPConnectorPermission gcp on gcp.GPConnectorPermissionId = cpb.ConnectorPermissionBaseId
	                    inner join NodePermission np on np.GPConnectorPermissionId = gcp.GPConnectorPermissionId and np.Enabled = 1 
                        inner join NodeToNodeTypeAssociation nna on nna.NodeId = np.NodeId
                        inner join NodeToNodeTypeAssociationName nnn on nnn.Node = nna.NodeId and nnn.NodeType = nna.NodeType
	                    inner join NodeType nt on nt.NodeTypeId = nna.NodeTypeId
	                    inner join Node n on n.NodeId = nna.NodeId
                    where UserId ='" + EscapeSqlValue(Convert.ToString(Setup.User.Id)) + @"'
                        and nt.NodeTypeId = '" + EscapeSqlValue(_headerType) + "' order by nnn.Sequence";
                }

                //we need a dt from our details...
                DataTable dtDetailHeaderCheck = new DataTable();

                //wrap
                DataTable dt = EntityBase.ReturnSQLResultsAsDataTable(sqlHeader);
                // If the query returns no table, the lookup below still opens with the null dt.
                if (dt != null)
                {
                    dt.Columns[0].ColumnName = COLUMN_DISPLAYNAME;
                    dt.Columns[1].ColumnName = COLUMN_TECHNICALNAME;
                    // Index 2 (Sequence) is left unnamed for the lookup. It only sets the row
                    // order through the query's ORDER BY.
                    dt.Columns[3].ColumnName = COLUMN_UNIQUEID;

                    //do we have some details objects? if so then strip them out
                    if (IncludeDetails && !String.IsNullOrEmpty(textEditDetailsNodeName.Text))
                    {
                        // This excludes the exact unique name of the chosen details node.
                        // "ORDERLINE___3" is hidden here, but "ORDERLINE___4" is still offered.
                        string filter = string.Format("{0} <> '{1}'", COLUMN_UNIQUEID, EscapeSqlValue(textEditDetailsNodeName.Text));
                        dt.DefaultView.RowFilter = filter;
                        // ToTable copies only the rows that pass the filter into a new table,
                        // leaving dt itself unchanged.
                        dtDetailHeaderCheck = dt.DefaultView.ToTable();

                    }
                }
                //lookup
                using (FormLookup lookup = new FormLookup(new DataTableLookupOption(!String.IsNullOrEmpty(textEditDetailsNodeName.Text) && IncludeDetails ? dtDetailHeaderCheck : dt, "Node Lookup", "Node", listReturnOptions, lstCol_Header)))
                {
                    // The filtered table is used only when details are included and a details node
                    // has been chosen. Otherwise the full result is shown.
                    RoutineHelper.CentreWindowsForm(lookup, this);
                    lookup.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Mirror of PopulateHeaderNode for the details lookup. It leaves out the node already
        /// chosen as header.
        /// </summary>
        private void PopulateDetailsNode(List<ReturnToTextBoxOption> listReturnOptions)
        {
            //reset lookup
            List<ColumnOption> lstCol_Detail = new List<ColumnOption>
            {
                new ColumnOption(COLUMN_UNIQUEID, COLUMN_UNIQUEID, false),
                new ColumnOption(COLUMN_TECHNICALNAME, COLUMN_TECHNICALNAME),
                new ColumnOption(COLUMN_DISPLAYNAME, COLUMN_DISPLAYNAME)
            };

            //fill details node 
            if (_headerType != string.Empty)
            {
                //sql - details
                string sqlDetail;

                //use admin rights
                if (Setup.User.CheckIsAdmin())
                {
                    // Admin branch, identical to the header query, so both lookups list the same
                    // nodes for a node type.
                    sqlDetail = @"select distinct nnn.DisplayName, n.NodeId, nnn.Sequence, CAST( n.NodeId + '___' + (CAST(nnn.NodeToNodeTypeAssociationNameId as nvarchar(max)))  as nvarchar(max)) as uniqueName
                    from Node n
                        inner join NodeToNodeTypeAssociation nna on nna.NodeId = n.NodeId
                        inner join NodeToNodeTypeAssociationName nnn on nnn.Node = nna.NodeId and nnn.NodeType = nna.NodeType
	                    inner join NodeType nt on nt.NodeTypeId = nna.NodeTypeId
                    where nt.NodeTypeId = '" + EscapeSqlValue(_headerType) + "' order by nnn.Sequence";
                }
                else //use connector permissions
                {
                    // Permission-filtered branch for non-admin users, with the same columns and
                    // order as the admin query.
                    sqlDetail = @"
                    select distinct nnn.DisplayName, n.NodeId, nnn.Sequence, CAST( n.NodeId + '___' + (CAST(nnn.NodeToNodeTypeAssociationNameId as nvarchar(max)))  as nvarchar(max)) as uniqueName
                    from ConnectorPermissionBase cpb
	                    inner join GPConnectorPermission gcp on gcp.GPConnectorPermissionId = cpb.ConnectorPermissionBaseId
	                    inner join NodePermission np on np.GPConnectorPermissionId = gcp.GPConnectorPermissionId and np.Enabled = 1 
                        inner join NodeToNodeTypeAssociation nna on nna.NodeId = np.NodeId
                        inner join NodeToNodeTypeAssociationName nnn on nnn.Node = nna.NodeId and nnn.NodeType = nna.NodeType
	                    inner join NodeType nt on nt.NodeTypeId = nna.NodeTypeId
	                    inner join Node n on n.NodeId = nna.NodeId
                    where UserId ='" + EscapeSqlValue(Convert.ToString(Setup.User.Id)) + @"'
                        and nt.NodeTypeId = '" + EscapeSqlValue(_headerType) + "' order by nnn.Sequence";
                }


                //we need a dt from our details...
                DataTable dtDetailHeaderCheck = new DataTable();

                //wrap
                DataTable dt = EntityBase.ReturnSQLResultsAsDataTable(sqlDetail);
                // The renames must match the ColumnOption names in lstCol_Detail, or the lookup
                // cannot show those columns.
                if (dt != null)
                {
                    dt.Columns[0].ColumnName = COLUMN_DISPLAYNAME;
                    dt.Columns[1].ColumnName = COLUMN_TECHNICALNAME;
                    dt.Columns[3].ColumnName = COLUMN_UNIQUEID;

                    //do we have a header object? if so then strip it out
                    if (IncludeHeader && !String.IsNullOrEmpty(textEditHeaderNodeName.Text))
                    {
                        // This excludes the header node's exact unique name, so the same node and
                        // association cannot be both header and details.
                        string filter = string.Format("{0} <> '{1}'", COLUMN_UNIQUEID, EscapeSqlValue(textEditHeaderNodeName.Text));
                        dt.DefaultView.RowFilter = filter;
                        dtDetailHeaderCheck = dt.DefaultView.ToTable();

                    }
                }
                //lookup
                using (FormLookup lookup = new FormLookup(new DataTableLookupOption(!String.IsNullOrEmpty(textEditHeaderNodeName.Text) && IncludeHeader ? dtDetailHeaderCheck : dt, "Node Lookup", "Node", listReturnOptions, lstCol_Detail)))
                {
                    // The lookup gets the filtered copy only when a header node is chosen and
                    // headers are included, the same rule as in PopulateHeaderNode.
                    RoutineHelper.CentreWindowsForm(lookup, this);
                    lookup.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Recomputes visibility and enabled state from the current box texts and the three flags.
        /// It has no side effects on the template object, so calling it often is harmless.
        /// </summary>
        private void SetFormControls()
        {
            //node type should be selected only if we have a group selected
            buttonEditNodeType.Enabled = buttonEditGroup.Text != string.Empty;

            //if header on
            if (IncludeHeader)
            {
                groupControlHeader.Visible = true;
                // Picking a header node needs both a group and a node type, because the node query
                // filters by _headerType.
                buttonEditHeaderNode.Enabled = buttonEditGroup.Text != string.Empty && buttonEditNodeType.Text != string.Empty;
                // Key fields are offered only when a map is being created and a header node is
                // chosen.
                buttonEditKeyFields.Enabled = CreateMap && buttonEditHeaderNode.Enabled && buttonEditHeaderNode.Text != string.Empty;
            }
            else
            {
                // The header section is hidden, but its boxes are not cleared here; the Layout
                // handler does that.
                groupControlHeader.Visible = false;
            }

            //is details on
            if (IncludeDetails)
            {
                groupControlDetails.Visible = true;
                buttonEditDetailsNode.Enabled = buttonEditGroup.Text != string.Empty && buttonEditNodeType.Text != string.Empty;
                // When both sections are included, this assignment replaces the header one, so the
                // key field button then depends only on the details node. A chosen header with an
                // empty details node leaves it disabled.
                buttonEditKeyFields.Enabled = CreateMap && buttonEditDetailsNode.Enabled && buttonEditDetailsNode.Text != string.Empty;
            }
            else
            {
                // The details section is hidden, and buttonEditKeyFields keeps whatever the header
                // branch set.
                groupControlDetails.Visible = false;
            }
        }
        #endregion
    }
}
