/*
 * Records which attributes a query or a link should return: either a list of names or an
 * all-columns flag. The query builders read the flag first and use the list only when the flag is
 * off, so the two modes never combine. The helper only records the choice; the SDK or FetchXML
 * output is produced elsewhere.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
    /// <summary>
    /// Represents the class for a new ColumnSet object
    /// </summary>
	public class ColumnSetHelper
	{
        /// <summary>
        /// Instantiates a new ColumnSet Helper Object
        /// </summary>
		public ColumnSetHelper()
		{
            _attributes = new ColumnsCollection();
        }

        private ColumnsCollection _attributes;
        /// <summary>
        /// AddAllColumns sets this and AddColumn clears it, so the last of those calls decides the
        /// mode; names added earlier stay in the list while the flag is on and are used again once
        /// it is cleared.
        /// </summary>
        private bool _allColumns;

        /// <summary>
        /// Gets the collections attributes
        /// </summary>
        public ColumnsCollection Attributes
        {
            get { return _attributes; }
        }

        /// <summary>
        /// Gets wheather all attributes are selected or nots
        /// </summary>
        internal bool AllColumns
        {
            get { return _allColumns; }
        }

        /// <summary>
        /// Adds an attribue to the columnset
        /// </summary>
        /// <param name="attributeName"></param>
        public void AddColumn(string attributeName)
        {
            if (_allColumns)
            {
                _allColumns = false;
            }

            _attributes.AddColumn(attributeName);
        }

        /// <summary>
        /// Adds a range of attributes to the columnset
        /// </summary>
        /// <param name="attributeNames"></param>
        public void AddColumns(params string[] attributeNames)
		{
			// A null array throws here; calling with no arguments passes an empty array and adds
			// nothing.
			foreach(string attributeName in attributeNames)
			{
				AddColumn(attributeName);
			}
		}

        /// <summary>
        /// Adds all attributes to the columnset
        /// </summary>
        public void AddAllColumns()
        {
            _allColumns = true;
        }

        /// <summary>
        /// Convert the collection objects to an string array
        /// </summary>
        /// <returns>An string array with the avaiable attribute names</returns>
        internal string[] ToStringArray()
        {
            // Names come out in the order they were first added.
            return _attributes.ToStringArray();
        }
    }
}
