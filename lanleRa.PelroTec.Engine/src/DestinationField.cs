/*
 * Written for the build: one field of a destination object offered in an Excel template
 * (ExcelTemplateObject and the template wizards): its technical and display names, data type,
 * whether it is required or made required, its order, how it is filled and a default.
 */
namespace lanleRa.PelroTec.Engine
{
    public class DestinationField
    {
        public enum Type
        {
            Select,
            Ignore,
            CopyFromHeader,
            Constant,
            Default,
            ManualMappingCopy,
            ColumnCopy,
            HeaderCopy
        }

        public string TechnicalName { get; set; }
        public string NiceName { get; set; }
        public string DataType { get; set; }
        public bool IsRequired { get; set; }
        public bool MakeRequired { get; set; }
        public int Order { get; set; }
        public string Default { get; set; }
        public Type FieldType { get; set; }
        public DestinationObject ParrentObject { get; set; }
    }
}
