/*
 * Written for the build (the change data source form opens it): picks the fields of the data
 * source's GP table whose changes the change data source tracks. The fields come from the table's
 * field list (GPQueryHelper.GetTableFields for the table whose physical name the source holds);
 * the choice is kept in FilterFields as field names joined by commas, none ticked means no filter.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpChangeDataSourceFields : PelroTecXtraForm
    {
        private readonly MsGPChangeDataSource _dataSource;
        private readonly CheckedListBox lstFields = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public FormMsGpChangeDataSourceFields(MsGPChangeDataSource dataSource, string product, string series, string table)
        {
            _dataSource = dataSource;
            Text = string.Format("Filter Fields - {0} / {1} / {2}", product, series, table);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += btnOk_Click;
            Controls.Add(lstFields);
            Controls.Add(ok);
            ClientSize = new System.Drawing.Size(360, 400);

            var chosen = (dataSource.FilterFields ?? string.Empty).Split(',').Select(f => f.Trim()).ToList();
            var tables = GPQueryHelper.GetTables((short)dataSource.ProductID, (short)dataSource.Series, GPQueryHelper.SearchTypes.GetAllTables);
            var row = tables.Rows.Cast<DataRow>().FirstOrDefault(r => r["PhysicalName"].ToString().Trim() == (dataSource.TablePhysicalName ?? string.Empty).Trim());
            if (row == null)
            {
                return;
            }
            foreach (DataRow field in GPQueryHelper.GetTableFields((short)dataSource.ProductID, row["TableTechnicalName"].ToString()).Rows)
            {
                lstFields.Items.Add(new FieldItem(field["FieldName"].ToString().Trim(), field["FieldDescription"].ToString().Trim()), chosen.Contains(field["FieldName"].ToString().Trim()));
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _dataSource.FilterFields = string.Join(",", lstFields.CheckedItems.Cast<FieldItem>().Select(f => f.Name));
            _dataSource.Map.IsDirty = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private class FieldItem
        {
            public readonly string Name;
            private readonly string _description;

            public FieldItem(string name, string description)
            {
                Name = name;
                _description = description;
            }

            public override string ToString()
            {
                return string.IsNullOrEmpty(_description) ? Name : _description + " (" + Name + ")";
            }
        }
    }
}
