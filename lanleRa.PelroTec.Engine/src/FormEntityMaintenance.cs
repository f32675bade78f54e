/*
 * Written for the build from the callers of the maintenance windows the connectors' ribbons open
 * (GenericConnector, FormOdbcDataSource, FormOleDbDataSource, FormMsSqlTenantUpdate; MsGpConnector,
 * FormMsGPQueryDataSource): a grid of the stored records of one entity type with the named
 * properties as columns. Add adds a new record's row (the grid's own new row throws in Mono's
 * DataGridView once typed in); Save saves every record shown (through its
 * own Save) and deletes the removed ones; a read-only list opens its editor window on a
 * double-click or with Edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class FormEntityMaintenance<T> : PelroTecXtraForm where T : EntityBase, new()
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false };
        private readonly BindingList<T> _items;
        private readonly List<T> _removed = new List<T>();

        protected FormEntityMaintenance(string caption, Func<T, bool> filter, Func<T> create, Type editorForm, params string[] properties)
        {
            Text = caption;
            Width = 640;
            Height = 400;
            _items = new BindingList<T>(EntityBase.GetList<T>().Where(filter).ToList());
            foreach (var property in properties)
                _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = property, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            _grid.DataSource = _items;
            _grid.ReadOnly = editorForm != null;
            _grid.AllowUserToAddRows = false;
            _grid.UserDeletingRow += (s, e) => _removed.Add((T)e.Row.DataBoundItem);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var close = new Button { Text = "Close" };
            close.Click += (s, e) => Close();
            buttons.Controls.Add(close);
            if (editorForm != null)
            {
                Action openEditor = () => ((Form)Activator.CreateInstance(editorForm)).Show();
                _grid.CellDoubleClick += (s, e) => openEditor();
                var edit = new Button { Text = "Edit" };
                edit.Click += (s, e) => openEditor();
                buttons.Controls.Add(edit);
            }
            else
            {
                var save = new Button { Text = "Save" };
                save.Click += (s, e) => SaveAll();
                buttons.Controls.Add(save);
                var add = new Button { Text = "Add" };
                add.Click += (s, e) => _items.Add(create());
                buttons.Controls.Add(add);
            }
            Controls.Add(_grid);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Deletes the removed records and saves the others; false when any of them fails.
        /// </summary>
        public bool SaveAll()
        {
            _grid.EndEdit();
            var result = true;
            foreach (var item in _removed)
                result &= item.Delete();
            _removed.Clear();
            foreach (var item in _items)
                result &= item.Save();
            return result;
        }
    }
}
