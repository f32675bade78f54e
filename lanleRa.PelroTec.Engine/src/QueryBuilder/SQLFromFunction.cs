/*
 * Models a function or table function used as a FROM source, with a qualified Name and an optional
 * parameter list. BuildExpression writes the name, then the parameters in brackets. The name is
 * the metadata alternate name when the builder uses alt names, and otherwise the qualified name
 * plus its database link. CalcFieldList takes columns from the linked metadata object and loads
 * them first when online. Failing that, it asks the server for the result columns by calling the
 * function with one null per parameter and caches what it gets back in the metadata object. Each
 * resulting field then records the object and column it came from.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using lanleRa.PelroTec.Engine;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Function or Table Function as the data source for SQLSelect
    /// </summary>
    public partial class SQLFromFunction : SQLFromSource
    {
        public SQLDatabaseObject Name;
        public SQLExpressionList Params;

        public SQLFromFunction(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <see cref="AstNode.GetASTFields"/>
        /// <param name="l">List of AST Fields</param>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFromFunction).GetField("Name", Helpers.FieldFlags));
            l.Add(typeof(SQLFromFunction).GetField("Params", Helpers.FieldFlags));
        }

        public void BuildFunctionNameExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            TakeLegacyFields();
            // The alt-name path is taken only when a metadata object is linked, the builder has
            // UseAltNames on and AltName is non-empty; otherwise the parsed Name is written.
            if ((this.MetadataObject != null) &&
                builder.UseAltNames &&
                (!string.IsNullOrEmpty(this.MetadataObject.AltName)))
            {
                // The alt name is written bare when quoting is off, or when it is a valid
                // identifier and the builder does not quote all identifiers. Otherwise it is
                // wrapped in the syntax provider's quote characters, so with QuoteIdentifiers set
                // to All even a valid alt name is quoted.
                if (builder.QuoteIdentifiers == IdentQuotation.NoQuotes || 
                    (SQLContext.IsValidIdent(this.MetadataObject.AltName) && 
                     (builder.QuoteIdentifiers != IdentQuotation.All)))
                    builder.WriteIdentifier(this.MetadataObject.AltName);
                else
                    builder.WriteIdentifier(SQLContext.SyntaxProvider.QuoteBegin + this.MetadataObject.AltName + SQLContext.SyntaxProvider.QuoteEnd);
            } else
            {
                // The full qualified name is written first and the database link part after it;
                // together they form the function name.
                this.Name.BuildQualifiedNameNamesFull(builder, format);
                this.Name.BuildQualifiedNameDBLink(builder, format);
            }
        }

        public void BuildParamsExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Brackets are written when there is at least one parameter, or when the dialect
            // allows empty brackets in stored procedure calls. With no parameters and no such
            // support, the name stands alone.
            if (((this.Params != null) && (this.Params.Count > 0)) || SQLContext.SyntaxProvider.IsSupportEmptyBracketsInStoredProcs())
            {
                builder.WriteSymbol("(");
                if (this.Params != null)
                {
                    // Temporary separator node of a comma and a space, placed between items by
                    // BuildList and disposed once the list is written.
                    AstNodeWithList lst = new AstNodeWithList(this.SQLContext);
                    lst.AddSymbol(",");
                    lst.AddSpace();
                    this.Params.BuildList(builder, format, lst);
                    lst.Dispose();
                }
                builder.WriteSymbol(")");
            }
        }

        /// <see cref="AstNode.BuildExpression"/>
        /// <param name="builder">Class that build the SQL statement</param>
        /// <param name="format">Format of the SQL statement</param>
        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            this.BuildFunctionNameExpression(builder, format);
            this.BuildParamsExpression(builder, format);
        }

        /// <see cref="SQLFromSource.CalcFieldList"/>
        /// <param name="cteList">List of SQLsCTE</param>
        /// <param name="fromSourceList">Sources list from parent context</param>
        public override void CalcFieldList(ArrayList cteList, ArrayList fromSourceList)
        {
            // Fields are loaded into the metadata object only when they are not loaded yet and the
            // metadata container is not in offline mode.
            if ((this.MetadataObject != null) &&
                !this.MetadataObject.Fields.Loaded &&
                !SQLContext.MetadataContainer.OfflineMode)
                this.MetadataObject.LoadFields();
            // Loaded metadata fields are copied directly; otherwise the columns are found by
            // running a query against the server.
            if ((this.MetadataObject != null) && (this.MetadataObject.Fields.Loaded))
                this.FieldList.Assign(this.MetadataObject.Fields);
            else
            {
                this.FieldList.Clear();
                // Builds one null placeholder per parameter. Three parameters give
                // "null,null,null"; with no parameters the string stays empty.
                string pms = "";
                if (this.Params != null)
                {
                    for (int qq = 0; qq < this.Params.Count; qq++)
                    {
                        if (!string.IsNullOrEmpty(pms))
                            pms += ",";
                        pms += "null";
                    }
                }
                // The function name is rendered with the server expression builder. The syntax
                // provider turns the name and placeholders into a query, and the query's result
                // columns fill FieldList.
                this.SQLContext.LoadFieldsForQuery(this.SQLContext.SyntaxProvider.GetQueryToLoadFieldsForProcedure("", this.GetFunctionNameExpression(this.SQLContext.SQLBuilderExpressionForServer), pms), this.FieldList);
                // A loaded result is cached in the metadata object. For a procedure, one parameter
                // entry is added per parameter and the parameter list is marked loaded.
                if ((this.MetadataObject != null) && (this.FieldList.Loaded))
                {
                    this.MetadataObject.Fields.Assign(this.FieldList);
                    if ((this.MetadataObject is MetadataProcedure) && (this.Params != null))
                    {
                        for (int qq = 0; qq < this.Params.Count; qq++)
                            ((MetadataProcedure)this.MetadataObject).Parameters.Add();
                        ((MetadataProcedure)this.MetadataObject).Parameters.Loaded = true;
                    }
                }
            }
            // On either path, FieldList is reassigned from the loaded metadata fields so the two
            // lists match index for index. The loop below pairs FieldList[qq] with Fields[qq] and
            // relies on this.
            if ((this.MetadataObject != null) && (this.MetadataObject.Fields.Loaded))
            {
                this.FieldList.Assign(this.MetadataObject.Fields);
                for (int qq = 0; qq < this.FieldList.Count; qq++)
                {
                    MetadataField fld = this.FieldList[qq];
                    fld.UsedDatabaseObjects.AddObject(this.MetadataObject, this.MetadataObject.FullName);
                    MetadataField rfc = this.MetadataObject.Fields[qq];
                    fld.UsedDatabaseObjectColumns.AddColumn(this.MetadataObject, this.MetadataObject.FullName, rfc, rfc.Name);
                }
            } else
            {
                // Without loaded metadata, each field names the parsed Name as its source object
                // and its own name as its source column, with no metadata links.
                for (int qq = 0; qq < this.FieldList.Count; qq++)
                {
                    MetadataField fld = this.FieldList[qq]; 
                    fld.UsedDatabaseObjects.AddObject(null, this.Name);
                    fld.UsedDatabaseObjectColumns.AddColumn(null, this.Name, null, fld.Name);
                }
            }
        }

        /// <summary>
        /// Renders only the function name to a string by running a full BeginBuild/EndBuild cycle
        /// on the given builder with its main query format. EndBuild runs even if building throws,
        /// and Result is read afterwards.
        /// </summary>
        public string GetFunctionNameExpression(SQLBuilder builder)
        {
            builder.BeginBuild();
            try
            {
                this.BuildFunctionNameExpression(builder, builder.MainQueryFormat);
            } finally
            {
                builder.EndBuild();
            }
            return builder.Result;
        }

        /// <summary>
        /// Restores this node's column prefix when asked, then visits every child with restore set
        /// to true, except Name, which is visited with restore false.
        /// </summary>
        public override void RestoreColumnPrefixRecursive(bool restore)
        {
            ArrayList children = new ArrayList();
            if (restore)
                this.RestoreColumnPrefix();
            this.GetMyChildren(children);
            for (int qq = 0; qq < children.Count; qq++)
                ((AstNodeBase)children[qq]).RestoreColumnPrefixRecursive(children[qq] != this.Name);
        }

        /// <summary>
        /// The alias is the only possible column prefix here. Without an alias nothing is written
        /// and false is returned, whereas the base class would fall back to writing the expression.
        /// </summary>
        public override bool BuildColumnPrefix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.Alias != null)
            {
                this.Alias.BuildAliasName(builder, format);
                return true;
            }
            return false;
        }
    }
}
