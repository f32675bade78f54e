/*
 * Checks that the Select extension on lanleRaDataTable applies a DataSourceRequest's sorts,
 * filters and paging to a small table and returns the requested page as a list of name/value
 * dictionaries. Each test builds its request, calls Select on a fresh table from Table and
 * inspects the Name values of the rows that come back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Kendo.Mvc;
using Kendo.Mvc.UI;
using lanleRa.PelroTec.Web.Engine.Extensions;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class WebAppTests
    {
        /// <summary>
        /// Builds a new four-row table on every call, so a second Select in one test starts from
        /// the same data. The first name carries a trailing space, and the assertions show that
        /// Select trims it both when comparing and when returning.
        /// </summary>
        private static lanleRaDataTable Table()
        {
            var table = new lanleRaDataTable();
            table.Columns.Add("Name");
            table.Columns.Add("City");
            table.Rows.Add("Anna ", "Oslo");
            table.Rows.Add("Bert", "Rome");
            table.Rows.Add("Carl", "Oslo");
            table.Rows.Add("Dora", "Lima");
            return table;
        }

        [Fact]
        public void Select_SortsDescendingAndCutsThePage()
        {
            var request = new DataSourceRequest { Page = 2, PageSize = 3 };
            // Sorting descending by Name reverses the table to rows 4, 3, 2, 1. With 3 rows per
            // page, page 2 skips 3 rows and keeps only row 1, and page 3 skips 6 of the 4 rows.
            request.Sorts.Add(new SortDescriptor { Member = "Name", SortDirection = ListSortDirection.Descending });

            List<Dictionary<string, object>> page = Table().Select(request);

            // page 2 of 3 holds only the fourth row, values trimmed; page 3 is past the data
            Assert.Equal("Anna", Assert.Single(page)["Name"]);
            request.Page = 3;
            Assert.Empty(Table().Select(request));
        }

        [Fact]
        public void Select_FiltersByEqualityAndContains()
        {
            var request = new DataSourceRequest { Page = 1, PageSize = 2 };
            // Oslo matches rows 1 and 3. A page size of 2 holds both, and with no sort they come
            // back in table order.
            request.Filters.Add(new FilterDescriptor { Member = "City", Operator = FilterOperator.IsEqualTo, Value = "Oslo" });
            var rows = Table().Select(request);
            Assert.Equal("Anna", rows[0]["Name"]);
            Assert.Equal("Carl", rows[1]["Name"]);

            // Assigning index 0 replaces the only filter. The text "or" occurs in the fourth name
            // only.
            request.Filters[0] = new FilterDescriptor { Member = "Name", Operator = FilterOperator.Contains, Value = "or" };
            rows = Table().Select(request);
            Assert.Equal("Dora", Assert.Single(rows)["Name"]);
        }

        [Fact]
        public void Select_JoinsACompositeFilterWithItsOperator()
        {
            // Or joins the two children, so a row passes if its City equals either value, which
            // gives rows 2 and 4.
            var either = new CompositeFilterDescriptor { LogicalOperator = FilterCompositionLogicalOperator.Or };
            either.FilterDescriptors.Add(new FilterDescriptor { Member = "City", Operator = FilterOperator.IsEqualTo, Value = "Rome" });
            either.FilterDescriptors.Add(new FilterDescriptor { Member = "City", Operator = FilterOperator.IsEqualTo, Value = "Lima" });
            var request = new DataSourceRequest { Page = 1, PageSize = 3 };
            request.Filters.Add(either);

            var rows = Table().Select(request);

            Assert.Equal(2, rows.Count);
            Assert.Equal("Bert", rows[0]["Name"]);
            Assert.Equal("Dora", rows[1]["Name"]);
        }

        [Fact]
        public void Select_JoinsThreeFiltersAndNestedGroups()
        {
            var request = new DataSourceRequest { Page = 1, PageSize = 4 };
            // Only the first parsed descriptor is added, so the whole chain of three ors has to
            // come back as that one descriptor. The count of 3 includes the first row, whose
            // stored name has a trailing space.
            request.Filters.Add(DataSourceDescriptorParser.ParseFilters("Name~eq~'Anna'~or~Name~eq~'Bert'~or~Name~eq~'Dora'")[0]);
            Assert.Equal(3, Table().Select(request).Count);

            // The city group keeps rows 1 to 3, and the name group keeps rows 2, 3 and 4, since
            // each of those names contains an 'r'. Joining the groups with and leaves rows 2 and
            // 3.
            request.Filters[0] = DataSourceDescriptorParser.ParseFilters("(City~eq~'Oslo'~or~City~eq~'Rome')~and~(Name~contains~'r'~or~Name~eq~'Dora')")[0];
            var rows = Table().Select(request);
            Assert.Equal(2, rows.Count);
            Assert.Equal("Bert", rows[0]["Name"]);
            Assert.Equal("Carl", rows[1]["Name"]);
        }
    }
}
