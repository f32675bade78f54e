/*
 * One service field: its name and either its metadata type, Key, or RelationShip.
 */
namespace lanleRa.PelroTec.Engine
{
    public class OdataServiceFields
    {
        public string FieldName { get; set; }
        public string FieldType { get; set; }
    }
}
