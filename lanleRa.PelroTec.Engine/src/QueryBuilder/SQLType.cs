/*
 * Column type nodes used in Create Table or Create View text. A standard type is written from its
 * token list and a user type from its qualified name, while a wrapper holds an inner SQLType. Each
 * subclass registers its field by name with GetASTFields so the common AST code can reach it.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Type of a column as used in Create Table or Create View statements.
    /// </summary>
    public class SQLType : AstNode
    {
        public SQLType(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }


    /// <summary>
    /// Standard column type, modifiable by array of tokens.
    /// </summary>
    public class SQLTypeStandard : SQLType
    {
        public AstNodeWithList Tokens;

        public SQLTypeStandard(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }


        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLTypeStandard).GetField("Tokens", Helpers.FieldFlags));
        }


        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // A null token list writes nothing, so no type text is produced.
            if (this.Tokens != null)
                this.Tokens.BuildSQL(builder, format);
        }
    }


    /// <summary>
    /// User type.
    /// </summary>
    public class SQLTypeUser : SQLType
    {
        // TypeName
        public SQLQualifiedName TypeName;

        public SQLTypeUser(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }


        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLTypeUser).GetField("TypeName", Helpers.FieldFlags));
        }


        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // TypeName is written through BuildASTField, not by calling BuildSQL on it directly.
            this.BuildASTField(this.TypeName, builder, format);
        }
    }


    /// <summary>
    /// Proxy Parent
    /// </summary>
    public class SQLTypeWithTypeBase : SQLType
    {
        // SQLType
        public SQLType SQLType;

        public SQLTypeWithTypeBase(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }


        /// <summary>
        /// Only registers the inner type. This class defines no BuildSQLDirect override.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLTypeWithTypeBase).GetField("SQLType", Helpers.FieldFlags));
        }
    }

}
