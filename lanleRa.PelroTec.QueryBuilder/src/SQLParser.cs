/*
 * Defines FROM-clause AST nodes plus a function-call item. SQLFromSource holds one source's join
 * kind, ON expression and alias, and owns a field list. Derived classes supply BuildExpression;
 * BuildSQLDirect follows it with the alias, and GetSimpleExpression wraps it in a builder session.
 * SQLFromObject writes a database object, preferring its alternate name when the builder asks for
 * it, and fills its fields from a CTE, from loaded metadata, or from a zero-row probe query.
 * MSSQLFromFullTextQuery writes a table-valued full-text call, and SQLComputeItem writes a
 * normalized function name with its parenthesized argument.
 */
namespace lanleRa.PelroTec.QueryBuilder
{	
    using System;
    using System.Collections;
    using System.Reflection;

    #region Ast Class Definitions

    public abstract class SQLFromSource: AstNode
    {
        /// <summary>
        /// Read through GetMetadataObject, which returns it only while the metadata container still
        /// lists it.
        /// </summary>
        private MetadataObject fMetadataObject;
        /// <summary>
        /// Created in the constructor and disposed in Dispose. The FieldList setter passes a new
        /// list to this instance's Assign instead of replacing the reference, so this object stays
        /// the owned one.
        /// </summary>
        private MetadataFieldList fFieldList;

        /// <summary>
        /// Null means the source follows the previous one with a comma (see BuildJoinOperator).
        /// </summary>
        public SQLJoinKind JoinKind;
        public SQLExpressionItem JoinOn;

        public SQLAliasObjectAlias Alias;

        #region constructor & destructor

        public SQLFromSource(BaseSQLContext sqlContext): base(sqlContext)
        {
            fFieldList = new MetadataFieldList(null, SQLContext);
        }

        public override void Dispose()
        {
            fFieldList.Dispose();
            base.Dispose();
        }

        #endregion

        #region public members

        /// <summary>
        /// Writes only the source itself, without the alias. BuildSQLDirect, GetSimpleExpression,
        /// CalcFieldList and the base BuildColumnPrefix all depend on it.
        /// </summary>
        public abstract void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format);

        public string GetSimpleExpression(SQLBuilder sqlBuilder)
        {
            // EndBuild runs in finally, so the builder session is closed even if BuildExpression
            // throws. Result is read only after EndBuild. The builder's MainQueryFormat is used,
            // not a caller-supplied format.
            sqlBuilder.BeginBuild();
            try
            {
                BuildExpression(sqlBuilder, sqlBuilder.MainQueryFormat);
            }
            finally
            {
                sqlBuilder.EndBuild();            
            }
            return sqlBuilder.Result;
        }

        public MetadataObject MetadataObject 
        { 
            get{return GetMetadataObject();} 
            set{SetMetadataObject(value);} 
        }
        public MetadataFieldList FieldList
        {
            get {return fFieldList;}
            set {SetFieldsList(value); }
        }

        #endregion

        #region protected/internal members
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Uses typeof(SQLFromSource) because these fields are declared here, so the lookup
            // does not depend on the runtime subclass.
            l.Add(typeof(SQLFromSource).GetField("JoinKind", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(typeof(SQLFromSource).GetField("JoinOn", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(typeof(SQLFromSource).GetField("Alias", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }
        public override void Assign(object source)
        {
            base.Assign(source);

            if (source is SQLFromSource)
            {
                // The field list goes into the owned list through the setter, while the metadata
                // object reference is shared with the source node.
                this.FieldList = ((SQLFromSource)source).FieldList;
                this.MetadataObject = ((SQLFromSource)source).MetadataObject;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            this.BuildExpression(builder, format);
            this.BuildAlias(builder, format);
        }

        public void BuildJoinOperator(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Without a JoinKind the sources are separated by a comma, e.g. "A, B".
            if (JoinKind != null)
            {
                JoinKind.BuildSQL(builder, format);
            }
            else
            {
                builder.WriteSymbol(",");
            }
        }

        public void BuildAlias(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Alias != null)
            {
                // Three spaces separate the source text from its alias.
                builder.Space(3);
                Alias.BuildSQL(builder, format);
            }
        }

        public virtual void CalcFieldList(ArrayList cteList, ArrayList fromSourcesList)
        {
            // The list is cleared first, so offline mode or an empty expression leaves it empty.
            // Online, the source is rendered with the server builder and wrapped in the zero-row
            // probe, e.g. "select top 0 * from <expr> a where 0<>0". LoadFieldsForQuery then fills
            // FieldList from that probe's columns.
            this.FieldList.Clear();
            if (!SQLContext.MetadataContainer.OfflineMode)
            {
                string expr = GetSimpleExpression(this.SQLContext.SQLBuilderExpressionForServer);
                if (!String.IsNullOrEmpty(expr))
                {
                    expr = SQLContext.SyntaxProvider.GetQueryToLoadFieldsForObject("", expr);
                    SQLContext.LoadFieldsForQuery(expr, this.FieldList);
                }                                        
            }
        }

        private MetadataObject GetMetadataObject()
        {
            // Returns null when there is no container or the stored object is no longer in it.
            if ((SQLContext.MetadataContainer != null) &&
                (SQLContext.MetadataContainer.IndexOf(fMetadataObject) != -1))
                return fMetadataObject;
            else
                return null;
        }
        
        private void SetMetadataObject(MetadataObject metadataObject)
        {
            fMetadataObject = metadataObject;
        }

        private void SetFieldsList(MetadataFieldList fieldList)
        {
            // Assigning the owned list to itself is skipped. Any other list's contents go through
            // Assign into the owned list.
            if (fFieldList != fieldList)
            {
                fFieldList.Assign(fieldList);    
            }
        }

        public virtual bool BuildColumnPrefix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Columns are prefixed with the alias name when there is one, otherwise with the full
            // source expression. The method always returns true.
            if (this.Alias != null)
                this.Alias.BuildAliasName(builder, format);
            else
                this.BuildExpression(builder, format);
            return true;
        }

        /// <summary>
        /// No suffix by default. SQLFromObject overrides this to write the DB link part.
        /// </summary>
        public virtual void BuildColumnSuffix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
        }

        #endregion
    }

    public class SQLFromObject: SQLFromSource
    {
        /// <summary>
        /// Set when this source names a common table expression, in which case CalcFieldList takes
        /// its fields from that item.
        /// </summary>
        private SQLWithClauseItem fCTEObject;

        #region constructor & destructor
        public SQLFromObject(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        #endregion

        #region public members
        public SQLWithClauseItem CTEObject
        {
            get{ return this.fCTEObject; }
            set{ this.fCTEObject = value; }
        }

        #endregion

        #region protected/internal members

        /// <summary>
        /// Registered as an AST field. BuildExpression and the column prefix and suffix methods
        /// write its name parts.
        /// </summary>
        public SQLDatabaseObject FromObj;
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFromObject).GetField("FromObj", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }
        public override void Assign(object source)
        {
            base.Assign(source);
            // The CTE link is not carried over from the source node and stays null until set
            // again.
            fCTEObject = null;
        }
        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The alternate name is used only when all three conditions hold. It is written bare
            // when quoting is off, or when IsValidIdent accepts it and the builder does not quote
            // all identifiers. Otherwise it is wrapped in the syntax provider's quotes, e.g.
            // [Order Details] for SQL Server.
            if ((this.MetadataObject != null) && builder.UseAltNames &&
                !String.IsNullOrEmpty(this.MetadataObject.AltName))
            {
                if ((builder.QuoteIdentifiers == IdentQuotation.None) ||
                    ((SQLContext.IsValidIdent(MetadataObject.AltName)) && (builder.QuoteIdentifiers != IdentQuotation.All)))
                    builder.WriteIdentifier(this.MetadataObject.AltName);
                else
                    builder.WriteIdentifier(
                        SQLContext.SyntaxProvider.QuoteBegin  +
                        MetadataObject.AltName +
                        SQLContext.SyntaxProvider.QuoteEnd);
            }
            else
            {
                // Full qualified name, then the DB link part. BuildColumnPrefix and
                // BuildColumnSuffix write these two parts separately.
                this.FromObj.BuildQualifiedNameNamesFull(builder, format);
                this.FromObj.BuildQualifiedNameDBLink(builder, format);
            }
        }

        public override void CalcFieldList(ArrayList cteList, ArrayList fromSourceList)
        {
            // There are three sources of fields. A CTE's list is copied as is. Metadata fields are
            // loaded on demand when the container is online, then copied. Otherwise the probe
            // query from the base class is used.
            if (CTEObject == null)
            {                
                if (MetadataObject != null)
                {
                    if (!MetadataObject.Fields.Loaded && !SQLContext.MetadataContainer.OfflineMode)
                        MetadataObject.LoadFields();
                    FieldList.Assign(MetadataObject.Fields);
                    // Walks FieldList and MetadataObject.Fields in step, relying on Assign keeping
                    // the same order and count. Each field records this object and its matching
                    // source column.
                    for (int i = 0; i < FieldList.Count; i++)
                    {
                        MetadataField field1 = FieldList[i];
                        field1.fUsedDatabaseObjects.AddObject(this.MetadataObject, this.MetadataObject.FullName);
                        MetadataField field2 = MetadataObject.Fields[i];
                        field1.fUsedDatabaseObjectColumns.AddColumn(
                            this.MetadataObject, 
                            this.MetadataObject.FullName, field2, field2.Name);
                    }
                }
                else
                {
                    // Any failure while probing is swallowed and leaves the list empty. With no
                    // metadata object, fields record only FromObj and their own name.
                    try
                    {
                        base.CalcFieldList(cteList, fromSourceList);
                        for (int i = 0; i < FieldList.Count; i++)
                        {
                            MetadataField field = FieldList[i];
                            field.fUsedDatabaseObjects.AddObject(null, FromObj);
                            field.fUsedDatabaseObjectColumns.AddColumn(null, FromObj, null, field.Name);
                        }
                    }
                    catch
                    {
                        FieldList.Clear();
                    }
                }
            }
            else
                FieldList.Assign(CTEObject.FieldList);
        }

        public override void RestoreColumnPrefixRecursive(bool restore)
        {
            // FromObj is visited with restore false and every other child with true.
            if (restore)
                RestoreColumnPrefix();            
            ArrayList l = new ArrayList();
            GetMyChildren(l);
            for (int i = 0; i < l.Count; i++)
                ((AstNodeBase)l[i]).RestoreColumnPrefixRecursive(l[i] != FromObj);
        }


        /// <summary>
        /// Priority order: alias name, then alternate name (same quoting rule as BuildExpression),
        /// then the full qualified name without the DB link. The method always returns true.
        /// </summary>
        public override bool BuildColumnPrefix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.Alias != null)
                this.Alias.BuildAliasName(builder, format);
            else
            if ((MetadataObject != null) && builder.UseAltNames &&
                !String.IsNullOrEmpty(MetadataObject.AltName))
            {
                if ((builder.QuoteIdentifiers == IdentQuotation.None) ||
                    ((SQLContext.IsValidIdent(MetadataObject.AltName)) && (builder.QuoteIdentifiers != IdentQuotation.All)))
                    builder.WriteIdentifier(MetadataObject.AltName);
                else
                    builder.WriteIdentifier(
                        SQLContext.SyntaxProvider.QuoteBegin  +
                        MetadataObject.AltName +
                        SQLContext.SyntaxProvider.QuoteEnd);
            }
            else
                FromObj.BuildQualifiedNameNamesFull(builder, format);
            return true;
        }

        public override void BuildColumnSuffix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Writes the DB link only when BuildColumnPrefix took the full-name branch, that is,
            // no alias and no alternate name. The conditions mirror each other, so prefix plus
            // suffix reproduce the name that BuildExpression writes.
            if (this.Alias == null)
            {
                if (!builder.UseAltNames || this.MetadataObject == null ||
                    String.IsNullOrEmpty(this.MetadataObject.AltName))
                    FromObj.BuildQualifiedNameDBLink(builder, format);
            }
        }
        #endregion
    }

    /// <summary>
    /// From freetextable/containstable source.
    /// </summary>
    public class MSSQLFromFullTextQuery: SQLFromObject
    {
        public AstToken FuncName;
        public SQLObjectColumn FromCol;
        public AstToken What;
        public AstTokenNumber Count;

        #region constructor & destructor
        public MSSQLFromFullTextQuery(BaseSQLContext sqlContext): base(sqlContext)
        {
        }
        #endregion

        #region protected/internal members
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("FuncName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(GetType().GetField("FromCol", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(GetType().GetField("What", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(GetType().GetField("Count", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }
        /// <summary>
        /// Writes FuncName(FromObj, column-or-*, What[, Count]). For example, with FromCol null and
        /// Count 10 the output is roughly FuncName(obj,*,what,10). FromObj is written through
        /// BuildASTField, so the alternate-name path in the base BuildExpression is not used here.
        /// </summary>
        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            this.BuildASTField(FuncName, builder, format);
            builder.WriteSymbol("(");
            this.BuildASTField(FromObj, builder, format);
            builder.WriteSymbol(",");
            // With no column given, * stands for all columns.
            if (FromCol != null)
                FromCol.BuildSQL(builder, format);
            else
                builder.WriteSymbol("*");
            builder.WriteSymbol(",");
            this.BuildASTField(What, builder, format);
            if (Count != null)
            {
                builder.WriteSymbol(",");
                Count.BuildSQL(builder, format);
            }
            builder.WriteSymbol(")");
        }
        #endregion
    }

    public class SQLComputeItem: AstNode
    {
        public SQLQualifiedName FuncName;
        public SQLExpressionItem Expression;
        #region constructor & destructor
        public SQLComputeItem(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
        #endregion

        #region protected/internal members
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("FuncName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            l.Add(GetType().GetField("Expression", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));

        }
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // AggregateNormalize is applied to FuncName on every build before it is written. A
            // null FuncName leaves only the parenthesized expression.
            if (FuncName != null)
            {
                SQLContext.AggregateNormalize(FuncName);
                FuncName.BuildSQL(builder, format);
            }
            builder.WriteSymbol("(");
            this.BuildASTField(Expression, builder, format);
            builder.WriteSymbol(")");
        }
        #endregion // protected/internal members
    }

    #endregion
}
