/*
 * Written for the build (the connector's ribbon button opens it): the labels shown for Salesforce
 * entities whose own labels repeat another's (the rows Install seeds). OK saves the edited labels.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    /// <summary>
    /// Lists each SalesForceEntityDuplicate as a grid row with a read-only entity name and an
    /// editable label, and keeps the record in the row's Tag. OK writes each row's label back to
    /// its record, saves it, and closes with an OK result.
    /// </summary>
    public class FormDuplicateEntityNames : PelroTecXtraForm
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public FormDuplicateEntityNames()
        {
            Text = "SalesForce Duplicate Entity Names";
            _grid.Columns.Add("EntityName", "Entity");
            _grid.Columns.Add("EntityLabel", "Label");
            _grid.Columns[0].ReadOnly = true;
            // Rows.Add returns the new row's index, which is used to attach the record as the Tag
            // that btnOk_Click reads back.
            foreach (var duplicate in EntityBase.GetList<SalesForceEntityDuplicate>())
                _grid.Rows[_grid.Rows.Add(duplicate.EntityName, duplicate.EntityLabel)].Tag = duplicate;
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += btnOk_Click;
            Controls.Add(_grid);
            Controls.Add(ok);
            ClientSize = new System.Drawing.Size(420, 300);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Adding rows is turned off, so the grid has no blank new-row placeholder and every
            // row carries a record in its Tag.
            foreach (DataGridViewRow row in _grid.Rows)
            {
                var duplicate = (SalesForceEntityDuplicate)row.Tag;
                duplicate.EntityLabel = Convert.ToString(row.Cells[1].Value);
                duplicate.Save();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
