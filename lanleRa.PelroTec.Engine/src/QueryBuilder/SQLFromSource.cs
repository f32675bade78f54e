/*
 * Abstract base for every FROM source. It holds the join kind linking the source to the one before
 * it, the ON condition and the alias, plus a linked metadata object and the list of columns the
 * source yields. BuildSQLDirect writes the subclass's expression and then the alias.
 * BuildColumnPrefix and BuildColumnSuffix let column references name the source. By default,
 * CalcFieldList renders the expression and asks the server for its columns.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System;
    using System.Collections;

    /// <summary>
    /// Represents the SQLSelect data source information
    /// </summary>
    public abstract class SQLFromSource : AstNode
    {
        /// <summary>
        /// Backing field; the property returns it only while the object is still in the context's
        /// metadata container.
        /// </summary>
        private MetadataObject _metadataObject;
        /// <summary>
        /// Owned list created in the constructor; the setter copies into it instead of replacing
        /// it.
        /// </summary>
        private MetadataFieldList _fieldList;

        /// <summary>
        /// How this source is joined
        /// </summary>
        public SQLJoinKind JoinKind;

        /// <summary>
        /// On condition
        /// </summary>
        public SQLExpressionItem JoinOn;

        /// <summary>
        /// Alias
        /// </summary>
        public SQLAliasObjectAlias Alias;

        /// <summary>
        /// Builds the data source expression
        /// </summary>
        /// <param name="builder">Class that build the SQL statement</param>
        /// <param name="format">Format of the SQL statement</param>
        public abstract void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format);

        /// <summary>
        /// Link to the metadata object
        /// </summary>
        public MetadataObject MetadataObject
        {
            // Reads go through GetMetadataObject, so an object no longer in the container reads
            // back as null even though the field still holds it.
            get { return this.GetMetadataObject(); }
            set { this.SetMetadataObject(value); }
        }

        /// <summary>
        /// List of expressions as AST fields
        /// </summary>
        public MetadataFieldList FieldList
        {
            get { return this._fieldList; }
            // Setting copies the given list's contents into the owned list, so the list instance
            // stays the same for the node's lifetime.
            set { this.SetFieldsList(value); }
        }

        public SQLFromSource(BaseSQLContext sqlContext) : base(sqlContext)
        {
            // The field list is created with no parent object, in this node's context.
            this._fieldList = new MetadataFieldList(null, this.SQLContext);
        }

        public override void Dispose()
        {
            // The owned field list is disposed before base disposal.
            this._fieldList.Dispose();
            base.Dispose();
        }

        public new SQLFromSource Clone(BaseSQLContext sqlContext)
        {
            // Hides the base Clone to return a typed result; the cast throws if the base clone is
            // not a FROM source.
            return (SQLFromSource)base.Clone(sqlContext);
        }

        /// <returns>Built SQL expression as a string</returns>
        public string GetSimpleExpression(SQLBuilder sqlBuilder)
        {
            // Runs a full build cycle that writes only the expression, without the alias, in the
            // main query format. EndBuild runs in finally, and Result is read afterwards.
            sqlBuilder.BeginBuild();
            try
            {
                this.BuildExpression(sqlBuilder, sqlBuilder.MainQueryFormat);
            } finally
            {
                sqlBuilder.EndBuild();
            }
            return sqlBuilder.Result;
        }

        /// <see cref="AstNode.GetASTFields"/>
        /// <param name="l">List of AST Fields</param>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFromSource).GetField("JoinKind", Helpers.FieldFlags));
            l.Add(typeof(SQLFromSource).GetField("JoinOn", Helpers.FieldFlags));
            l.Add(typeof(SQLFromSource).GetField("Alias", Helpers.FieldFlags));
        }

        /// <see cref="AstNode.Assign"/>
        /// <param name="source">Expression to assign from</param>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLFromSource)
            {
                // The field list is copied by content through its setter. The metadata link is
                // read through the getter, so a source whose object has left the container passes
                // on null.
                this.FieldList = ((SQLFromSource)source).FieldList;
                this.MetadataObject = ((SQLFromSource)source).MetadataObject;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The alias is always written after the expression.
            this.BuildExpression(builder, format);
            this.BuildAlias(builder, format);
        }

        public void BuildJoinOperator(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // A null JoinKind means a comma-separated source.
            if (this.JoinKind != null)
                this.JoinKind.BuildSQL(builder, format);
            else
                builder.WriteSymbol(",");
        }

        public virtual void BuildAlias(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.Alias != null)
            {
                builder.Space(3);
                this.Alias.BuildSQL(builder, format);
            }
        }

        /// <summary>
        /// Loads the list of fields of this data source
        /// </summary>
        /// <param name="cteList">List of SQLsCTE</param>
        /// <param name="fromSourcesList">Sources list from parent context</param>
        public virtual void CalcFieldList(ArrayList cteList, ArrayList fromSourcesList)
        {
            // Cleared first so that offline mode or an empty expression leaves no stale columns.
            this.FieldList.Clear();
            if (this.SQLContext.MetadataContainer.OfflineMode)
                return;
            // The expression is built with the server builder, without alias, and the syntax
            // provider wraps it in a query whose result columns fill FieldList.
            string expr = this.GetSimpleExpression(this.SQLContext.SQLBuilderExpressionForServer);
            if (!string.IsNullOrEmpty(expr))
            {
                expr = this.SQLContext.SyntaxProvider.GetQueryToLoadFieldsForObject("", expr);
                this.SQLContext.LoadFieldsForQuery(expr, this.FieldList);
            }
        }

        private MetadataObject GetMetadataObject()
        {
            if ((this.SQLContext.MetadataContainer != null) && (this.SQLContext.MetadataContainer.IndexOf(this._metadataObject) != -1))
                return this._metadataObject;
            else
                return null;
        }

        private void SetMetadataObject(MetadataObject metadataObject)
        {
            this._metadataObject = metadataObject;
        }

        private void SetFieldsList(MetadataFieldList fieldList)
        {
            // Assigning the owned list to itself is skipped.
            if (this._fieldList != fieldList)
                this._fieldList.Assign(fieldList);
        }

        public virtual bool BuildColumnPrefix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The default prefix is the alias name, or the whole source expression when there is
            // no alias. The method always returns true.
            if (this.Alias != null)
                this.Alias.BuildAliasName(builder, format);
            else
                this.BuildExpression(builder, format);
            return true;
        }

        /// <summary>
        /// Writes nothing by default; SQLFromObject overrides it to add the database link after a
        /// column.
        /// </summary>
        public virtual void BuildColumnSuffix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
        }
    }
}
