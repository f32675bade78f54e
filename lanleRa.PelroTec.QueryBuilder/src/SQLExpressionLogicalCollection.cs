/*
 * Models logical conditions as lists of child expressions, with And and Or subclasses joining the
 * children with their keyword. Removal, restoration and lookup calls are forwarded to the
 * children, and TakeItemsFrom moves children between collections. Each subclass renders in two
 * ways. The direct path writes the children inline. The cosmetic path passes a nesting level down
 * so that line breaks and parentheses can depend on depth and on the builder's settings.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLExpressionLogicalCollection : SQLExpressionItemWithExpressionList
    {
        public SQLExpressionLogicalCollection(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Forwards the call to every child, so a removal reaches expressions nested at any depth
        /// below this collection.
        /// </summary>
        public override void RemoveLExpression(SQLExpressionItem e)
        {
            for (int i = 0; i < Count; i++)
                this[i].RemoveLExpression(e);
        }

        public override void RestoreLExpression(SQLExpressionItem e)
        {
            for (int i = 0; i < Count; i++)
                this[i].RestoreLExpression(e);
        }

        /// <summary>
        /// Moves every child of source into this collection in their original order and leaves
        /// source empty. The loop always extracts index 0 until Count reaches zero. When addNot is
        /// set, each moved child is wrapped in an SQLExpressionNot. Extender settings are copied
        /// only when both collections have one.
        /// </summary>
        public void TakeItemsFrom(SQLExpressionLogicalCollection source, bool addNot)
        {
            if (Extender != null && source.Extender != null)
                Extender.Assign(source.Extender);
            for (; source.Count > 0; )
                if (addNot)
                    Add(new SQLExpressionNot(SQLContext, source.Extract(0)));
                else
                    Add(source.Extract(0));
        }

        public override bool IsLogical()
        {
            return true;
        }

        /// <summary>
        /// Removes the first child and recurses into it, then inserts whatever the recursive call
        /// returns back at position 0. That result may differ from the child it replaces. The out
        /// value comes from that recursion, or is null for an empty collection, and the method
        /// always returns this collection itself.
        /// </summary>
        public override SQLExpressionItem FindExpressionItem(out SQLExpressionItem ei)
        {
            if (Count > 0)
            {
                SQLExpressionItem item = Extract(0);
                item = item.FindExpressionItem(out ei);
                Insert(0, item);
            }
            else
                ei = null;
            return this;
        }
    }

    public class SQLExpressionAnd : SQLExpressionLogicalCollection
    {
        public SQLExpressionAnd(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Writes children inline with single spaces around the keyword, so items a, b and c give
        /// "a And b And c". An empty list writes nothing.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Count > 0)
                Items[0].BuildSQL(builder, format);
            for (int i = 1; i < Count; i++)
            {
                builder.Space(1);
                builder.WriteKeyword("And");
                builder.Space(1);
                this[i].BuildSQL(builder, format);
            }
        }

        /// <summary>
        /// Children are built at level + 1, so only the outermost And sees level 0. A line break
        /// replaces the space after And when NewLineAfter is AllLogical, or when it is
        /// TopmostLogical and this is the top level.
        /// </summary>
        public override void BuildSQLCosmetic(SQLBuilder builder, SQLBuilderSelectFormat selectFormat, SQLBuilderConditionFormat format, int level)
        {
            if (Count > 0)
            {
                BuildLogicalCollectionItem(this[0], builder, selectFormat, format, level + 1);
            }
            for (int i = 1; i < Count; i++)
            {
                builder.Space(1);
                builder.WriteKeyword("And");
                if (format.NewLineAfter == SQLBuilderConditionFormatNL.AllLogical || (format.NewLineAfter == SQLBuilderConditionFormatNL.TopmostLogical) && (level == 0))
                {
                    builder.NewLine();
                }
                else
                {
                    builder.Space(1);
                }
                BuildLogicalCollectionItem(this[i], builder, selectFormat, format, level + 1);
            }
        }
        private void BuildLogicalCollectionItem(SQLExpressionItem item, SQLBuilder builder, SQLBuilderSelectFormat selectFormat, 
            SQLBuilderConditionFormat format, int level)
        {
            // Only plain criteria get parentheses, and only when ParenthesizeSingleCriterion is
            // on. Nested logical collections and bracket nodes are never wrapped.
            var needParenthesis = builder.ParenthesizeSingleCriterion && !(item is SQLExpressionLogicalCollection) && !(item is SQLExpressionBrackets);
            if (needParenthesis)
            {
                builder.WriteSymbol("(");
            }
            item.BuildSQLCosmetic(builder, selectFormat, format, level);
            if (needParenthesis)
            {
                builder.WriteSymbol(")");
            }
        }
    }

    public class SQLExpressionOr : SQLExpressionLogicalCollection
    {
        public SQLExpressionOr(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Unlike the And version, this passes 0 to builder.Space around the keyword. The effect of
        /// that argument is decided by SQLBuilder.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Count > 0)
                this[0].BuildSQL(builder, format);
            for (int i = 1; i < Count; i++)
            {
                builder.Space(0);
                builder.WriteKeyword("Or");
                builder.Space(0);
                this[i].BuildSQL(builder, format);
            }
        }

        /// <summary>
        /// A single child is built directly at level + 1, skipping the parenthesis check that
        /// several children go through.
        /// </summary>
        public override void BuildSQLCosmetic(SQLBuilder builder, SQLBuilderSelectFormat selectFormat, SQLBuilderConditionFormat format, int level)
        {
            if (Count == 0)
                return;
            if (Count == 1)
            {
                this[0].BuildSQLCosmetic(builder, selectFormat, format, level + 1);
                return;
            }

            BuildLogicalCollectionItem(this[0], builder, selectFormat, format, level + 1);

            for (int i = 1; i < Count; i++)
            {
                builder.Space(1);
                builder.WriteKeyword("Or");
                // TopmostOr adds a break after Or at level 0 but not after And, because the And
                // version does not test it.
                if (format.NewLineAfter == SQLBuilderConditionFormatNL.AllLogical ||
                    ((format.NewLineAfter == SQLBuilderConditionFormatNL.TopmostOr ||
                      format.NewLineAfter == SQLBuilderConditionFormatNL.TopmostLogical) && (level == 0)))
                {
                    builder.NewLine();
                }
                else
                {
                    builder.Space(1);
                }
                BuildLogicalCollectionItem(this[i], builder, selectFormat, format, level + 1);
            }
        }
        private void BuildLogicalCollectionItem(SQLExpressionItem item, SQLBuilder builder, SQLBuilderSelectFormat selectFormat,
            SQLBuilderConditionFormat format, int level)
        {
            // For a nested And inside this Or, ParenthesizeANDGroups decides the parentheses; for
            // a plain criterion, ParenthesizeSingleCriterion decides. Bracket nodes are never
            // wrapped again.
            bool addParenthesis = ((builder.ParenthesizeANDGroups && (item is SQLExpressionLogicalCollection)) ||
                (builder.ParenthesizeSingleCriterion && !(item is SQLExpressionLogicalCollection)))
                && !(item is SQLExpressionBrackets);
            if (addParenthesis)
            {
                builder.WriteSymbol("(");
            }
            item.BuildSQLCosmetic(builder, selectFormat, format, level);
            if (addParenthesis)
            {
                builder.WriteSymbol(")");
            }
        }
    }

}
