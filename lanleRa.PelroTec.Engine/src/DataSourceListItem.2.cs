/*
 * Pairs a DataSource with a display description and orders such items by that description.
 * CompareTo and the static CompareDescription delegate both use the culture-sensitive
 * String.CompareTo, so List.Sort() and List.Sort(CompareDescription) give the same order.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class DataSourceListItem : IComparable<DataSourceListItem>
    {
        private string _description;
        private DataSource _dataSource;

        public DataSource DataSource
        {
            get { return _dataSource; }
        }

        public string Description
        {
            get { return _description; }
        }

        public DataSourceListItem(DataSource dataSource, string description)
        {
            _dataSource = dataSource;
            _description = description;
        }

        public static Comparison<DataSourceListItem> CompareDescription = delegate(DataSourceListItem item1,
            DataSourceListItem item2)
        {
            return item1.Description.CompareTo(item2.Description);
        };

        public int CompareTo(DataSourceListItem other)
        {
            return this.Description.CompareTo(other.Description);
        }
    }
}
