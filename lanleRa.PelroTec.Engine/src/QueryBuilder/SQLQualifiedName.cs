/*
 * Turns parsed SQL expression nodes back into SQL text. Each node writes its own keywords, symbols
 * and child nodes to a shared SQLBuilder, recursing through BuildSQL, BuildASTField and
 * BuildSQLCosmetic. A database-object name can be bound to a FROM source through Datasource; while
 * bound, it prints the source's column prefix instead of its own parts, and RestoreColumnPrefix
 * turns the binding back into explicit prefix tokens. Full names drop their database and schema
 * prefixes when the builder's ObjectPrefixSkipping mode allows it and the prefix matches the
 * metadata defaults. Node classes register child fields in GetASTFields, while plain flags and
 * enums are copied in their Assign overrides.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// A qualified name that can stand for a database object and can be bound to the FROM source it
    /// refers to.
    /// </summary>
    public class SQLDatabaseObject : SQLQualifiedName
    {
        /// <summary>
        /// When set, the name is rendered and compared through this source rather than through its
        /// own name parts; null means the name stands on its own.
        /// </summary>
        public SQLFromSource Datasource;

        public SQLDatabaseObject(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLDatabaseObject)
            {
                // Only the reference is copied, so the copy is bound to the same FROM source
                // object as the original.
                Datasource = ((SQLDatabaseObject)source).Datasource;
            }
        }

        public override void GetReferencedDatasources(ArrayList l)
        {
            base.GetReferencedDatasources(l);
            // The IndexOf check keeps each source in the list once, even when several names are
            // bound to it.
            if (Datasource != null && l.IndexOf(Datasource) == -1)
                l.Add(Datasource);
        }

        public override void RemoveReferencesToFromSource(SQLFromSource fs)
        {
            base.RemoveReferencesToFromSource(fs);
            // Drops the binding when its source is being removed, so the name falls back to its
            // own parts.
            if (Datasource == fs)
                Datasource = null;
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
			// A bound name writes the source's column prefix and suffix in place of its own parts;
			// unbound names use the inherited output.
			if (Datasource != null)
			{
				Datasource.BuildColumnPrefix(builder, format);
				Datasource.BuildColumnSuffix(builder, format);
			}
			else
            {
                base.BuildSQLDirect(builder, format);
            }
        }

        /// <summary>
        /// Adds the objects this name refers to into UsedDatabaseObjects and returns the base count
        /// plus the values returned by each add.
        /// </summary>
        protected override int CalcStatistics()
        {
            int result = base.CalcStatistics();
            if (Datasource != null)
            {
                if (Datasource is SQLFromObject)
                {
                    // A plain FROM object is registered by its metadata full name when metadata is
                    // known, otherwise by the raw FROM name, with the source alias either way.
                    if (((SQLFromObject)Datasource).CTEObject == null)
                    {
                        if (Datasource.MetadataObject != null)
                            result += UsedDatabaseObjects.AddObjectIfNotExists(Datasource.MetadataObject, Datasource.MetadataObject.FullName, Datasource.Alias);
                        else
                            result += UsedDatabaseObjects.AddObjectIfNotExists(null, ((SQLFromObject)Datasource).FromObj, Datasource.Alias);
                    }
                    else
                    {
                        // The source points at a common table expression, so the objects used
                        // inside its WITH item are counted instead of the CTE name.
                        SQLWithClauseItem withObj = ((SQLFromObject)Datasource).CTEObject;
                        result += UsedDatabaseObjects.AddObjects(withObj.UsedDatabaseObjects);
                    }
                }
                else if (Datasource is SQLFromFunction)
                {
                    // Function sources are registered by the function name and the source alias.
                    result += UsedDatabaseObjects.AddObjectIfNotExists(null, ((SQLFromFunction)Datasource).Name, Datasource.Alias);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes a database qualifier followed by its dot.
        /// </summary>
        private void BuildDatabaseName(SQLBuilder builder, SQLBuilderSelectFormat format, SQLQualifiedName database)
        {
            database.BuildQualifiedNameNames(builder, format);
            builder.WriteSymbol(".");
        }

        /// <summary>
        /// Writes a schema qualifier followed by its dot.
        /// </summary>
        private void BuildSchemaName(SQLBuilder builder, SQLBuilderSelectFormat format, AstToken schema)
        {
            schema.BuildSQL(builder, format);
            builder.WriteSymbol(".");
        }

        /// <summary>
        /// Converts the binding into explicit prefix tokens so the name can print on its own. No
        /// prefix is added when this object is the source's own FROM name or function name. The
        /// prefix is a clone of the alias if the source has one; otherwise, for a FROM object, it
        /// is clones of each of its name parts plus its DBLink. A function source without an alias
        /// adds no prefix.
        /// </summary>
        protected override void RestoreColumnPrefix()
        {
            if (Datasource != null)
            {
                if (!(Datasource is SQLFromObject && ((SQLFromObject)Datasource).FromObj == this) &&
                    !(Datasource is SQLFromFunction && ((SQLFromFunction)Datasource).Name == this))
                {
                    if (Datasource.Alias != null)
                    {
                        AddPrefix((AstToken)Datasource.Alias.Alias.Clone(SQLContext));
                    }
                    else if (Datasource is SQLFromObject)
                    {
                        for (int i = 0; i < ((SQLFromObject)Datasource).FromObj.Count; i++)
                        {
                            AddPrefix(((SQLFromObject)Datasource).FromObj[i].Clone(SQLContext));
                        }
                        if (((SQLFromObject)Datasource).FromObj.DBLink != null)
                            DBLink = ((SQLFromObject)Datasource).FromObj.DBLink.Clone(SQLContext);
                    }
                }
            }

            // Cleared even when nothing was added, so after this call the name is always unbound.
            Datasource = null;
        }

        /// <summary>
        /// Bound names print only the source's column prefix here, without the suffix that
        /// BuildSQLDirect adds. Unbound names print their full name, dropping default prefixes
        /// where allowed.
        /// </summary>
        public override void BuildQualifiedNameNames(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Datasource != null)
            {
                Datasource.BuildColumnPrefix(builder, format);
            }
            else
            {
                BuildQualifiedNameNamesFull(builder, format);
            }
        }

        public void BuildQualifiedNameNamesFull(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // && binds tighter than ||, so the split path runs in three cases. The first is
            // schemas and databases both supported, with at least three parts and a metadata
            // container, e.g. db.dbo.Orders. The second is databases only, with at least two
            // parts, e.g. db.Orders. The third is schemas only, with at least two parts, e.g.
            // dbo.Orders. Other names use the plain loop below.
            if ((SQLContext.MetadataContainer != null) && (SQLContext.SyntaxProvider != null) &&
                SQLContext.SyntaxProvider.IsSupportSchemas() && SQLContext.SyntaxProvider.IsSupportDatabases() &&
                (Count >= 3) ||
                ((SQLContext.SyntaxProvider != null) && !SQLContext.SyntaxProvider.IsSupportSchemas() && SQLContext.SyntaxProvider.IsSupportDatabases() &&
                 (Count >= 2)) ||
                ((SQLContext.SyntaxProvider != null) && SQLContext.SyntaxProvider.IsSupportSchemas() && !SQLContext.SyntaxProvider.IsSupportDatabases() &&
                 (Count >= 2)))
            {
                // Works on a copy so that extracting parts leaves this name untouched; the copy
                // and the extracted tokens are disposed at the end.
                SQLQualifiedName work = new SQLQualifiedName(SQLContext);
                work.Assign(this);
                AstToken objName;
                // The first extraction is used as the object name and the second, when schemas
                // exist, as the schema; whatever remains in work is printed as the database part.
                objName = work.ExtractName();
                AstToken schemName;
                if (SQLContext.SyntaxProvider.IsSupportSchemas())
                    schemName = work.ExtractName();
                else
                    schemName = null;
                // Records whether the database prefix was left out, which later decides whether a
                // default schema may be left out too.
                bool databaseSkipped = false;

                if (!Helpers.IsQualifiedNameEmpty(work))
                {
                    // SkipObject and SkipDatabase both drop a database equal to the container's
                    // non-empty default database; every other mode always prints it.
                    if ((builder.ObjectPrefixSkipping == ObjectPrefixSkippingEnum.SkipObject) ||
                        (builder.ObjectPrefixSkipping == ObjectPrefixSkippingEnum.SkipDatabase))
                    {
                        if (!Helpers.IsQualifiedNameEmpty(SQLContext.MetadataContainer.DefaultDatabaseName) && SQLContext.IsQualifiedNamesEqual(work, SQLContext.MetadataContainer.DefaultDatabaseName))
                            databaseSkipped = true;
                        else
                            BuildDatabaseName(builder, format, work);
                    }
                    else
                    {
                        BuildDatabaseName(builder, format, work);
                    }
                }
                else
                {
                    // With no database part, the prefix counts as skipped only when the syntax has
                    // no databases. For example, dbo.Orders under a schema-only provider can then
                    // lose its schema if that schema is a default.
                    databaseSkipped = !SQLContext.SyntaxProvider.IsSupportDatabases();
                }
                if (schemName != null)
                {
                    // Only SkipObject drops schemas. The schema is omitted only when the database
                    // was skipped, the default schema list is non-empty and it contains this
                    // schema. For example, with a default database and a default schema,
                    // db.dbo.Orders prints as Orders.
                    if (builder.ObjectPrefixSkipping == ObjectPrefixSkippingEnum.SkipObject)
                    {
                        if (!databaseSkipped || (SQLContext.MetadataContainer.DefaultSchemaNames.Count == 0) ||
                            !SQLContext.MetadataContainer.DefaultSchemaNames.ContainsSameId((AstTokenIdentifier)schemName))
                            BuildSchemaName(builder, format, schemName);
                    }
                    else
                        BuildSchemaName(builder, format, schemName);
                }
                objName.BuildSQL(builder, format);

                work.Dispose();
                if (schemName != null)
                    schemName.Dispose();
                objName.Dispose();
            }
            else
            {
                // Parts are printed from the highest index down, so Items[0] ends up last. For
                // example, items [Orders, dbo] print as dbo.Orders.
                for (int i = Count - 1; i >= 0; i--)
                {
                    Items[i].BuildSQL(builder, format);
                    if (i > 0)
                        builder.WriteSymbol(".");
                }
            }
        }

        /// <summary>
        /// Supplies the tokens used to compare this name with others. These are its own parts when
        /// unbound or when it is the source's own name. Otherwise they are the source alias token
        /// or, without an alias, the FROM object's parts. A function source without an alias adds
        /// nothing, mirroring RestoreColumnPrefix.
        /// </summary>
        public override void GetAllTokensToCompare(ArrayList list)
        {
            if (Datasource == null || (Datasource is SQLFromObject && ((SQLFromObject)Datasource).FromObj == this) ||
                (Datasource is SQLFromFunction && ((SQLFromFunction)Datasource).Name == this))
            {
                base.GetAllTokensToCompare(list);
            }
            else
            {
                if (Datasource.Alias != null)
                {
                    list.Add(Datasource.Alias.Alias);
                }
                else if (Datasource is SQLFromObject)
                {
                    ((SQLFromObject)Datasource).FromObj.GetAllTokensToCompare(list);
                }
            }
        }
    }

    public class SQLDatabaseObjectList : SQLQualifiedNameList
    {

        public SQLDatabaseObjectList(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLQualifiedName CreateSQLDatabaseObject()
        {
            // The new item is a plain SQLQualifiedName, so it carries no Datasource binding.
            SQLQualifiedName obj = new SQLQualifiedName(SQLContext);
            Add(obj);
            return obj;
        }
    }

    public class FieldList : SQLQualifiedNameList
    {
        public FieldList(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Appends a one-part name built from fieldName with the given case sensitivity and returns
        /// whatever Add returns for it.
        /// </summary>
        public int AddField(string fieldName, bool caseSensitive)
        {
            SQLQualifiedName item = new SQLQualifiedName(SQLContext);
            item.AddName(fieldName, caseSensitive);
            return Add(item);
        }
    }

    /// <summary>
    /// Aggregate call such as Count(Distinct x) or Count(*), made of a function name, an optional
    /// Distinct or Unique prefix and a parameter list.
    /// </summary>
    public partial class SQLExpressionAggregate : SQLExpressionItem
    {
        public SQLQualifiedName Name;
        public SQLAggregateParamPrefix Prefix;
        public SQLExpressionList Params;

        public SQLExpressionAggregate(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Known one-part aggregate names without a DBLink are written as builtin tokens; this
        /// covers prefixed, plain and star aggregates. Any other name is split into database,
        /// schema and name parts and printed like an object name.
        /// </summary>
        public void BuildFunctionName(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            TakeLegacyFields();
            if (Name != null)
            {
                if ((Name.Count == 1) && (Name.DBLink == null) &&
                    (SQLContext.IsNameOfPrefixedAggregate(Name) || SQLContext.IsNameOfAggregate(Name) || (SQLContext.IsNameOfStarAggregate(Name))))
                {
                    for (int i = Name.Count - 1; i > 0; i--)
                    {
                        builder.WriteBuiltin(Name[i].Token);
                        builder.WriteSymbol(".");
                    }
                    builder.WriteBuiltin(Name[0].Token);
                }
                else
                {
                    // Each extracted part is released in its own finally block, so an exception
                    // while writing still disposes all three.
                    SQLQualifiedName database = Helpers.ExtractDatabaseFromFullName(Name);
                    try
                    {
                        AstToken schema = Helpers.ExtractSchemaFromFullName(Name);
                        try
                        {
                            AstToken aggrName = Helpers.ExtractNameFromFullName(Name);
                            try
                            {
                                // The database is printed when it is non-empty and either the mode
                                // is SkipNothing or it differs from the default database. Here
                                // every mode except SkipNothing may drop a default database, and
                                // the test uses IsQualifiedNamesFullEqual.
                                bool printDB = !Helpers.IsQualifiedNameEmpty(database) &&
                                               ((builder.ObjectPrefixSkipping == ObjectPrefixSkippingEnum.SkipNothing) ||
                                                !SQLContext.IsQualifiedNamesFullEqual(SQLContext.MetadataContainer.DefaultDatabaseName, database));
                                if (printDB)
                                {
                                    database.BuildQualifiedNameNames(builder, format);
                                    builder.WriteSymbol(".");
                                }
                                // The schema is always printed when present; only the database
                                // prefix can be skipped on this path.
                                if (schema != null)
                                {
                                    schema.BuildSQL(builder, format);
                                    builder.WriteSymbol(".");
                                }
                                aggrName.BuildSQL(builder, format);
                                // The DBLink goes after the function name, and only when the
                                // database was printed.
                                if (printDB) database.BuildQualifiedNameDBLink(builder, format);
                            }
                            finally
                            {
                                if (aggrName != null)
                                    aggrName.Dispose();
                            }
                        }
                        finally
                        {
                            if (schema != null)
                                schema.Dispose();
                        }
                    }
                    finally
                    {
                        database.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Registers Name and Params as child fields; Prefix is a plain enum and is copied in
        /// Assign instead.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionAggregate).GetField("Name", Helpers.FieldFlags));
            l.Add(typeof(SQLExpressionAggregate).GetField("Params", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildFunctionName(builder, format);
            builder.WriteSymbol("(");
            // Without parameters the call is written in star form, e.g. Count(*). The Distinct or
            // Unique prefix is written only together with parameters.
            if (Params != null)
            {
                // Any other Prefix value writes nothing, e.g. Sum(x).
                switch (Prefix)
                {
                    case SQLAggregateParamPrefix.Distinct:
                        builder.WriteKeyword("Distinct");
                        builder.Space();
                        break;
                    case SQLAggregateParamPrefix.Unique:
                        builder.WriteKeyword("Unique");
                        builder.Space();
                        break;
                }
                Params.BuildSQL(builder, format);
            }
            else
            {
                builder.WriteSymbol("*");
            }
            builder.WriteSymbol(")");
        }

        public override void Assign(object source)
        {
            // Prefix is not among the fields registered in GetASTFields, so it is copied
            // explicitly here.
            base.Assign(source);
            if (source is SQLExpressionAggregate)
            {
                Prefix = ((SQLExpressionAggregate)source).Prefix;
            }
        }
    }

    /// <summary>
    /// AND list whose items are joined with And in list order.
    /// </summary>
    public class SQLExpressionAnd : SQLExpressionLogicalCollection
    {
        public SQLExpressionAnd(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // An empty list writes nothing; a single item is written without any And.
            if (Count > 0) Items[0].BuildSQL(builder, format);
            for (int i = 1; i < Count; i++)
            {
                builder.Space(1);
                builder.WriteKeyword("And");
                builder.Space(1);
                this[i].BuildSQL(builder, format);
            }
        }

        /// <summary>
        /// After each And, the line breaks when NewLineAfter is AllLogical, or when it is
        /// TopmostLogical and the level is 0; otherwise a space is written. Children are built at
        /// level + 1, so under TopmostLogical the nested lists break no lines after their Ands.
        /// </summary>
        public override void BuildSQLCosmetic(SQLBuilder builder, SQLBuilderSelectFormat selectFormat, SQLBuilderConditionFormat format, int level)
        {
            if (Count > 0) BuildLogicalCollectionItem(this[0], builder, selectFormat, format, level + 1);
            for (int i = 1; i < Count; i++)
            {
                builder.Space(1);
                builder.WriteKeyword("And");
                if (format.NewLineAfter == SQLBuilderConditionFormatNL.AllLogical || (format.NewLineAfter == SQLBuilderConditionFormatNL.TopmostLogical && level == 0))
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

        /// <summary>
        /// Nested logical collections are always parenthesized, and single criteria are
        /// parenthesized when ParenthesizeSingleCriterion is set. SQLExpressionBrackets never get
        /// extra parentheses because they write their own.
        /// </summary>
        private void BuildLogicalCollectionItem(SQLExpressionItem item, SQLBuilder builder, SQLBuilderSelectFormat selectFormat, SQLBuilderConditionFormat format, int level)
        {
            bool parentheses = ((builder.ParenthesizeSingleCriterion && !(item is SQLExpressionLogicalCollection)) || (item is SQLExpressionLogicalCollection)) &&
                               !(item is SQLExpressionBrackets);
            if (parentheses)
                builder.WriteSymbol("(");
            item.BuildSQLCosmetic(builder, selectFormat, format, level);
            if (parentheses)
                builder.WriteSymbol(")");
        }
    }

    public class SQLExpressionBetween : SQLExpressionLogicalOperation
    {
        /// <summary>
        /// A plain flag copied in Assign and not registered as a child field.
        /// </summary>
        public bool HaveNot;
        public SQLExpressionItem Min;
        public SQLExpressionItem Max;

        public SQLExpressionBetween(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionBetween(BaseSQLContext sqContext, SQLExpressionItem lExpression)
            : base(sqContext, lExpression)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionBetween).GetField("Min", Helpers.FieldFlags));
            l.Add(typeof(SQLExpressionBetween).GetField("Max", Helpers.FieldFlags));
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLExpressionBetween)
            {
                HaveNot = ((SQLExpressionBetween)source).HaveNot;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The inherited build writes the left operand before the keywords, e.g. x Not Between
            // 1 And 10.
            base.BuildSQLDirect(builder, format);
            if (HaveNot)
            {
                builder.Space();
                builder.WriteKeyword("Not");
            }
            builder.Space();
            builder.WriteKeyword("Between");
            builder.Space();
            BuildASTField(Min, builder, format, false);
            builder.Space();
            builder.WriteKeyword("And");
            builder.Space();
            BuildASTField(Max, builder, format, false);
        }

        /// <summary>
        /// Marks this node as logical regardless of its operands.
        /// </summary>
        public override bool IsLogical()
        {
            return true;
        }
    }

    /// <summary>
    /// Parenthesized expression that passes remove, restore and find operations through to its
    /// inner expression.
    /// </summary>
    public class SQLExpressionBrackets : SQLExpressionExpressionItem
    {
        public SQLExpressionBrackets(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionBrackets(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
            : base(sqlContext, lExpression)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol("(");
            base.BuildSQLDirect(builder, format);
            builder.WriteSymbol(")");
        }

        public override void RemoveLExpression(SQLExpressionItem e)
        {
            // Hands the removal to the inner expression instead of acting on the brackets; an
            // empty pair does nothing.
            if (LExpression != null)
            {
                LExpression.RemoveLExpression(e);
            }
        }

        public override void RestoreLExpression(SQLExpressionItem e)
        {
            if (LExpression != null)
            {
                LExpression.RestoreLExpression(e);
            }
        }

        /// <summary>
        /// Replaces the inner expression with what its own search returns and hands back the
        /// brackets themselves, so the parentheses stay in the tree. With no inner expression, ei
        /// is null.
        /// </summary>
        public override SQLExpressionItem FindExpressionItem(out SQLExpressionItem ei)
        {
            if (LExpression != null)
            {
                LExpression = LExpression.FindExpressionItem(out ei);
            }
            else
            {
                ei = null;
            }
            return this;
        }

        public override void BuildSQLCosmetic(SQLBuilder builder, SQLBuilderSelectFormat selectFormat, SQLBuilderConditionFormat format, int level)
        {
            builder.WriteSymbol("(");
            // Indentation is added only when IndentNestedConditions is positive and is ended under
            // the same test, so AddIndent and EndIndent stay paired.
            if (format.IndentNestedConditions > 0)
                builder.AddIndent(format.IndentNestedConditions);
            if (LExpression != null)
                LExpression.BuildSQLCosmetic(builder, selectFormat, format, level + 1);
            if (format.IndentNestedConditions > 0)
                builder.EndIndent();
            builder.WriteSymbol(")");
        }

        /// <summary>
        /// Brackets count as logical only when they wrap a logical expression.
        /// </summary>
        public override bool IsLogical()
        {
            return LExpression != null && LExpression.IsLogical();
        }
    }

    /// <summary>
    /// CASE expression: Case, the optional Value, each list item in order, an optional Else part,
    /// then End.
    /// </summary>
    public class SQLExpressionCaseFunction : SQLExpressionItemWithList
    {
        public SQLExpressionItem Value;
        public SQLExpressionItem ElseExpression;

        public SQLExpressionCaseFunction(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionCaseFunction).GetField("Value", Helpers.FieldFlags));
            l.Add(typeof(SQLExpressionCaseFunction).GetField("ElseExpression", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Case");
            builder.Space();
            // The body is indented by IndentInPart, and the indent is closed before End is
            // written.
            builder.AddIndent(format.IndentInPart);
            BuildASTField(Value, builder, format);
            for (int i = 0; i < Count; i++)
            {
                builder.Space(0);
                Items[i].BuildSQL(builder, format);
                builder.GoodNewLinePos(0);
            }
            // The Else part is written only when an ElseExpression is set.
            if (ElseExpression != null)
            {
                builder.Space(0);
                builder.WriteKeyword("Else");
                builder.Space();
                ElseExpression.BuildSQL(builder, format);
                builder.GoodNewLinePos(0);
            }
            builder.Space(0);
            builder.EndIndent();
            builder.WriteKeyword("End");
        }
    }

    /// <summary>
    /// Written as Cast(operand As type).
    /// </summary>
    public class SQLExpressionCast : SQLExpressionTypeCast
    {
        public SQLExpressionCast(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionCast(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
            : base(sqlContext, lExpression)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Cast");
            builder.WriteSymbol("(");
            // The inherited type-cast build writes the operand between the opening parenthesis and
            // As.
            base.BuildSQLDirect(builder, format);
            builder.Space();
            builder.WriteKeyword("As");
            builder.Space();
            BuildASTField(CastToType, builder, format);
            builder.WriteSymbol(")");
        }
    }

    /// <summary>
    /// Operator-style cast written as operand::type.
    /// </summary>
    public class SQLExpressionCastOperator : SQLExpressionTypeCast
    {
        public SQLExpressionCastOperator(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionCastOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
            : base(sqlContext, lExpression)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Writes only LExpression, leaving out whatever the inherited BuildSQLDirect chain
            // writes before it.
            BuildSQLExpression(builder, format);
            builder.WriteSymbol("::");
            BuildASTField(CastToType, builder, format);
        }
    }

    public class SQLExpressionColumn : SQLExpressionItem
    {
        public SQLObjectColumn Column;

        public SQLExpressionColumn(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionColumn).GetField("Column", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(Column, builder, format);
        }
    }

    /// <summary>
    /// Comparison against a set: the left operand, the optional operator, then All, Some or Any.
    /// Subclasses append the set in parentheses, e.g. x &gt; Any(...).
    /// </summary>
    public class SQLExpressionCompWithSet : SQLExpressionOperator
    {
        public SQLCompareWithSet CompareType;

        public SQLExpressionCompWithSet(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionCompWithSet(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj)
            : base(sqlContext, lExpression, operatorObj)
        {
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLExpressionCompWithSet)
            {
                CompareType = ((SQLExpressionCompWithSet)source).CompareType;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLDirect(builder, format);
            // Spaces surround the operator only when one exists; without it, the quantifier
            // follows the left operand directly.
            if (OperatorObj != null)
            {
                builder.Space();
                OperatorObj.BuildSQL(builder, format);
                builder.Space();
            }
            // Any other CompareType value writes no quantifier.
            switch (CompareType)
            {
                case SQLCompareWithSet.All:
                    builder.WriteKeyword("All");
                    break;
                case SQLCompareWithSet.Some:
                    builder.WriteKeyword("Some");
                    break;
                case SQLCompareWithSet.Any:
                    builder.WriteKeyword("Any");
                    break;
            }
        }
    }

    /// <summary>
    /// Set given as an expression, written in parentheses right after the quantifier.
    /// </summary>
    public class SQLExpressionCompWithSetExpression : SQLExpressionCompWithSet
    {
        public SQLExpressionItem RExpression;

        public SQLExpressionCompWithSetExpression(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionCompWithSetExpression(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj)
            : base(sqlContext, lExpression, operatorObj)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionCompWithSetExpression).GetField("RExpression", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLDirect(builder, format);
            builder.WriteSymbol("(");
            BuildASTField(RExpression, builder, format);
            builder.WriteSymbol(")");
        }
    }

    /// <summary>
    /// Set given as a subquery, written in parentheses right after the quantifier.
    /// </summary>
    public class SQLExpressionCompWithSubQuery : SQLExpressionCompWithSet
    {
        public SQLSubSelectStatement SubQuery;

        public SQLExpressionCompWithSubQuery(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionCompWithSubQuery(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj)
            : base(sqlContext, lExpression, operatorObj)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionCompWithSubQuery).GetField("SubQuery", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLDirect(builder, format);
            builder.WriteSymbol("(");
            // The subquery is formatted with the builder's ExpressionsSubQueryFormat, not with the
            // caller's format.
            BuildASTField(SubQuery, builder, builder.ExpressionsSubQueryFormat);
            builder.WriteSymbol(")");
        }
    }

    /// <summary>
    /// Token sequence assembled through the Add helpers. BuildSQLDirect writes the items back to
    /// back with no separators, so any spacing must be stored as AstNodeSpace items.
    /// </summary>
    public class SQLExpressionConstant : SQLExpressionItemWithList
    {
        public SQLExpressionConstant(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            for (int i = 0; i < Count; i++)
            {
                Items[i].BuildSQL(builder, format);
            }
        }


        /// <summary>
        /// Appends a space node carrying newLineIndex; the overload without the argument passes 2.
        /// </summary>
        public void AddSpace(int newLineIndex)
        {
            Add(new AstNodeSpace(SQLContext, newLineIndex));
        }

        public void AddSpace()
        {
            AddSpace(2);
        }

        /// <summary>
        /// Each Add overload with spaceBefore inserts a space node first, then appends a new node
        /// of its kind. The shorter overloads default to no space and a newLineIndex of 2.
        /// </summary>
        public void AddNode(AstNode node, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
            Add(node);
        }

        public void AddNode(AstNode node, bool spaceBefore)
        {
            AddNode(node, spaceBefore, 2);
        }

        public void AddNode(AstNode node)
        {
            AddNode(node, false, 2);
        }

        public void AddKeyword(string keyword, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
            Add(new AstTokenKeyword(SQLContext, keyword));
        }

        public void AddKeyword(string keyword, bool spaceBefore)
        {
            AddKeyword(keyword, spaceBefore, 2);
        }

        public void AddKeyword(string keyword)
        {
            AddKeyword(keyword, false, 2);
        }

        public void AddIdentifier(string identifier, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
            Add(new AstTokenIdentifier(SQLContext, identifier));
        }

        public void AddIdentifier(string identifier, bool spaceBefore)
        {
            AddIdentifier(identifier, spaceBefore, 2);
        }

        public void AddIdentifier(string identifier)
        {
            AddIdentifier(identifier, false, 2);
        }

        public void AddBuiltin(string builtin, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
            Add(new AstTokenBuiltin(SQLContext, builtin));
        }

        public void AddBuiltin(string builtin, bool spaceBefore)
        {
            AddBuiltin(builtin, spaceBefore, 2);
        }

        public void AddBuiltin(string builtin)
        {
            AddBuiltin(builtin, false, 2);
        }

        public void AddSymbol(string symbol, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
            Add(new AstTokenSymbol(SQLContext, symbol));
        }

        public void AddSymbol(string symbol, bool spaceBefore)
        {
            AddSymbol(symbol, spaceBefore, 2);
        }

        public void AddSymbol(string symbol)
        {
            AddSymbol(symbol, false, 2);
        }

        public void AddNumber(string number, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
            Add(new AstTokenNumber(SQLContext, number));
        }

        public void AddNumber(string number, bool spaceBefore)
        {
            AddNumber(number, spaceBefore, 2);
        }

        public void AddNumber(string number)
        {
            AddNumber(number, false, 2);
        }

        public void AddString(string str, bool spaceBefore, int newLineIndex)
        {
            if (spaceBefore)
                AddSpace(newLineIndex);
            Add(new AstTokenString(SQLContext, str));
        }

        public void AddString(string str, bool spaceBefore)
        {
            AddString(str, spaceBefore, 2);
        }

        public void AddString(string str)
        {
            AddString(str, false, 2);
        }
    }

    /// <summary>
    /// Written as Convert(type, operand[, style]), with the target type first and the operand
    /// second.
    /// </summary>
    public class SQLExpressionConvert : SQLExpressionTypeCast
    {
        public AstTokenNumber Style;

        public SQLExpressionConvert(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionConvert).GetField("Style", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Convert");
            builder.WriteSymbol("(");
            BuildASTField(CastToType, builder, format);
            builder.WriteSymbol(",");
            base.BuildSQLDirect(builder, format);
            // Style is optional; without it the call has two arguments.
            if (Style != null)
            {
                builder.WriteSymbol(",");
                Style.BuildSQL(builder, format);
            }
            builder.WriteSymbol(")");
        }
    }

    /// <summary>
    /// Written as Exists(subquery), formatted with the builder's ExpressionsSubQueryFormat.
    /// </summary>
    public class SQLExpressionExists : SQLExpressionSubQueryOperation
    {
        public SQLExpressionExists(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Exists");
            builder.WriteSymbol("(");
            BuildASTField(SubQuery, builder, builder.ExpressionsSubQueryFormat);
            builder.WriteSymbol(")");
        }
    }

    /// <summary>
    /// Base for nodes that wrap one operand in LExpression.
    /// </summary>
    public class SQLExpressionExpressionItem : SQLExpressionItem
    {
        public SQLExpressionItem LExpression;

        public SQLExpressionExpressionItem(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionExpressionItem(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
            : base(sqlContext)
        {
            LExpression = lExpression;
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionExpressionItem).GetField("LExpression", Helpers.FieldFlags));
        }

        /// <summary>
        /// Writes the inherited output first, then the operand.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLDirect(builder, format);
            BuildASTField(LExpression, builder, format);
        }

        /// <summary>
        /// Writes the operand only, without the inherited output.
        /// </summary>
        public void BuildSQLExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(LExpression, builder, format);
        }
    }

    /// <summary>
    /// Field selection on an expression, written as operand.field, or as operand.* when FieldName
    /// is null.
    /// </summary>
    public class SQLExpressionFieldSelection : SQLExpressionExpressionItem
    {
        public AstToken FieldName;

        public SQLExpressionFieldSelection(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionFieldSelection(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
            : base(sqlContext, lExpression)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionFieldSelection).GetField("FieldName", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLDirect(builder, format);
            if (FieldName != null)
            {
                builder.WriteSymbol(".");
                FieldName.BuildSQL(builder, format);
            }
            else builder.WriteSymbol(".*");
        }
    }

    /// <summary>
    /// Function call: the name, then the parameters in parentheses separated by a comma and a
    /// space.
    /// </summary>
    public partial class SQLExpressionFunction : SQLExpressionItem
    {
        public SQLQualifiedName Name;
        public AstNodeWithList Params;

        public SQLExpressionFunction(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionFunction).GetField("Name", Helpers.FieldFlags));
            l.Add(typeof(SQLExpressionFunction).GetField("Params", Helpers.FieldFlags));
        }

        /// <summary>
        /// Normalizes a clone, so the stored Name keeps its original form; the clone is disposed
        /// even if building fails.
        /// </summary>
        private void BuildBuiltinFunctionName(SQLBuilder builder, SQLBuilderSelectFormat format, SQLQualifiedName name)
        {
            SQLQualifiedName n2 = name.Clone(SQLContext);
            try
            {
                SQLContext.BuiltinFunctionNormalize(n2);
                n2.BuildSQL(builder, format);
            }
            finally
            {
                n2.Dispose();
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            TakeLegacyFields();
            if (Name != null)
            {
                // Builtin names go through normalization and other names print as stored; a null
                // Name writes only the parenthesized parameters.
                if (SQLContext.IsNameOfBuiltinFunction(Name))
                    BuildBuiltinFunctionName(builder, format, Name);
                else
                    Name.BuildSQL(builder, format);
            }
            builder.WriteSymbol("(");
            if (Params != null)
            {
                // A temporary delimiter of a comma plus a space node is handed to BuildList and
                // disposed afterwards.
                AstNodeWithList delim = new AstNodeWithList(SQLContext);
                try
                {
                    delim.AddSymbol(",");
                    delim.AddSpace();
                    Params.BuildList(builder, format, delim);
                }
                finally
                {
                    delim.Dispose();
                }
            }
            builder.WriteSymbol(")");
        }
    }

    /// <summary>
    /// SUBSTRING in its From/For form, e.g. SubString(s From 2 For 3).
    /// </summary>
    public class SQLExpressionFunctionSubString : SQLExpressionFunction
    {
        public SQLExpressionFunctionSubString(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // A null Name falls back to the builtin word SubString.
            if (Name == null)
                builder.WriteBuiltin("SubString");
            else
                BuildASTField(Name, builder, format);
            builder.WriteSymbol("(");
            if ((Params != null) && (Params.Count > 0))
                BuildASTField(Params[0], builder, format, true);
            // From is always written; the start follows only with a second parameter, and For with
            // the length only with a third. For example, two parameters give SubString(s From 2).
            builder.WriteKeyword("From");
            builder.Space();
            if ((Params != null) && (Params.Count > 1))
                BuildASTField(Params[1], builder, format);
            if ((Params != null) && (Params.Count > 2))
            {
                builder.Space();
                builder.WriteKeyword("For");
                builder.Space();
                BuildASTField(Params[2], builder, format, true);
            }
            builder.WriteSymbol(")");
        }
    }
}
