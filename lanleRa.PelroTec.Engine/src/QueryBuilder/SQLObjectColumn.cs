/*
 * Represents a column reference that can be bound to a FROM source, and turns it into SQL, usage
 * statistics and comparison tokens. When Datasource is set, output and comparison take the prefix
 * from that source, either its alias or its object name. RestoreColumnPrefix turns that binding
 * back into plain prefix tokens. MetadataField holds a private copy of the field description,
 * which drives alternate names and, when the builder expands virtual fields, the writing of the
 * field's expression instead of the column. OuterJoin appends "(+)" after whichever form is
 * written.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLObjectColumn : SQLQualifiedName
    {
        #region fields

        /// <summary>
        /// Assign shares this reference rather than cloning it. RemoveReferencesToFromSource and
        /// RestoreColumnPrefix set it back to null.
        /// </summary>
        public SQLFromSource Datasource;
        public bool OuterJoin;

        private MetadataField _metadataField;

        #endregion

        #region props

        public MetadataField MetadataField
        {
            get { return _metadataField; }
            set { SetMetadataField(value); }
        }

        #endregion

        #region ctors

        public SQLObjectColumn(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        #endregion

        #region protected

        /// <summary>
        /// Adds the values returned by each Add call to the base count. An object source is
        /// recorded by its metadata full name, or by its FromObj name when it has no metadata. A
        /// CTE source contributes every object its dataset uses, and a function source is recorded
        /// by its name. If the source's field list holds a field matching this column, that field's
        /// objects and columns are merged; otherwise a single column entry is built from the source
        /// name and this column's name.
        /// </summary>
        protected override int CalcStatistics()
        {
            var stat = base.CalcStatistics();
            if (Datasource != null)
            {
                // UsedDatabaseObjects
                if (Datasource is SQLFromObject)
                {
                    if (((SQLFromObject) Datasource).CTEObject == null)
                    {
                        if (Datasource.MetadataObject != null)
                            stat += UsedDatabaseObjects.AddObjectIfNotExists(Datasource.MetadataObject, Datasource.MetadataObject.FullName, Datasource.Alias);
                        else
                            // subquery
                            stat += UsedDatabaseObjects.AddObjectIfNotExists(null, ((SQLFromObject) Datasource).FromObj, Datasource.Alias);
                    }
                    else
                    {
                        // CTE
                        var dataset = ((SQLFromObject) Datasource).CTEObject;
                        stat += UsedDatabaseObjects.AddObjects(dataset.UsedDatabaseObjects);
                    }
                }
                else if (Datasource is SQLFromFunction)
                {
                    stat += UsedDatabaseObjects.AddObjectIfNotExists(null, ((SQLFromFunction) Datasource).Name, Datasource.Alias);
                }

                // UsedDatabaseObjectColumns
                var fieldIndex = Datasource.FieldList.FindFieldByName(this);
                if (fieldIndex != -1)
                {
                    var metadataField = Datasource.FieldList[fieldIndex];
                    stat += UsedDatabaseObjects.AddObjects(metadataField.UsedDatabaseObjects);
                    stat += UsedDatabaseObjectColumns.AddColumns(metadataField.UsedDatabaseObjectColumns);
                }
                else
                {
                    // Both temporary names are disposed when their using blocks end. For a source
                    // that is neither an object nor a function, the table part is left as
                    // constructed.
                    using (SQLQualifiedName tableOrView = new SQLQualifiedName(SQLContext))
                    {
                        if (Datasource is SQLFromObject)
                            tableOrView.Assign(((SQLFromObject) Datasource).FromObj);
                        else if (Datasource is SQLFromFunction)
                            tableOrView.Assign(((SQLFromFunction) Datasource).Name);

                        using (SQLQualifiedName column = new SQLQualifiedName(SQLContext))
                        {
                            column.Assign(this);
                            stat += UsedDatabaseObjectColumns.AddColumnIfNotExists(null, tableOrView, null, column);
                        }
                    }
                }
            }

            return stat;
        }

        /// <summary>
        /// An alias becomes a single prefix token. Otherwise, for an object source, each FromObj
        /// token is cloned and appended in index order, so [col] bound to dbo.Customers becomes
        /// dbo.Customers.col, and the object's DBLink is cloned onto the column when present. A
        /// function source without an alias adds no prefix.
        /// </summary>
        protected override void RestoreColumnPrefix()
        {
            if (Datasource != null)
            {
                if (Datasource.Alias != null)
                    AddPrefix((AstToken) Datasource.Alias.Alias.Clone(SQLContext));
                else if (Datasource is SQLFromObject)
                {
                    for (var i = 0; i < ((SQLFromObject) Datasource).FromObj.Count; i++)
                        AddPrefix(((SQLFromObject) Datasource).FromObj[i].Clone(SQLContext));

                    if (((SQLFromObject) Datasource).FromObj.DBLink != null)
                        DBLink = ((SQLFromObject) Datasource).FromObj.DBLink.Clone(SQLContext);
                }
            }

            Datasource = null;
        }

        #endregion

        #region public

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLObjectColumn)
            {
                Datasource = ((SQLObjectColumn) source).Datasource;
                OuterJoin = ((SQLObjectColumn) source).OuterJoin;
                // This goes through the setter, so this column gets its own copy of the field
                // while Datasource stays shared.
                MetadataField = ((SQLObjectColumn) source).MetadataField;
            }
        }

        /// <summary>
        /// The column adds itself only if it is not already in the list.
        /// </summary>
        public override void GetReferencedColumns(ArrayList l)
        {
            base.GetReferencedColumns(l);
            if (l.IndexOf(this) == -1)
                l.Add(this);
        }

        /// <summary>
        /// A bound column with a virtual calculated field writes a clone of the field's expression
        /// when the builder expands virtual fields. A bound column otherwise writes the source's
        /// prefix, its own names and the source's suffix. An unbound column writes the base
        /// qualified name with any DBLink. The column's DBLink is not written in the two bound
        /// forms.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Datasource != null)
            {
                if (MetadataField != null && builder.ExpandVirtualFields && MetadataField.IsVirtualCalculatedField())
                {
                    var expression = MetadataField.ExpressionAST.Clone(SQLContext);
                    try
                    {
                        // Fixup resolves the clone against a dataset list that holds only this
                        // source. The alias is cleared while fixup runs and restored in finally,
                        // even if fixup throws.
                        var columns = new ArrayList();
                        var dataset = new ArrayList();
                        dataset.Add(Datasource);
                        var alias = Datasource.Alias;
                        try
                        {
                            Datasource.Alias = null;
                            expression.PrepareAndFixupRecursive(columns, dataset);
                        }
                        finally
                        {
                            Datasource.Alias = alias;
                        }

                        expression.BuildSQL(builder, format);
                    }
                    finally
                    {
                        // The clone is owned here and disposed even if fixup or building throws.
                        expression.Dispose();
                    }
                }
                else
                {
                    // A dot follows only when the source reports that it wrote a prefix.
                    if (Datasource.BuildColumnPrefix(builder, format))
                        builder.WriteSymbol(".");

                    BuildQualifiedNameNames(builder, format);
                    Datasource.BuildColumnSuffix(builder, format);
                }
            }
            else
            {
                // if tables is not assigned, omit build first page object ([USA].[Customers].<...>)
                // (simulate "COLUMN_NAME @ DBLINK1" instead "TABLE.COLUMN_NAME @ DBLINK1")
                base.BuildSQLDirect(builder, format);
            }

            if (OuterJoin)
                builder.WriteSymbol("(+)");
        }

        public override void GetReferencedDatasources(ArrayList l)
        {
            base.GetReferencedDatasources(l);
            if (Datasource != null && l.IndexOf(Datasource) == -1)
                l.Add(Datasource);
        }

        public override void RemoveReferencesToFromSource(SQLFromSource fs)
        {
            base.RemoveReferencesToFromSource(fs);
            if (Datasource == fs)
                Datasource = null;
        }

        /// <summary>
        /// The alternate name replaces all tokens when the column is bound and non-empty,
        /// UseAltNames is on and AltName is not empty. The &amp;&amp; binds tighter than the ||, so
        /// under IdentQuotation.All even a valid name such as Total is written as QuoteBegin +
        /// Total + QuoteEnd.
        /// </summary>
        public override void BuildQualifiedNameNames(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Datasource != null && Count > 0)
            {
                // support alt names
                if (MetadataField != null && builder.UseAltNames && !string.IsNullOrEmpty(MetadataField.AltName))
                {
                    if (builder.QuoteIdentifiers != IdentQuotation.None &&
                        !SQLContext.IsValidIdent(MetadataField.AltName) || builder.QuoteIdentifiers == IdentQuotation.All)
                    {
                        builder.WriteIdentifier(SQLContext.SyntaxProvider.QuoteBegin + MetadataField.AltName + SQLContext.SyntaxProvider.QuoteEnd);
                    }
                    else
                    {
                        builder.WriteIdentifier(MetadataField.AltName);
                    }
                }
                else
                {
                    // omit FirstObjectPage and other prefix
                    base.BuildQualifiedNameNames(builder, format);
                }
            }
            else
                base.BuildQualifiedNameNames(builder, format);
        }

        /// <summary>
        /// The first non-null value creates an internal MetadataField, and later values are copied
        /// into that same instance through Assign. Reading the property therefore returns this
        /// column's copy, not the passed object. Setting null drops the copy, and setting the
        /// instance already held does nothing.
        /// </summary>
        private void SetMetadataField(MetadataField value)
        {
            if (_metadataField != value)
            {
                if (value != null)
                {
                    if (_metadataField == null)
                    {
                        _metadataField = new MetadataField(null, SQLContext);
                    }

                    _metadataField.Assign(value);
                }
                else
                    _metadataField = null;
            }
        }

        /// <summary>
        /// The source's alias token, or its FromObj tokens when there is no alias, are listed ahead
        /// of this column's own tokens. A function source without an alias adds nothing.
        /// </summary>
        public override void GetAllTokensToCompare(ArrayList list)
        {
            if (Datasource != null)
            {
                if (Datasource.Alias != null)
                    list.Add(Datasource.Alias.Alias);
                else if (Datasource is SQLFromObject)
                    ((SQLFromObject) Datasource).FromObj.GetAllTokensToCompare(list);
            }

            base.GetAllTokensToCompare(list);
        }

        #endregion
    }
}
