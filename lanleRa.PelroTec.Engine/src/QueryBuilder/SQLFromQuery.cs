/*
 * A subquery in parentheses used as a FROM source, optionally followed by a list of output column
 * names. The subquery is written with the builder's format for subqueries in FROM, not the
 * caller's format. Its columns are copied from the first query of the subquery's union chain,
 * without a server query.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Represents subquery data source for SQLSelect
    /// </summary>
    public class SQLFromQuery : SQLFromSource
    {
        /// <summary>
        /// The SQLSubSelect statment object
        /// </summary>
        public SQLSubSelectStatement SubQuery;

        /// <summary>
        /// Column names for the output from this element
        /// </summary>
        public AstAliasExpressionsList ColumnNamesList;

        public SQLFromQuery(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <see cref="AstNode.GetASTFields"/>
        /// <param name="l">List of AST Fields</param>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFromQuery).GetField("SubQuery", Helpers.FieldFlags));
            l.Add(typeof(SQLFromQuery).GetField("ColumnNamesList", Helpers.FieldFlags));
        }

        /// <see cref="AstNode.BuildExpression"/>
        /// <param name="builder">Class that build the SQL statement</param>
        /// <param name="format">Format of the SQL statement</param>
        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol("(");
            // FromSubQueryFormat is used so that the layout of a nested select is set apart from
            // that of the outer query.
            this.BuildASTField(this.SubQuery, builder, builder.FromSubQueryFormat);
            builder.WriteSymbol(")");
        }

        /// <see cref="SQLFromSource.CalcFieldList"/>
        /// <param name="cteList">List of SQLsCTE</param>
        /// <param name="fromSourceList">Sources list from parent context</param>
        public override void CalcFieldList(ArrayList cteList, ArrayList fromSourceList)
        {
            this.FieldList.Clear();
            // Only the first union member supplies the columns; when there is none, FieldList
            // stays empty.
            SQLSubQuerySelectExpression item = this.SubQuery.FirstUnionSubQuery();
            if (item != null)
                this.FieldList.Assign(item.FieldList);
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The base writes the bracketed subquery and its alias, and the column list then
            // follows, as in (select ...) t(a, b).
            base.BuildSQLDirect(builder, format);
            // Column list
            if (this.ColumnNamesList != null)
            {
                builder.WriteSymbol("(");
                builder.AddIndent(format.IndentInPart);
                AstNodeWithList lst = new AstNodeWithList(this.SQLContext);
                try
                {
                    lst.AddSymbol(",");
                    lst.AddSpace();
                    this.ColumnNamesList.BuildList(builder, format, lst);
                } finally
                {
                    // The separator node is disposed in finally even if BuildList throws.
                    lst.Dispose();
                }
                builder.EndIndent();
                builder.WriteSymbol(")");
            }
        }
    }
}
