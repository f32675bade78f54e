/*
 * Edits a web-service data source record by walking the user through a chain of choices: service
 * setup, company, product, up to three category levels, then a method whose parameters fill an
 * editable grid. Each button opens a modal lookup. The pick is written into the matching editor,
 * and that editor's change handler copies it into _dataSource and clears every level below it
 * through ClearFields. Products, categories, methods and parameters come from a ServiceHelper
 * built on first use, while companies are fetched directly as XML from the setup's service
 * address. The filter screen opens on the same record once CheckRequired passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;
using System.IO;


namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public partial class FormMsGpServiceDataSource : PelroTecXtraForm
    {
        /// <summary>
        /// The record being edited; every handler writes straight into it, and the filter screen
        /// receives the same instance.
        /// </summary>
        MsGpServiceDataSource _dataSource;
        ServiceHelper _helper;
        HttpClientHandler _handler;
        HttpClient _client;
        bool _isNew;
        /// <summary>
        /// True only while InitializeUI copies stored values into the editors; change handlers
        /// return early so those writes are not treated as user choices.
        /// </summary>
        bool _isLoading;
        /// <summary>
        /// Grid row whose value cell is being edited, recorded when its editor is created and
        /// updated by edit_EditValueChanged.
        /// </summary>
        MsGpServiceDataSourceParameter _currentParameter;

        /// <summary>
        /// Built from the setup and company held by _dataSource at first access, then reused until
        /// the setup or company changes.
        /// </summary>
        public ServiceHelper ServiceHelper
        {
            get
            {
                if (_helper == null)
                {
                    _helper = new ServiceHelper(_dataSource.MsGpSbaSetup, _dataSource.CompanyName);
                }
                return _helper;
            }
        }

        public FormMsGpServiceDataSource()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The given record is edited in place; the form keeps a reference to it rather than a
        /// copy.
        /// </summary>
        public FormMsGpServiceDataSource(MsGpServiceDataSource source, bool isNew)
        {
            InitializeComponent();

            _dataSource = source;
            _isNew = isNew;
        }
        private void FormMsGpServiceDataSource_Load(object sender, EventArgs e)
        {
            // The flag matters in InitializeUI: beSbaSetupName.Text is set before
            // _dataSource.SbaSetupName, so without it the handler would see a new name, null
            // MsGpSbaSetup and blank the company.
            _isLoading = true;
            InitializeUI();
            _isLoading = false;
        }

        /// <summary>
        /// Picking a setup writes its name into beSbaSetupName, which raises
        /// beSbaSetupName_EditValueChanged.
        /// </summary>
        private void beSbaSetupName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            List<ReturnToTextBoxOption> listReturnToTextBoxOption = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(this.beSbaSetupName, 0) // 0 - Name
            };
            List<ColumnOption> listColumnOption = new List<ColumnOption>()
            {
                new ColumnOption("Name", "Name", true),
                new ColumnOption("Url", "Url", true),
                new ColumnOption("Tenant", "Tenant", true)
            };

            using (FormLookup formLookup = new FormLookup(new NHibernateLookup(typeof(MsGpSbaSetup), "Service Setup Lookp", "Service Setups", listReturnToTextBoxOption, listColumnOption)))
            {
                RoutineHelper.CentreWindowsForm(formLookup, this);
                formLookup.ShowDialog();
            }
        }

        private void beSbaSetupName_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading) return;
            // A different setup invalidates the old company, so the setup object, the cached helper
            // and the company are cleared; blanking beCompany raises its handler, which returns on
            // empty text.
            if (this.beSbaSetupName.Text != _dataSource.SbaSetupName)
            {
                _dataSource.SbaSetupName = this.beSbaSetupName.Text;

                _dataSource.MsGpSbaSetup = null;
                _helper = null;
                this.beCompany.Text = string.Empty;
                _dataSource.CompanyName = string.Empty;
            }
        }

        private void beCompany_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Companies are fetched with the chosen setup's details, so nothing happens until a
            // setup name is set.
            if (String.IsNullOrEmpty(_dataSource.SbaSetupName))
            {
                return;
            }
            GetCompanies();
        }

        private void beCompany_EditValueChanged(object sender, EventArgs e)
        {
            if(_isLoading || String.IsNullOrEmpty(this.beCompany.Text))
            {
                return;
            }
            if(this.beCompany.Text != _dataSource.CompanyName)
            {
                _dataSource.CompanyName = this.beCompany.Text;
                _helper = null;
            }
        }

        private void beProduct_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Products need both a setup and a company.
            if (string.IsNullOrEmpty(_dataSource.SbaSetupName) || string.IsNullOrEmpty(_dataSource.CompanyName))
            {
                return;                    
            }
            GetProducts();
        }

        private void beProduct_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading) return;
            // A new product invalidates the category path, so ClearFields(0) empties all levels
            // and the method; on the first choice the stored product is empty and nothing is
            // cleared.
            if (this.beProduct.Text != _dataSource.Product)
            {
                if (!string.IsNullOrEmpty(_dataSource.Product))
                {
                    ClearFields(0);
                }
                _dataSource.Product = this.beProduct.Text;
            }
        }

        private void beCategory1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (string.IsNullOrEmpty(_dataSource.Product)) return;

            GetCategory1();
        }

        private void beCategory1_EditValueChanged(object sender, EventArgs e)
        {
            // Blanks written by ClearFields arrive here while the old value is still stored; the
            // empty check stops them from starting a second cascade.
            if (_isLoading || string.IsNullOrEmpty(this.beCategory1.Text)) return;

            if (this.beCategory1.Text != _dataSource.Category1)
            {
                // Replacing a level-1 category, e.g. "A" to "B", calls ClearFields(1), which
                // blanks Category2, Category3, the method and its parameters.
                if(!string.IsNullOrEmpty(_dataSource.Category1))
                {
                    ClearFields(1);
                }
                _dataSource.Category1 = this.beCategory1.Text;
            }
        }

        private void beCategory2_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (string.IsNullOrEmpty(_dataSource.Category1)) return;

            // Sub categories are listed only when the service reports a further level under the
            // current path; e.g. Product "P" and Category1 "C" give "/P/C". Otherwise the click
            // does nothing.
            if(!ServiceHelper.IsValidNextLevel($"/{_dataSource.Product}/{_dataSource.Category1}"))
            {
                return;
            }

            GetCategory2();
        }

        private void beCategory2_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading || string.IsNullOrEmpty(this.beCategory2.Text)) return;

            if (this.beCategory2.Text != _dataSource.Category2)
            {
                if (!string.IsNullOrEmpty(_dataSource.Category2))
                {
                    ClearFields(2);
                }
                _dataSource.Category2 = this.beCategory2.Text;
            }
        }

        private void beCategory3_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (string.IsNullOrEmpty(_dataSource.Category2)) return;

            if (!ServiceHelper.IsValidNextLevel($"/{_dataSource.Product}/{_dataSource.Category1}/{_dataSource.Category2}"))
            {
                return;
            }

            GetCategory3();
        }

        private void beCategory3_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading || string.IsNullOrEmpty(this.beCategory3.Text)) return;

            // Deepest level: a change here clears only the method and its parameters.
            if (this.beCategory3.Text != _dataSource.Category3)
            {
                if (!string.IsNullOrEmpty(_dataSource.Category3))
                {
                    ClearFields(3);
                }
                _dataSource.Category3 = this.beCategory3.Text;
            }
        }

        private void beMethod_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // At least Category1 must be chosen before methods are listed.
            if(string.IsNullOrEmpty(_dataSource.Category1) && string.IsNullOrEmpty(_dataSource.Category2) && string.IsNullOrEmpty(_dataSource.Category3))
            {
                return;
            }
            // A method may be picked only where no deeper level exists: with Category2 empty and
            // "/P/C" still having children, the user is asked to finish the categories.
            if (string.IsNullOrEmpty(_dataSource.Category2))
            {
                if (ServiceHelper.IsValidNextLevel($"/{_dataSource.Product}/{_dataSource.Category1}"))
                {
                    MessageHelper.Show("Please make sure all catergories are selected before selecting the method", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }else if(string.IsNullOrEmpty(_dataSource.Category3))
            {
                if (ServiceHelper.IsValidNextLevel($"/{_dataSource.Product}/{_dataSource.Category1}/{_dataSource.Category2}"))
                {
                    MessageHelper.Show("Please make sure all catergories are selected before selecting the method", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            GetMethods();
        }

        private void beMethod_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading || string.IsNullOrEmpty(this.beMethod.Text)) return;

            if (this.beMethod.Text != _dataSource.Method)
            {
                // A new method replaces the whole parameter list. Old entries are removed from a
                // ToList snapshot, since removing from a collection while enumerating it directly
                // throws.
                _dataSource.Method = this.beMethod.Text;

                foreach (MsGpServiceDataSourceParameter p in _dataSource.Parameters.ToList())
                {
                    _dataSource.Parameters.Remove(p);
                }

                // Reads _dataSource.UriTemplate, which txtUriTemplate_EditValueChanged stores when
                // the method lookup fills that hidden editor.
                foreach (var param in ServiceHelper.GetMethodParameters(_dataSource.ActionUrl, _dataSource.Method, _dataSource.UriTemplate))
                {
                    // Each parameter gets a back reference to its owning data source before
                    // joining the collection.
                    param.MsGpServiceDataSource = _dataSource;
                    _dataSource.Parameters.Add(param);
                }
                BindData();
            }
        }

        private void txtUriTemplate_EditValueChanged(object sender, EventArgs e)
        {
            // The hidden template editor only carries the template picked in the method lookup
            // into _dataSource; empty text leaves the stored template unchanged.
            if(_isLoading || string.IsNullOrEmpty(txtUriTemplate.Text))
            {
                return;
            }
            _dataSource.UriTemplate = txtUriTemplate.Text;
        }

        private void dgvParameters_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Absolute index 2 is ParameterValue, the third column added by SetupGridColumns, so
            // changing that order changes which cell gets this editor.
            if (e.Column.AbsoluteIndex == 2)
            {
                // A fresh editor is built on every edit start, and the row is recorded so
                // edit_EditValueChanged knows which parameter to update.
                _currentParameter = dgvParameters.GetRow(e.RowHandle) as MsGpServiceDataSourceParameter;
                RepositoryItemMRUEdit repositoryMru = new RepositoryItemMRUEdit();
                repositoryMru.EditValueChanged += new EventHandler(edit_EditValueChanged);
                repositoryMru.NullText = string.Empty;

                EditorButton button = new EditorButton(ButtonPredefines.Close);
                repositoryMru.Buttons.Add(button);
                repositoryMru.ButtonClick += new ButtonPressedEventHandler(this.edit_ButtonClick);
                // Removes the button already at index 0, leaving only the Close-glyph button added
                // above, whose click opens the global variable lookup.
                repositoryMru.Buttons.RemoveAt(0);
                e.RepositoryItem = repositoryMru;
            }
        }

        private void edit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Sender is the value cell's in-place editor; the chosen variable name is returned
            // into it, which raises edit_EditValueChanged.
            MRUEdit button = sender as MRUEdit;
            if(button != null)
            {
                List<ReturnToTextBoxOption> listReturnToTextBoxOption = new List<ReturnToTextBoxOption>()
                {
                    new ReturnToTextBoxOption(button, 0) // 0 - Name
                };

                List<ColumnOption> listColumnOption = new List<ColumnOption>()
                {
                    new ColumnOption("Name", "Name", true),
                    new ColumnOption("Value", "Value", false),
                };

                // Name is selected twice so the lookup gets both a Name and a Value column from
                // GlobalVariable, sorted by name.
                using (Form frm = new FormLookup(new DataTableLookupOption(EntityBase.ReturnSQLResults(@"select Name, Name as Value from GlobalVariable
                                                                       order by Name asc"), "Global Variable Lookup", "Variables", listReturnToTextBoxOption, listColumnOption)))
                {
                    RoutineHelper.CentreWindowsForm(frm, this);
                    frm.ShowDialog();
                }
            }
        }

        private void edit_EditValueChanged(object sender, EventArgs e)
        {
            if (sender is LookUpEdit)
            {
                LookUpEdit edit1 = sender as LookUpEdit;
                if (edit1 != null)
                {
                    _currentParameter.ParameterValue = edit1.EditValue.ToString();
                    edit1.EditValueChanged -= new EventHandler(edit_EditValueChanged);
                }
            }
            // Copies the editor's new value into the parameter recorded when editing began, then
            // detaches this handler from the sender.
            if (sender is MRUEdit)
            {
                MRUEdit edit = sender as MRUEdit;
                _currentParameter.ParameterValue = edit.EditValue.ToString();
                edit.EditValueChanged -= new EventHandler(edit_EditValueChanged);

            }
        }

        private void dgvParameters_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            
            // The filter screen opens only for a record that passes CheckRequired; otherwise a
            // stored message is shown.
            if(!_dataSource.CheckRequired())
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Form frm = new FormMsGpServiceDataSourceFilter(_dataSource);
            RoutineHelper.CentreWindowsForm(frm, this);
            frm.ShowDialog();
        }

        void InitializeUI()
        {
            // A record with no setup name gets the first setup marked IsDefault, else the first in
            // the list, plus that setup's DefaultCompany. For example, setups A and B with only B
            // marked default yield B and B's company. With no setups, both stay empty.
            if(string.IsNullOrEmpty(_dataSource.SbaSetupName))
            {
                IList<MsGpSbaSetup> sbaSetups = MsGpSbaSetup.GetList<MsGpSbaSetup>();
                if (sbaSetups.Count > 0)
                {
                    string sbaSetupName = sbaSetups.Any(x => x.IsDefault) ? sbaSetups.First(x => x.IsDefault).Name : sbaSetups[0].Name;
                    string company = sbaSetups.Any(x => x.IsDefault) ? sbaSetups.First(x => x.IsDefault).DefaultCompany : sbaSetups[0].DefaultCompany;

                    beSbaSetupName.Text = sbaSetupName;
                    _dataSource.SbaSetupName = sbaSetupName;
                    beCompany.Text = company;
                    _dataSource.CompanyName = company;
                }
            }
            else
            {
                beSbaSetupName.Text = _dataSource.SbaSetupName;
                beCompany.Text = _dataSource.CompanyName;
            }

            beProduct.Text = _dataSource.Product;
            beCategory1.Text = _dataSource.Category1;
            beCategory2.Text = _dataSource.Category2;
            beCategory3.Text = _dataSource.Category3;
            beMethod.Text = _dataSource.Method;
            txtUriTemplate.Text = _dataSource.UriTemplate;
            
            SetupGridColumns();
            BindData();
        }

        void SetupGridColumns()
        {
            // ParameterValue must stay the third column added, giving it absolute index 2.
            dgvParameters.Columns.Clear();
            GridColumn parameterName = new GridColumn
            {
                FieldName = "ParameterName",
                Name = "ParameterName",
                VisibleIndex = 0
            };
            // Name and type come from the service and are read-only; only the value is editable.
            parameterName.OptionsColumn.AllowEdit = false;
            dgvParameters.Columns.Add(parameterName);

            GridColumn parameterType = new GridColumn
            {
                FieldName = "ParameterType",
                Name = "ParameterType",
                VisibleIndex = 1
            };
            parameterType.OptionsColumn.AllowEdit = false;
            dgvParameters.Columns.Add(parameterType);


            GridColumn parameterValue = new GridColumn
            {
                FieldName = "ParameterValue",
                Name = "ParameterValue",
                VisibleIndex = 2
            };
            dgvParameters.Columns.Add(parameterValue);

        }

        #region Display Methods

        void GetProducts()
        {
            // The chosen product goes into beProduct, whose change handler stores it and clears
            // the levels below.
            DataTable dtProducts = ServiceHelper.GetProducts();

            List<ReturnToTextBoxOption> listReturnToTextBoxOption = new List<ReturnToTextBoxOption>()
                {
                    new ReturnToTextBoxOption(this.beProduct, 1)
                };

            List<ColumnOption> listColumnOption = new List<ColumnOption>()
                {
                    new ColumnOption("Name", "Product", true),
                };
            using (Form frm = new FormLookup(new DataTableLookupOption(dtProducts, "Select Products",
                         "Products", listReturnToTextBoxOption, listColumnOption)))
            {
                RoutineHelper.CentreWindowsForm(frm, this);
                frm.ShowDialog();
            }
        }

        void GetCategory1()
        {
            DataTable dtCategory1 = ServiceHelper.GetCategories($"/{_dataSource.Product}");

            List<ReturnToTextBoxOption> listReturnToTextBoxOption = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(this.beCategory1, 1)
            };

            List<ColumnOption> listColumnOption = new List<ColumnOption>()
            {
                new ColumnOption("Name", "Category", true),
            };
            using (Form frm = new FormLookup(new DataTableLookupOption(dtCategory1, "Select Category",
                         "Categories", listReturnToTextBoxOption, listColumnOption)))
            {
                RoutineHelper.CentreWindowsForm(frm, this);
                frm.ShowDialog();
            }
        }

        void GetCategory2()
        {
            // The second level is keyed by "/Product/Category1", e.g. "/P/C".
            DataTable dtCategory2 = ServiceHelper.GetSubCategoriesOne($"/{_dataSource.Product}/{_dataSource.Category1}");

            List<ReturnToTextBoxOption> listReturnToTextBoxOption = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(this.beCategory2, 1)
            };

            List<ColumnOption> listColumnOption = new List<ColumnOption>()
            {
                new ColumnOption("Name", "Sub Category", true),
            };
            using (Form frm = new FormLookup(new DataTableLookupOption(dtCategory2, "Select Sub Category",
                         "Categories", listReturnToTextBoxOption, listColumnOption)))
            {
                RoutineHelper.CentreWindowsForm(frm, this);
                frm.ShowDialog();
            }
        }

        void GetCategory3()
        {
            // The third level is keyed by the full path "/Product/Category1/Category2".
            DataTable dtCategory2 = ServiceHelper.GetSubCategoriesTwo($"/{_dataSource.Product}/{_dataSource.Category1}/{_dataSource.Category2}");

            List<ReturnToTextBoxOption> listReturnToTextBoxOption = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(this.beCategory3, 1)
            };

            List<ColumnOption> listColumnOption = new List<ColumnOption>()
            {
                new ColumnOption("Name", "Sub Category", true),
            };
            using (Form frm = new FormLookup(new DataTableLookupOption(dtCategory2, "Select Sub Category",
                         "Categories", listReturnToTextBoxOption, listColumnOption)))
            {
                RoutineHelper.CentreWindowsForm(frm, this);
                frm.ShowDialog();
            }
        }

        void GetMethods()
        {
            
            // ActionUrl takes the deepest chosen category: with Category3 empty and Category2 "C2"
            // it becomes "/P/C1/C2". If all three are empty it keeps its previous value, but
            // beMethod_ButtonClick already returns in that case.
            if (!string.IsNullOrEmpty(_dataSource.Category3))
            {
                _dataSource.ActionUrl = $"/{_dataSource.Product}/{_dataSource.Category1}/{_dataSource.Category2}/{_dataSource.Category3}";
            }
            else if (!string.IsNullOrEmpty(_dataSource.Category2))
            {
                _dataSource.ActionUrl = $"/{_dataSource.Product}/{_dataSource.Category1}/{_dataSource.Category2}";
            }
            else if (!string.IsNullOrEmpty(_dataSource.Category1))
            {
                _dataSource.ActionUrl = $"/{_dataSource.Product}/{_dataSource.Category1}";
            }

            if (string.IsNullOrEmpty(_dataSource.ActionUrl)) return;


            DataTable dtMethods = ServiceHelper.GetMethods(_dataSource.ActionUrl, 0);
            // One pick fills both the hidden template editor and beMethod; beMethod's handler then
            // reads the template stored by txtUriTemplate's handler.
            List<ReturnToTextBoxOption> listReturnToTextBoxOption = new List<ReturnToTextBoxOption>()
            {
                new ReturnToTextBoxOption(this.txtUriTemplate, 1),
                new ReturnToTextBoxOption(this.beMethod, 0)
            };

            List<ColumnOption> listColumnOption = new List<ColumnOption>()
            {
                new ColumnOption("Name", "Name", true),
                new ColumnOption("URITemplate", "URI Template", true)
            };
            using (Form frm = new FormLookup(new DataTableLookupOption(dtMethods, "Select a Method",
                         "Methods", listReturnToTextBoxOption, listColumnOption)))
            {
                RoutineHelper.CentreWindowsForm(frm, this);
                frm.ShowDialog();
            }
        }

        void GetCompanies()
        {
            // With Tenant "T" and DefaultCompany "D", the request goes to the setup Url followed
            // by "/Tenants(T)/Companies(D)/Companies.xml".
            string url = $"{_dataSource.MsGpSbaSetup.Url}/Tenants({_dataSource.MsGpSbaSetup.Tenant})/Companies({_dataSource.MsGpSbaSetup.DefaultCompany})/Companies";
            try
            {
                WebRequest request = WebRequest.Create(url + ".xml");
                request.Credentials = new NetworkCredential(_dataSource.MsGpSbaSetup.UserName, _dataSource.MsGpSbaSetup.Password, _dataSource.MsGpSbaSetup.Domain);
                WebResponse response = request.GetResponse();
                string data = string.Empty;
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    data = sr.ReadToEnd();
                    XmlDocument doc = new XmlDocument();
                    // With no resolver set, the parser does not fetch external DTDs or entities
                    // referenced by the reply.
                    doc.XmlResolver = null;
                    doc.LoadXml(data);

                    DataTable dtCompanies = new DataTable("Companies");
                    dtCompanies.Columns.Add("CompanyName");
                    dtCompanies.Columns.Add("CompanyID");

                    // Each Company element becomes one row from the text of its first CompanyName
                    // and CompanyID children; an element lacking either throws into the catch
                    // below.
                    foreach (XmlElement ele in doc.GetElementsByTagName("Company"))
                    {
                        string companyName = ele.GetElementsByTagName("CompanyName")[0].InnerText;
                        string companyId = ele.GetElementsByTagName("CompanyID")[0].InnerText;
                        dtCompanies.Rows.Add(companyName, companyId);
                    }

                    List<ReturnToTextBoxOption> listReturnToTextBoxOption = new List<ReturnToTextBoxOption>()
                    {
                        new ReturnToTextBoxOption(this.beCompany, 0) // 0 - Name
                    };

                    List<ColumnOption> listColumnOption = new List<ColumnOption>()
                    {
                        new ColumnOption("CompanyName", "Company Name", true),
                        new ColumnOption("CompanyID", "Company ID", true)
                    };
                    using (Form frm = new FormLookup(new DataTableLookupOption(dtCompanies, "Select a Method",
                                 "Methods", listReturnToTextBoxOption, listColumnOption)))
                    {
                        RoutineHelper.CentreWindowsForm(frm, this);
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether in the request, authentication, parsing or a missing child,
                // shows one message with the exception text and leaves the company unchanged.
                MessageHelper.ShowDetail("Unable to get the companies for the service setup.", MessageBoxButtons.OK, MessageBoxIcon.Hand, ex.Message);
            }
            
        }
        #endregion

        void BindData()
        {
            // Cleared first so the grid drops old rows even when no parameters remain; with none,
            // it stays unbound.
            this.gridControl1.DataSource = null;
            if (_dataSource.Parameters.Count > 0)
            {
                // Rows are shown in SequenceNumber order, whatever the collection's own order.
                this.gridControl1.DataSource = _dataSource.Parameters.OrderBy(x=>x.SequenceNumber).ToList();
            }
        }

        void ClearFields(int fromWhere)
        {
            // Level 0 (product change) clears Category1 to Category3 and the method; 1 starts at
            // Category2; 2 at Category3; 3 clears only the method. Each blanked editor's handler
            // returns on empty text.
            if(fromWhere == 0)
            {
                beCategory1.Text = string.Empty;
                _dataSource.Category1 = string.Empty;
            }
            if(fromWhere == 1 || fromWhere == 0)
            {
                beCategory2.Text = string.Empty;
                _dataSource.Category2 = string.Empty;                
            }

            if (fromWhere == 2 || fromWhere == 1 || fromWhere == 0)
            {
                beCategory3.Text = string.Empty;
                _dataSource.Category3 = string.Empty;
            }

            if (fromWhere == 3 || fromWhere == 2 || fromWhere == 1 || fromWhere == 0)
            {
                beMethod.Text = string.Empty;
                _dataSource.Method = string.Empty;
                // Emptying the method drops its parameters too, and BindData refreshes the grid.
                _dataSource.Parameters.Clear();
                BindData();
            }
        }
    }
}
