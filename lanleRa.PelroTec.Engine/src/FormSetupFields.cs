/*
 * Written for the build: the plain field rows of the connectors' setup screens that no version
 * holds (the Generic connector's Excel 2013/2016, MSSQL and file destination screens and the
 * real-time association screens GetSetupUI opens by name). Each row reads its value from the data
 * source or destination when the screen loads and writes it back as the user edits it; a change
 * made after loading marks the map dirty and runs the screen's Changed step. Text rows can carry a
 * browse button for a file or a folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class FormSetupFields : PelroTecXtraForm
    {
        public enum Browse
        {
            None,
            OpenFile,
            SaveFile,
            Folder
        }

        private readonly TableLayoutPanel _layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoScroll = true };
        private readonly List<Action> _loads = new List<Action>();
        private readonly Func<Map> _map;
        private bool _isLoading;

        protected FormSetupFields(string caption, Func<Map> map)
        {
            _map = map;
            Text = caption;
            FormBorderStyle = FormBorderStyle.None;
            _layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            _layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            Controls.Add(_layout);
            ClientSize = new System.Drawing.Size(501, 200);
            Load += (s, e) => Reload();
        }

        /// <summary>Refills every row from the object it edits.</summary>
        protected void Reload()
        {
            _isLoading = true;
            foreach (var load in _loads)
            {
                load();
            }
            _isLoading = false;
        }

        /// <summary>Runs after a user's edit has been written back.</summary>
        protected virtual void Changed()
        {
        }

        private void Edited(Action write)
        {
            if (_isLoading)
            {
                return;
            }
            write();
            var map = _map();
            if (map != null)
            {
                map.IsDirty = true;
            }
            Changed();
        }

        private void AddRow(string caption, Control control, Control button = null)
        {
            control.Dock = DockStyle.Fill;
            _layout.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            _layout.Controls.Add(control);
            _layout.Controls.Add(button ?? new Label { AutoSize = true });
        }

        protected TextBox AddText(string caption, Func<string> get, Action<string> set, Browse browse = Browse.None, string filter = "All Files (*.*)|*.*", bool password = false)
        {
            var text = new TextBox { UseSystemPasswordChar = password };
            _loads.Add(() => text.Text = get() ?? string.Empty);
            text.TextChanged += (s, e) => Edited(() => set(text.Text.Trim()));
            Button button = null;
            if (browse != Browse.None)
            {
                button = new Button { Text = "...", Width = 30 };
                button.Click += (s, e) =>
                {
                    var chosen = Choose(browse, filter, text.Text);
                    if (chosen != null)
                    {
                        text.Text = chosen;
                    }
                };
            }
            AddRow(caption, text, button);
            return text;
        }

        private static string Choose(Browse browse, string filter, string current)
        {
            if (browse == Browse.Folder)
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = current })
                {
                    return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
                }
            }
            using (FileDialog dialog = browse == Browse.OpenFile ? (FileDialog)new OpenFileDialog() : new SaveFileDialog())
            {
                dialog.Filter = filter;
                dialog.FileName = current;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        protected TextBox AddMemo(string caption, Func<string> get, Action<string> set)
        {
            var text = new TextBox { Multiline = true, Height = 80, ScrollBars = ScrollBars.Both, WordWrap = false };
            _loads.Add(() => text.Text = get() ?? string.Empty);
            text.TextChanged += (s, e) => Edited(() => set(text.Text));
            AddRow(caption, text);
            return text;
        }

        protected Button AddButton(string caption, Action click)
        {
            var button = new Button { Text = caption, AutoSize = true };
            button.Click += (s, e) => Edited(click);
            AddRow(string.Empty, button);
            return button;
        }

        protected CheckBox AddCheck(string caption, Func<bool> get, Action<bool> set)
        {
            var check = new CheckBox { Text = caption, AutoSize = true };
            _loads.Add(() => check.Checked = get());
            check.CheckedChanged += (s, e) => Edited(() => set(check.Checked));
            AddRow(string.Empty, check);
            return check;
        }

        /// <summary>
        /// A drop-down of the given values, refilled on each load and each time it opens.
        /// </summary>
        protected ComboBox AddChoice<T>(string caption, Func<IEnumerable<T>> values, Func<T> get, Action<T> set)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            Action fill = () =>
            {
                combo.DataSource = values().ToList();
                combo.SelectedItem = get();
            };
            _loads.Add(fill);
            combo.DropDown += (s, e) =>
            {
                var loading = _isLoading;
                _isLoading = true;
                fill();
                _isLoading = loading;
            };
            combo.SelectionChangeCommitted += (s, e) => Edited(() => set((T)combo.SelectedItem));
            AddRow(caption, combo);
            return combo;
        }
    }
}
