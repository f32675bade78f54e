/*
 * Writes one ORDER BY entry: the expression, an optional "Desc", an optional "Nulls First" or
 * "Nulls Last", and a trailing PostExpression after a space. Expression and PostExpression are
 * registered as AST fields, while Sort and NullOrdering are plain values.
 */
using System.Reflection;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLOrderByItem : AstNode
    {
        #region fields

        public SQLExpressionItem Expression;
        public SQLOrderByOrders Sort;
        public AstNodeWithList PostExpression;
        public SQLOrderByNullOrdering NullOrdering;

        #endregion

        #region ctors

        public SQLOrderByItem(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        #endregion

        #region protected

        /// <summary>
        /// The fields are looked up by name through reflection, so renaming either field without
        /// changing these strings makes GetField return null.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLOrderByItem).GetField("Expression", Helpers.FieldFlags));
            l.Add(typeof(SQLOrderByItem).GetField("PostExpression", Helpers.FieldFlags));
        }

        #endregion

        #region public

        /// <summary>
        /// This override copies only Sort and NullOrdering and leaves Expression and PostExpression
        /// alone.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLOrderByItem)
            {
                Sort = ((SQLOrderByItem) source).Sort;
                NullOrdering = ((SQLOrderByItem)source).NullOrdering;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(Expression, builder, format);
            BuildSortOrder(builder, format);
            BuildNullOrdering(builder, format);

            if (PostExpression != null)
            {
                builder.Space();
                PostExpression.BuildSQL(builder, format);
            }
        }

        /// <summary>
        /// Any Sort value other than Asc writes " Desc". Asc writes nothing, so an ascending item
        /// is just its expression.
        /// </summary>
        public void BuildSortOrder(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Sort != SQLOrderByOrders.Asc) // do not build "ASC" keyword
            {
                builder.Space();
                builder.WriteKeyword("Desc");
            }
        }

        /// <summary>
        /// Any other NullOrdering value writes nothing.
        /// </summary>
        public void BuildNullOrdering(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            switch (NullOrdering)
            {
                case SQLOrderByNullOrdering.NullsFirst:
                    builder.Space();
                    builder.WriteKeyword("Nulls");
                    builder.Space();
                    builder.WriteKeyword("First");
                    break;
                case SQLOrderByNullOrdering.NullsLast:
                    builder.Space();
                    builder.WriteKeyword("Nulls");
                    builder.Space();
                    builder.WriteKeyword("Last");
                    break;
            }
        }

        #endregion
    }
}
