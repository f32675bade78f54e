/*
 * Edits one RestProvider in place. The name box and six tabbed grids show the provider's
 * parameters, return types, groups, methods, method fields and success definitions, and every edit
 * writes straight into the provider's own collections. Adding or editing an item opens a modal
 * dialog. Afterwards the matching Bind method clears and refills that tab's binding source from
 * the provider, so the grids always mirror the collections. A delete first asks for confirmation.
 * It then looks for anything still using the item and, if it finds any, refuses and lists the
 * users. Nothing is stored until HandleSave calls the provider's Save, either from the Save button
 * or from the prompt shown on close while _changed is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using lanleRa.PelroTec.Engine;
using NHibernate.Linq;


namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormServiceProvider : PelroTecXtraForm
    {
        /// <summary>
        /// The provider being edited. Every tab reads from and writes into its collections, and it
        /// is the only object HandleSave persists.
        /// </summary>
        private RestProvider _provider;
        /// <summary>
        /// Set only by the name box. Edits made through the tab dialogs and grids leave it false,
        /// so the close prompt appears only after a name change. It is cleared again after a
        /// successful save.
        /// </summary>
        private bool _changed;

        /// <summary>
        /// Edits a fresh RestProvider that exists only in memory until the user saves it.
        /// </summary>
        public FormServiceProvider()
        {
            InitializeComponent();

            this._provider = new RestProvider();
            
        }

        /// <summary>
        /// Edits the given provider by reference. Changes made in the tabs therefore show on the
        /// caller's object straight away, whether or not the user saves.
        /// </summary>
        public FormServiceProvider(RestProvider provider)
        {
            InitializeComponent();

            this._provider = provider;
           
            
        }

        #region Activity Methods

        /// <summary>
        /// Fills the name box and all six grids from _provider. By this point InitializeComponent
        /// has created every grid and binding source the Bind methods use.
        /// </summary>
        private void FormServiceProvider_Load(object sender, EventArgs e)
        {
            this.InitializeUi();
        }

        /// <summary>
        /// Prompts only when _changed is set. Answering Yes saves. If HandleSave fails, because the
        /// name is empty or Save threw, the close is cancelled and the user stays on the form.
        /// Answering No calls HandleCancel and lets the form close.
        /// </summary>
        private void FormServiceProvider_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_changed)
            {
                if (MessageHelper.Show("Do you want to save your changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    ==DialogResult.Yes)
                {
                    if (!HandleSave())
                    {
                        e.Cancel = true; return;
                    }
                }
                else
                {
                    HandleCancel();
                }
            }
        }

        #endregion

        #region Toolbar Methods

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Moving focus to the name box takes it out of any grid cell being edited, such as a
            // group name, so that edit is committed to its object before the provider is saved.
            txtProvider.Focus();
            // The form closes only after a successful save. HandleSave has already cleared
            // _changed, so FormClosing then closes without prompting again.
            if (HandleSave()) 
            {
                this.Close();
            }

        }

        private void btnCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closing runs through FormClosing, which still offers to save if the name was
            // changed.
            this.Close();
        }
        

        #endregion



        #region Tab Parameters

        private void txtProvider_EditValueChanged(object sender, EventArgs e)
        {
            // The comparison stops InitializeUi from flagging a change. Loading a provider named
            // "Orders" sets Text to "Orders", this event finds the values equal, and _changed
            // stays false. Typing "Orders2" sets the flag and copies the text into the provider at
            // once.
            if (txtProvider.Text != _provider.ProviderName)
            {
                _changed = true;
                _provider.ProviderName = txtProvider.Text;
            }

        }

        private void gridViewParameters_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a double-click opens the editor; single clicks keep the grid's normal selection
            // behaviour.
            if (e.Clicks < 2) return;
            GridView view = sender as GridView;
            if (view != null)
            {
                GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
                // Clicks on column headers, the find panel or empty space are ignored, so only an
                // actual data row is edited.
                if (hitInfo.HitTest == GridHitTest.RowCell)
                {
                    RestParameterBase parameter = null;
                    // The list holds both ordinary and query parameters (see BindParameters).
                    // Either kind is passed to the same dialog as its base type.
                    if (gridViewParameters.GetRow(hitInfo.RowHandle) is RestParameter)
                    { parameter = gridViewParameters.GetRow(hitInfo.RowHandle) as RestParameter; }
                    else
                    { parameter = gridViewParameters.GetRow(hitInfo.RowHandle) as RestQueryParameter; }
                    
                    if (parameter != null)
                    {
                        using (Form frm = new FormRestParameter(parameter))
                        {
                            frm.CentreWindowsForm(this);
                            frm.ShowDialog();
                        }


                        // The dialog edits the object in place. Rebinding redraws the sorted list,
                        // and then the same row position is selected and focused again.
                        this.BindParameters();
                        gridViewParameters.SelectRow(hitInfo.RowHandle);
                        gridViewParameters.FocusedRowHandle =  hitInfo.RowHandle;

                    }

                }
            }
        }


        private void btnAddParameter_Click(object sender, EventArgs e)
        {
            // The new parameter is tied to this provider, but this handler adds it to no
            // collection. The grid is rebuilt from the provider's collections afterwards, so the
            // parameter appears only if the dialog stored it there.
            using (Form form = new FormRestParameter(new RestParameterBase(this._provider)))
        {
                form.CentreWindowsForm(this);
                form.ShowDialog();
            }
            BindParameters();
        }

        private void btnDeleteParameter_Click(object sender, EventArgs e)
        {
            // With no focused row there is nothing to delete, so no confirmation is shown.
            if (this.gridViewParameters.GetFocusedRow()==null ) return;
            var result = MessageHelper.Show(471, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                var parameter = (RestParameterBase)this.gridViewParameters.GetFocusedRow();
                if (parameter != null)
                {
                    // Query parameters are listed beside ordinary ones but can never be removed
                    // from this tab.
                    if (parameter is RestQueryParameter)
                    {
                        MessageHelper.Show("Cannot delete a Query Parameter.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Builds a newline-separated list of the methods that reference this parameter
                    // by Id. For example, methods "GetOrder" and "ListOrders" give "GetOrder" and
                    // "ListOrders" on two lines.
                    var methodsWithParam = string.Empty;
                    foreach (var m in _provider.ProviderMethods)
                    {
                        foreach (var rp in m.RestMethodParameters)
                        {
                            if (rp.RestParameter.Id == parameter.Id)
                            {
                                if (!string.IsNullOrEmpty(methodsWithParam))
                                {
                                    methodsWithParam += Environment.NewLine;
                                }
                                methodsWithParam += m.MethodName;
                            }
                        }
                    }

                    // Any reference blocks the delete. Returning here also skips the rebind, so
                    // the grid stays as it was.
                    if (!string.IsNullOrEmpty(methodsWithParam))
                    {
                        MessageHelper.ShowDetail(485, MessageBoxButtons.OK, MessageBoxIcon.Information,
                            methodsWithParam);
                        return;
                    }
                    // Reached only when no method uses the parameter. The rebind below then drops
                    // the row from the grid.
                    this._provider.ProviderParameters.Remove((RestParameter)parameter);
                }
            }
            else if (result == DialogResult.No)
            {
                return;
            }
            BindParameters();
        }
        #endregion

        #region Tab Return Types

        private void gridViewReturnTypes_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks < 2) return;
            GridView view = sender as GridView;
            if (view != null)
            {
                GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
                if (hitInfo.HitTest == GridHitTest.RowCell)
                {
                    // Rows in this grid are RestReturnType objects; any other row leaves the click
                    // without effect.
                    var returnType = gridViewReturnTypes.GetRow(hitInfo.RowHandle) as RestReturnType;
                    if (returnType != null)
                    {
                        using (Form frm = new FormRestReturnType(returnType,_provider))
                        {
                            frm.CentreWindowsForm(this);
                            frm.ShowDialog();
                        }


                        // Rebinding re-sorts by ReturnTypeName, and then the previous row position
                        // is focused again.
                        this.BindReturnTypes();
                        gridViewReturnTypes.SelectRow(hitInfo.RowHandle);
                        gridViewReturnTypes.FocusedRowHandle = hitInfo.RowHandle;

                    }

                }
            }

        }

        private void btnAddReturnType_Click(object sender, EventArgs e)
        {
            var rt = new RestReturnType(this._provider);
            using (Form frm = new FormRestReturnType(rt, this._provider))
            {
                frm.CentreWindowsForm(this);
                frm.ShowDialog();    
            }
            
            // A return type whose Id is still Guid.Empty after the dialog is treated as not
            // accepted and is discarded. Only one that received an Id joins ProviderReturnTypes.
            if (rt.Id != Guid.Empty)
            {
                this._provider.ProviderReturnTypes.Add(rt);    
            }
            
            BindReturnTypes();
        }

        private void btnDeleteReturnType_Click(object sender, EventArgs e)
        {
            if (this.gridViewReturnTypes.GetFocusedRow() == null) return;
            var result = MessageHelper.Show(472, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                var returnType = (RestReturnType)this.gridViewReturnTypes.GetFocusedRow();
                if (returnType != null)
                {
                    // Collects the names of methods whose RestReturnType has this Id, one per
                    // line. Any match blocks the delete and is shown in the detail message.
                    var methodsWithReturnType = string.Empty;
                    foreach (var m in _provider.ProviderMethods)
                    {
                        if (m.RestReturnType.Id == returnType.Id)
                        {
                            if (!string.IsNullOrEmpty(methodsWithReturnType)) { methodsWithReturnType += Environment.NewLine; }
                            methodsWithReturnType += m.MethodName;
                        }
                    }
                    if (!string.IsNullOrEmpty(methodsWithReturnType)) {
                        MessageHelper.ShowDetail(486, MessageBoxButtons.OK, MessageBoxIcon.Information, methodsWithReturnType);
                        return; 
                    }
                    // Reached only when no method returns this type.
                    this._provider.ProviderReturnTypes.Remove(returnType);
                   
                }
            }
            else if (result == DialogResult.No)
            {
                return;
            }
            BindReturnTypes();
        }
        #endregion

        #region Tab Methods
        private void gridViewMethods_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks < 2) return;

            // Same double-click editing pattern as the other grids, except that the sender is cast
            // without a null check, so this handler expects to be attached to a GridView.
            GridHitInfo hitInfo = (sender as GridView).CalcHitInfo(e.Location);
            if (hitInfo.HitTest == GridHitTest.RowCell)
            {
                var method = gridViewMethods.GetRow(hitInfo.RowHandle) as RestMethod;
                if (method != null)
                {
                    using (Form frm = new FormRestMethod(method, _provider))
                    {
                        frm.CentreWindowsForm(this);
                        frm.ShowDialog();
                    }


                    // Rebinding also refills bindingSourceMethod for the Method Fields tab,
                    // because both grids share that source.
                    this.BindMethods();
                    gridViewMethods.SelectRow(hitInfo.RowHandle);
                    gridViewMethods.FocusedRowHandle = hitInfo.RowHandle;

                }

            }
        }

        private void btnAddMethod_Click(object sender, EventArgs e)
        {

            var method = new RestMethod(this._provider);
            using (Form frm = new FormRestMethod(method, this._provider))
            {
                frm.CentreWindowsForm(this);
                // The method joins the provider only when the dialog returns OK. On cancel the new
                // object is simply dropped.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this._provider.ProviderMethods.Add(method);
                }
            }
            
            BindMethods();
        }

        private void btnDeleteMethod_Click(object sender, EventArgs e)
        {
            if (this.gridViewMethods.GetFocusedRow() == null) return; 
            var result = MessageHelper.Show(473, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                var method = (RestMethod)this.gridViewMethods.GetFocusedRow();
                // Holds the map Ids already listed, so a map that uses the method through several
                // lines or data sources is named only once.
                var dataSourcesNames = new List<string>();
                if (method != null)
                {
                    #region Remove the Map Lines that use this Method

                    // Searches all stored map lines, not only this provider's. A line counts when
                    // its Description equals the method name.
                    var mapLines = EntityBase.GetList<lanleRa.PelroTec.Engine.MapLine>();

                    var entityLines = (from l in mapLines where l.Description == method.MethodName select l).ToList();

                    var mapIds = string.Empty;

                    foreach (var entityLine in entityLines)
                    {
                        if (!string.IsNullOrEmpty(mapIds))
                        {
                            mapIds += Environment.NewLine;
                        }

                        if (!dataSourcesNames.Contains(entityLine.Map.Id))
                        {
                            dataSourcesNames.Add(entityLine.Map.Id);
                            mapIds += entityLine.Map.Id;
                        }
                    }


                    // REST data sources are matched the same way, by MethodName, and their maps
                    // are added to the same list.
                    var restSources = EntityBase.GetList<RestDataSource>();
                    var restLines = (from l in restSources where l.MethodName == method.MethodName select l).ToList();

                    foreach (var restLine in restLines)
                    {
                        if (!string.IsNullOrEmpty(mapIds))
                        {
                            mapIds += Environment.NewLine;
                        }

                        if (!dataSourcesNames.Contains(restLine.Map.Id))
                        {
                            dataSourcesNames.Add(restLine.Map.Id);
                            mapIds += restLine.Map.Id;
                        }
                    }

                    // Any map that still uses the method blocks the delete, and the map Ids are
                    // shown instead.
                    if (!string.IsNullOrEmpty(mapIds))
                    {
                        MessageHelper.ShowDetail(487, MessageBoxButtons.OK, MessageBoxIcon.Information, mapIds);
                        return;
                    }
                    #endregion
                    // Removes the method from the provider's in-memory collection; the rebind
                    // below updates the grid.
                    _provider.ProviderMethods.Remove(method);
                    
                }
            }
            else if (result == DialogResult.No)
            {
                return;
            }
            BindMethods();
        }
        #endregion

        #region Tab MethodFields
        private void gridViewMethodFields_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks < 2) return;

            GridHitInfo hitInfo = (sender as GridView).CalcHitInfo(e.Location);
            if (hitInfo.HitTest == GridHitTest.RowCell)
            {
                // Rows here are the provider's methods. Double-clicking one opens its fields
                // editor with both the provider and the method.
                var method = gridViewMethodFields.GetRow(hitInfo.RowHandle) as RestMethod;
                if (method != null)
                {
                    using (Form frm = new FormRestMethodFields(_provider, method))
                    {
                        frm.CentreWindowsForm(this);
                        frm.ShowDialog();
                    }

                    
                    this.BindMethodFields();
                    gridViewMethodFields.SelectRow(hitInfo.RowHandle);
                    gridViewMethodFields.FocusedRowHandle = hitInfo.RowHandle;

                }

            }
        }

        private void btnAddMethodField_Click(object sender, EventArgs e)
        {
            // Uses the focused method. With no row focused, the button only refreshes the list.
            var method = gridViewMethodFields.GetFocusedRow() as RestMethod;
            if (method != null)
            {
                using (Form frm = new FormRestMethodFields(_provider, method))
                {
                    frm.CentreWindowsForm(this);
                    frm.ShowDialog();
                }    
            }

            // BindMethods refills bindingSourceMethod, the same source this tab's grid shows, so
            // the Method Fields grid is refreshed as well.
            BindMethods();
        }

        private void btnDeleteMethodField_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Tab Groups

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            // No new group is added while any group still has an empty name, so at most one blank
            // group waits for a name at a time.
            if (this._provider.ProviderGroups.Any(x => x.GroupName == string.Empty)) return;

            var pg = new RestProviderGroup
            {
                RestProvider = this._provider
            };

            // The group goes into both the binding source and the provider, so the new row shows
            // at once without a rebind. The groups grid is not set read-only, so the name is typed
            // directly into that row.
            bindingSourceGroup.Add(pg);
            this._provider.ProviderGroups.Add(pg);
        }

        private void btnRemoveGroup_Click(object sender, EventArgs e)
        {
            if (this.gridViewGroups.GetFocusedRow() == null) return; 
            var result = MessageHelper.Show(479, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                var group = (RestProviderGroup)this.gridViewGroups.GetFocusedRow();
                if (group != null)
                {
                    var methodsWithGroup = string.Empty;
                    // Yields one entry per association that points at this group (compared with
                    // ==). A method linked to the group twice is therefore listed twice.
                    var methods = from method in _provider.ProviderMethods
                            from association in method.RestGroupMethodAssociations
                                  where association.RestProviderGroup == @group
                            select 
                                method;

                    foreach (var m in methods)
                    {
                        
                        if (!string.IsNullOrEmpty(methodsWithGroup))
                        {
                            methodsWithGroup += Environment.NewLine;
                        }
                        methodsWithGroup += m.MethodName;
                    }

                    if (!string.IsNullOrEmpty(methodsWithGroup))
                    {
                        MessageHelper.ShowDetail(480, MessageBoxButtons.OK, MessageBoxIcon.Information,
                            methodsWithGroup);
                        return;
                    }
                    // Reached only when no method is associated with the group.
                    this._provider.ProviderGroups.Remove(group);

                }
            }
            else if (result == DialogResult.No)
            {
                return;
            }
            BindGroups();
        }


        #endregion

        #region Tab Success Def


        private void btnAddSuccessDef_Click(object sender, EventArgs e)
        {
            var rt = new RestSuccessDefinition(_provider);
            using (Form frm = new FormRestSuccessDefinition(rt, _provider))
            {
                frm.CentreWindowsForm(this);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A new success definition joins the provider only when the dialog returns OK.
                    this._provider.ProviderSuccessDefinitions.Add(rt);
                }
                
            }

            BindSuccessDefinitions();
        }

        private void btnDeleteSuccessDef_Click(object sender, EventArgs e)
        {
            if (this.gridViewSuccessDef1.GetFocusedRow() == null) return;
            var result = MessageHelper.Show(490, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Usage is matched by name, not by Id: a method counts as a user when its
                // SuccessDefinitionName equals this DefinitionName.
                var def = (RestSuccessDefinition)this.gridViewSuccessDef1.GetFocusedRow();
                var defsWithDef = string.Empty;
                foreach (var m in _provider.ProviderMethods)
                {
                    if (m.SuccessDefinitionName == def.DefinitionName)
                    {
                        if (!string.IsNullOrEmpty(defsWithDef))
                        {
                            defsWithDef += Environment.NewLine;
                        }
                        defsWithDef += m.MethodName;
                    }
                }

                if (!string.IsNullOrEmpty(defsWithDef))
                {
                    MessageHelper.ShowDetail(491, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        defsWithDef);
                    return;
                }
                // Reached only when no method names this definition.
                this._provider.ProviderSuccessDefinitions.Remove(def);

            }
            else if (result == DialogResult.No)
            {
                return;
            }
            BindSuccessDefinitions();
        }

        private void gridViewSuccessDef_MouseDown(object sender, MouseEventArgs e)
        {
            // Same double-click editing pattern as the other grids, applied to success
            // definitions.
            if (e.Clicks < 2) return;
            GridHitInfo hitInfo = (sender as GridView).CalcHitInfo(e.Location);
            if (hitInfo.HitTest == GridHitTest.RowCell)
            {
                var definition = gridViewSuccessDef1.GetRow(hitInfo.RowHandle) as RestSuccessDefinition;
                if (definition != null)
                {
                    using (Form frm = new FormRestSuccessDefinition(definition, _provider))
                    {
                        frm.CentreWindowsForm(this);
                        frm.ShowDialog();
                    }


                    this.BindSuccessDefinitions();
                    gridViewSuccessDef1.SelectRow(hitInfo.RowHandle);
                    gridViewSuccessDef1.FocusedRowHandle = hitInfo.RowHandle;

                }

            }
        }
        #endregion

        #region Supporting Methods

        private void RefreshFromExisting()
        {
            try
            {
                BindParameters();
                this.bindingSourceParameter.Clear();

                var reloaded = (from x in EntityBase.GetList<RestParameterBase>() where x.RestProvider.Id == this._provider.Id select x).ToList();
                if (reloaded == null) { return; }
                if (reloaded.Count != 0)
                {
                    foreach (var r in reloaded.OrderBy(x => x.ParameterName))
                    {
                        if (!this.bindingSourceParameter.Contains(reloaded))
                        {
                            this.bindingSourceParameter.Add(r);
                        }
                    }

                    foreach (var rl in bindingSourceParameter)
                    {
                        if (!reloaded.Contains(rl))
                        {
                            this.bindingSourceParameter.Remove(rl);
                        }
                    }
                }

            }
            catch
            {
            }

            this.gridControlParameters.DataSource = this.bindingSourceParameter;
        }

        private void InitializeUi()
        {
            // The name is set first, and its change handler finds nothing different. BindMethods
            // and BindMethodFields both fill bindingSourceMethod, so after the second call that
            // source holds the sorted methods for both grids.
            this.txtProvider.Text = _provider.ProviderName;
            this.BindParameters();
            this.BindReturnTypes();
           
            this.BindMethods();
            this.BindGroups();
            this.BindMethodFields();
            this.BindSuccessDefinitions();

        }

        private bool HandleSave()
        {
            // An empty name fails without any message. When closing with Yes, this keeps the form
            // open.
            if (string.IsNullOrEmpty(txtProvider.Text)) { return false; }

            try
            {
                // If Save throws, _changed stays set and the exception text is shown. The caller
                // then decides whether the form stays open.
                _provider.Save();
                this._changed = false;
            }
            catch (Exception x)
            {
                MessageHelper.Show(x.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return true;
        }

        private void HandleCancel()
        {

        }

        private void BindParameters()
        {

            // Columns are cleared and recreated on every call, so column changes the user made in
            // the grid are reset on each refresh.
            this.bindingSourceParameter.Clear();
            this.gridViewParameters.Columns.Clear();

            this.gridViewParameters.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "ParameterName", VisibleIndex = 0, Name = "ParameterName", Caption = "Parameter Name" });
            this.gridViewParameters.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "ParameterTechnicalName", VisibleIndex = 0, Name = "ParameterTechnicalName", Caption = "Technical Name" });

            // Ordinary parameters come first, sorted by ParameterName, followed by query
            // parameters sorted on their own. For example, names b and a with query names c and a
            // give a, b, a (query), c.
            var plist = new List<RestParameterBase>();
            foreach (var p in _provider.ProviderParameters.OrderBy(x => x.ParameterName))
            {
                plist.Add(p);
            }
            foreach (var q in _provider.ProviderQueryParameters.OrderBy(x => x.ParameterName))
            {
                plist.Add(q);
            }
            // The binding source is pointed at a new list on each call, rather than being filled
            // item by item as on the other tabs.
            this.bindingSourceParameter.DataSource = plist;
            this.gridControlParameters.DataSource = bindingSourceParameter;


        }

        private void BindReturnTypes()
        {

            this.bindingSourceReturnType.Clear();
            this.gridViewReturnTypes.Columns.Clear();

            this.gridViewReturnTypes.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "ReturnTypeName", VisibleIndex = 0, Caption = "Return Type Name", Name = "ReturnTypeName" });
            this.gridViewReturnTypes.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "ReturnType", VisibleIndex = 1, Caption = "Type", Name = "ReturnType" });
            // Refilled in ReturnTypeName order on every call.
            foreach (var rt in _provider.ProviderReturnTypes.OrderBy(x => x.ReturnTypeName))
            {
                this.bindingSourceReturnType.Add(rt);
            }
            this.gridControlReturnTypes.DataSource = bindingSourceReturnType;
        }


        private void BindMethods()
        {
            // Fills bindingSourceMethod, which gridControlMethodFields also uses once
            // BindMethodFields has bound it. Refreshing either tab refills the data both grids
            // show.
            this.gridViewMethods.Columns.Clear();
            this.gridViewMethods.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "MethodName", VisibleIndex = 0, Caption = "Method Name", Name = "MethodName", Width = 30 });
            this.gridViewMethods.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "MethodUrl", VisibleIndex = 1, Caption = "Url", Name = "MethodUrl", Width = 70 });

            this.bindingSourceMethod.Clear();
            foreach (var p in _provider.ProviderMethods.OrderBy(x => x.MethodName))
            {
                this.bindingSourceMethod.Add(p);
            }
            this.gridControlMethods.DataSource = this.bindingSourceMethod;
        }



        /// <summary>
        /// Same columns and the same sorted methods as BindMethods, bound to the Method Fields grid
        /// through the shared bindingSourceMethod.
        /// </summary>
        private void BindMethodFields()
        {
            this.gridViewMethodFields.Columns.Clear();
            this.gridViewMethodFields.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "MethodName", VisibleIndex = 0, Caption = "Method Name", Name = "MethodName", Width = 30 });
            this.gridViewMethodFields.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "MethodUrl", VisibleIndex = 1, Caption = "Url", Name = "MethodUrl", Width = 70 });

            this.bindingSourceMethod.Clear();
            foreach (var p in _provider.ProviderMethods.OrderBy(x => x.MethodName))
            {
                this.bindingSourceMethod.Add(p);
            }
            this.gridControlMethodFields.DataSource = this.bindingSourceMethod;
        }

        private void BindGroups()
        {
            this.gridViewGroups.Columns.Clear();
            this.gridViewGroups.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "GroupName", VisibleIndex = 0, Caption = "Group Name", Name = "GroupName" });
            this.bindingSourceGroup.Clear();
            // Groups keep the provider's own order rather than being sorted, so a just-added group
            // stays at the end of the list.
            foreach (var p in _provider.ProviderGroups)
            {
                this.bindingSourceGroup.Add(p);
            }
            this.gridControlGroups.DataSource = this.bindingSourceGroup;
        }

        private void BindSuccessDefinitions()
        {
            this.gridViewSuccessDef1.Columns.Clear();
            this.gridViewSuccessDef1.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "DefinitionName", VisibleIndex = 0, Caption = "Definition Name", Name = "DefinitionName", Width = 30 });
            this.gridViewSuccessDef1.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = "DefaultErrorMessage", VisibleIndex = 1, Caption = "Default Error Message", Name = "DefaultErrorMessage", Width = 30 });

            this.bindingSourceSuccessDef1.Clear();
            // Refilled in DefinitionName order on every call.
            foreach (var p in _provider.ProviderSuccessDefinitions.OrderBy(x => x.DefinitionName))
            {
                this.bindingSourceSuccessDef1.Add(p);
            }
            this.gridControlSuccessDef.DataSource = this.bindingSourceSuccessDef1; 
        }
        #endregion
        #region Sample Methods
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
        }


        #region GP Simple

        private void btnGP_ItemClick(object sender, ItemClickEventArgs e)
        {

            // Builds and saves a separate sample provider and never touches _provider or the
            // grids. It holds one JSON return type, one "Sales" group and one GET method that
            // returns that type.
            RestProvider provider = new RestProvider { ProviderName = "Dynamics GP" };

            RestReturnType returnType = new RestReturnType(provider) { ReturnType = ReturnFormat.json, ReturnTypeName = "Customer" };
            RestReturnTypeField payloadField = new RestReturnTypeField(returnType) { FieldName = "Payload", FieldGrouping = RestReturnTypeGrouping.Header };
            returnType.ReturnTypeFields.Add(payloadField);
            // Passing payloadField.FieldNo makes these two source fields children of the Payload
            // header field.
            returnType.ReturnTypeFields.Add(new RestReturnTypeField(payloadField.FieldNo, returnType) { FieldName = "CustomerNumber", IncludeInSource = true });
            returnType.ReturnTypeFields.Add(new RestReturnTypeField(payloadField.FieldNo, returnType) { FieldName = "CustomerName", IncludeInSource = true });
            provider.ProviderReturnTypes.Add(returnType);

            RestProviderGroup salesGroup = new RestProviderGroup(provider) { GroupName = "Sales" };
            provider.ProviderGroups.Add(salesGroup);

            RestMethod listsMethod = new RestMethod(provider)
            {
                MethodName = "Lists",
                MethodContentType = "application/json",
                MethodBody = "",
                MethodUrl = "https://gpserver.example/GPService/Tenants(DefaultTenant)/Companies(Fabrikam,%20Inc.)/Dynamics/Sales/Customers(AARONFIT0001)",
                MethodVerb = "GET",
                ShowAsSource = true,
                ShowAsDestination = false,
                RestReturnType = returnType
            };

            // Links each provider parameter that has no RestMethod of its own to the new method,
            // before the method is added to the provider.
            foreach (var restParameter in provider.ProviderParameters.Where(x => x.RestMethod == null))
            {
                listsMethod.RestMethodParameters.Add(new RestMethodParameter(listsMethod, restParameter));
            }
            provider.ProviderMethods.Add(listsMethod);

            // Saves the sample provider directly. The form's own provider, _changed and the grids
            // are left as they were.
            provider.Save();

        }

        #endregion

        #region MailChimp

        private void btnMailChimp_ItemClick(object sender, ItemClickEventArgs e)
        {
        }


        #endregion
        #endregion
    }
}
