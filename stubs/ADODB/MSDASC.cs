/*
 * Stand-in for the OLE DB service component COM interop (MSDASC): the Data Links dialog the OLE DB
 * data source screen opens. PromptNew asks for an OLE DB connection string and returns a connection
 * holding it, or null when the dialog is cancelled.
 */
using System;
using System.Windows.Forms;
using ADODB;

namespace MSDASC
{
    public class DataLinksClass
    {
        /// <summary>Handle of the window the dialog opens over.</summary>
        public int hWnd { get; set; }

        public object PromptNew()
        {
            var owner = hWnd == 0 ? null : Control.FromHandle(new IntPtr(hWnd));
            var value = PromptDialog.Ask("Data Link Properties", "Provider=", owner);
            if (value == null)
                return null;
            return new Connection { ConnectionString = value };
        }
    }
}
