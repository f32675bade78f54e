/*
 * Represents a single select operand of a union: select mode, select list, From, Where, Group By,
 * Having and Order By, plus a FieldList of output columns. Building writes the clauses in that
 * fixed order and skips each optional clause whose field is null. Every clause is opened by its
 * keyword, indented and closed with EndIndent. CalcStatistics walks the select list in order with
 * a running field counter, matching select items to FieldList entries. It copies the database
 * objects and columns each item uses into the matching entry, and the summed counts are added to
 * those of the base class.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// One item of union expression.
    /// </summary>
    public class SQLSubQuerySelectExpression : SQLSubQueryExpression
    {

        // CONSTRUCTORS ********************************************************
        public SQLSubQuerySelectExpression(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
            // FieldList starts empty, created with a null first argument. This node owns it and
            // disposes it in Dispose.
            this.FieldList = new MetadataFieldList(null, sqlContext);
        }

        public override void Dispose()
        {
            // FieldList is not registered in GetASTFields, so it is disposed here explicitly,
            // before the base class Dispose runs.
            this.FieldList.Dispose();

            base.Dispose();
        }



        // VARIABLES ***********************************************************

        /// <summary>
        /// Query columns.
        /// </summary>
        public MetadataFieldList FieldList;

        /// <summary>
        /// Select mode (default, all, distinct, distinctrow, unique)
        /// </summary>
        public SQLSubQuerySelectMode SelectMode;

        /// <summary>
        /// Query columns.
        /// </summary>
        public SQLSelectItems SelectItems;

        public SQLFromClause From;

        public SQLExpressionItem Where;

        public SQLGroupByList GroupBy;

        public SQLExpressionItem Having;

        public SQLOrderByClause OrderBy;


        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Fields are registered by name through typeof, so they resolve on this class even for
            // subclasses. A renamed field makes GetField return null.
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("SelectMode", Helpers.FieldFlags));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("SelectItems", Helpers.FieldFlags));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("From", Helpers.FieldFlags));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("Where", Helpers.FieldFlags));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("GroupBy", Helpers.FieldFlags));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("Having", Helpers.FieldFlags));
            l.Add(typeof(SQLSubQuerySelectExpression).GetField("OrderBy", Helpers.FieldFlags));
        }


        // QUERY PARSING *******************************************************


        private int AddSelectExpressionColumn(SQLSelectItemExpression selectItem,
            ref int fieldNumber)
        {
            // A select item takes the next FieldList entry only in two cases: it has an alias, or
            // its expression is a plain column (SQLExpressionColumn) after
            // Helpers.ExpressionRemoveBrackets. In every other case fieldNumber stays put and
            // nothing is recorded. FieldList must already hold an entry at each position taken, or
            // indexing throws.
            SQLExpressionItem exp;
            MetadataField field;

            // column names select item

            if (selectItem.Alias != null)
            {
                field = this.FieldList[fieldNumber++];
            }

            // brackets

            else if (selectItem.Expression != null)
            {
                exp = (SQLExpressionItem)selectItem.Expression;
                exp = Helpers.ExpressionRemoveBrackets(exp);

                if (exp != null && exp is SQLExpressionColumn)
                {
                    field = this.FieldList[fieldNumber++];
                }
                else
                {
                    field = null;
                }
            }

            else
            {
                field = null;
            }

            // collect usage of database objects and columns

            int result = 0;

            if (field != null)
            {
                // The item's used objects and columns are added to the matching output field, and
                // the counts returned by AddObjects and AddColumns are summed. With fieldNumber 2
                // and an aliased item, FieldList[2] receives the usage and fieldNumber becomes 3.
                result += field.UsedDatabaseObjects.AddObjects(selectItem.UsedDatabaseObjects);
                result += field.UsedDatabaseObjectColumns.AddColumns(selectItem.UsedDatabaseObjectColumns);
            }

            return result;
        }


        /// <summary>
        /// Expands a star over one FROM source. As in the FieldList the star filled, virtual
        /// calculated fields are skipped and every other field takes the next entry; its usage is
        /// recorded both on that entry and on the star select item. Example: a source has three
        /// fields and only the second is virtual, and fieldNumber starts at 4. FieldList[4] and
        /// FieldList[5] get the usage and fieldNumber ends at 6.
        /// </summary>
        private int AddAllColumnsOfFromItem(SQLSelectItem selectItem,
            ref int fieldNumber, SQLFromSource fs)
        {
            MetadataField destination, source;
            int result = 0;

            for (int i = 0; i < fs.FieldList.Count; i++)
            {
                source = fs.FieldList[i];

                // virtual fields are aliased / rewritten, so the star skips them
                if (!source.IsVirtualCalculatedField())
                {
                    destination = this.FieldList[fieldNumber++];
                    result += destination.UsedDatabaseObjects.AddObjects(source.UsedDatabaseObjects);
                    result += destination.UsedDatabaseObjectColumns.AddColumns(source.UsedDatabaseObjectColumns);

                    result += selectItem.UsedDatabaseObjects.AddObjects(source.UsedDatabaseObjects);
                    result += selectItem.UsedDatabaseObjectColumns.AddColumns(source.UsedDatabaseObjectColumns);
                }
            }

            return result;
        }


        /// <summary>
        /// Walks a FROM group depth-first in list order, recursing into nested groups and expanding
        /// each plain source. Field positions therefore follow the order in which sources appear in
        /// From.
        /// </summary>
        private int AddAllColumnsOfFromGroup(SQLSelectItem selectItem,
            ref int fieldNumber, SQLFromGroup fi)
        {
            SQLFromSource fs;
            int result = 0;

            for (int i = 0; i < fi.Count; i++)
            {
                fs = (SQLFromSource)fi[i];

                if (fs is SQLFromGroup)
                    result += this.AddAllColumnsOfFromGroup(selectItem, ref fieldNumber, (SQLFromGroup)fs);
                else
                    result += this.AddAllColumnsOfFromItem(selectItem, ref fieldNumber, fs);
            }

            return result;
        }


        protected override int CalcStatistics()
        {
            // fc is passed by reference to every helper, so each FieldList entry is taken once, in
            // select list order.
            int fc = 0; // field counter
            int reads = 0; // logic reads

            if (this.SelectItems != null)
            {
                SQLSelectItem item;
                for (int i = 0; i < this.SelectItems.Count; i++)
                {
                    item = this.SelectItems[i];

                    // expression item : test alias or brackets

                    if (item is SQLSelectItemExpression)
                    {
                        reads += this.AddSelectExpressionColumn((SQLSelectItemExpression)item, ref fc);
                    }

                    // * from (one table)

                    else if (item is SQLSelectItemAllTableColumns &&
                        this.From != null &&
                        ((SQLSelectItemAllTableColumns)item).DatabaseObject != null &&
                        ((SQLSelectItemAllTableColumns)item).DatabaseObject.Datasource != null)
                    {
                        // A table star is expanded only when From exists and the item resolves to
                        // a database object with a Datasource. Otherwise the item is skipped and
                        // takes no fields.
                        reads += this.AddAllColumnsOfFromItem(item, ref fc,
                            ((SQLSelectItemAllTableColumns)item).DatabaseObject.Datasource);
                    }


                    // * from (more tables)

                    else if (item is SQLSelectItemAllColumns &&
                        this.From != null)
                    {
                        // A bare star expands every source of the From clause, which is passed
                        // here as the group to walk.
                        reads += this.AddAllColumnsOfFromGroup(item, ref fc, this.From);
                    }
                }
            }

            // The base statistics are added to this node's own reads.
            return reads + base.CalcStatistics();
        }



        // SQL BUILD ***********************************************************

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The call order fixes the order of the SQL text. Each Build method returns early on a
            // null clause, so only Select is always written.
            this.BuildSelectList(builder, format);
            this.BuildFromClause(builder, format);
            this.BuildWhereClause(builder, format);
            this.BuildGroupByClause(builder, format);
            this.BuildHavingClause(builder, format);
            this.BuildOrderByClause(builder, format);
        }


        public void BuildSelectList(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Select");

            // The select mode is written inside the indent. After it, a line break written here or
            // a space written in BuildSelectListItems comes before the items.
            builder.AddIndent(format.IndentInPart);
            this.BuildSelectMode(builder, format);
            if (format.NewLineAfterPartKeywords)
                builder.NewLine();

            this.BuildSelectListItems(builder, format);
            builder.EndIndent();
        }


        /// <summary>
        /// With a null or empty SelectItems nothing follows the Select keyword and mode.
        /// </summary>
        public void BuildSelectListItems(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // is there anything to build?

            if (this.SelectItems == null || this.SelectItems.Count <= 0) return;


            // space

            if (!format.NewLineAfterPartKeywords)
                builder.Space();


            // build select items

            AstNodeWithList separatorItem = new AstNodeWithList(this.SQLContext);
            // The separator is a comma followed by a line break when
            // SelectListFormat.NewLineAfterItem is set, otherwise by a space. The temporary node
            // is disposed after BuildList.
            separatorItem.AddSymbol(",");

            if (format.SelectListFormat.NewLineAfterItem)
                separatorItem.AddNewLine();
            else
                separatorItem.AddSpace();

            this.SelectItems.BuildList(builder, format, separatorItem);
            separatorItem.Dispose();
        }


        public void BuildFromClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // is there anything to build?

            if (this.From == null) return;


            // from clause

            builder.NewLineOrSpace(format.MainPartsFromNewLine, 0);

            // Each clause follows the same pattern: a line break or space per
            // MainPartsFromNewLine, the keyword, an indent for the clause body, then another break
            // or space per NewLineAfterPartKeywords. EndIndent closes the indent.
            builder.WriteKeyword("From");
            builder.AddIndent(format.IndentInPart);
            builder.NewLineOrSpace(format.NewLineAfterPartKeywords);

            this.From.BuildSQL(builder, format);
            builder.EndIndent();
        }


        public void BuildWhereClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // is there anything to build?

            if (this.Where == null) return;


            // where clause
            builder.NewLineOrSpace(format.MainPartsFromNewLine, 0);

            builder.WriteKeyword("Where");
            builder.AddIndent(format.IndentInPart);
            builder.NewLineOrSpace(format.NewLineAfterPartKeywords);

            // Where and Having are written with BuildSQLCosmetic and their own format sections,
            // not with BuildSQL.
            this.Where.BuildSQLCosmetic(builder, format, format.WhereFormat, 0);
            builder.EndIndent();
        }


        public void BuildGroupByClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // is there anything to build?

            if (this.GroupBy == null) return;


            // group by

            builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);

            // Group By and Order By write their own keywords through the clause node instead of a
            // fixed keyword here.
            this.GroupBy.BuildGroupByKeywords(builder, format);
            builder.AddIndent(format.IndentInPart);
            builder.NewLineOrSpace(format.NewLineAfterPartKeywords);

            this.GroupBy.BuildSQL(builder, format);
            builder.EndIndent();
        }


        public void BuildHavingClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // is there anything to build?

            if (this.Having == null) return;


            // having

            builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);

            builder.WriteKeyword("Having");
            builder.AddIndent(format.IndentInPart);
            builder.NewLineOrSpace(format.NewLineAfterPartKeywords);

            this.Having.BuildSQLCosmetic(builder, format, format.HavingFormat, 0);
            builder.EndIndent();
        }


        public void BuildOrderByClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // is there anything to build?

            if (this.OrderBy == null) return;


            // order by

            builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);

            this.OrderBy.BuildOrderByKeywords(builder, format);
            builder.AddIndent(format.IndentInPart);
            builder.NewLineOrSpace(format.NewLineAfterPartKeywords);

            this.OrderBy.BuildOrderByList(builder, format, format.OrderByFormat);
            builder.EndIndent();
        }

        /// <summary>
        /// Copies each field of the source into a new FieldList entry through Assign.
        /// </summary>
        private void AddAllColumnsOfFromSource(SQLFromSource fs)
        {
            for (int i = 0; i < fs.FieldList.Count; i++)
                this.FieldList.Add().Assign(fs.FieldList[i]);
        }



        private void AddAllColumnsOfFromItem(SQLFromGroup fi)
        {
            SQLFromSource fs;
            for (int i = 0; i < fi.Count; i++)
            {
                fs = (SQLFromSource)fi[i];
                if (fs is SQLFromGroup)
                    this.AddAllColumnsOfFromItem((SQLFromGroup)fs);
                else
                    this.AddAllColumnsOfFromSource(fs);
            }
        }

        public void BuildSelectMode(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // A null SelectMode writes nothing. Otherwise the mode node writes its own keyword.
            if (this.SelectMode != null)
            {
                builder.Space();
                this.SelectMode.BuildSQL(builder, format);
            }
        }
    }
}
