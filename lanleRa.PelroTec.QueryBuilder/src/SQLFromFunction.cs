/*
 * Models a function called as a FROM source. BuildExpression writes the function name, then the
 * parenthesized argument list. The name is either the metadata alternative name or the qualified
 * name with any database link. CalcFieldList takes FieldList from loaded metadata, or else asks
 * the server for the result columns by calling the function with one null per argument. It stores
 * what it learns back in the metadata object, then links each output field to its source object
 * and column.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLFromFunction : SQLFromSource
    {
        public SQLDatabaseObject FromFunction;
        /// <summary>
        /// Argument list; when null, the call is written as empty parentheses and the probe query
        /// gets no placeholders.
        /// </summary>
        public AstNodeWithList FunctionParameters;

        public SQLFromFunction(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFromFunction).GetField("FromFunction", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLFromFunction).GetField("FunctionParameters", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        public void BuildFunctionNameExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The alternative name is used only when metadata exists, the builder asks for
            // alternative names and the name is non-empty; otherwise FromFunction writes its
            // qualified name and database link.
            if (((MetadataObject != null) && builder.UseAltNames) && !string.IsNullOrEmpty(MetadataObject.AltName))
            {
                // Written bare when quoting is off, or when the name is a valid identifier and the
                // builder is not set to quote all identifiers; otherwise wrapped in the syntax
                // provider's quote characters.
                if ((builder.QuoteIdentifiers == IdentQuotation.None) || (SQLContext.IsValidIdent(MetadataObject.AltName) && (builder.QuoteIdentifiers != IdentQuotation.All)))
                {
                    builder.WriteIdentifier(MetadataObject.AltName);
                }
                else
                {
                    builder.WriteIdentifier((SQLContext.SyntaxProvider.QuoteBegin + MetadataObject.AltName) + SQLContext.SyntaxProvider.QuoteEnd);
                }
            }
            else
            {
                FromFunction.BuildQualifiedNameNamesFull(builder, format);
                FromFunction.BuildQualifiedNameDBLink(builder, format);
            }
        }

        public void BuildParamsExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol("(");
            if (FunctionParameters != null)
            {
                // Temporary separator of a comma and a space that BuildList places between
                // arguments; disposed once the list is written.
                AstNodeWithList helper = new AstNodeWithList(SQLContext);
                helper.AddSymbol(",");
                helper.AddSpace();
                FunctionParameters.BuildList(builder, format, helper);
                helper.Dispose();
            }
            builder.WriteSymbol(")");
        }

        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildFunctionNameExpression(builder, format);
            BuildParamsExpression(builder, format);
        }

        public override void CalcFieldList(ArrayList cteList, ArrayList fromSourceList)
        {
            MetadataField sourcef;
            MetadataField f;
            // Metadata fields are loaded on demand unless the container is offline, in which case
            // only fields already loaded are used.
            if (MetadataObject != null && !MetadataObject.Fields.Loaded && !SQLContext.MetadataContainer.OfflineMode)
            {
                MetadataObject.LoadFields();
            }
            if (this.MetadataObject != null && this.MetadataObject.Fields.Loaded)
            {
                this.FieldList.Assign(this.MetadataObject.Fields);
            }
            else
            {
                this.FieldList.Clear();
                // One null placeholder per argument, so the probe can call the function without
                // real values. With three arguments the loop gives "null", then "null,null", then
                // "null,null,null", because no comma is added while the string is still empty.
                string str = "";
                if (this.FunctionParameters != null)
                {
                    for (int i = 0; i < this.FunctionParameters.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(str))
                        {
                            str = str + ",";
                        }
                        str = str + "null";
                    }
                }
                this.SQLContext.LoadFieldsForQuery(this.SQLContext.SyntaxProvider.GetQueryToLoadFieldsForProcedure("", this.GetFunctionNameExpression(this.SQLContext.SQLBuilderExpressionForServer), str), this.FieldList);
                // If the probe filled FieldList, the result is copied into the metadata object so
                // later calls take the metadata branch. For a procedure, one empty parameter entry
                // is added per argument and the parameter list is marked loaded.
                if ((this.MetadataObject != null && this.FieldList.Loaded))
                {
                    this.MetadataObject.Fields.Assign(this.FieldList);
                    if (this.MetadataObject is MetadataProcedure && this.FunctionParameters != null)
                    {
                        for (int i = 0; i < this.FunctionParameters.Count; i++)
                        {
                            ((MetadataProcedure) this.MetadataObject).Parameters.Add();
                        }
                        ((MetadataProcedure) this.MetadataObject).Parameters.Loaded = true;
                    }
                }
            }
            // With metadata, output field i is linked to metadata field i by position, which holds
            // because FieldList was just assigned from that same list.
            if (this.MetadataObject != null && this.MetadataObject.Fields.Loaded)
            {
                this.FieldList.Assign(this.MetadataObject.Fields);
                for (int i = 0; i < this.FieldList.Count; i++)
                {
                    sourcef = this.FieldList[i];
                    sourcef.fUsedDatabaseObjects.AddObject(this.MetadataObject, this.MetadataObject.FullName);
                    f = this.MetadataObject.Fields[i];
                    sourcef.fUsedDatabaseObjectColumns.AddColumn(this.MetadataObject, this.MetadataObject.FullName, f, f.Name);
                }
            }
            else
            {
                // Without loaded metadata, the FromFunction node stands in as the source object
                // and each column is named only by the field's own name.
                for (int i = 0; i < this.FieldList.Count; i++)
                {
                    sourcef = this.FieldList[i];
                    sourcef.fUsedDatabaseObjects.AddObject(null, this.FromFunction);
                    sourcef.fUsedDatabaseObjectColumns.AddColumn(null, this.FromFunction, null, sourcef.Name);
                }
            }
        }

        /// <summary>
        /// Renders only the name part, in the main query format, as a separate build on the given
        /// builder. EndBuild runs even if building throws, and the built text is returned.
        /// </summary>
        public string GetFunctionNameExpression(SQLBuilder builder)
        {
            builder.BeginBuild();
            try
            {
                BuildFunctionNameExpression(builder, builder.MainQueryFormat);
            }
            finally
            {
                builder.EndBuild();
            }
            return builder.Result;
        }

        public override void RestoreColumnPrefixRecursive(bool restore)
        {
            ArrayList children;
            children = new ArrayList();
            // Restores this node's own prefix only when asked, then recurses into every child.
            // Each child is passed true except the FromFunction child, which is passed false.
            if (restore)
            {
                this.RestoreColumnPrefix();
            }
            this.GetMyChildren(children);
            for (int i = 0; i < children.Count; i++)
            {
                ((AstNodeBase) children[i]).RestoreColumnPrefixRecursive(children[i] != (object) this.FromFunction);
            }
        }

        public override bool BuildColumnPrefix(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // A prefix exists only when an alias is set: the alias name is written and true is
            // returned; otherwise nothing is written and the result is false.
            if (this.Alias != null)
            {
                this.Alias.BuildAliasName(builder, format);
                return true;
            }
            return false;
        }
    }
}
