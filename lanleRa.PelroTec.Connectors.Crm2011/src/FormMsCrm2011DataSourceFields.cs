/*
 * Written for the build (the change and real-time data source forms open them): picks the fields
 * of the data source's entity whose changes fire its plug-in steps. The change data source keeps
 * the choice in FilterFields as names joined by commas, the real-time data source as its list of
 * RealTimeDataSourceFields; none ticked means no filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class FormMsCrm2011DataSourceFields : PelroTecXtraForm
    {
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly Action<IList<string>> _setFields;

        /// <summary>
        /// Every attribute row of the entity becomes one checkable item, in table order. Stored
        /// names are trimmed and matched ignoring case, so a stored " AccountId" ticks the row
        /// "accountid". A stored name with no matching row has no item to tick, so it is dropped on
        /// OK.
        /// </summary>
        protected FormMsCrm2011DataSourceFields(Helper helper, string organization, string entity, IEnumerable<string> fields, Action<IList<string>> setFields)
        {
            _setFields = setFields;
            Text = "Filter Fields - " + entity;
            var chosen = fields.Select(f => f.Trim()).ToList();
            foreach (DataRow row in helper.GetAttributesDataTable(organization, entity).Rows)
            {
                var name = row["Attribute"].ToString();
                _list.Items.Add(name, chosen.Contains(name, StringComparer.OrdinalIgnoreCase));
            }
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += btnOk_Click;
            // The fill list is added before the bottom-docked button so that WinForms docks the
            // button first and the list takes only the space left above it.
            Controls.Add(_list);
            Controls.Add(ok);
            ClientSize = new System.Drawing.Size(360, 400);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only strings were added to the list, so the cast holds. setFields runs only here, so
            // closing the form any other way leaves the data source unchanged.
            _setFields(_list.CheckedItems.Cast<string>().ToList());
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    public class FormMsCrm2011ChangeDataSourceFields : FormMsCrm2011DataSourceFields
    {
        /// <summary>
        /// A null FilterFields counts as empty. Empty entries are dropped, so "a,,b" ticks a and b.
        /// On OK the names are joined with no spaces, so a stored " a, b" is written back as "a,b".
        /// </summary>
        public FormMsCrm2011ChangeDataSourceFields(MsCrm2011ChangeDataSource dataSource)
            : base(dataSource.Instance.CrmHelper, dataSource.OrganizationName, dataSource.EntityTechnicalName,
                   (dataSource.FilterFields ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                   f => dataSource.FilterFields = string.Join(",", f))
        {
        }
    }

    public class FormMsCrm2011RealTimeDataSourceFields : FormMsCrm2011DataSourceFields
    {
        public FormMsCrm2011RealTimeDataSourceFields(MsCrm2011RealTimeDataSource dataSource)
            : base(dataSource.Instance.CrmHelper, dataSource.Organization, dataSource.EntityTechnicalName,
                   dataSource.RealTimeDataSourceFields.Select(f => f.FieldName),
                   f =>
                   {
                       // The list is cleared and rebuilt, so every field object is replaced by a
                       // new one, even for names that were already ticked.
                       dataSource.RealTimeDataSourceFields.Clear();
                       foreach (var name in f)
                       {
                           dataSource.RealTimeDataSourceFields.Add(new MsCrm2011RealTimeDataSourceField(dataSource) { FieldName = name });
                       }
                   })
        {
        }
    }
}
