/*
 * Holds an ordered list of FROM sources and writes them as one join chain. Every item after the
 * first is preceded by its join operator, or by a comma when it has no JoinKind. An item is
 * followed by its ON condition when one is set, and nested groups are bracketed. Clear and Delete
 * dispose the items they remove, while both Extract overloads only unlink the item and leave it to
 * the caller.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Represent group of data sources (from clause)
    /// </summary>
    public class SQLFromGroup : SQLFromSource
    {
        /// <summary>
        /// Items are added, removed and disposed by the members below. GetMyChildren reports them
        /// as children of this group.
        /// </summary>
        public List<SQLFromSource> Items = new List<SQLFromSource>();

        public int Count
        {
            get { return this.GetCount(); }
        }

        public SQLFromSource this[int index]
        {
            get { return this.GetItem(index); }
        }

        public SQLFromGroup(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <summary>
        /// After base disposal Items is set to null, so Count, the indexer and Add cannot be used
        /// on a disposed group.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            this.Items.Clear();
            this.Items = null;
        }

        /// <returns>Count of children AST fields</returns>
        private int GetCount()
        {
            return this.Items.Count;
        }

        /// <returns>Child AST field</returns>
        private SQLFromSource GetItem(int index)
        {
            return this.Items[index];
        }

        /// <see cref="AstNode.Assign"/>
        /// <param name="source">Expression to assign from</param>
        public override void Assign(object source)
        {
            // Existing items are disposed through Clear, then each source item is cloned into this
            // group's context. The copies share no item nodes with the source group.
            base.Assign(source);
            if (source is SQLFromGroup)
            {
                this.Clear();
                for (int qq = 0; qq < ((SQLFromGroup)source).Count; qq++)
                    this.Add(((SQLFromGroup)source).Items[qq].Clone(this.SQLContext));
            }
        }

        /// <see cref="AstNodeBase.GetMyChildren"/>
        /// <param name="l">List </param>
        public override void GetMyChildren(ArrayList l)
        {
            base.GetMyChildren(l);
            for (int qq = 0; qq < this.Count; qq++)
                l.Add(this.Items[qq]);
        }

        private void BuildItem(SQLBuilder builder, SQLBuilderSelectFormat format, SQLFromSource item)
        {
            // Only nested groups get brackets. With A, then a group of B and C, the output reads
            // A, (B, C).
            if (item is SQLFromGroup)
                builder.WriteSymbol("(");
            builder.AddIndent(format.IndentInPart);
            item.BuildSQL(builder, format);
            builder.EndIndent();
            if (item is SQLFromGroup)
                builder.WriteSymbol(")");
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            for (int qq = 0; qq < this.Count; qq++)
            {
                // The first item gets no operator; each later item is preceded by a join keyword
                // or a comma.
                if (qq > 0)
                {
                    // A line break before a join keyword depends on NewLineAfterDatasource; a
                    // comma stays on the line of the previous source.
                    if (this.Items[qq].JoinKind != null)
                        builder.NewLineOrSpace(format.FromClauseFormat.NewLineAfterDatasource);
                    this.Items[qq].BuildJoinOperator(builder, format);
                    // After a comma, either format option gives a new line; after a join keyword,
                    // only NewLineAfterJoin does.
                    if (this.Items[qq].JoinKind == null)
                        builder.NewLineOrSpace((format.FromClauseFormat.NewLineAfterJoin) | (format.FromClauseFormat.NewLineAfterDatasource));
                    else
                        builder.NewLineOrSpace(format.FromClauseFormat.NewLineAfterJoin);
                }
                this.BuildItem(builder, format, this.Items[qq]);
                // The ON condition is written with the join-condition cosmetic format at level 0,
                // inside its own nested-condition indent.
                if (this.Items[qq].JoinOn != null)
                {
                    builder.Space();
                    builder.WriteKeyword("On");
                    builder.Space();
                    builder.AddIndent(format.FromClauseFormat.JoinConditionFormat.IndentNestedConditions);
                    this.Items[qq].JoinOn.BuildSQLCosmetic(builder, format, format.FromClauseFormat.JoinConditionFormat, 0);
                    builder.EndIndent();
                }
            }
        }

        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            this.BuildSQL(builder, format);
        }

        /// <summary>
        /// Adds joined object to end of the list
        /// </summary>
        /// <param name="joined">Item to add</param>
        /// <returns>Index of added item</returns>
        public int Add(SQLFromSource joined)
        {
            // Appends without checking for null or duplicates and returns the new index; a list of
            // two items returns 2.
            this.Items.Add(joined);
            return this.Items.Count - 1;
        }

        /// <summary>
        /// Returns index of found item in the list
        /// </summary>
        /// <param name="fs">Item to search for</param>
        /// <returns>Index of found item</returns>
        public int IndexOf(SQLFromSource fs)
        {
            return this.Items.IndexOf(fs);
        }

        /// <summary>
        /// Deletes item from the list
        /// </summary>
        /// <param name="index">Index of the item for deletion</param>
        public void Delete(int index)
        {
            // The item is read through the indexer first, which throws for an out-of-range index,
            // and is disposed only after removal.
            AstNode item = this[index];
            this.Items.RemoveAt(index);
            if (item != null)
                item.Dispose();
        }

        /// <summary>
        /// Extracts item from the list
        /// </summary>
        /// <param name="item">Item to extract</param>
        /// <returns>Extracted item</returns>
        public SQLFromSource Extract(SQLFromSource item)
        {
            // Returns null when the item is not found. A found item is removed but not disposed,
            // so the caller takes ownership of it.
            int index = this.Items.IndexOf(item);
            if (index != -1)
            {
                this.Items.RemoveAt(index);
                return item;
            } else
                return null;
        }

        public SQLFromSource Extract(int index)
        {
            // An out-of-range index returns null instead of throwing; otherwise the item is
            // removed without disposal, as in the overload above.
            if ((index >= 0) && (index < this.Items.Count))
            {
                SQLFromSource res = this.Items[index];
                this.Items.RemoveAt(index);
                return res;
            } else
                return null;
        }

        /// <summary>
        /// Deletes all items from the list
        /// </summary>
        public void Clear()
        {
            // Each item is disposed before the list is emptied.
            for (int qq = 0; qq < this.Count; qq++)
                this[qq].Dispose();
            this.Items.Clear();
        }

        /// <see cref="SQLFromSource.CalcFieldList"/>
        /// <param name="cteList">List of SQLsCTE</param>
        /// <param name="fromSourcesList">Sources list from parent context</param>
        public override void CalcFieldList(ArrayList cteList, ArrayList fromSourcesList)
        {
            // A group has no columns of its own, so its field list is always left empty.
            this.FieldList.Clear();
        }
    }
}
