/*
 * Copies one SQLExpressionParameter into a read-only snapshot: the symbol and name are rendered to
 * text with the non-quoted expression builder, and the comparison details, data type and metadata
 * references are kept as given.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Data;

    public class Parameter
    {
        private string fSymbol;

        private string fName;

        private DbType fDataType;

        private string fCompareOperator;
        private string fComparedField;

        private string fComparedObject;

        /// <summary>
        /// The metadata object and field are held by reference only; this class never disposes
        /// them.
        /// </summary>
        private MetadataObject fMetadataObject;
        private MetadataField fMetadataField;

        public string Symbol
        {
            get { return fSymbol; }
        }

        public string Name
        {
            get { return fName; }
        }

        public string FullName
        {
            get { return GetFullName(); }
        }

        public DbType DataType
        {
            get { return fDataType; }
        }

        public string CompareOperator
        {
            get { return fCompareOperator; }
        }

        public string ComparedField
        {
            get { return fComparedField; }
        }

        public string ComparedObject
        {
            get { return fComparedObject; }
        }

        public MetadataObject MetadataObject
        {
            get { return fMetadataObject; }
        }

        public MetadataField MetadataField
        {
            get { return fMetadataField; }
        }

        /// <summary>
        /// A null Symbol or Name becomes an empty string, so FullName always joins two strings. The
        /// remaining fields are stored exactly as param reports them.
        /// </summary>
        public Parameter(SQLExpressionParameter param)
        {
            if (param.Symbol != null)
            {
                fSymbol = param.Symbol.SimpleSQL(param.SQLContext.SQLBuilderExpressionNonQuoted);
            }
            else
            {
                fSymbol = "";
            }

            if (param.Name != null)
            {
                fName = param.Name.SimpleSQL(param.SQLContext.SQLBuilderExpressionNonQuoted);
            }
            else
            {
                fName = "";
            }

            fCompareOperator = param.CompareOperator;
            fComparedField = param.ComparedField;
            fComparedObject = param.ComparedObject;
            fDataType = param.DataType;
            fMetadataObject = param.MetadataObject;
            fMetadataField = param.MetadataField;
        }

        private string GetFullName()
        {
            return fSymbol + fName;
        }
    }
}
