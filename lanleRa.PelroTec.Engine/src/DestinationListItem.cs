/*
 * Wraps a connector destination so it can be bound to a list and sorted by Description. Sorting
 * can go through IComparable or through the static CompareDescription delegate passed to
 * List.Sort, and both orders agree.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This class provides a Description field for combobox list binding
    /// </summary>
    public class DestinationListItem : IComparable<DestinationListItem>
    {
        private String _description;
        private ConnectorDestination _connectorDestination;
        public ConnectorDestination ConnectorDestination
        {
            get { return _connectorDestination; }
        }

        public String Description
        {
            get { return _description; }
        }

        public DestinationListItem(ConnectorDestination destination)
        {
            _connectorDestination = destination;
            _description = destination.Name;
        }

        /// <summary>
        /// Uses string.CompareTo, which is culture-sensitive; the left item's Description must be
        /// non-null, while a null on the right sorts before any text.
        /// </summary>
        public int CompareTo(DestinationListItem other)
        {
            return this.Description.CompareTo(other.Description);
        }

        public static Comparison<DestinationListItem> CompareDescription = delegate(DestinationListItem item1, DestinationListItem item2)
        {
            return item1.Description.CompareTo(item2.Description);
        };
    }
}
