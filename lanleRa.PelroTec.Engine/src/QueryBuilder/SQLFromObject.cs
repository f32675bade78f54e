/*
 * A named database object such as a table or view used as a FROM source, or a reference to a CTE
 * when CTEObject is set. When the builder expands virtual objects, a virtual calculated object is
 * written as its own expression. Otherwise an alternate metadata name is written when alt names
 * are on, or else the qualified name with its database link. CalcFieldList takes columns from the
 * CTE, the linked metadata object or a server query, and records each column's origin. The prefix,
 * suffix and alias methods keep column references consistent with whichever name was written.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Represents database table as the data source for SQLSelect
    /// </summary>
    public class SQLFromObject : SQLFromSource
    {
        /// <summary>
        /// The CTE this source refers to. It is not registered as an AST field, and Assign resets
        /// it to null, so a copy loses the link.
        /// </summary>
        private SQLWithClauseItem _cteObject;
        public SQLDatabaseObject FromObj;

        public SQLWithClauseItem CTEObject
        {
            get { return this._cteObject; }
            set { this._cteObject = value; }
        }

        public SQLFromObject(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <see cref="AstNode.GetASTFields"/>
        /// <param name="l">List of AST Fields</param>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFromObject).GetField("FromObj", Helpers.FieldFlags));
        }

        /// <see cref="AstNode.Assign"/>
        /// <param name="source">Expression to assign from</param>
        public override void Assign(object source)
        {
            base.Assign(source);
            this._cteObject = null;
        }

        /// <see cref="AstNode.BuildExpression"/>
        /// <param name="builder">Class that build the SQL statement</param>
        /// <param name="format">Format of the SQL statement</param>
        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Virtual calculated objects are checked first, so their expression takes precedence
            // over alt names.
            if ((this.MetadataObject != null) && builder.ExpandVirtualObjects && this.MetadataObject.IsVirtualCalculatedObject())
                this.MetadataObject.ExpressionAST.BuildExpression(builder, format);
            else if ((this.MetadataObject != null) &&
                builder.UseAltNames &&
                (!string.IsNullOrEmpty(this.MetadataObject.AltName)))
            {
                // Same rule as for functions: written bare when quoting is off, or when it is a
                // valid identifier and not every identifier must be quoted; otherwise wrapped in
                // quotes.
                if (builder.QuoteIdentifiers == IdentQuotation.NoQuotes || 
                    (SQLContext.IsValidIdent(this.MetadataObject.AltName) &&
                     (builder.QuoteIdentifiers != IdentQuotation.All)))
                    builder.WriteIdentifier(this.MetadataObject.AltName);
                else
                    builder.WriteIdentifier(SQLContext.SyntaxProvider.QuoteBegin + this.MetadataObject.AltName + SQLContext.SyntaxProvider.QuoteEnd);
            } else
            {
                // The full qualified name, then the database link part.
                this.FromObj.BuildQualifiedNameNamesFull(builder, format);
                this.FromObj.BuildQualifiedNameDBLink(builder, format);
            }
        }

        /// <see cref="SQLFromSource.CalcFieldList"/>
        /// <param name="cteList">List of SQLsCTE</param>
        /// <param name="fromSourceList">Sources list from parent context</param>
        public override void CalcFieldList(ArrayList cteList, ArrayList fromSourceList)
        {
            // A CTE reference takes its columns straight from the CTE, without metadata or the
            // server.
            if (this.CTEObject == null)
            {
                if (this.MetadataObject != null)
                {
                    // Fields
                    if (!this.MetadataObject.Fields.Loaded && !SQLContext.MetadataContainer.OfflineMode)
                        this.MetadataObject.LoadFields();
                    // The copy happens whether or not the load ran, so in offline mode it takes
                    // whatever the metadata holds at that moment.
                    this.FieldList.Assign(this.MetadataObject.Fields);
                    for (int qq = 0; qq < FieldList.Count; qq++)
                    {
                        MetadataField fld = this.FieldList[qq];
                        fld.UsedDatabaseObjects.AddObject(this.MetadataObject, this.MetadataObject.FullName);
                        // FieldList was just assigned from these fields, so the same index pairs a
                        // field with its origin column.
                        MetadataField rfc = this.MetadataObject.Fields[qq];
                        fld.UsedDatabaseObjectColumns.AddColumn(this.MetadataObject, this.MetadataObject.FullName, rfc, rfc.Name);
                    }
                } else
                    try
                    {
                        // With no metadata, the base class queries the server using this object's
                        // expression. Any exception, for example when the object does not exist,
                        // leaves an empty field list.
                        base.CalcFieldList(cteList, fromSourceList);
                        for (int qq = 0; qq < this.FieldList.Count; qq++)
                        {
                            MetadataField fld = this.FieldList[qq];
                            // The origin is recorded as the parsed FromObj, with no metadata
                            // object or metadata column.
                            fld.UsedDatabaseObjects.AddObject(null, this.FromObj);
                            fld.UsedDatabaseObjectColumns.AddColumn(null, this.FromObj, null, fld.Name);
                        }
                    } catch // If the object not exists we should catch this exception but set field to empty list
                    {
                        this.FieldList.Clear();
                    }
            } else
                this.FieldList.Assign(this.CTEObject.FieldList);
        }

        public override void RestoreColumnPrefixRecursive(bool restore)
        {
            if (restore)
                RestoreColumnPrefix();

            ArrayList children = new ArrayList();
            this.GetMyChildren(children);
            for (int qq = 0; qq < children.Count; qq++)
                ((AstNodeBase)children[qq]).RestoreColumnPrefixRecursive(children[qq] != this.FromObj);
        }

        public override bool BuildColumnPrefix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The prefix is the alias if set, otherwise the quoted-as-needed alt name, otherwise
            // the full qualified name without the database link. The method always returns true.
            if (this.Alias != null)
                this.Alias.BuildAliasName(builder, format);
            else if ((this.MetadataObject != null) &&
                builder.UseAltNames &&
                (!string.IsNullOrEmpty(this.MetadataObject.AltName)))
            {
                if (builder.QuoteIdentifiers == IdentQuotation.NoQuotes ||
                    (SQLContext.IsValidIdent(this.MetadataObject.AltName) && 
                    (builder.QuoteIdentifiers != IdentQuotation.All)))
                    builder.WriteIdentifier(this.MetadataObject.AltName);
                else
                    builder.WriteIdentifier(SQLContext.SyntaxProvider.QuoteBegin + this.MetadataObject.AltName + SQLContext.SyntaxProvider.QuoteEnd);
            } else
                this.FromObj.BuildQualifiedNameNamesFull(builder, format);
            return true;
        }

        public override void BuildColumnSuffix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The database link is written after the column only when there is no alias and no alt
            // name was used, because those are the cases where the prefix left it out.
            if (this.Alias == null)
                if (!(builder.UseAltNames && (this.MetadataObject != null) && (!string.IsNullOrEmpty(this.MetadataObject.AltName))))
                    this.FromObj.BuildQualifiedNameDBLink(builder, format);
        }

        public override void BuildAlias(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.Alias != null)
                base.BuildAlias(builder, format);
            else if (builder.ExpandVirtualObjects && (this.MetadataObject != null) && (this.MetadataObject.IsVirtualCalculatedObject()))
            {
                builder.Space();
                SQLAliasObjectAlias alias = new SQLAliasObjectAlias(this.SQLContext);
                try
                {
                    if ((builder.UseAltNames) && (!string.IsNullOrEmpty(this.MetadataObject.AltName)))
                        alias.Alias = new AstTokenIdentifier(this.SQLContext, this.MetadataObject.AltName);
                    else
                        alias.Alias = this.MetadataObject.Name.Clone(this.SQLContext);
                    alias.BuildSQL(builder, format);
                } finally
                {
                    // The temporary alias node is disposed in finally, even if building throws.
                    alias.Dispose();
                }
            }
        }
    }
}
