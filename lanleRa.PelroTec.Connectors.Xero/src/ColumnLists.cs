/*
 * Holds a settable list of invoice column names.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.Xero
{
    public class ColumnLists
    {
        public List<string> InvoiceColumns { get; set; }
    }
}
