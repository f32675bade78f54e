/*
 * Written for the build (missing from the first commit): the list editor FormCreateUpdateNode opens
 * for a field of type List. It edits the field's FieldListItem entries (description shown, value
 * sent, default flag) in a grid; new rows belong to the field. The node screen saves the field.
 */
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormFieldListMaintenance : PelroTecXtraForm
    {
        private readonly Field _field;
        private readonly BindingSource _items = new BindingSource();

        public FormFieldListMaintenance(Field field)
        {
            _field = field;
            Text = "Field List Options - " + field.DisplayName;
            _items.DataSource = field.FieldListItem;
            _items.AllowNew = true;
            _items.AddingNew += (sender, e) => e.NewObject = new FieldListItem(_field, string.Empty, string.Empty, false);
            var grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, DataSource = _items };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", HeaderText = "Description" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Value", HeaderText = "Value" });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "IsDefault", HeaderText = "Default" });
            Controls.Add(grid);
        }
    }
}
