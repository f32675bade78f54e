/*
 * Records which columns a query returns: either a list of distinct attribute names or an
 * all-columns flag. QueryExpressionHelper turns these into a ColumnSet, AllColumns or fetch XML
 * attribute elements, and the flag wins over the list when set.
 */
namespace lanleRa.PelroTec.Crm.CrmSdk
{
    using System.Collections;

    /// <summary>
    /// The columns a query returns: listed attribute names, or all columns.
    /// </summary>
    public class ColumnSetHelper
    {
        private ColumnsCollection _attributes = new ColumnsCollection();
        private bool _allColumns;

        public ColumnsCollection Attributes
        {
            get { return _attributes; }
        }

        internal bool AllColumns
        {
            get { return _allColumns; }
        }

        public void AddColumn(string attributeName)
        {
            // Adding any named column turns the all-columns flag back off. For example,
            // AddAllColumns followed by AddColumn("name") returns only "name".
            _allColumns = false;
            _attributes.AddColumn(attributeName);
        }

        public void AddColumns(params string[] attributeNames)
        {
            foreach (string attributeName in attributeNames)
            {
                AddColumn(attributeName);
            }
        }

        public void AddAllColumns()
        {
            // Setting the flag leaves the listed names in place, and readers ignore them while it
            // stays on.
            _allColumns = true;
        }

        internal string[] ToStringArray()
        {
            return _attributes.ToStringArray();
        }
    }

    public class ColumnsCollection : CollectionBase
    {
        internal void AddColumn(string attributeName)
        {
            // An exact, case-sensitive repeat of a name is skipped, so AddColumns("name", "name")
            // stores one entry.
            if (!List.Contains(attributeName))
            {
                List.Add(attributeName);
            }
        }

        internal string[] ToStringArray()
        {
            string[] str = new string[List.Count];
            // CopyTo fills a new array in insertion order, so changes made to the collection
            // afterwards don't reach an array already returned.
            List.CopyTo(str, 0);
            return str;
        }
    }
}
