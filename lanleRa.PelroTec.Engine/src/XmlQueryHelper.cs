/*
 * Builds in-memory tables from XML, from a file path or a string, optionally run through an XSLT
 * stylesheet first. It works in two passes over the same input. First, ParseXmlElements finds the
 * structure: one DataTable per element name, with a column for each leaf child and, optionally,
 * for each attribute. Second, InsertTableColumns turns that structure into one flat output table,
 * and ParseXmlDataElements walks the document again to fill it. During that walk, repeated sibling
 * elements become extra rows. A QueryBuilder instance is given the SQL and the discovered tables
 * as metadata, and is disposed once the field list has been read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Instances exist to feed a QueryBuilder with metadata. All XML-to-table work is done by the
    /// static methods.
    /// </summary>
    public class XmlQueryHelper
    {
        /// <summary>
        /// Created in the constructor and released only by ClearQueryBuilder, so each instance must
        /// be cleared by its creator.
        /// </summary>
        readonly QueryBuilder.QueryBuilder _queryBuilder;
        private DataSet _dataSet;
        private string _sql;
        /// <summary>
        /// Stays null until Columns is first read or CreateQueryBuilder is called.
        /// </summary>
        private IList<KeyValuePair<string, List<string>>> _columns;

        public IList<KeyValuePair<string, List<string>>> Columns
        {
            get
            {
                // Lazy: the first read builds the grouping. Later reads return the same list until
                // CreateQueryBuilder runs again and replaces it.
                if (_columns == null)
                    CreateQueryBuilder();
                return _columns;
            }
        }
        public XmlQueryHelper(string sql, DataSet ds)
        {
            _dataSet = ds;
            _sql = sql;
            // The metadata fill below reads QueryStatistics.UsedDatabaseObjects, so the SQL has to
            // be assigned before FillMetadataContainer runs.
            _queryBuilder = new QueryBuilder.QueryBuilder(true) { SyntaxProvider = new MSSQLSyntaxProvider() };
            try
            {
                _queryBuilder.SQL = sql;
                FillMetadataContainer();
                // The SQL is cleared and assigned again after the metadata container holds the
                // dataset's tables and fields.
                _queryBuilder.SQL = string.Empty;
                _queryBuilder.SQL = sql;
            }
            catch
            {
                _queryBuilder.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Groups the query's output columns by their trimmed ObjectName, collecting each field's
        /// QualifiedNameForServer. The columns are walked from last to first, so groups and fields
        /// come out in reverse. For example, outputs A.x, B.y, A.z give A:[z, x] then B:[y].
        /// </summary>
        public void CreateQueryBuilder()
        {
            var sqlQueryStatistics = _queryBuilder.QueryStatistics;
            _columns = new List<KeyValuePair<string, List<string>>>();
            var columnIndex = sqlQueryStatistics.OutputColumns.Count - 1;
            while (columnIndex != -1)
            {
                // An ObjectName that repeats after trimming adds to the existing group rather than
                // making a second entry.
                if (_columns.Any(c => c.Key == sqlQueryStatistics.OutputColumns[columnIndex].ObjectName.Trim()))
                {
                    _columns.Where(c => c.Key == sqlQueryStatistics.OutputColumns[columnIndex].ObjectName.Trim()).First().Value.Add(sqlQueryStatistics.OutputColumns[columnIndex].MetadataField.Name.QualifiedNameForServer);
                }
                else
                {
                    var fields = new List<string>();
                    fields.Add(sqlQueryStatistics.OutputColumns[columnIndex].MetadataField.Name.QualifiedNameForServer);
                    _columns.Add(new KeyValuePair<string, List<string>>(sqlQueryStatistics.OutputColumns[columnIndex].ObjectName.Trim(), fields));
                }
                columnIndex--;
            }
        }

        /// <summary>
        /// Registers only those used objects whose name matches a dataset table that has at least
        /// one column. Each such table's columns become fields. DataSet.Tables[name] returns null
        /// for an unknown name, so unmatched query tables are skipped.
        /// </summary>
        private void FillMetadataContainer()
        {
            for (var i = _queryBuilder.QueryStatistics.UsedDatabaseObjects.Count - 1; i != -1; i--)
            {
                var entityName = _queryBuilder.QueryStatistics.UsedDatabaseObjects[i].FullName.NonQualifiedNameNames;
                var dataTable = _dataSet.Tables[entityName];
                if (dataTable != null && dataTable.Columns.Count > 0)
                {
                    var mdTable = AddCrmEntityToMetaData(_queryBuilder.MetadataContainer, entityName);
                    foreach (DataColumn dataColumn in dataTable.Columns)
                    {
                        AddCrmAttributeToTable(mdTable, dataColumn.ColumnName);
                    }
                }
            }
        }

        /// <summary>
        /// GetQueryFields and GetQueryFieldsFromXml call this after reading the dataset, so the
        /// builder is not used again afterwards.
        /// </summary>
        public void ClearQueryBuilder()
        {
            _queryBuilder.Dispose();
        }
        public static MetadataTable AddCrmEntityToMetaData(MetadataContainer container, string entityName)
        {
            return
                container.AddTable(
                    "",
                    entityName,
                    false, null);
        }
        public static MetadataField AddCrmAttributeToTable(MetadataObject table, string attribute)
        {
            return table.Fields.AddField(attribute);
        }

        /// <summary>
        /// Same as the three-argument overload with no stylesheet.
        /// </summary>
        public static DataSet GetXmlDataSet(string _path, bool includeAttributes)
        {
            return GetXmlDataSet(_path, string.Empty, includeAttributes);
        }


        /// <summary>
        /// Schema pass over a file. With a stylesheet, the file is transformed into a string and
        /// parsed. Without one, the file is loaded directly. Either way, only structure is
        /// recorded, never values.
        /// </summary>
        public static DataSet GetXmlDataSet(string _path, string _xslPath, bool includeAttributes)
        {
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(_xslPath))
            {
                var replacedXML = new StringWriter();
                using (var writer = XmlWriter.Create(replacedXML))
                {
                    XslCompiledTransform xslt = new XslCompiledTransform();
                    xslt.Load(_xslPath);
                    xslt.Transform(_path, writer);
                }
                XDocument xml = XDocument.Parse(replacedXML.ToString());

                foreach (XElement xelement in xml.Elements())
                {
                    ParseXmlElements(xelement, ds, includeAttributes);
                }
            }
            else
            {
                XDocument xml = XDocument.Load(_path);
                foreach (XElement xelement in xml.Elements())
                {
                    ParseXmlElements(xelement, ds, includeAttributes);
                }
            }
            // Tables are collected first and removed afterwards, because removing from ds.Tables
            // while enumerating it throws. Containers whose children all have children end up with
            // no columns. For example, in <orders><order><id>1</id></order></orders>, the table
            // orders has no columns and is removed, and the table order keeps id.
            var tablesToRemove = new List<string>();
            foreach (DataTable table in ds.Tables)
            {
                if (table.Columns.Count == 0)
                    tablesToRemove.Add(table.TableName);
            }
            foreach (var tableToRemove in tablesToRemove)
            {
                ds.Tables.Remove(tableToRemove);
            }
            return ds;
        }
        /// <summary>
        /// String counterpart of GetXmlDataSet. The XML is parsed into an XmlDocument only when a
        /// stylesheet has to be applied to it.
        /// </summary>
        public static DataSet GetXmlDataSetFromXml(string xml, string xsl, bool includeAttributes)
        {
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(xsl))
            {
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(xml);
                var replacedXML = new StringWriter();
                using (var writer = XmlWriter.Create(replacedXML))
                {
                    XslCompiledTransform xslt = new XslCompiledTransform();
                    xslt.Load(xsl);
                    xslt.Transform(xd, writer);
                }
                XDocument xe = XDocument.Parse(replacedXML.ToString());

                foreach (XElement xelement in xe.Elements())
                {
                    ParseXmlElements(xelement, ds, includeAttributes);
                }
            }
            else
            {
                XDocument xe = XDocument.Parse(xml, LoadOptions.None);
                foreach (XElement xelement in xe.Elements())
                {
                    ParseXmlElements(xelement, ds, includeAttributes);
                }
            }
            var tablesToRemove = new List<string>();
            foreach (DataTable table in ds.Tables)
            {
                if (table.Columns.Count == 0)
                    tablesToRemove.Add(table.TableName);
            }
            foreach (var tableToRemove in tablesToRemove)
            {
                ds.Tables.Remove(tableToRemove);
            }
            return ds;
        }

        /// <summary>
        /// Adds a table named after the element's local name, if missing, then adds columns. Each
        /// attribute becomes "{element}_att_{attribute}" when includeAttributes is set. Each child
        /// without child elements becomes a column. Elements with the same local name at different
        /// depths share one table, and their columns merge.
        /// </summary>
        public static void ParseXmlElements(XElement element, DataSet ds, bool includeAttributes)
        {
            if (ds.Tables[element.Name.LocalName.ToString()] == null)
                ds.Tables.Add(new DataTable(element.Name.LocalName.ToString()));
            if (element.HasAttributes && includeAttributes)
            {
                foreach (XAttribute attr in element.Attributes())
                {
                    // Namespace declarations are skipped. attr.Name is an XName, so a namespaced
                    // attribute contributes "{namespace}local" to the column name. A name already
                    // present is not added twice.
                    if (!attr.IsNamespaceDeclaration && ds.Tables[element.Name.LocalName.ToString()].Columns[element.Name.LocalName + "_att_" + attr.Name] == null)
                        ds.Tables[element.Name.LocalName.ToString()].Columns.Add(new DataColumn(element.Name.LocalName + "_att_" + attr.Name));
                }
            }
            foreach (XElement child in element.Elements())
            {
                // A child that has child elements gets its own table and is not a column here. A
                // child with attributes but no child elements is only a column, so its attributes
                // are not recorded.
                if (child.HasElements)
                    ParseXmlElements(child, ds, includeAttributes);
                else
                {
                    if (ds.Tables[element.Name.LocalName.ToString()].Columns[child.Name.LocalName.ToString()] == null)
                        ds.Tables[element.Name.LocalName.ToString()].Columns.Add(new DataColumn(child.Name.LocalName.ToString()));
                }

            }
        }

        /// <summary>
        /// Fill pass for a file. The file is read, and transformed again if a stylesheet is given,
        /// independently of the schema pass, so the file is processed twice overall.
        /// </summary>
        public static void FillXmlDataTable(DataTable table, string _path, string xsl)
        {
            var document = new XmlDocument();
            if (!string.IsNullOrEmpty(xsl))
            {
                var replacedXML = new StringWriter();
                using (var writer = XmlWriter.Create(replacedXML))
                {
                    XslCompiledTransform xslt = new XslCompiledTransform();
                    xslt.Load(xsl);
                    xslt.Transform(_path, writer);
                }
                document.LoadXml(replacedXML.ToString());
            }
            else
            {
                document.Load(_path);
            }
            // ChildNodes of the document also include the declaration, comments and processing
            // instructions. ParseXmlDataElements returns the passed-in null for those, hence the
            // null check. Rows are attached to the table only here; until then they are detached
            // NewRow objects.
            foreach (XmlNode node in document.ChildNodes)
            {
                var rows = ParseXmlDataElements(table, node, null);
                if (rows != null)
                {
                    foreach (var row in rows)
                    {
                        table.Rows.Add(row);
                    }
                }
            }
        }

        public static void FillXmlDataTableFromXml(DataTable table, string xml, string xsl)
        {
            var document = new XmlDocument();
            if (!string.IsNullOrEmpty(xsl))
            {
                var replacedXML = new StringWriter();
                using (var writer = XmlWriter.Create(replacedXML))
                {
                    document.LoadXml(xml);
                    XslCompiledTransform xslt = new XslCompiledTransform();
                    xslt.Load(xsl);
                    xslt.Transform(document, writer);
                }
                document.LoadXml(replacedXML.ToString());
            }
            else
            {
                document.LoadXml(xml);
            }
            foreach (XmlNode node in document.ChildNodes)
            {
                var rows = ParseXmlDataElements(table, node, null);
                if (rows != null)
                {
                    foreach (var row in rows)
                    {
                        table.Rows.Add(row);
                    }
                }
            }
        }



        /// <summary>
        /// Writes one element's values into every row in rows, recurses into its children, and
        /// returns the row list, which may have grown. A null rows starts one empty row. Recursive
        /// calls share and extend the caller's list rather than copying it.
        /// </summary>
        public static IList<DataRow> ParseXmlDataElements(DataTable table, XmlNode node, IList<DataRow> rows)
        {
            if (node.NodeType != XmlNodeType.Element) return rows;
            if (rows == null)
            {
                rows = new List<DataRow>();
                var row = table.NewRow();
                rows.Add(row);

            }
            // Attribute columns are looked up by the element's local name and the attribute's
            // expanded name, with or without the table prefix, and only columns that exist in the
            // table are written.
            if (node.Attributes.Count > 0)
                foreach (XmlAttribute attr in node.Attributes)
                {
                    var attColumn = string.Format("{0}_att_{1}", node.LocalName, XName.Get(attr.LocalName, attr.NamespaceURI));
                    if (table.Columns[attColumn] == null)
                        attColumn = string.Format("{0}_{1}", node.LocalName, attColumn);
                    if (table.Columns[attColumn] != null)
                    {
                        foreach (DataRow row in rows)
                        {
                            row[attColumn] = attr.Value;
                        }
                    }
                }
            if (node.ParentNode != null)
            {
                // The "{parent}_{element}" column that InsertTableColumns creates for prefixed or
                // clashing names is preferred over the plain name. InnerText joins all descendant
                // text, so it is also written for non-leaf elements that have a matching column.
                if (table.Columns[string.Format("{0}_{1}", node.ParentNode.LocalName, node.LocalName)] != null)
                {
                    foreach (DataRow row in rows)
                    {
                        row[string.Format("{0}_{1}", node.ParentNode.LocalName, node.LocalName)] = node.InnerText;
                    }
                }
                else if (table.Columns[node.LocalName] != null)
                {
                    foreach (DataRow row in rows)
                    {
                        row[node.LocalName] = node.InnerText;
                    }
                }

            }
            else
            {
                if (table.Columns[node.Name] != null)
                {
                    foreach (DataRow row in rows)
                    {
                        row[node.Name] = node.Value;
                    }
                }
            }
            // Repeated consecutive siblings branch the row set. The first sibling of a name writes
            // into the current rows. Each following sibling with the same name writes into fresh
            // copies of clonedRows, which are then appended.
            if (node.HasChildNodes)
            {
                var previousChildName = string.Empty;
                // Snapshot taken after this element's own values are set but before any child is
                // read. Copies made from it therefore lack values set by earlier siblings. For
                // example, <o><id>1</id><i>A</i><i>B</i></o> gives rows {id 1, i A} and {i B}.
                var clonedRows = CloneRows(table, rows);
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.NodeType == XmlNodeType.Element)
                    {
                        // previousChildName changes only in the else branch, so only an unbroken
                        // run counts as repeats. In the sequence a, a, b, a, the last a writes
                        // into the current rows.
                        if (previousChildName != string.Empty && previousChildName == childNode.Name)
                        {
                            // Each repeat gets its own copy of the snapshot, so repeats never
                            // overwrite each other.
                            var duplicateRows = CloneRows(table, clonedRows);
                            var parsedRows = ParseXmlDataElements(table, childNode, duplicateRows);
                            foreach (var newRow in parsedRows)
                            {
                                rows.Add(newRow);
                            }
                            parsedRows = null;
                        }
                        else
                        {
                            previousChildName = childNode.Name;
                            rows = ParseXmlDataElements(table, childNode, rows);

                        }
                    }
                }
                clonedRows = null;
            }
            return rows;
        }

        /// <summary>
        /// Copies every column value by name into new detached rows of table. The source rows must
        /// have the same columns.
        /// </summary>
        public static IList<DataRow> CloneRows(DataTable table, IList<DataRow> rows)
        {
            IList<DataRow> dupRows = new List<DataRow>();

            foreach (DataRow row in rows)
            {
                DataRow newRow = table.NewRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    newRow[column.ColumnName] = row[column.ColumnName];
                }
                dupRows.Add(newRow);
            }
            return dupRows;
        }
        /// <summary>
        /// The returned list holds every discovered table with all of its columns, in dataset
        /// order. It is not narrowed to the query's output columns; the helper is built so the
        /// query is given the metadata and is then disposed.
        /// </summary>
        public static IList<KeyValuePair<string, List<string>>> GetQueryFields(string query, string path, string xsl, bool includeAttributes)
        {
            var QueryHelper = new XmlQueryHelper(query, GetXmlDataSet(path, xsl, includeAttributes));
            IList<KeyValuePair<string, List<string>>> tablesMeta = new List<KeyValuePair<string, List<string>>>();
            foreach (DataTable table in QueryHelper._dataSet.Tables)
            {
                var fields = new List<string>();
                foreach (DataColumn column in table.Columns)
                {
                    fields.Add(column.ColumnName);
                }
                tablesMeta.Add(new KeyValuePair<string, List<string>>(table.TableName, fields));
            }
            // Releases the QueryBuilder before returning. Only the plain name and field lists
            // survive.
            QueryHelper.ClearQueryBuilder();
            return tablesMeta;
        }
        /// <summary>
        /// Replaces whatever table the caller passed. Each column stores its source table name in
        /// ExtendedProperties["parent"], and the no-prefix mode relies on that value when checking
        /// for clashes.
        /// </summary>
        public static void InsertTableColumns(out DataTable table, IList<KeyValuePair<string, List<string>>> fields, bool includeHeaderInColumn)
        {
            table = new DataTable();
            foreach (var field in fields)
            {
                foreach (var item in field.Value)
                {
                    // With headers, every column is "{table}_{field}", which is the name
                    // ParseXmlDataElements checks first.
                    if (includeHeaderInColumn)
                    {
                        var column = new DataColumn(string.Format("{0}_{1}", field.Key, item));
                        column.ExtendedProperties.Add("parent", field.Key);
                        table.Columns.Add(column);
                    }
                    else
                    {
                        // Without headers, the first table to use a name keeps it unprefixed. A
                        // later table with the same field gets "{table}_{field}". For example,
                        // order:[id] and item:[id, sku] give id, item_id and sku. A repeat from
                        // the same parent adds nothing.
                        if (table.Columns[item] == null)
                        {
                            var column = new DataColumn(item);
                            column.ExtendedProperties.Add("parent", field.Key);
                            table.Columns.Add(column);
                        }
                        else
                        {
                            if (table.Columns[item].ExtendedProperties["parent"].ToString() != field.Key)
                            {
                                var column = new DataColumn(string.Format("{0}_{1}", field.Key, item));
                                column.ExtendedProperties.Add("parent", field.Key);
                                table.Columns.Add(column);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Discovers the structure, builds the flat columns, then fills the rows. The path and
        /// stylesheet must match across both passes, because the column names come from the first
        /// pass and the row writes from the second.
        /// </summary>
        public static DataTable GetXmlDataTableFromFile(string query, string path, string xsl, bool includeAttributes, bool includeHeaderInColumn)
        {
            var fields = GetQueryFields(query, path, xsl, includeAttributes);
            DataTable table = new DataTable();
            InsertTableColumns(out table, fields, includeHeaderInColumn);
            FillXmlDataTable(table, path, xsl);
            return table;
        }
        public static DataTable GetXmlDataTableFromXml(string query, string xml, bool includeAttributes, bool includeHeaderInColumn)
        {
            return GetXmlDataTableFromXml(query, xml, string.Empty, includeAttributes, includeHeaderInColumn);
        }
        /// <summary>
        /// String counterpart of GetXmlDataTableFromFile. The same XML and stylesheet feed both the
        /// schema pass and the fill pass.
        /// </summary>
        public static DataTable GetXmlDataTableFromXml(string query, string xml, string xsl, bool includeAttributes, bool includeHeaderInColumn)
        {
            var fields = GetQueryFieldsFromXml(query, xml, xsl, includeAttributes);
            DataTable table = new DataTable();
            InsertTableColumns(out table, fields, includeHeaderInColumn);
            FillXmlDataTableFromXml(table, xml, xsl);
            return table;
        }
        /// <summary>
        /// String counterpart of GetQueryFields, with the same untrimmed table and column list and
        /// the same disposal of the builder.
        /// </summary>
        public static IList<KeyValuePair<string, List<string>>> GetQueryFieldsFromXml(string query, string xml, string xsl, bool includeAttributes)
        {
            var QueryHelper = new XmlQueryHelper(query, GetXmlDataSetFromXml(xml, xsl, includeAttributes));
            IList<KeyValuePair<string, List<string>>> tablesMeta = new List<KeyValuePair<string, List<string>>>();
            foreach (DataTable table in QueryHelper._dataSet.Tables)
            {
                var fields = new List<string>();
                foreach (DataColumn column in table.Columns)
                {
                    fields.Add(column.ColumnName);
                }
                tablesMeta.Add(new KeyValuePair<string, List<string>>(table.TableName, fields));
            }
            QueryHelper.ClearQueryBuilder();
            return tablesMeta;
        }
    }
}
