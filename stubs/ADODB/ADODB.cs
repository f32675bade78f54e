/*
 * Stand-in for the ADO COM interop (ADODB): the Connection members the ODBC data source screen
 * calls. Open with the "Prompt" property set shows a connection-string dialog seeded with the given
 * string (as the provider's prompt would), and ConnectionString then holds it wrapped in the
 * provider prefix ADO gives ("Provider=MSDASQL.1;Persist Security Info=True;Extended Properties=").
 * Cancelling the dialog throws the COMException ADO raises for a cancelled operation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ADODB
{
    public interface _Connection
    {
        string ConnectionString { get; set; }
    }

    /// <summary>Values of the provider's "Prompt" property.</summary>
    public enum ConnectPromptEnum
    {
        adPromptAlways = 1,
        adPromptComplete = 2,
        adPromptCompleteRequired = 3,
        adPromptNever = 4
    }

    public class Property
    {
        public object Value { get; set; }
    }

    public class Properties
    {
        private readonly Dictionary<string, Property> _items = new Dictionary<string, Property>(StringComparer.OrdinalIgnoreCase);

        public Property this[object index]
        {
            get
            {
                var name = index.ToString();
                Property property;
                if (!_items.TryGetValue(name, out property))
                {
                    property = new Property();
                    _items[name] = property;
                }
                return property;
            }
        }
    }

    public class Connection : _Connection
    {
        /// <summary>HRESULT ADO gives when the user cancels a prompt (adErrOperationCancelled).</summary>
        public const int OperationCancelled = unchecked((int)0x80040E4E);

        private readonly Properties _properties = new Properties();

        public string Provider { get; set; }
        public string ConnectionString { get; set; }
        public Properties Properties { get { return _properties; } }

        public void Open(string connectionString, object userId, object password, int options)
        {
            var value = connectionString;
            var prompt = _properties["Prompt"].Value;
            if (prompt != null && Convert.ToInt32(prompt) != 4) // 4 = adPromptNever
            {
                value = PromptDialog.Ask("Connection String", connectionString, null);
                if (value == null)
                    throw new COMException("Operation cancelled.", OperationCancelled);
            }
            // The provider's version goes after its name, before any properties given with it
            // ("MSDASQL;Persist Security Info=True" gives "Provider=MSDASQL.1;Persist Security Info=True").
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(Provider))
                parts.Add("Provider=" + Provider.Insert((Provider + ";").IndexOf(';'), ".1"));
            if (!string.IsNullOrEmpty(ConnectionString))
                parts.Add(ConnectionString.TrimEnd(';'));
            parts.Add("Extended Properties=\"" + value + "\"");
            ConnectionString = string.Join(";", parts);
        }

        public void Close()
        {
        }
    }

    /// <summary>A text dialog with OK and Cancel; returns null when cancelled.</summary>
    internal static class PromptDialog
    {
        internal static string Ask(string caption, string text, IWin32Window owner)
        {
            using (var form = new Form { Text = caption, Width = 520, Height = 140, StartPosition = FormStartPosition.CenterParent })
            {
                var box = new TextBox { Text = text ?? string.Empty, Dock = DockStyle.Top };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
                var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
                buttons.Controls.Add(ok);
                buttons.Controls.Add(cancel);
                form.Controls.Add(box);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(owner) == DialogResult.OK ? box.Text : null;
            }
        }
    }
}
