/*
 * Pairs a data source type with a display description, so that lists of available sources can be
 * sorted alphabetically by description. Sorting works either through CompareTo or through the
 * static CompareDescription delegate.
 */
using System;


namespace lanleRa.PelroTec.Engine
{
    public class DataSourceListItem : IComparable<DataSourceListItem>
    {
        private string _description;
        private Type _dataSourceType;

        public Type DataSourceType
        {
            get { return _dataSourceType; }
        }
        public string Description
        {
            get { return _description; }
        }

        public DataSourceListItem(Type dataSourceType, string description)
        {
            _dataSourceType = dataSourceType;
            _description = description;
        }

       /// <summary>
       /// Gives the same ordering as CompareTo, in delegate form for List.Sort(Comparison). Both
       /// use culture-sensitive string.CompareTo and throw when the first item's Description is
       /// null.
       /// </summary>
       public static Comparison<DataSourceListItem> CompareDescription =
            delegate (DataSourceListItem item1, DataSourceListItem item2)
            {
                return item1.Description.CompareTo(item2.Description);
        };

        public int CompareTo(DataSourceListItem other)
        {
            return this.Description.CompareTo(other.Description);
        }

    }
}
