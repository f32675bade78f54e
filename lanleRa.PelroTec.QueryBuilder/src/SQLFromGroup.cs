/*
 * Holds an ordered list of FROM sources and renders them as one joined sequence. Items are
 * separated by their join operators, nested groups are wrapped in parentheses, and each item's On
 * condition follows it. The group owns its items: Clear, Delete and Assign dispose of the items
 * they remove. Both Extract overloads remove an item without disposing it and return it to the
 * caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLFromGroup : SQLFromSource
    {
        /// <summary>
        /// Child sources in FROM order; the first item is written without a join operator.
        /// </summary>
        public readonly List<SQLFromSource> Items = new List<SQLFromSource>();

        public SQLFromGroup(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        private int GetCount()
        {
            return this.Items.Count;
        }

        private SQLFromSource GetItem(int index)
        {
            return this.Items[index];
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            // Items are copied only from another group: current items are disposed and each source
            // item is cloned with this node's context.
            if (source is SQLFromGroup)
            {
                this.Clear();
                for (int i = 0; i < ((SQLFromGroup) source).Count; i++)
                {
                    this.Add((SQLFromSource) ((SQLFromSource) ((SQLFromGroup) source).Items[i].Clone(SQLContext)));
                }
            }
        }

        public override void GetMyChildren(ArrayList l)
        {
            base.GetMyChildren(l);
            for (int i = 0; i < this.Count; i++)
            {
                l.Add(this.Items[i]);
            }
        }

        /// <summary>
        /// Nested groups are parenthesized so their joins stay grouped in the output; each item is
        /// built inside the part indent.
        /// </summary>
        private void BuildItem(SQLBuilder builder, SQLBuilderSelectFormat format, SQLFromSource item)
        {
            if (item is SQLFromGroup)
            {
                builder.WriteSymbol("(");
            }
            builder.AddIndent(format.IndentInPart);
            item.BuildSQL(builder, format);
            builder.EndIndent();
            if (item is SQLFromGroup)
            {
                builder.WriteSymbol(")");
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (i > 0)
                {
                    // Line-break placement depends on JoinKind. With a join kind, one break comes
                    // before the operator (datasource setting) and one after it (join setting).
                    // Without one, a single break follows whatever BuildJoinOperator writes, using
                    // the datasource setting.
                    if (this.Items[i].JoinKind != null)
                    {
                        builder.NewLineOrSpace(format.FromClauseFormat.NewLineAfterDatasource);
                    }
                    this.Items[i].BuildJoinOperator(builder, format);
                    if (this.Items[i].JoinKind == null)
                    {
                        builder.NewLineOrSpace(format.FromClauseFormat.NewLineAfterDatasource);
                    }
                    else
                    {
                        builder.NewLineOrSpace(format.FromClauseFormat.NewLineAfterJoin);
                    }
                }
                this.BuildItem(builder, format, this.Items[i]);
                // The On condition follows the item and is formatted with the join-condition
                // settings, starting at nesting level zero.
                if (this.Items[i].JoinOn != null)
                {
                    builder.Space();
                    builder.WriteKeyword("On");
                    builder.Space();
                    builder.AddIndent(format.FromClauseFormat.JoinConditionFormat.IndentNestedConditions);
                    this.Items[i].JoinOn.BuildSQLCosmetic(builder, format, format.FromClauseFormat.JoinConditionFormat, 0);
                    builder.EndIndent();
                }
            }
        }

        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            this.BuildSQL(builder, format);
        }

        /// <summary>
        /// Appends without checking for duplicates and returns the new item's index.
        /// </summary>
        public int Add(SQLFromSource joined)
        {
            this.Items.Add(joined);
            return (this.Items.Count - 1);
        }

        public int IndexOf(SQLFromSource fs)
        {
            return this.Items.IndexOf(fs);
        }

        /// <summary>
        /// Removes and disposes the item; an out-of-range index throws from the list indexer.
        /// </summary>
        public void Delete(int index)
        {
            AstNode child = this[index];
            this.Items.RemoveAt(index);
            if (child != null)
            {
                child.Dispose();
            }
        }

        /// <summary>
        /// Returns null when the item is not in the group; a removed item is not disposed, so the
        /// caller now owns it.
        /// </summary>
        public SQLFromSource Extract(SQLFromSource item)
        {
            int index;
            index = this.Items.IndexOf(item);
            if (index != -1)
            {
                this.Items.RemoveAt(index);
                return item;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// An out-of-range index returns null instead of throwing, unlike Delete.
        /// </summary>
        public SQLFromSource Extract(int index)
        {
            if ((index >= 0) && (index < this.Items.Count))
            {
                SQLFromSource delivery;
                delivery = this.Items[index];
                this.Items.RemoveAt(index);
                return delivery;
            }
            else
            {
                return null;
            }
        }

        public void Clear()
        {
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Dispose();
            }
            this.Items.Clear();
        }

        /// <summary>
        /// A group builds no fields of its own; its FieldList is always left empty.
        /// </summary>
        public override void CalcFieldList(ArrayList cteList, ArrayList fromSourcesList)
        {
            this.FieldList.Clear();
        }

        public int Count
        {
            get
            {
                return this.GetCount();
            }
        }

        public SQLFromSource this[int index]
        {
            get
            {
                return this.GetItem(index);
            }
        }
    }
}
