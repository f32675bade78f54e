/*
 * Represents one SELECT block with its mode, select list, FROM, WHERE, GROUP BY, HAVING and ORDER
 * BY parts. It renders them in that order, and each part after the select list only when present.
 * It owns FieldList, its output fields, which is disposed with the node. CalcStatistics walks the
 * select list with a running field number shared by its helpers. Each item that yields columns
 * takes the next field slots and copies source-object and source-column links into them, and star
 * items take one slot per column of the sources they expand.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLSubQuerySelectExpression : SQLSubQueryExpression
    {
        /// <summary>
        /// Output columns of this SELECT; SQLFromQuery copies this list as its own fields.
        /// </summary>
        public MetadataFieldList FieldList;
        public SQLSubQuerySelectMode SelectMode;
        public SQLSelectItems SelectItems;
        public SQLFromClause From;
        public SQLExpressionItem Where;
        public SQLGroupByList GroupBy;
        public SQLExpressionItem Having;
        public SQLOrderByClause OrderBy;

        public SQLSubQuerySelectExpression(BaseSQLContext sqlContext) : base(sqlContext)
        {
            // Starts empty with no owning object. Before CalcStatistics runs, it must already hold
            // a slot for each column the select list yields, because slots are read by index and
            // never added there.
            FieldList = new MetadataFieldList(null, sqlContext);
        }

        public override void Dispose()
        {
            // The owned field list is disposed before the base disposal.
            this.FieldList.Dispose();
            base.Dispose();
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Clause fields are registered in rendering order; FieldList is not among them.
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("SelectMode", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("SelectItems", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("From", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("Where", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("GroupBy", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("Having", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("OrderBy", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        /// <summary>
        /// Links one expression item's sources to its output field. A field slot is used only when
        /// the item has an alias, or its expression without outer brackets is a plain column
        /// (SQLExpressionColumn); any other item consumes no slot and links nothing. The return
        /// value is how many links were added.
        /// </summary>
        private int AddSelectExpressionColumn(SQLSelectItemExpression selectItem, ref int fieldNumber)
        {
            SQLExpressionItem expr;
            MetadataField tf;
            if (selectItem.Alias != null)
            {
                tf = this.FieldList[fieldNumber];
                fieldNumber++;
            }
            else if (selectItem.Expression != null)
            {
                expr = selectItem.Expression;
                expr = Helpers.ExpressionRemoveBrackets(expr);
                if ((expr != null) && (expr is SQLExpressionColumn))
                {
                    tf = this.FieldList[fieldNumber];
                    fieldNumber++;
                }
                else
                {
                    tf = null;
                }
            }
            else
            {
                tf = null;
            }
            int cnt = 0;
            if (tf != null)
            {
                cnt += tf.fUsedDatabaseObjects.AddObjects(selectItem.UsedDatabaseObjects);
                cnt += tf.fUsedDatabaseObjectColumns.AddColumns(selectItem.UsedDatabaseObjectColumns);
            }
            return cnt;
        }

        /// <summary>
        /// Expands one FROM source into one output slot per source field. With fieldNumber 2 and a
        /// three-field source, slots 2, 3 and 4 are filled and fieldNumber ends at 5. Each source
        /// field's object and column links go into the matching output field and also into the
        /// select item, and the summed counts are returned.
        /// </summary>
        private int AddAllColumnsOfFromItem(SQLSelectItem selectItem, ref int fieldNumber, SQLFromSource fs)
        {
            MetadataField tf;
            MetadataField itemfield;
            int cnt = 0;
            for (int i = 0; i < fs.FieldList.Count; i++)
            {
                itemfield = fs.FieldList[i];
                tf = this.FieldList[fieldNumber];
                fieldNumber++;
                cnt += tf.fUsedDatabaseObjects.AddObjects(itemfield.fUsedDatabaseObjects);
                cnt += tf.fUsedDatabaseObjectColumns.AddColumns(itemfield.fUsedDatabaseObjectColumns);
                cnt += selectItem.UsedDatabaseObjects.AddObjects(itemfield.fUsedDatabaseObjects);
                cnt += selectItem.UsedDatabaseObjectColumns.AddColumns(itemfield.fUsedDatabaseObjectColumns);
            }
            return cnt;
        }

        /// <summary>
        /// Walks the group depth-first in item order, recursing into nested groups, so slots are
        /// taken in the order the sources appear in FROM.
        /// </summary>
        private int AddAllColumnsOfFromGroup(SQLSelectItem selectItem, ref int fieldNumber, SQLFromGroup fi)
        {
            SQLFromSource item;
            int cnt = 0;
            for (int i = 0; i < fi.Count; i++)
            {
                item = fi[i];
                if (item is SQLFromGroup)
                {
                    cnt += this.AddAllColumnsOfFromGroup(selectItem, ref fieldNumber, (SQLFromGroup) item);
                }
                else
                {
                    cnt += this.AddAllColumnsOfFromItem(selectItem, ref fieldNumber, item);
                }
            }
            return cnt;
        }

        /// <summary>
        /// Items are matched to output fields by position through the shared fieldNumber, so they
        /// are visited in select-list order. A table.* item expands its own datasource only when
        /// From, its database object and that object's datasource are all set. A * item expands
        /// every source in From when From is set. For Select a, t.*, b As x, where a is a plain
        /// column and t has two fields, a takes slot 0, t.* takes slots 1 and 2, and x takes slot
        /// 3. The base count is added last.
        /// </summary>
        protected override int CalcStatistics()
        {
            int fieldNumber = 0;
            int cnt = 0;
            if (SelectItems != null)
            {
                SQLSelectItem si;
                for (int i = 0; i < SelectItems.Count; i++)
                {
                    si = SelectItems[i];
                    if (si is SQLSelectItemExpression)
                    {
                        cnt += this.AddSelectExpressionColumn((SQLSelectItemExpression) si, ref fieldNumber);
                    }
                    else if ((si is SQLSelectItemAllTableColumns) && (From != null) && ((SQLSelectItemAllTableColumns) si).DatabaseObject != null && ((SQLSelectItemAllTableColumns) si).DatabaseObject.Datasource != null)
                    {
                        cnt += this.AddAllColumnsOfFromItem(si, ref fieldNumber, ((SQLSelectItemAllTableColumns) si).DatabaseObject.Datasource);
                    }
                    else if ((si is SQLSelectItemAllColumns) && (From != null))
                    {
                        cnt += this.AddAllColumnsOfFromGroup(si, ref fieldNumber, From);
                    }
                }
            }
            cnt += base.CalcStatistics();
            return cnt;
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Parts are written in SQL clause order; each builder after the select list writes
            // nothing when its part is null.
            this.BuildSelectList(builder, format);
            this.BuildFromClause(builder, format);
            this.BuildWhereClause(builder, format);
            this.BuildGroupByClause(builder, format);
            this.BuildHavingClause(builder, format);
            this.BuildOrderByClause(builder, format);
        }

        /// <summary>
        /// Select is always written. The mode and items sit inside the part indent, and a line
        /// break follows the keywords when NewLineAfterPartKeywords is set.
        /// </summary>
        public void BuildSelectList(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Select");
            builder.AddIndent(format.IndentInPart);
            this.BuildSelectMode(builder, format);
            if (format.NewLineAfterPartKeywords)
            {
                builder.NewLine();
            }
            this.BuildSelectListItems(builder, format);
            builder.EndIndent();
        }

        public void BuildSelectListItems(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // A null or empty select list writes only the keyword. The space before the first item
            // is written only when no line break followed the keyword. Items are separated by a
            // comma plus either a line break or a space, as the select-list format says.
            if ((this.SelectItems != null) && (this.SelectItems.Count > 0))
            {
                if (!format.NewLineAfterPartKeywords)
                {
                    builder.Space();
                }
                AstNodeWithList helper = new AstNodeWithList(SQLContext);
                helper.AddSymbol(",");
                if (format.SelectListFormat.NewLineAfterItem)
                {
                    helper.AddNewLine();
                }
                else
                {
                    helper.AddSpace();
                }
                this.SelectItems.BuildList(builder, format, helper);
                helper.Dispose();
            }
        }

        public void BuildFromClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.From != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 0);
                builder.WriteKeyword("From");
                builder.AddIndent(format.IndentInPart);
                builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
                this.From.BuildSQL(builder, format);
                builder.EndIndent();
            }
        }

        public void BuildWhereClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.Where != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 0);
                builder.WriteKeyword("Where");
                builder.AddIndent(format.IndentInPart);
                builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
                // The condition is written with the WHERE-specific format, starting at nesting
                // level zero.
                this.Where.BuildSQLCosmetic(builder, format, format.WhereFormat, 0);
                builder.EndIndent();
            }
        }

        public void BuildGroupByClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.GroupBy != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                // GROUP BY and ORDER BY take their keywords from their own nodes, while WHERE and
                // HAVING write a fixed keyword.
                GroupBy.BuildGroupByKeywords(builder, format);
                builder.AddIndent(format.IndentInPart);
                builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
                this.GroupBy.BuildSQL(builder, format);
                builder.EndIndent();
            }
        }

        public void BuildHavingClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.Having != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                builder.WriteKeyword("Having");
                builder.AddIndent(format.IndentInPart);
                builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
                // Uses the HAVING-specific condition format, starting at nesting level zero.
                this.Having.BuildSQLCosmetic(builder, format, format.HavingFormat, 0);
                builder.EndIndent();
            }
        }

        public void BuildOrderByClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.OrderBy != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                OrderBy.BuildOrderByKeywords(builder, format);
                builder.AddIndent(format.IndentInPart);
                builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
                // The items are written with the ORDER BY list format.
                this.OrderBy.BuildOrderByList(builder, format, format.OrderByFormat);
                builder.EndIndent();
            }
        }

        /// <summary>
        /// Appends one new output field per source field and assigns the source field into it, so
        /// the list grows by the source's field count.
        /// </summary>
        private void AddAllColumnsOfFromSource(SQLFromSource fs)
        {
            MetadataField tf;
            MetadataField itemfield;
            for (int j = 0; j < fs.FieldList.Count; j++)
            {
                tf = this.FieldList.Add();
                itemfield = fs.FieldList[j];
                tf.Assign(itemfield);
            }
        }

        /// <summary>
        /// Overload taking a group: walks nested groups depth-first and appends copies of each leaf
        /// source's fields in FROM order.
        /// </summary>
        private void AddAllColumnsOfFromItem(SQLFromGroup fi)
        {
            SQLFromSource item;
            for (int i = 0; i < fi.Count; i++)
            {
                item = fi[i];
                if (item is SQLFromGroup)
                {
                    this.AddAllColumnsOfFromItem((SQLFromGroup) item);
                }
                else
                {
                    this.AddAllColumnsOfFromSource(item);
                }
            }
        }

        public void BuildSelectMode(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // A null mode writes nothing; otherwise a space comes before the mode node's own
            // output.
            if (this.SelectMode != null)
            {
                builder.Space();
                this.SelectMode.BuildSQL(builder, format);
            }
        }
    }
}
