/*
 * Exposes an XML file, optionally transformed by an XSL stylesheet, as a read-only bulk import
 * source whose settings persist through data contract serialization. SetQueryBuilder loads the
 * file into a DataSet, registers each of its tables with the query builder and keeps that DataSet
 * so the builder can ask for field lists later. HandleDefaultQueryString builds a starting query
 * over every table. BuildData runs the current QueryText against the file through XmlQueryHelper,
 * and BuildDataPreview and BuildSchema both reuse it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Keeps the file settings plus two cached results: the field list from BuildSchema and the
    /// DataSet that SetQueryBuilder loads for field lookup.
    /// </summary>
    [DataContract]
    [DataSource("XML Query", true, false, false, "xmlquery_source.png")]
    public class XmlQueryDataSource : BulkDataSourceBase
    {
        private string _path;
        [DataMember]
        public virtual string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        private string _xslPath;
        [DataMember]
        public virtual string XslPath
        {
            get { return _xslPath; }
            set { _xslPath = value; }
        }

        /// <summary>
        /// Read only by ProcessChildElements, where it names the parent element whose direct
        /// children become columns.
        /// </summary>
        private string _selectLevel;
        [DataMember]
        public virtual string SelectLevel
        {
            get { return _selectLevel; }
            set { _selectLevel = value; }
        }

        private bool _includeAttributes;
        [DataMember]
        public virtual bool IncludeAttributes
        {
            get { return _includeAttributes; }
            set { _includeAttributes = value; }
        }

        public XmlQueryDataSource() {}

        public XmlQueryDataSource(Map map)
        {
            Map = map;
        }

        /// <summary>
        /// Only the XML path is mandatory; an empty XslPath is accepted here.
        /// </summary>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_path);
        }

        /// <summary>
        /// Clears the persisted settings before the base setup runs, then sets PreviewCount
        /// afterwards, so 10 is the value that remains whatever the base setup assigns.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _path = string.Empty;
            _selectLevel = string.Empty;
            _includeAttributes = false;
            _xslPath = string.Empty;
            base.HandleDerivedSetup();
            PreviewCount = 10;
        }

        public override bool AllowModify
        {
            get { return false; }
        }

        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        /// <summary>
        /// Passes the query text, file, stylesheet and attribute flag to the helper and returns
        /// true whenever the helper returns; anything the helper throws reaches the caller.
        /// </summary>
        public override bool BuildData(out System.Data.DataTable table)
        {
            table = XmlQueryHelper.GetXmlDataTableFromFile(QueryText, _path, _xslPath, _includeAttributes, false);

            return true;
        }

        /// <summary>
        /// Trims the full result from the end. With 25 rows and PreviewCount 10 the excess of 15 is
        /// computed once and the last row is deleted 15 times. A PreviewCount of 0 keeps every row,
        /// and a failed delete is swallowed so the remaining deletes still run.
        /// </summary>
        public override bool BuildDataPreview(out System.Data.DataTable table)
        {
            BuildData(out table);
            if (PreviewCount != 0)
            {
                if (table.Rows.Count > PreviewCount)
                {
                    for (var c = table.Rows.Count - PreviewCount; c > 0; c--)
                    {
                        try
                        {
                            table.Rows[(table.Rows.Count - 1)].Delete();
                        } catch {}
                    }
                }
            }
            return true;
        }

        public override void HandleRunComplete(System.Data.DataTable data, System.Data.DataTable errorTable)
        {
        }

        /// <summary>
        /// Refreshes the cached field list from the current query before producing the table.
        /// </summary>
        public override bool BuildSchema(out System.Data.DataTable table, string queryString)
        {
            _fields = XmlQueryHelper.GetQueryFields(QueryText, _path, _xslPath, _includeAttributes);
            XmlQueryHelper.InsertTableColumns(out table, _fields, false);
            BuildData(out table);
            return true;
        }

        /// <summary>
        /// Tables are added while OfflineMode is on and no metadata provider is set, so the builder
        /// takes its table list only from the loaded DataSet. The event provider is attached
        /// afterwards, and _xmlDataSet is assigned first so its GetFields callback has data to
        /// read.
        /// </summary>
        public override void SetQueryBuilder(Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;
            // EndUpdate sits in finally so the metadata container is released even when loading
            // the file throws.
            queryBuilder.MetadataContainer.BeginUpdate();
            try
            {
                _xmlDataSet = XmlQueryHelper.GetXmlDataSet(_path, _xslPath, _includeAttributes);
                foreach (System.Data.DataTable t in _xmlDataSet.Tables)
                {
                    const bool isTable = false;
                    const string other = null;
                    queryBuilder.MetadataContainer.AddTable("", t.TableName, isTable, other).AltName = t.TableName;
                }
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }
            queryBuilder.OfflineMode = false;
            queryBuilder.UnionNavBarVisible = false;
            queryBuilder.UnionNavBarVisible = false;
            // Setting these widths to zero collapses the aggregate, grouping and sort columns of
            // the criteria list.
            queryBuilder.CriteriaListOptions.AggregateColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingTypeColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortOrderColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortTypeColumnWidth = 0;
            var eventMetadataProvider = new EventMetadataProvider();
            eventMetadataProvider.GetFields += QueryBuilderGetFields;
            queryBuilder.MetadataProvider = eventMetadataProvider;
            queryBuilder.LinkOptions.LinkManipulations = LinkManipulations.AllowAll;
        }

        /// <summary>
        /// Called by the event metadata provider when the builder needs a table's fields; the
        /// qualified name is looked up directly in the DataSet, which works because each table was
        /// registered with an empty schema under its own name. Before SetQueryBuilder has loaded
        /// data it adds nothing.
        /// </summary>
        private void QueryBuilderGetFields(BaseMetadataProvider metadataprovider, MetadataObject metadataobject)
        {
            if (_xmlDataSet != null)
            {
                foreach (System.Data.DataColumn column in _xmlDataSet.Tables[metadataobject.FullName.QualifiedName].Columns)
                {
                    metadataobject.Fields.AddField(column.ColumnName);
                }
            }
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        /// <summary>
        /// Selects all columns from every table in the stylesheet-transformed DataSet. Tables
        /// "order" and "line" give "select [order].*,[line].* from [order],[line]"; the first entry
        /// of each list has no leading comma.
        /// </summary>
        public override string HandleDefaultQueryString()
        {
            var ds = XmlQueryHelper.GetXmlDataSet(_path, _xslPath, _includeAttributes);
            var tableSetSb = new StringBuilder();
            var tableListSb = new StringBuilder();
            foreach (System.Data.DataTable dt in ds.Tables)
            {
                if (tableSetSb.Length == 0)
                {
                    tableSetSb.AppendFormat("[{0}].*", dt.TableName);
                }
                else
                {
                    tableSetSb.AppendFormat(",[{0}].*", dt.TableName);
                }
                if (tableListSb.Length == 0)
                {
                    tableListSb.AppendFormat("[{0}]", dt.TableName);
                }
                else
                {
                    tableListSb.AppendFormat(",[{0}]", dt.TableName);
                }
            }
            return string.Format("select {0} from {1}", tableSetSb, tableListSb);
        }

        public override bool RequiredForModify()
        {
            return !string.IsNullOrEmpty(_path);
        }

        public override void ValidateImportDataSource(bool isImport)
        {
        }

        public override void ValidateExportDataSource()
        {
        }

        public override List<Engine.Import.InvalidTenant> ValidateDataSource()
        {
            return new List<Engine.Import.InvalidTenant>();
        }

        /// <summary>
        /// Tenants do not apply to this source, so the tenant methods throw NotSupportedException
        /// instead of returning an empty list.
        /// </summary>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            throw new NotSupportedException();
        }

        public override string GetDataSourceDetails()
        {
            return "Xml file path: " + Path;
        }

        public override void UpdateDataSourceTenants(IList<Engine.Import.InvalidTenant> tenants)
        {
            throw new NotSupportedException();
        }

        public override void UpdateDataSource(List<Engine.Import.ImportMapping> mapping)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        /// <summary>
        /// Serializes an XmlQueryDataSourceModel built from this instance, not the instance itself.
        /// </summary>
        public override string GetDataSourceJson()
        {
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return serializer.Serialize(new XmlQueryDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return @"../../Generic/XmlQueryDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        /// <summary>
        /// Adds a string column for an element only if its parent is named SelectLevel; the string
        /// converts to an XName with no namespace, so a namespaced parent never matches. A root
        /// element has no parent and is skipped.
        /// </summary>
        private void ProcessChildElements(XElement element, System.Data.DataTable table)
        {
            if (element.Parent == null)
            {
                return;
            }
            if (element.Parent.Name != _selectLevel)
            {
                return;
            }
            // A second sibling with the same name makes Columns.Add throw a
            // DuplicateNameException.
            table.Columns.Add(new System.Data.DataColumn(element.Name.ToString(), typeof(string)));
            if (element.HasAttributes)
            {
                if (_includeAttributes)
                {
                    foreach (XAttribute attribute in element.Attributes())
                    {
                        if (attribute.IsNamespaceDeclaration)
                        {
                            continue;
                        }
                        // An attribute type on an element id gives the column "id_type"; namespace
                        // declarations are skipped.
                        table.Columns.Add(new System.Data.DataColumn(string.Format("{0}_{1}", element.Name, attribute.Name), typeof(string)));
                    }
                }
            }
            if (element.HasElements)
            {
                // Children are visited too, but each is kept only if this element is itself named
                // SelectLevel.
                foreach (XElement childElement in element.Elements())
                {
                    ProcessChildElements(childElement, table);
                }
            }
        }

        /// <summary>
        /// Filled by BuildSchema from the current query; no other code here reads it.
        /// </summary>
        private IList<KeyValuePair<string, List<string>>> _fields;

        /// <summary>
        /// Set by SetQueryBuilder and read by QueryBuilderGetFields.
        /// </summary>
        private System.Data.DataSet _xmlDataSet;
    }
}
