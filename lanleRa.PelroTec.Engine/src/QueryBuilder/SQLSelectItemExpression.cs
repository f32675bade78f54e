/*
 * Writes one select list entry: an expression with an optional alias. A SQLAliasEqualsExpression
 * goes in front as "alias = expression", and other alias kinds follow the expression after a
 * space. With no alias and virtual fields expanded, an alias is added for a virtual calculated
 * column.
 */
using System.Reflection;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLSelectItemExpression : SQLSelectItem
    {
        public SQLAliasExpression Alias;
        public SQLExpressionItem Expression;

        public SQLSelectItemExpression(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLSelectItemExpression).GetField("Alias", Helpers.FieldFlags));
            l.Add(typeof(SQLSelectItemExpression).GetField("Expression", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Alias != null && Alias is SQLAliasEqualsExpression)
            {
                Alias.BuildSQL(builder, format);
                builder.Space();
                builder.WriteSymbol("=");
                builder.Space();
            }
            BuildASTField(Expression, builder, format);
            if (Alias != null && !(Alias is SQLAliasEqualsExpression))
            {
                builder.Space();
                Alias.BuildSQL(builder, format);
            }
            // Under the same builder setting, SQLObjectColumn.BuildSQLDirect writes a virtual
            // calculated field's expression instead of the column. A temporary alias with the AS
            // keyword therefore gives that expression the field's name. The name is a clone of the
            // field's first name token when that token is an identifier, and otherwise a new
            // identifier built from NameStrNotQuoted. The alias node exists only while it is
            // written.
            if (Alias == null && Expression != null && builder.ExpandVirtualFields)
            {
                var e = Helpers.ExpressionRemoveBrackets(Expression);
                if (e is SQLExpressionColumn)
                {
                    var column = ((SQLExpressionColumn) e).Column;
                    if (column != null)
                    {
                        var f = column.MetadataField;
                        if (f != null && f.IsVirtualCalculatedField())
                        {
                            using (var aliasObj = new SQLAliasExpressionAlias(SQLContext))
                            {
                                aliasObj.AsKeyword = true;
                                if (f.Name[0] is AstTokenIdentifier)
                                    aliasObj.Alias = f.Name[0].Clone(SQLContext);
                                else
                                    aliasObj.Alias = new AstTokenIdentifier(SQLContext, f.NameStrNotQuoted);
                                builder.Space();
                                aliasObj.BuildSQL(builder, format);
                            }
                        }
                    }
                }
            }
        }
    }
}
