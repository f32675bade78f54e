/*
 * Helpers behind the setup screen's handlers: they save with pruning of unticked lines, reset the
 * form and its AppDomain, load an existing setup and merge its saved lines with freshly generated
 * ones, and turn the flat MethodLine list into tree nodes. Lines form a tree through NodeId and
 * ParentNodeId, with 0 marking a root. Save, HasCheckedLines, RemoveDerivedLines, BuildTreeView
 * and AddLinesToNode all walk that tree by looking up children in _setup.Lines. The proxy is built
 * on a BackgroundWorker behind a modal progress form, and RestartForm deletes its Id-named dll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    partial class FormWebServiceDataSourceSetup
    {
        private bool Save()
        {
            // CheckRequired runs before any pruning, so a refused save leaves the lines intact.
            if (!_setup.CheckRequired())
            {
                MessageHelper.Show(UserMessage.ErrorOnSave, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            try
            {
                //Remove irrelevant lines
                foreach (var line in _setup.Lines.Where(x => x.AddColumn == false).ToList())
                {
                    // An unticked line is kept only if some descendant is ticked, so the path to a
                    // chosen field survives: with the root unticked, child A ticked and child B
                    // unticked, the root and A stay and B goes. The ToList snapshot lets lines be
                    // removed during the loop.
                    if (!HasCheckedLines(line)) _setup.Lines.Remove(line);
                }

                // A false from _setup.Save is passed on as is; an exception becomes a message and
                // false.
                if (!_setup.Save()) return false;
            }
            catch (Exception)
            {
                MessageHelper.Show("The records could not be saved. Please check the event viewer for more details.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private bool HasCheckedLines(MethodLine line)
        {
            // Depth-first walk over the descendants, finding children by ParentNodeId and stopping
            // at the first ticked one.
            foreach(var childLine in _setup.Lines.Where(x => x.ParentNodeId == line.NodeId))
            {
                if (childLine.AddColumn) return true;
                if (HasCheckedLines(childLine)) return true;
            }

            return false;
        }

        private void RestartForm(bool fromLookup)
        {
            string dllPath = string.Empty;
            // The dll path is built before _setup is cleared, because it uses the setup's Id.
            if (_setup != null) dllPath = string.Format("{0}\\{1}.dll", WebServiceConnector.Instance.DllFilePath, _setup.Id);


            _setup = null;
            _addedNodes.Clear();
            _currentMethod = null;
            _methods.Clear();
            
            txtName.Text = string.Empty;
            txtUrl.Text = string.Empty;

            // When called from the lookup the picked name is kept, because
            // txtTempControlNumber_EditValueChanged copies it into txtName right after this
            // returns.
            if (!fromLookup) txtTempControlNumber.Text = string.Empty;

            // Clearing the method raises txtMethod_EditValueChanged, which returns at once on
            // null.
            txtMethod.EditValue = null;

            treeList1.Nodes.Clear();

            txtName.Properties.ReadOnly = false;

            chkIgnoreError.Checked = false;
            // 1 is the spin editor's minimum.
            seMaxTimeOut.EditValue = 1;

            // Lets the remote proxy release its instance before its domain is unloaded.
            if (_dynAssembly != null) DynAssembly.Invoke("DisposeInstance", null);

            _scriptDomainSetup = null;
            if (_scriptDomain != null)
            {
                try
                {
                    // Unloading raises DomainUnload, whose handler clears the factory and domain
                    // fields; failures are ignored so the reset always completes.
                    AppDomain.Unload(_scriptDomain);
                }
                catch
                {
                }
            }
            _scriptDomain = null;
            _dynAssembly = null;

            txtName.Focus();

            // The dll is deleted last, after the domain that used it is gone; an empty path means
            // no setup was loaded.
            if (!string.IsNullOrEmpty(dllPath))
            {
                try
                {
                    File.Delete(dllPath);
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowDetail("Could not delete the dll file from the file system.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, ex.Message);
                }
            }
        }

        private bool HandleMethodChange()
        {
            // With no method chosen yet there are no lines to lose, so there is no prompt.
            if (string.IsNullOrEmpty(_setup.MethodName)) return true;
            if (MessageHelper.Show("Changing the method will result in the clearing of all method lines. Do you wish to continue?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                //Reset method
                _currentMethod = _methods.FirstOrDefault(x => x.EndpointName == _setup.EndpointName && x.MethodName == _setup.MethodName
                    && x.MethodReturnType == _setup.MethodReturnType && x.ProxyClientName == _setup.ProxyClientName);

                // Matching on all four stored fields finds the previous method; writing it back
                // raises EditValueChanged again, which sees no change and leaves the lines alone.
                if (_currentMethod != null) txtMethod.EditValue = _currentMethod.MethodName;

                return false;
            }

            // Accepting discards all lines so the caller can build them for the new method.
            _addedNodes.Clear();
            _setup.Lines.Clear();

            return true;
        }

        private bool HandleSetupChange()
        {
            // Every path returns true; the form is reset only when a different setup was already
            // loaded.
            if (string.IsNullOrEmpty(txtName.Text)) return true;
            if (txtName.Text == txtTempControlNumber.Text) return true;

            RestartForm(true);
            return true;
        }

        private bool ShowHideConvert(string type)
        {
            // True when Type.GetType resolves the name, which covers framework types such as
            // System.String or System.Int32[] but not classes that exist only in the generated
            // proxy assembly.
            if (Type.GetType(type) == null)
                return false;
            else
                return true;
        }

        private void DisplayExisting()
        {
            if (string.IsNullOrEmpty(txtName.Text)) return;
            // A name longer than 255 characters is cut to 254, so 300 characters become 254.
            if (txtName.Text.Length > 255) txtName.Text = txtName.Text.Substring(0, 254);


            // Loads by name, which is the setup's Id.
            _setup = WebServiceDataSourceSetup.Get<WebServiceDataSourceSetup>(txtName.Text);

            if (_setup == null)
            {
                //This is a new setup
                _setup = new WebServiceDataSourceSetup() { Id = txtName.Text };
                // A new setup stops here with only its Id set; the URL is entered next.
                return;
            }

            txtUrl.Text = _setup.Url;
            chkIgnoreError.Checked = _setup.IgnoreWsdlErrors;
            seMaxTimeOut.EditValue = _setup.MaxTimeOutMins;

            // Builds the proxy and method list from the saved URL and refreshes the stored dll.
            if (BuildMethods()) _setup.DllFile = File.ReadAllBytes(String.Format("{0}\\{1}.dll", WebServiceConnector.Instance.DllFilePath, _setup.Id));
            // Raises txtMethod_EditValueChanged, which finds the saved method equal to the setup's
            // and keeps the saved lines.
            txtMethod.EditValue = _setup.MethodName;

            //Get selected method
            _currentMethod = _methods.FirstOrDefault(x => x.EndpointName == _setup.EndpointName && x.MethodName == _setup.MethodName
                && x.MethodReturnType == _setup.MethodReturnType && x.ProxyClientName == _setup.ProxyClientName);

            if (_currentMethod != null)
            {
                // For framework return types the saved lines are used unchanged; other types are
                // regenerated from the service and merged.
                if (!ShowHideConvert(_currentMethod.MethodReturnType))
                {
                    //Build method lines
                    var methodLines = DynAssembly.Invoke("GetMethodLines", new object[] { _setup, _currentMethod.MethodReturnType, _currentMethod.IsEnum, _currentMethod.IsArray }) as IList<MethodLine>;

                    if (methodLines != null)
                    {
                        foreach (var line in methodLines)
                        {
                            //Preserve Can Search options
                            if (_setup.Lines.Any(x => x.HeaderType == line.HeaderType && x.BaseClassType == line.PropertyType
                            && x.PropertyName == line.PropertyName && x.HeaderName == line.HeaderName))
                            {
                                // A saved line matches a generated one on HeaderType, HeaderName,
                                // PropertyName and a BaseClassType equal to the new PropertyType.
                                // It keeps its AddColumn and other settings and only takes the new
                                // node ids, so the tree follows the service's current layout.
                                var lineProp = _setup.Lines.First(x => x.HeaderType == line.HeaderType && x.BaseClassType == line.PropertyType
                                    && x.PropertyName == line.PropertyName && x.HeaderName == line.HeaderName);

                                lineProp.NodeId = line.NodeId;
                                lineProp.ParentNodeId = line.ParentNodeId;
                            }
                            else
                            {
                                // Lines missing from the saved setup are added unticked.
                                line.AddColumn = false;
                                line.WebServiceDataSourceSetup = _setup;
                                _setup.Lines.Add(line);
                            }
                        }
                    }
                }
            }

            //Build up tree view
            BuildTreeView(_setup.Lines);
            treeList1.ExpandAll();
        }

        private bool BuildMethods()
        {
            try
            {
                // Reading DynAssembly builds the proxy on first use; any exception returns false
                // and leaves _methods as it was.
                _methods = DynAssembly.Invoke("GetWebServiceMethods", null) as IList<WebServiceMethod>;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private void BuildTreeView(IEnumerable<MethodLine> lines)
        {
            try
            {
                treeList1.Nodes.Clear();
                // Roots are lines with ParentNodeId 0, taken in NodeId order.
                foreach (var line in lines.Where(x => x.ParentNodeId == 0).OrderBy(x => x.NodeId))
                {
                    _addedNodes.Add(line.PropertyType);

                    var rootNode = treeList1.AppendNode(new object[] { line.PropertyName, line.PropertyType }, null);
                    rootNode.Checked = line.AddColumn;
                    rootNode.Tag = line;
                    // Children are looked up in _setup.Lines rather than in the passed list, so
                    // callers add their lines to the setup before building the tree.
                    AddLinesToNode(rootNode, _setup.Lines.Where(x => x.ParentNodeId == line.NodeId).ToList());
                }
            }
            catch (Exception)
            {
            }
        }

        private void AddLinesToNode(TreeListNode parentNode, IList<MethodLine> lines)
        {
            foreach (var line in lines)
            {
                // Each node carries its line in Tag, which the tree event handlers read back; the
                // recursion ends at lines with no children.
                var childNode = treeList1.AppendNode(new object[] { line.PropertyName, line.PropertyType }, parentNode);
                childNode.Checked = line.AddColumn;
                childNode.Tag = line;
                AddLinesToNode(childNode, _setup.Lines.Where(x => x.ParentNodeId == line.NodeId).ToList());
            }
        }

        private void InitializeWorker()
        {
            // A new worker is created on every call, with progress reporting enabled for
            // FormProgress.
            _mainWorker = new BackgroundWorker { WorkerReportsProgress = true };
            _mainWorker.DoWork += _mainWorker_DoWork;
            _mainWorker.RunWorkerCompleted += _mainWorker_RunWorkerCompleted;
            _mainWorker.RunWorkerAsync();

            // The caller stays inside this modal ShowDialog until the progress form closes.
            using (var loadForm = new FormProgress(_mainWorker))
            {
                loadForm.CentreWindowsForm(this);
                loadForm.ShowDialog();
            }
        }

        void _mainWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
        }

        void _mainWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();

            try
            {
                // The proxy's assembly goes to DllFilePath\Id.dll, the same path
                // ConnectToWebService and DisplayExisting read back and RestartForm deletes.
                string assemPath = string.Format("{0}\\{1}.dll", WebServiceConnector.Instance.DllFilePath, _setup.Id);
                // Credentials are passed as domain and user joined by a backslash, so domain D and
                // user U give D\U.
                _dynAssembly = RemoteFactory.CreateWebProxy(new object[] { _setup.Url, _setup.IgnoreWsdlErrors, _setup.UseCredentials,
                string.Format(@"{0}\{1}", _setup.DomainName, _setup.UserName), _setup.Password, assemPath });
            }
            catch (Exception ex)
            {
                // Build errors wrapped in a DynamicAssemblyException show their message chain,
                // with a blank line between levels.
                if (ex.InnerException != null && ex.InnerException is DynamicAssemblyException)
                {
                    string message = ex.InnerException.Message;
                    var innerEx = ex.InnerException.InnerException;
                    while (innerEx != null)
                    {
                        message += Environment.NewLine + Environment.NewLine + innerEx.Message;
                        innerEx = innerEx.InnerException;
                    }

                    MessageHelper.ShowDetail("Error building service lines.", MessageBoxButtons.OK,
                        MessageBoxIcon.Error, message);
                }

                else if (ex.Message.Contains("has been disconnected or does not exist at the server."))
                {
                    // A disconnected remote object unloads the domain and clears both fields so
                    // the next RemoteFactory access creates a new domain.
                    try { AppDomain.Unload(_scriptDomain); }
                    catch { }
                    _remoteFactory = null;
                    _scriptDomain = null;
                }
                else
                {
                    MessageHelper.ShowDetail("Error building service lines.", MessageBoxButtons.OK,
                        MessageBoxIcon.Error, ex.Message);
                }
            }
        }

        private void RemoveDerivedLines(IEnumerable<MethodLine> lines)
        {
            if (lines == null) return;
            foreach (var line in lines)
            {
                // Children are removed before their parent through depth-first recursion; the
                // ToList snapshot lets _setup.Lines change during the walk.
                RemoveDerivedLines(_setup.Lines.Where(x => x.ParentNodeId == line.NodeId).ToList());

                _setup.Lines.Remove(line);
            }
        }

        private void Lookup()
        {
            // The picked Id goes into the hidden txtTempControlNumber, whose EditValueChanged
            // handler loads the setup.
            var returnValues = new List<ReturnToTextBoxOption> { new ReturnToTextBoxOption(txtTempControlNumber, 0) };

            var factoryColumns = new List<ColumnOption>
			                     	{
			                     		new ColumnOption("Id", "Name", true),
                                        new ColumnOption("MethodName", "Method", true)
			                     	};

            using (Form f = new FormLookup(new DataTableLookupOption(EntityBase.ReturnSQLResults("Select WebServiceDataSourceSetupId, MethodName from WebServiceDataSourceSetup"), "Web Service Lookup", 
                "Web Services", returnValues, factoryColumns)))
            {
                f.CentreWindowsForm(this);
                f.ShowDialog();
            }
        }

        private void MarkUnmarkNodes(bool mark)
        {
            foreach (var line in _setup.Lines)
            {
                if (mark)
                {
                    // Marking skips lines with AllowAdd false, matching their disabled checkboxes,
                    // while unmarking clears every line.
                    if (line.AllowAdd)
                        line.AddColumn = true;
                }
                else
                {
                    line.AddColumn = false;
                }
            }
        }

        private void btnCollapse_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList1.CollapseAll();
        }

        private void btnExpand_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList1.ExpandAll();
        }

        private void bbMarkAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // _selectedNode is set by the right-click in treeList1_MouseDown that opens this menu.
            _selectedNode.CheckAll();
        }

        private void bbUnmarkAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            _selectedNode.UncheckAll();
        }

        private void txtUrl_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the URL box does the same as its refresh button.
            if (e.KeyCode == Keys.Return) ConnectToWebService();
        }

        private void seMaxTimeOut_EditValueChanged(object sender, EventArgs e)
        {
            if (_setup == null) return;
            // The spin editor allows whole numbers from 1 to 60, and the setup is written only
            // when the value differs.
            if (Convert.ToInt32(seMaxTimeOut.EditValue) != _setup.MaxTimeOutMins) _setup.MaxTimeOutMins = Convert.ToInt32(seMaxTimeOut.EditValue);
        }
    }
}
