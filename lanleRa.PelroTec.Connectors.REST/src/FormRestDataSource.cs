/*
 * Written for the build (DataSourceBase.GetSetupUI opens "Form" + class name, and no version holds
 * this screen): edits a REST bulk data source as FormRestDestination edits the destination. The
 * user picks a provider, then a method group, then a method, each among those with a method shown
 * as a source; the choice goes through the data source's SetRestProvider, SetRestProviderGroup and
 * SetRestMethod. The conditions grid lists the method's parameters; a value typed there becomes a
 * condition, which the run writes into the parameter of that name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// Every change goes straight into _dataSource through its Set methods and condition objects,
    /// and marks the map as dirty.
    /// </summary>
    public class FormRestDataSource : PelroTecXtraForm
    {
        private readonly RestDataSource _dataSource;
        /// <summary>
        /// Items are RestProvider, RestProviderGroup and RestMethod objects shown by name, and the
        /// handlers cast SelectedItem back to those types.
        /// </summary>
        private readonly ComboBox cmbProvider = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "ProviderName" };
        private readonly ComboBox cmbGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "GroupName" };
        private readonly ComboBox cmbMethod = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300, DisplayMember = "MethodName" };
        /// <summary>
        /// Rows cannot be added or deleted here; they come only from the chosen method's parameters
        /// in FillConditions.
        /// </summary>
        private readonly DataGridView dgvConditions = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        /// <summary>
        /// True during Load and inside Quietly, so that selections made while filling a list do not
        /// reach the data source.
        /// </summary>
        private bool _isLoading;

        public FormRestDataSource(RestDataSource dataSource, bool creatingNew)
        {
            _dataSource = dataSource;
            Text = "REST Service Bulk Data Source";
            FormBorderStyle = FormBorderStyle.None;
            var layout = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            AddRow(layout, "Provider", cmbProvider);
            AddRow(layout, "Group", cmbGroup);
            AddRow(layout, "Method", cmbMethod);
            dgvConditions.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ParameterName", HeaderText = "Parameter", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvConditions.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ParameterValue", HeaderText = "Value", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            Controls.Add(dgvConditions);
            Controls.Add(layout);
            ClientSize = new System.Drawing.Size(464, 300);
            Load += FormRestDataSource_Load;
            cmbProvider.SelectedIndexChanged += cmbProvider_SelectedIndexChanged;
            cmbGroup.SelectedIndexChanged += cmbGroup_SelectedIndexChanged;
            cmbMethod.SelectedIndexChanged += cmbMethod_SelectedIndexChanged;
            // The grid is bound to the data source's own condition objects, so the typed value is
            // already stored; this handler only marks the map as dirty.
            dgvConditions.CellValueChanged += (s, e) => { if (!_isLoading) _dataSource.Map.IsDirty = true; };
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            layout.Controls.Add(new Label { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
        }

        /// <summary>
        /// Groups are matched by Id, not by reference. A method that is not shown as a source never
        /// counts, whatever its groups are.
        /// </summary>
        private static bool IsSource(RestMethod method, RestProviderGroup group)
        {
            return method.ShowAsSource && method.RestGroupMethodAssociations.Any(a => a.RestProviderGroup.Id == group.Id);
        }

        /// <summary>
        /// Fills the lists down from the saved provider, group and method names.
        /// </summary>
        private void FormRestDataSource_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            // Only providers with at least one method shown as a source are listed, sorted by
            // name.
            cmbProvider.DataSource = EntityBase.GetList<RestProvider>().Where(p => p.ProviderMethods.Any(m => m.ShowAsSource)).OrderBy(p => p.ProviderName).ToList();
            // If the saved name is not found, FirstOrDefault gives null. Nothing is then selected,
            // so FillGroups and FillMethods produce empty lists.
            cmbProvider.SelectedItem = cmbProvider.Items.Cast<RestProvider>().FirstOrDefault(p => p.ProviderName == _dataSource.ProviderName);
            FillGroups();
            cmbGroup.SelectedItem = cmbGroup.Items.Cast<RestProviderGroup>().FirstOrDefault(g => g.GroupName == _dataSource.GroupName);
            FillMethods();
            cmbMethod.SelectedItem = cmbMethod.Items.Cast<RestMethod>().FirstOrDefault(m => m.MethodName == _dataSource.MethodName);
            // FillConditions works from _dataSource.RestMethod, not from cmbMethod, so the rows
            // follow the saved method even if it was not found in the list.
            FillConditions();
            _isLoading = false;
        }

        /// <summary>
        /// Filling a list selects in it; the fill is kept from acting as the user's choice.
        /// </summary>
        private void Quietly(Action fill)
        {
            // The previous value is restored rather than set to false, so a call made while the
            // form is loading leaves _isLoading true.
            var loading = _isLoading;
            _isLoading = true;
            fill();
            _isLoading = loading;
        }

        private void FillGroups()
        {
            var provider = cmbProvider.SelectedItem as RestProvider;
            // Only groups that hold at least one of the provider's source methods are listed.
            // Binding a non-empty list selects its first item, so the next line clears that
            // selection and leaves the user to choose.
            cmbGroup.DataSource = provider == null ? new List<RestProviderGroup>() :
                provider.ProviderGroups.Where(g => provider.ProviderMethods.Any(m => IsSource(m, g))).OrderBy(g => g.GroupName).ToList();
            cmbGroup.SelectedIndex = -1;
        }

        private void FillMethods()
        {
            var provider = cmbProvider.SelectedItem as RestProvider;
            var group = cmbGroup.SelectedItem as RestProviderGroup;
            cmbMethod.DataSource = provider == null || group == null ? new List<RestMethod>() :
                provider.ProviderMethods.Where(m => IsSource(m, group)).OrderBy(m => m.MethodName).ToList();
            cmbMethod.SelectedIndex = -1;
        }

        /// <summary>
        /// One row per parameter of the chosen method, holding the value of the condition of that
        /// name; the data source's conditions become these rows.
        /// </summary>
        private void FillConditions()
        {
            // One condition is kept for each distinct parameter name, in the order of the
            // parameters, and an existing one is reused so its value stays. For example, with
            // parameters id, page and id, and a saved condition page=5, the rows are id (new and
            // empty) and page (5). Conditions whose name is not a parameter are dropped.
            var method = _dataSource.RestMethod;
            var conditions = new List<RestDataSourceCondition>();
            if (method != null)
            {
                foreach (var name in method.RestMethodParameters.Select(p => p.RestParameter.ParameterName).Distinct())
                {
                    var condition = _dataSource.Conditions.FirstOrDefault(c => c.ParameterName == name);
                    conditions.Add(condition ?? new RestDataSourceCondition(_dataSource) { ParameterName = name });
                }
            }
            // The data source's own list is refilled rather than replaced, so the binding below
            // wraps the same list the data source holds.
            _dataSource.Conditions.Clear();
            foreach (var condition in conditions)
            {
                _dataSource.Conditions.Add(condition);
            }
            dgvConditions.DataSource = new BindingList<RestDataSourceCondition>(_dataSource.Conditions);
        }

        private void cmbProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            var provider = cmbProvider.SelectedItem as RestProvider;
            if (_isLoading || provider == null)
            {
                return;
            }
            // The old group and method names are cleared because they belong to the previous
            // provider.
            _dataSource.SetRestProvider(provider.Id.ToString());
            _dataSource.GroupName = string.Empty;
            _dataSource.MethodName = string.Empty;
            // Both fills run quietly: FillGroups leaves no group selected, so FillMethods gets an
            // empty list and no method is chosen by the fill.
            Quietly(FillGroups);
            Quietly(FillMethods);
            FillConditions();
            _dataSource.Map.IsDirty = true;
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            var group = cmbGroup.SelectedItem as RestProviderGroup;
            if (_isLoading || group == null)
            {
                return;
            }
            // Only the method name is cleared, because the chosen method may not belong to the new
            // group.
            _dataSource.SetRestProviderGroup(group.Id.ToString());
            _dataSource.MethodName = string.Empty;
            Quietly(FillMethods);
            FillConditions();
            _dataSource.Map.IsDirty = true;
        }

        private void cmbMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            var method = cmbMethod.SelectedItem as RestMethod;
            if (_isLoading || method == null)
            {
                return;
            }
            // The method is set before FillConditions, which reads it back from the data source to
            // build one row for each parameter.
            _dataSource.SetRestMethod(method.Id.ToString());
            FillConditions();
            _dataSource.Map.IsDirty = true;
        }
    }
}
