/*
 * Represents a query parameter written as its Symbol token followed by its Name. Besides those two
 * AST fields it carries six values that are not used in rendering here: a DbType defaulting to
 * Object, the comparison operator, the compared field and object names, and the MetadataObject and
 * MetadataField links. None of these six are registered in GetASTFields, so Assign copies them
 * explicitly when the source is another parameter.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Data;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLExpressionParameter : SQLExpressionItem
    {
        private string fCompareOperator;
        private string fComparedField;
        private string fComparedObject;
        /// <summary>
        /// Stays DbType.Object until a caller sets another type.
        /// </summary>
        private System.Data.DbType fDataType = System.Data.DbType.Object;
        private MetadataField fMetadataField;
        private MetadataObject fMetadataObject;
        /// <summary>
        /// Typed as AstToken, though the second constructor accepts only an AstTokenIdentifier.
        /// </summary>
        public AstToken Name;
        public AstTokenSymbol Symbol;

        public SQLExpressionParameter(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public SQLExpressionParameter(BaseSQLContext sqlContext, AstTokenIdentifier name) : base(sqlContext)
        {
            this.Name = name;
        }

        /// <summary>
        /// A source of any other type goes only through the base Assign, and this node keeps its
        /// own six metadata values.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLExpressionParameter)
            {
                this.fDataType = ((SQLExpressionParameter) source).DataType;
                this.fCompareOperator = ((SQLExpressionParameter) source).CompareOperator;
                this.fComparedField = ((SQLExpressionParameter) source).ComparedField;
                this.fComparedObject = ((SQLExpressionParameter) source).ComparedObject;
                this.fMetadataObject = ((SQLExpressionParameter) source).MetadataObject;
                this.fMetadataField = ((SQLExpressionParameter) source).MetadataField;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Symbol is written first, then Name. No space is written between them, and both calls
            // pass false as the fourth argument.
            this.BuildASTField(this.Symbol, builder, format, false);
            this.BuildASTField(this.Name, builder, format, false);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionParameter).GetField("Symbol", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
            l.Add(typeof(SQLExpressionParameter).GetField("Name", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// Plain property over fDataType; the five properties below follow the same pattern over
        /// their own fields.
        /// </summary>
        public System.Data.DbType DataType
        {
            get
            {
                return this.fDataType;
            }
            set
            {
                this.fDataType = value;
            }
        }

        public string CompareOperator
        {
            get
            {
                return this.fCompareOperator;
            }
            set
            {
                this.fCompareOperator = value;
            }
        }

        public string ComparedField
        {
            get
            {
                return this.fComparedField;
            }
            set
            {
                this.fComparedField = value;
            }
        }

        public string ComparedObject
        {
            get
            {
                return this.fComparedObject;
            }
            set
            {
                this.fComparedObject = value;
            }
        }

        public MetadataObject MetadataObject
        {
            get
            {
                return this.fMetadataObject;
            }
            set
            {
                this.fMetadataObject = value;
            }
        }

        public MetadataField MetadataField
        {
            get
            {
                return this.fMetadataField;
            }
            set
            {
                this.fMetadataField = value;
            }
        }
    }
}
