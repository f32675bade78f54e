/*
 * Decodes the Informix COLTYPE value returned by the column query. The low byte selects a type
 * name, and the 0x100 bit drives the nullability result. Both values are read from the column
 * named by ServerTypeField, which the provider sets to COLTYPE.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal class MetadataFieldsFetcherFromQueryInformix : MetadataFieldsFetcherFromQuery
    {
        public MetadataFieldsFetcherFromQueryInformix(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override object GetNullable()
        {
            // For example, a COLTYPE of 258 (0x102) has the 0x100 bit set, so this returns true,
            // while a value of 2 returns false. The provider pairs this result with
            // NonNullableValue = true.
            return ((System.Convert.ToInt32(DataReader[ServerTypeField]) & 0x100) > 0);
        }


        protected override string CalcTypeOnServer()
        {
            int iType;

            // http://www-01.ibm.com/support/knowledgecenter/SSGU8G_11.70.0/com.ibm.jdbc.doc/ids_jdbc_108.htm
            //http://www-01.ibm.com/support/knowledgecenter/SSGU8G_11.70.0/com.ibm.sqlr.doc/ids_sqr_022.htm

            iType = (System.Convert.ToInt32(DataReader[ServerTypeField]) & 0xFF);

            // Masking with 0xFF strips the flag bits before the switch, so 258 maps to case 2 and
            // gives Integer. Codes above 21 return an empty string instead of throwing.
            switch (iType)
            {
                case 0:
                    return "Char";
                case 1:
                    return "Smallint";
                case 2:
                    return "Integer";
                case 3:
                    return "Float";
                case 4:
                    return "Smallfloat";
                case 5:
                    return "Decimal";
                case 6:
                    return "Serial";
                case 7:
                    return "Date";
                case 8:
                    return "Money";
                case 9:
                    return "Null";
                case 10:
                    return "Datetime";
                case 11:
                    return "Byte";
                case 12:
                    return "Text";
                case 13:
                    return "Varchar";
                case 14:
                    return "Interval";
                case 15:
                    return "NChar";
                case 16:
                    return "NVarchar";
                case 17:
                    return "Int8";
                case 18:
                    return "Serial8";
                case 19:
                    return "Set";
                case 20:
                    return "Multiset";
                case 21:
                    return "List";
                default:
                    return "";
            }
        }
    }
}
