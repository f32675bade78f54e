/*
 * Holds a field's relation, name, alias and aggregate as plain public fields.
 */
namespace lanleRa.PelroTec.Engine
{
    public class FieldInfo
    {
        public string RelationName;
        public string FieldName;
        public string FieldAlias;
        public string Aggregate;
    }
}
