/*
 * Oracle-specific syntax tree nodes and extenders turn parsed Oracle constructs back into SQL
 * text. They cover the MODEL clause with its dimension and measure columns, cell reference options
 * and return-rows setting, partition and sample clauses on table sources, ONLY and TABLE()
 * sources, subquery restrictions and full-text query functions. Each node lists its child nodes by
 * reflection in GetASTFields and copies its scalar settings in Assign, then writes itself through
 * the SQLBuilder in BuildSQLDirect or BuildExpression. The extenders take over writing an existing
 * generic node by calling that node's own Build* steps in a fixed order and slotting the Oracle
 * clauses between them, so clause order in the output follows the order of calls in
 * BuildSQLForNode.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder {

    /// <summary>
    /// One column of a MODEL dimension or measure list: an expression with an optional alias,
    /// written as the expression followed by a space and the alias.
    /// </summary>
    public class OracleSQLModelColumn : AstNode {
        public SQLExpressionItem Expression;
        public SQLAliasExpression Alias;

        public OracleSQLModelColumn(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        /// <summary>
        /// Registers the child node fields by name through reflection; a name here must match a
        /// public field exactly, because GetField returns null for a name it cannot find.
        /// </summary>
        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("Expression", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("Alias", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            BuildASTField(this.Expression, builder, format);
            // The space is written only together with the alias, so a column without an alias ends
            // right after its expression.
            if (this.Alias != null) {
                builder.Space();
                Alias.BuildSQL(builder, format);
            }
        }
    }
    
    /// <summary>
    /// Column part of a MODEL: an optional partition clause and alias, then two column lists, with
    /// Columns1 written inside Dimension By (...) and Columns2 inside Measures (...).
    /// </summary>
    public class OracleSQLModelColumnClauses : AstNode {
        public OracleSQLQueryPartitionClause Partition;
        public AstTokenIdentifier PartitionAlias;
        public OracleSQLModelColumnsList Columns1;
        public OracleSQLModelColumnsList Columns2;

        public OracleSQLModelColumnClauses(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("Partition", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("PartitionAlias", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("Columns1", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("Columns2", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        /// <summary>
        /// Example: with no partition and lists a and b, the output is Dimension By (a) Measures
        /// (b).
        /// </summary>
        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            BuildASTField(this.Partition, builder, format, true);
            BuildASTField(this.PartitionAlias, builder, format, true);
            builder.WriteKeyword("Dimension");
            builder.Space();
            builder.WriteKeyword("By");
            builder.Space();
            builder.WriteSymbol("(");
            BuildASTField(this.Columns1, builder, format);
            builder.WriteSymbol(")");
            builder.Space();
            builder.WriteKeyword("Measures");
            builder.Space();
            builder.WriteSymbol("(");
            BuildASTField(this.Columns2, builder, format);
            builder.WriteSymbol(")");
        }
    }
    
    /// <summary>
    /// Holds the Nav and Unique options of a MODEL; each option is written only for the enum values
    /// handled in the switches, and any other value writes nothing for that option.
    /// </summary>
    public class OracleSQLModelCellReferenceOptions : AstNode {
        public OracleNavType NavType;
        public OracleUniqueType UniqueType;

        public OracleSQLModelCellReferenceOptions(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        /// <summary>
        /// Copies the two enum settings, which are not registered as AST fields; a source of
        /// another type leaves them unchanged after the base copy.
        /// </summary>
        public override void Assign(object source) {
            base.Assign(source);
            if (source is OracleSQLModelCellReferenceOptions) {
                this.NavType = ((OracleSQLModelCellReferenceOptions)source).NavType;
                this.UniqueType = ((OracleSQLModelCellReferenceOptions)source).UniqueType;
            }
        }

        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            // addSpace records whether the Nav part was written, so the Unique part gets a
            // separating space only in that case and never a leading one.
            bool addSpace = false;
            switch (NavType) {
                case OracleNavType.Ignore:
                    addSpace = true;
                    builder.WriteKeyword("Ignore");
                    builder.Space();
                    builder.WriteKeyword("Nav");
                    break;
                case OracleNavType.Keep:
                    addSpace = true;
                    builder.WriteKeyword("Keep");
                    builder.Space();
                    builder.WriteKeyword("Nav");
                    break;
            }
            // Example: Keep with Dimension gives Keep Nav Unique Dimension; a Nav value that
            // matches no case with SingleReference gives only Unique Single Reference.
            switch (UniqueType) {
                case OracleUniqueType.Dimension:
                    if (addSpace) {
                        builder.Space();
                    }
                    builder.WriteKeyword("Unique");
                    builder.Space();
                    builder.WriteKeyword("Dimension");
                    break;
                case OracleUniqueType.SingleReference:
                    if (addSpace) {
                        builder.Space();
                    }
                    builder.WriteKeyword("Unique");
                    builder.Space();
                    builder.WriteKeyword("Single");
                    builder.Space();
                    builder.WriteKeyword("Reference");
                    break;
            }
        }
    }
    
    /// <summary>
    /// Reference model of a MODEL clause: a name, a source subquery, column clauses and cell
    /// options, all registered as child nodes.
    /// </summary>
    public class OracleSQLModelReference : AstNode {
        public lanleRa.PelroTec.Engine.QueryBuilder.AstTokenIdentifier Name;
        public SQLSubSelectStatement SubQuery;
        public OracleSQLModelColumnClauses ColumnClauses;
        public OracleSQLModelCellReferenceOptions CellReferenceOptions;

        public OracleSQLModelReference(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("Name", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("SubQuery", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("ColumnClauses", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("CellReferenceOptions", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }
    }
    
    /// <summary>
    /// Main model part of a MODEL clause: an optional MAIN name, column clauses, cell reference
    /// options and the rules clause, written in that order.
    /// </summary>
    public class OracleSQLModelMain : AstNode {
        public AstTokenIdentifier Name;
        public OracleSQLModelColumnClauses ColumnClauses;
        public OracleSQLModelCellReferenceOptions CellReferenceOptions;
        public OracleSQLModelRulesClause RulesClause;

        public OracleSQLModelMain(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("Name", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("ColumnClauses", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("CellReferenceOptions", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("RulesClause", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            // MAIN and its name are written only when a name is set, and the cell options follow
            // the same rule; each is followed by Space(3) before the next part.
            if (this.Name != null) {
                builder.WriteKeyword("MAIN");
                builder.Space(3);
                Name.BuildSQL(builder, format);
                builder.Space(3);
            }
            BuildASTField(this.ColumnClauses, builder, format, true);
            if (this.CellReferenceOptions != null) {
                CellReferenceOptions.BuildSQL(builder, format);
                builder.Space(3);
            }
            BuildASTField(this.RulesClause, builder, format);
        }
    }
    
    /// <summary>
    /// Return-rows option of a MODEL; All gives Return All Rows and Updated gives Return Updated
    /// Rows.
    /// </summary>
    public class OracleSQLModelReturnRowsClause : AstNode {
        public OracleReturnRowsType ReturnRows;

        public OracleSQLModelReturnRowsClause(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        public override void Assign(object source) {
            base.Assign(source);
            if (source is OracleSQLModelReturnRowsClause) {
                this.ReturnRows = ((OracleSQLModelReturnRowsClause)source).ReturnRows;
            }
        }

        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            builder.WriteKeyword("Return");
            builder.Space();
            switch (ReturnRows) {
                case OracleReturnRowsType.All:
                    builder.WriteKeyword("All");
                    break;
                case OracleReturnRowsType.Updated:
                    builder.WriteKeyword("Updated");
                    break;
            }
            builder.Space();
            builder.WriteKeyword("Rows");
        }
    }
    
    /// <summary>
    /// Whole MODEL clause; the items held in the inherited list are written between the return-rows
    /// option and the main model, each through BuildASTField.
    /// </summary>
    public class OracleSQLModelClause : AstNodeWithList {
        public OracleSQLModelCellReferenceOptions CellReferenceOptions;
        public OracleSQLModelReturnRowsClause ReturnRows;
        public OracleSQLModelMain MainModel;

        public OracleSQLModelClause(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("CellReferenceOptions", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("ReturnRows", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("MainModel", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        /// <summary>
        /// The order is fixed: Model, cell reference options, return rows, the listed items from
        /// index 0 upward, then the main model.
        /// </summary>
        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            builder.WriteKeyword("Model");
            builder.Space();
            BuildASTField(this.CellReferenceOptions, builder, format, true);
            BuildASTField(this.ReturnRows, builder, format, true);

            for (int i = 0; i < this.Count; i++) {
                this.BuildASTField(this[i], builder, format, true);
            }

            BuildASTField(this.MainModel, builder, format);
        }
    }
    
    /// <summary>
    /// Table source written as Only(...) around the text the base class produces for the object.
    /// </summary>
    public class OracleSQLFromObjectOnly : SQLFromObject {

        public OracleSQLFromObjectOnly(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        /// <summary>
        /// No space is written between Only and the parenthesis, so an object emp gives Only(emp).
        /// </summary>
        public override void  BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format) {
            builder.WriteKeyword("Only");
            builder.WriteSymbol("(");
            base.BuildExpression(builder, format);
            builder.WriteSymbol(")");
        }
    }
    
    /// <summary>
    /// Partition or subpartition selector for a table source, such as Partition(p1) or
    /// SubPartition(p1).
    /// </summary>
    public class OracleSQLPartitionClause : AstNode {
        public OraclePartitionType PartitionType;
        public AstTokenIdentifier Partition;

        public OracleSQLPartitionClause(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("Partition", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        /// <summary>
        /// PartitionType is an enum and not a registered field, so it is copied here.
        /// </summary>
        public override void Assign(object source) {
            base.Assign(source);
            if (source is OracleSQLPartitionClause) {
                this.PartitionType = ((OracleSQLPartitionClause)source).PartitionType;
            }
        }

        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            // A PartitionType matching neither case writes no keyword, which leaves just the
            // parenthesised name.
            switch (PartitionType) {
                case OraclePartitionType.Partition:
                    builder.WriteKeyword("Partition");
                    break;
                case OraclePartitionType.SubPartition:
                    builder.WriteKeyword("SubPartition");
                    break;
            }

            builder.WriteSymbol("(");
            BuildASTField(this.Partition, builder, format);
            builder.WriteSymbol(")");
        }
    }
    
    /// <summary>
    /// Sample clause; Percent and Seed are kept as strings and passed to WriteNumber as they are.
    /// </summary>
    public class OracleSQLSampleClause : AstNode {
        public bool Block;
        public string Percent;
        public string Seed;

        public OracleSQLSampleClause(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        public override void Assign(object source) {
            base.Assign(source);
            if (source is OracleSQLSampleClause) {
                this.Block = ((OracleSQLSampleClause)source).Block;
                this.Percent = ((OracleSQLSampleClause)source).Percent;
                this.Seed = ((OracleSQLSampleClause)source).Seed;
            }
        }

        /// <summary>
        /// Example: Block true, Percent 10 and Seed 5 give Sample Block (10) Seed (5); Block false
        /// with an empty Seed gives Sample (10).
        /// </summary>
        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            builder.WriteKeyword("Sample");
            if (Block) {
                builder.Space();
                builder.WriteKeyword("Block");
            }

            builder.Space();
            builder.WriteSymbol("(");
            builder.WriteNumber(Percent);
            builder.WriteSymbol(")");
            // Seed is optional: null and the empty string both omit the whole Seed part.
            if (!String.IsNullOrEmpty(Seed)) {
                builder.Space();
                builder.WriteKeyword("Seed");
                builder.Space();
                builder.WriteSymbol("(");
                builder.WriteNumber(Seed);
                builder.WriteSymbol(")");
            }
        }
    }
    
    /// <summary>
    /// Collection source written as Table(expression).
    /// </summary>
    public class OracleSQLFromCollection : SQLFromSource {
        public SQLExpressionItem Expression;

        public OracleSQLFromCollection(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("Expression", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        public override void  BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format) {
            builder.WriteKeyword("Table");
            builder.WriteSymbol("(");
            // With no expression the parentheses are still written, giving Table().
            if (this.Expression != null) {
                this.Expression.BuildSQL(builder, format);
            }
            builder.WriteSymbol(")");
        }
    }
    
    /// <summary>
    /// Restriction on a subquery: either With Read Only, or With Check Option with an optional
    /// named constraint.
    /// </summary>
    public class OracleSQLSubQueryRestrictionClause : AstNode {
        public OracleSQLSubQueryRestrictionType RestrictionType;
        public SQLExpressionItem Constraint;

        public OracleSQLSubQueryRestrictionClause(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("Constraint", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        public override void Assign(object source) {
            base.Assign(source);
            if (source is OracleSQLSubQueryRestrictionClause) {
                this.RestrictionType = ((OracleSQLSubQueryRestrictionClause)source).RestrictionType;
            }
        }

        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            builder.WriteKeyword("With");
            builder.Space();
            // Example: WithCheckOption with constraint c gives With Check Option Constraint c; a
            // type matching no case leaves just With followed by a space.
            switch (RestrictionType) {
                case OracleSQLSubQueryRestrictionType.WithReadOnly:
                    builder.WriteKeyword("Read");
                    builder.Space();
                    builder.WriteKeyword("Only");
                    break;
                case OracleSQLSubQueryRestrictionType.WithCheckOption:
                    builder.WriteKeyword("Check");
                    builder.Space();
                    builder.WriteKeyword("Option");
                    if (this.Constraint != null) {
                        builder.Space();
                        builder.WriteKeyword("Constraint");
                        builder.Space();
                        this.Constraint.BuildSQL(builder, format);
                    }
                    break;
            }
        }
    }
    
    /// <summary>
    /// Full-text query source written as a function call over the table object, a column or star,
    /// the search text and an optional count.
    /// </summary>
    public class OracleSQLFromFullTextQuery : SQLFromObject {
        public string FuncName;
        public SQLObjectColumn FromCol;
        public string What;
        public bool CountSpecified;
        public int Count;

        public OracleSQLFromFullTextQuery(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("FromCol", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        /// <summary>
        /// Copies the scalar settings; FromCol is a registered child field and is not copied here.
        /// </summary>
        public override void Assign(object source) {
            base.Assign(source);
            if (source is OracleSQLFromFullTextQuery) {
                this.FuncName = ((OracleSQLFromFullTextQuery)source).FuncName;
                this.What = ((OracleSQLFromFullTextQuery)source).What;
                this.CountSpecified = ((OracleSQLFromFullTextQuery)source).CountSpecified;
                this.Count = ((OracleSQLFromFullTextQuery)source).Count;
            }
        }

        /// <summary>
        /// Example: FuncName F, object docs, no column, What abc, and CountSpecified with Count 5
        /// give F(docs,*, then abc through WriteString, then ,5).
        /// </summary>
        public override void  BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format) {
            builder.WriteKeyword(this.FuncName);
            builder.WriteSymbol("(");
            this.FromObj.BuildSQL(builder, format);
            builder.WriteSymbol(",");
            // A missing column is written as *, standing for the whole row.
            if (this.FromCol != null) {
                this.FromCol.BuildSQL(builder, format);
            }
            else {
                builder.WriteSymbol("*");
            }
            builder.WriteSymbol(",");
            builder.WriteString(What);
            // Count is written only when CountSpecified is set, so a flagged Count of 0 is still
            // written and an unflagged Count is ignored.
            if (this.CountSpecified) {
                builder.WriteSymbol(",");
                builder.WriteSymbol(this.Count.ToString());
            }
            builder.WriteSymbol(")");
        }
    }
    
    /// <summary>
    /// Takes over writing a subquery SELECT so the Oracle clauses land in their places: the
    /// hierarchical query clause after WHERE and before GROUP BY, and the MODEL clause after HAVING
    /// and before ORDER BY.
    /// </summary>
    public class OracleSQLSubQueryExtender : AstExtender {
        public OracleSQLHierarchicalQueryClause HierarchicalQueryClause;
        public OracleSQLModelClause ModelClause;

        public OracleSQLSubQueryExtender(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("HierarchicalQueryClause", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("ModelClause", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        public override void  BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
            // The cast throws InvalidCastException if the extender is attached to a node of
            // another type.
            SQLSubQuerySelectExpression originalNode = (SQLSubQuerySelectExpression)n;

            originalNode.BuildSelectList(builder, format);
            originalNode.BuildFromClause(builder, format);
            originalNode.BuildWhereClause(builder, format);
            // Each Oracle clause is preceded by a new line or a single space, depending on
            // MainPartsFromNewLine; when the clause is null nothing is written, not even the
            // separator.
            if (this.HierarchicalQueryClause != null) {
                if (format.MainPartsFromNewLine) {
                    builder.NewLine();
                } else {
                    builder.Space(1);
                }
                HierarchicalQueryClause.BuildSQL(builder, format);
            }
            originalNode.BuildGroupByClause(builder, format);
            originalNode.BuildHavingClause(builder, format);
            if (this.ModelClause != null) {
                if (format.MainPartsFromNewLine) {
                    builder.NewLine();
                }
                else {
                    builder.Space(1);
                }
                ModelClause.BuildSQL(builder, format);
            }
            originalNode.BuildOrderByClause(builder, format);
        }
    }
    
    /// <summary>
    /// Takes over writing a table object so the partition and sample clauses come between the
    /// object expression and its alias, as in emp Partition(p1) Sample (10) followed by the alias.
    /// </summary>
    public class OracleSQLFromObjectExtender : AstExtender {
        public OracleSQLPartitionClause Partition;
        public OracleSQLSampleClause Sample;

        public OracleSQLFromObjectExtender(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("Partition", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("Sample", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        public override void  BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
            SQLFromObject originalNode = ((SQLFromObject)n);

            originalNode.BuildExpression(builder, format);
            if (Partition != null) {
                builder.Space();
                Partition.BuildSQL(builder, format);
            }
            if (Sample != null) {
                builder.Space();
                Sample.BuildSQL(builder, format);
            }
            // The alias is written last; calling this earlier would put the alias before the
            // Oracle clauses.
            originalNode.BuildAlias(builder, format);
        }
    }
    
    /// <summary>
    /// Takes over writing a derived table so the restriction clause goes inside its parentheses,
    /// after the subquery and before the closing parenthesis and alias.
    /// </summary>
    public class OracleSQLFromQueryExtender : AstExtender {
        public OracleSQLSubQueryRestrictionClause SubQueryRestriction;

        public OracleSQLFromQueryExtender(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("SubQueryRestriction", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        public override void  BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
            SQLFromQuery originalNode = (SQLFromQuery)n;

            builder.WriteSymbol("(");
            if (originalNode.SubQuery != null) {
                // The subquery is written with the builder's FromSubQueryFormat rather than the
                // format passed in, while the restriction uses the passed format.
                originalNode.SubQuery.BuildSQL(builder, builder.FromSubQueryFormat);
            }
            if (this.SubQueryRestriction != null) {
                builder.Space();
                SubQueryRestriction.BuildSQL(builder, format);
            }
            builder.WriteSymbol(")");
            originalNode.BuildAlias(builder, format);
        }
    }
    
    /// <summary>
    /// Adds For Update and the subquery restriction after the statement that the base extender
    /// writes, each on a new line or after a space as the format says.
    /// </summary>
    public class OracleSQLSelectStatementExtender : AstExtender {
        public OracleSQLForUpdateClause ForUpdate;
        public OracleSQLSubQueryRestrictionClause SubQueryRestriction;

        public OracleSQLSelectStatementExtender(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("ForUpdate", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
            l.Add(this.GetType().GetField("SubQueryRestriction", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        public override void  BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
            // The base output comes first, so both Oracle clauses always follow the whole
            // statement.
            base.BuildSQLForNode(n, builder, format);
            
            if (this.ForUpdate != null) {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                ForUpdate.BuildSQL(builder, format);
            }
            if (this.SubQueryRestriction != null) {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                SubQueryRestriction.BuildSQL(builder, format);
            }
        }
    }
}
