/*
 * Written for the build (the change and real-time data source forms open them): picks the fields
 * of the data source's entity whose changes fire its triggers. The choice is kept in the data
 * source's FilterFields as names joined by commas; none ticked means no filter (empty text).
 */
using System;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class FormSalesForceDataSourceFields : PelroTecXtraForm
    {
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly Action<string> _setFilter;

        protected FormSalesForceDataSourceFields(SFHelper help, string entity, string filterFields, Action<string> setFilter)
        {
            _setFilter = setFilter;
            Text = "Filter Fields - " + entity;
            var chosen = (filterFields ?? string.Empty).Replace(" ", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var field in help.GetFields(entity).Values.Cast<SalesForceEnterpriseService.Field>().OrderBy(f => f.name))
                _list.Items.Add(field.name, chosen.Contains(field.name, StringComparer.OrdinalIgnoreCase));
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += btnOk_Click;
            Controls.Add(_list);
            Controls.Add(ok);
            ClientSize = new System.Drawing.Size(360, 400);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _setFilter(string.Join(",", _list.CheckedItems.Cast<string>()));
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    public class FormSalesForceChangeDataSourceFields : FormSalesForceDataSourceFields
    {
        public FormSalesForceChangeDataSourceFields(SalesForceChangeDataSource dataSource)
            : base(dataSource.Help, dataSource.SObject, dataSource.FilterFields, f => dataSource.FilterFields = f)
        {
        }
    }

    public class FormSalesForceRealTimeDataSourceFields : FormSalesForceDataSourceFields
    {
        public FormSalesForceRealTimeDataSourceFields(SalesForceRealTimeDataSource dataSource)
            : base(dataSource.Help, dataSource.SObject, dataSource.FilterFields, f => dataSource.FilterFields = f)
        {
        }
    }
}
