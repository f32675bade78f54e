/*
 * A FROM source whose expression is a list node stored in Items, optionally followed by a list of
 * column names. The base class writes the expression and alias, and the column names then follow
 * in parentheses, separated by a comma and a space.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System.Collections.Generic;

    /// <summary>
    /// Represent expression AST item
    /// </summary>
    public class SQLFromNodeList : SQLFromSource
    {
        /// <summary>
        /// Collection of items 
        /// </summary>
        public AstNodeWithList Items;

        /// <summary>
        /// Column names for the output from this element
        /// </summary>
        public AstAliasExpressionsList ColumnNamesList;

        public SQLFromNodeList(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <see cref="AstNode.GetASTFields"/>
        /// <param name="l">List of AST Fields</param>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFromNodeList).GetField("Items", Helpers.FieldFlags));
            l.Add(typeof(SQLFromNodeList).GetField("ColumnNamesList", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The base writes Items and then any alias, so the column list comes after the alias,
            // as in alias(col1, col2).
            base.BuildSQLDirect(builder, format);
            // Column list
            if (this.ColumnNamesList != null)
            {
                builder.WriteSymbol("(");
                builder.AddIndent(format.IndentInPart);
                // The separator node is disposed in finally even if BuildList throws.
                AstNodeWithList lst = new AstNodeWithList(this.SQLContext);
                try
                {
                    lst.AddSymbol(",");
                    lst.AddSpace();
                    this.ColumnNamesList.BuildList(builder, format, lst);
                } finally
                {
                    lst.Dispose();
                }
                builder.EndIndent();
                builder.WriteSymbol(")");
            }
        }

        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The expression is only the Items list, built with the caller's format.
            this.BuildASTField(this.Items, builder, format);
        }
    }
}
