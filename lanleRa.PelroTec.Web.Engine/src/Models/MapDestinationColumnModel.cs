/*
 * Describes one destination column with its order, data type and Required flag. ListItems holds
 * its fixed options, each pairing a display name with a return value and a mapped value and
 * carrying its own IsDefault flag.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapDestinationColumnModel
    {
        public string Id;
        public string Name;
        public string TechnicalName;
        public string TechnicalValue;
        public string DataType;
        public string ColumnType;
        public string ColumnName;
        public long Sequence;
        public bool Required;
        public MapDestinationColumnOptionModel[] ListItems;
    }

    public class MapDestinationColumnOptionModel
    {
        public string DisplayName;
        public string ReturnValue;
        public string MappedValue;
        public bool IsDefault;
    }
}
