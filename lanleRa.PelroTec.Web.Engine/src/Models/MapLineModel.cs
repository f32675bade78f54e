/*
 * Describes a map line with its source, target and available columns. AvailableLinesModel is a
 * lighter row for lines offered for mapping.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapLineModel
    {
        public string Id;
        public string MapId;
        public string MapDescription;
        public string Name;
        public string TechnicalName;
        public string TechnicalValue;
        public bool ForDelete;
        public bool UpdateIfExists;
        public bool UpdateBlanks;
        public int Sequence;
        public int LineNumber;
        public bool IsMapped;
        public bool IsGrouped;
        public string Restriction;

        public MapDataColumnModel[] SourceColumns;
        public MapDestinationColumnModel[] TargetColumns;
        public MapAvailableColumnModel[] AvailableColumns;
    }

    /// <summary>
    /// Carries a line's identity and order fields plus a Mapped flag, without MapLineModel's column
    /// arrays.
    /// </summary>
    public class AvailableLinesModel
    {
        public string Id;
        public string Name;
        public string TechnicalName;
        public string TechnicalValue;
        public bool Mapped;
        public int Sequence;
        public int LineNumber;
    }
}
