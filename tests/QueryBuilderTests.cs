// Tests of the Engine's query builder (Engine src/QueryBuilder): non-visual use as XmlQueryHelper and
// the CRM helpers do it, each dialect's scanner and parser, parser rules and errors, and the
// control on a form with an offline metadata container.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine.QueryBuilder;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// Each test builds and disposes its own QueryBuilder, so no parse result, metadata or culture
    /// carries over between tests; the non-visual ones go through NonVisual, and only the last one
    /// hosts the control on a shown form.
    /// </summary>
    public class QueryBuilderTests
    {
        /// <summary>
        /// Two tables, one join condition and one filter: the first two tests expect exactly two
        /// used objects, two output columns, one join link and a "&gt;" comparison on o.Total from
        /// this text.
        /// </summary>
        const string JoinSql = "SELECT c.Name, o.Total FROM Customers c INNER JOIN Orders o ON c.Id = o.CustomerId WHERE o.Total > 10";

        /// <summary>
        /// The provider is set in the initializer so it is in place before the SQL assignment,
        /// which is what parses the text (a syntax error throws from that assignment, as
        /// Parser_ErrorsNameTheBadToken shows); the caller disposes the builder.
        /// </summary>
        static QueryBuilder NonVisual(BaseSyntaxProvider syntax, string sql)
        {
            var qb = new QueryBuilder(true) { SyntaxProvider = syntax };
            qb.SQL = sql;
            return qb;
        }

        /// <summary>
        /// Depth-first search: items are visited in order and a nested group is searched fully
        /// before the next item, so the left-most select is returned; null means there is no select
        /// anywhere.
        /// </summary>
        static SQLSubQuerySelectExpression FirstSelect(SQLSubQueryExpressions group)
        {
            for (int i = 0; i < group.Count; i++)
            {
                if (group[i] is SQLSubQuerySelectExpression select) return select;
                if (group[i] is SQLSubQueryExpressions inner && FirstSelect(inner) is SQLSubQuerySelectExpression found) return found;
            }
            return null;
        }

        [Fact]
        public void NonVisual_StatisticsGiveTablesAndTheirOutputColumns()
        {
            // As XmlQueryHelper: parse, describe the used tables in the metadata container, parse again.
            using (var qb = NonVisual(new MSSQLSyntaxProvider(), JoinSql))
            {
                // The names are sorted so the assertion does not depend on the order in which the
                // statistics list the objects.
                var tables = Enumerable.Range(0, qb.QueryStatistics.UsedDatabaseObjects.Count)
                    .Select(i => qb.QueryStatistics.UsedDatabaseObjects[i].FullName.NonQualifiedNameNames).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "Customers", "Orders" }, tables);

                // Describing each table with the one field the query reads lets the output columns
                // below resolve to metadata fields; before this, only the table names were known.
                qb.MetadataContainer.AddTable("", "Customers", false, null).Fields.AddField("Name");
                qb.MetadataContainer.AddTable("", "Orders", false, null).Fields.AddField("Total");
                // The empty text in between makes the next assignment a change of text, so JoinSql
                // is parsed again with both tables now in the container.
                qb.SQL = string.Empty;
                qb.SQL = JoinSql;

                // Output columns follow the select list, c.Name first and o.Total second; the
                // object name is compared after Trim.
                var outputs = qb.QueryStatistics.OutputColumns;
                Assert.Equal(2, outputs.Count);
                Assert.Equal("Customers", outputs[0].ObjectName.Trim());
                Assert.Equal("Name", outputs[0].MetadataField.Name.QualifiedNameForServer);
                Assert.Equal("Total", outputs[1].MetadataField.Name.QualifiedNameForServer);
            }
        }

        [Fact]
        public void NonVisual_ParsedQueryCanBeWalked()
        {
            // As CrmQueryBuilderHelper: the join becomes a link of the union sub-query, the filter the WHERE tree.
            using (var qb = NonVisual(new MSSQLSyntaxProvider(), JoinSql))
            {
                // The INNER JOIN gives the union sub-query two data sources in its FROM clause and
                // one link between them.
                var union = Assert.IsType<UnionSubQuery>(qb.Query[0]);
                Assert.Equal(2, union.FromClause.Count);
                Assert.Single(union.FromClause.Links);
                // The WHERE can come wrapped in logical collections of one item each; the loop
                // unwraps them down to the comparison and stops at the first collection holding
                // two or more items.
                SQLExpressionItem condition = FirstSelect(qb.ResultQueryAST).Where;
                while (condition is SQLExpressionLogicalCollection single && single.Count == 1)
                    condition = (SQLExpressionItem)single[0];
                var where = Assert.IsType<SQLExpressionOperatorBinary>(condition);
                Assert.Equal(">", where.OperatorObj.OperatorName);
                Assert.Equal("o.Total", Assert.IsType<SQLExpressionColumn>(where.LExpression).Column.QualifiedName);
            }
        }

        /// <summary>
        /// The same statement runs through thirteen providers, each found by name as
        /// "&lt;dialect&gt;SyntaxProvider" in the engine assembly.
        /// </summary>
        [Theory]
        [InlineData("MSSQL")]
        [InlineData("MSSQLCE")]
        [InlineData("VistaDB")]
        [InlineData("Universal")]
        [InlineData("PostgreSQL")]
        [InlineData("DB2")]
        [InlineData("Firebird")]
        [InlineData("MSAccess")]
        [InlineData("SQLite")]
        [InlineData("Informix")]
        [InlineData("Sybase")]
        [InlineData("SQL92")]
        [InlineData("SQL2003")]
        public void EachDialect_ParsesAndGivesTheSqlBack(string dialect)
        {
            // GetType returns null when no type has that name, so a misspelt dialect fails in
            // Activator.CreateInstance rather than at an assertion.
            var type = typeof(QueryBuilder).Assembly.GetType("lanleRa.PelroTec.Engine.QueryBuilder." + dialect + "SyntaxProvider");
            // The statement covers a join, an aggregate, LIKE and BETWEEN under OR, GROUP BY and
            // ORDER BY; its two output columns are a.x and COUNT(b.y).
            const string sql = "SELECT a.x, COUNT(b.y) FROM a INNER JOIN b ON a.id = b.id WHERE a.x LIKE 'k%' OR b.y BETWEEN 1 AND 2 GROUP BY a.x ORDER BY a.x";
            using (var qb = NonVisual((BaseSyntaxProvider)Activator.CreateInstance(type), sql))
            {
                // The generated text uses the builder's own keyword casing, hence the checks for
                // "Like" and "Between 1 And 2" rather than the input's upper case.
                string back = qb.SQL;
                Assert.Equal(2, qb.QueryStatistics.UsedDatabaseObjects.Count);
                Assert.Equal(2, qb.QueryStatistics.OutputColumns.Count);
                Assert.Contains("Like 'k%'", back);
                Assert.Contains("Between 1 And 2", back);
                // Parsing the generated text must give the same text back, so generation is stable
                // after one round trip.
                qb.SQL = back;
                Assert.Equal(back, qb.SQL);
            }
        }

        [Fact]
        public void Parser_RulesForNamesUnionsAndComments()
        {
            // The input ends in a "--" comment closed by a carriage return; the expected text has
            // its line breaks turned into spaces and is trimmed.
            using (var qb = NonVisual(new MSSQLSyntaxProvider(), "SELECT TOP 5 [Order Details].Qty /* c */ FROM dbo.[Order Details] -- tail\r"))
            {
                // A bracketed name stays quoted; comments are skipped; TOP survives.
                Assert.Equal("Select Top 5 [Order Details].Qty From dbo.[Order Details]", qb.SQL.Replace("\r\n", " ").Trim());
            }
            // Each SELECT of the UNION ALL names its own table, so t1 and t2 give two used
            // objects.
            using (var qb = NonVisual(new MSSQLSyntaxProvider(), "SELECT a FROM t1 UNION ALL SELECT b FROM t2"))
            {
                Assert.Contains("Union All", qb.SQL.Replace("\r\n", " "));
                Assert.Equal(2, qb.QueryStatistics.UsedDatabaseObjects.Count);
            }
            using (var qb = NonVisual(new MSSQLSyntaxProvider(), "SELECT DATEADD(day, 1, d) FROM t WHERE b = @p AND c = ?"))
            {
                // Parameters and the date functions come back as written.
                Assert.Equal("Select DateAdd(day, 1, d) From t Where b = @p And c = ?", qb.SQL.Replace("\r\n", " ").Trim());
            }
            using (var qb = NonVisual(new UniversalSyntaxProvider(), "SELECT a FROM t WHERE a LIKE 'x!%' ESCAPE '!' AND b IN (1, 2)"))
            {
                Assert.Contains("Escape '!'", qb.SQL);
                Assert.Contains("In (1, 2)", qb.SQL);
            }
            using (var qb = NonVisual(new InformixSyntaxProvider(), "SELECT a FROM t -- c\nWHERE a = 1"))
            {
                // A "--" comment ends at a bare line feed; the WHERE after it is kept.
                Assert.Equal("Select a From t Where a = 1", qb.SQL.Replace("\r\n", " ").Trim());
            }
            using (var qb = NonVisual(new DB2SyntaxProvider(), "SELECT CAST(a AS FLOAT(53)) FROM t"))
            {
                // FLOAT with a length comes back as Float, not as Bit.
                Assert.Equal("Select Cast(a As Float(53)) From t", qb.SQL.Replace("\r\n", " ").Trim());
            }
            using (var qb = NonVisual(new UniversalSyntaxProvider(), "SELECT SUBSTRING(a FROM 1 FOR 2) FROM t"))
            {
                // The closing bracket of SUBSTRING(... FROM ... FOR ...) is read, as for the GP and OLE DB queries.
                Assert.Equal("Select SubString(a, 1, 2) From t", qb.SQL.Replace("\r\n", " ").Trim());
            }
            // Worked through: NOT (a.x = 1 OR a.x = 2) becomes NOT a.x = 1 AND NOT a.x = 2, and
            // the brackets go because every condition is then joined by And.
            using (var qb = NonVisual(new MSSQLSyntaxProvider(), "SELECT a.x FROM a WHERE a.x = 0 AND (NOT (a.x = 1 OR a.x = 2))"))
            {
                // A bracketed NOT over an OR is moved in when the WHERE is loaded into the criteria list.
                Assert.Equal("Select a.x From a Where a.x = 0 And Not a.x = 1 And Not a.x = 2", qb.SQL.Replace("\r\n", " ").Trim());
            }
            using (var qb = NonVisual(new PostgreSQLSyntaxProvider(), "SELECT a FROM t WHERE a IS NOT NULL IS TRUE"))
            {
                // Only the first IS test has NOT; the second does not inherit it.
                Assert.Equal("Select a From t Where a Is Not Null Is True", qb.SQL.Replace("\r\n", " ").Trim());
            }
        }

        [Fact]
        public void Parser_KeywordsScanTheSameUnderTurkishCulture()
        {
            // Under tr-TR, "IN".ToLower() gives a dotless i; the MSSQL scanner must still see IN, LIKE and DATEDIFF.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is changed on the current thread only and restored in finally, so later
            // tests on this thread do not run under tr-TR even when the assertion fails.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                using (var qb = NonVisual(new MSSQLSyntaxProvider(), "SELECT DATEDIFF(day, a, b) FROM t WHERE a IN (1) AND b LIKE 'x'"))
                    Assert.Equal("Select DateDiff(day, a, b) From t Where a In (1) And b Like 'x'", qb.SQL.Replace("\r\n", " ").Trim());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Criteria_ConditionWithOperatorOnlyKeepsTheOperator()
        {
            // A criteria cell holds the condition without its left side; PostgreSQL must keep NOT LIKE.
            using (var qb = NonVisual(new PostgreSQLSyntaxProvider(), "SELECT a.x FROM a"))
            {
                ((UnionSubQuery)qb.Query[0]).CriteriaList[0].ConditionStrings[0] = "NOT LIKE 'k%'";
                // The criteria row's expression a.x is put in front of the stored condition, so
                // "NOT LIKE 'k%'" becomes a WHERE on a.x with Not Like kept.
                Assert.Equal("Select a.x From a Where a.x Not Like 'k%'", qb.SQL.Replace("\r\n", " ").Trim());
            }
        }

        [Fact]
        public void Parser_ErrorsNameTheBadToken()
        {
            using (var qb = new QueryBuilder(true) { SyntaxProvider = new MSSQLSyntaxProvider() })
            {
                // The text ends where an expression is expected, so the reported position is the
                // text's length, 21.
                var error = Assert.Throws<SQLError>(() => qb.SQL = "SELECT a FROM t WHERE");
                Assert.Equal("SELECT a FROM t WHERE".Length, error.ErrorPos.pos);
                // "a b" reads as column a with alias b, so the third word, c, is the first token
                // that does not fit.
                error = Assert.Throws<SQLError>(() => qb.SQL = "SELECT a b c FROM t");
                Assert.Equal("c", error.ErrorTokenValue);
            }
            // A context with no builder still checks identifiers: a name with a space is not a
            // valid plain identifier, and two words do not parse as one.
            var context = new BaseSQLContext(null) { SyntaxProvider = new MSSQLSyntaxProvider() };
            Assert.True(context.IsValidIdent("Name"));
            Assert.False(context.IsValidIdent("Order Details"));
            Assert.Null(context.ParseIdentifier("a b"));
        }

        [Fact]
        public void Statistics_StarCountsTheRealFieldsOfItsSource()
        {
            using (var qb = new QueryBuilder(true) { SyntaxProvider = new MSSQLSyntaxProvider() })
            {
                MetadataTable customers = qb.MetadataContainer.AddTable("", "Customers", false, null);
                customers.Fields.AddField("Id");
                customers.Fields.AddField("Name");
                MetadataTable t = qb.MetadataContainer.AddTable("", "T", false, null);
                t.Fields.AddField("A");
                // V1 and V2 carry an expression, which makes them calculated fields; A is the only
                // stored field of T.
                t.Fields.AddField("V1").Expression = "A + 1";
                t.Fields.AddField("V2").Expression = "A + 2";

                // A star's real fields are used columns; the virtual calculated ones are not among its output.
                qb.SQL = "SELECT c.* FROM Customers c";
                // c.* expands to every stored field of Customers, Id and Name; they are sorted
                // because the list order is not asserted.
                var used = qb.QueryStatistics.UsedDatabaseObjectColumns;
                Assert.Equal(new[] { "Id", "Name" }, Enumerable.Range(0, used.Count).Select(i => used[i].Name.QualifiedName).OrderBy(n => n).ToArray());
                qb.SQL = "SELECT * FROM T";
                used = qb.QueryStatistics.UsedDatabaseObjectColumns;
                Assert.Equal(new[] { "A" }, Enumerable.Range(0, used.Count).Select(i => used[i].Name.QualifiedName).ToArray());
            }
        }

        [Fact]
        public void FieldsFetcher_KeepsTheServerTypeName()
        {
            using (var qb = new QueryBuilder(true) { SyntaxProvider = new MSSQLSyntaxProvider() })
            {
                // The rows are laid out like a schema listing, with one column for the field name
                // and one for the server type with its length.
                var rows = new System.Data.DataTable();
                rows.Columns.Add("COLUMN_NAME");
                rows.Columns.Add("TYPE_NAME");
                rows.Rows.Add("Name", "varchar(50)");
                MetadataTable table = qb.MetadataContainer.AddTable("", "Customers", false, null);
                new MetadataFieldsFetcherFromDatatable(qb.SQLContext) { Datatable = rows, NameFieldName = "COLUMN_NAME", ServerTypeFieldName = "TYPE_NAME" }
                    .LoadFields(table.Fields);
                // The length part is dropped: "varchar(50)" is stored as the type name "varchar".
                Assert.Equal("varchar", table.Fields[0].FieldTypeName);
            }
        }

        [Fact]
        public void Control_ShowsOfflineTablesAndBuildsSelectFromCheckedFields()
        {
            using (var form = new Form { Width = 900, Height = 700 })
            {
                // The parameterless constructor is used here, unlike in NonVisual; with
                // OfflineMode the tree is expected to list what is added to the container below.
                var qb = new QueryBuilder { Dock = DockStyle.Fill, SyntaxProvider = new MSSQLSyntaxProvider(), OfflineMode = true };
                form.Controls.Add(qb);
                qb.MetadataContainer.BeginUpdate();
                MetadataTable table = qb.MetadataContainer.AddTable("", "Customers", false, null);
                table.Fields.AddField("Id");
                table.Fields.AddField("Name");
                qb.MetadataContainer.EndUpdate();
                // Showing the form and pumping messages lets the controls be created and laid out
                // before the tree is read.
                form.Show();
                Application.DoEvents();

                // Every level of the tree is searched, since the table node need not be a root
                // node.
                var tree = (TreeView)qb.MetadataTree.GetControl();
                Assert.Contains(Flatten(tree.Nodes), n => n.Text == "Customers");

                // Adding the table to the design creates its data source control, whose field list
                // is then searched for the item whose text contains "Name".
                DataSource ds = qb.MetadataTree.AddMetadataObject(table);
                Application.DoEvents();
                var fieldList = ((DataSourceControl)ds.DSControl.GetControl()).FieldList;
                int nameRow = Enumerable.Range(0, fieldList.Items.Count).First(i => fieldList.Items[i].ToString().Contains("Name"));
                var box = fieldList.GetItemRectangle(nameRow);
                // OnMouseUp is protected on Control, so it is invoked by reflection with a
                // left-button event two pixels inside the Name item's box; the assertion below
                // expects this to put Customers.Name in the select list.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                    .Invoke(fieldList, new object[] { new MouseEventArgs(MouseButtons.Left, 1, box.X + 2, box.Y + 2, 0) });
                Application.DoEvents();

                Assert.Equal("Select Customers.Name From Customers", qb.SQL.Replace("\r\n", " ").Trim());
                qb.Dispose();
            }
        }

        /// <summary>
        /// Lists all nodes in pre-order, each node followed by its descendants.
        /// </summary>
        static TreeNode[] Flatten(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes))).ToArray();
    }
}
