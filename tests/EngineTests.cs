/*
 * Pins down, by fixed inputs and expected outputs, how the engine schedules daily, weekly and
 * monthly triggers, reorders real-time map links and tasks, groups, joins and loads data tables
 * from XML, round-trips encrypted config values, finds script variables, rebuilds logged requests,
 * quotes CSV values and evaluates a map's date column. Each test builds all of its own objects and
 * shares no state with the others. The tests that change the thread culture or write temp files
 * put the culture back or delete the file in a finally block, so a failed assertion leaves neither
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.TaskScheduler;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class EngineTests
    {
        [Fact]
        public void DailyTriggerRunsAtStartTimeAfterDayInterval()
        {
            // The three arguments are used here as hour, minute and day interval, so 8, 0, 2 means
            // 08:00 every second day.
            var trigger = new DailyTrigger(8, 0, 2);
            // The reference time of 14:30 is past the day's 08:00 start. The expected result is
            // the start time two days later, not the next day and not a time later on the
            // reference day.
            var next = new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 10, 14, 30, 0));
            Assert.Equal(new DateTime(2026, 3, 12, 8, 0, 0), next);
        }

        [Fact]
        public void DailyTriggerRepeatsInsideWindowAndThenMovesToNextDay()
        {
            // From 08:00 the trigger repeats every 30 minutes inside a 120-minute window, so the
            // window ends at 10:00.
            var trigger = new DailyTrigger(8, 0, 1) { DurationMinutes = 120, IntervalMinutes = 30 };
            // The reference time 09:00 falls exactly on a repeat, and the expected result is the
            // following repeat at 09:30, not 09:00 itself.
            Assert.Equal(new DateTime(2026, 3, 10, 9, 30, 0), new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 10, 9, 0, 0)));
            // From 09:45 the expected result is 08:00 on the next day, not 10:00. The slot at the
            // window's closing edge is not returned, so 09:30 is the last run inside the window.
            Assert.Equal(new DateTime(2026, 3, 11, 8, 0, 0), new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 10, 9, 45, 0)));
        }

        [Fact]
        public void WeeklyTriggerWrapsIntoLaterWeekByInterval()
        {
            // The selected days are combined as flags, and the last argument is the week interval,
            // so 2 means every second week.
            var trigger = new WeeklyTrigger(8, 0, DaysOfTheWeek.Monday | DaysOfTheWeek.Wednesday, 2);
            // Wednesday 11 March: the next selected day is Monday, in the week after next.
            Assert.Equal(new DateTime(2026, 3, 23, 8, 0, 0), new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 11, 8, 0, 0)));
            // Monday 9 March: Wednesday of the same week.
            Assert.Equal(new DateTime(2026, 3, 11, 8, 0, 0), new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 9, 8, 0, 0)));
        }

        [Fact]
        public void RealTimeMapLinkMovedToTopOrBottomLeavesNoGap()
        {
            // Links at 0, 1, 2: the middle one goes to the top, then the new middle one to the bottom.
            var a = new CreateRealTimeDataSourceMapLink(null, null) { Sequence = 0 };
            var b = new CreateRealTimeDataSourceMapLink(null, null) { Sequence = 1 };
            var c = new CreateRealTimeDataSourceMapLink(null, null) { Sequence = 2 };
            // Both moves take the whole list, so they can shift the Sequence of the other links.
            // After each move the three values are still 0, 1 and 2 in some order.
            var links = new System.Collections.Generic.List<RealTimeDataSourceMapLinkBase> { a, b, c };
            // Moving b (at 1) to the top gives it 0 and pushes a down from 0 to 1. c sits below
            // b's old place and keeps 2.
            RealTimeDataSourceMapLinkBase.MoveToTop(links, b);
            Assert.Equal(new[] { 1, 0, 2 }, new[] { a.Sequence, b.Sequence, c.Sequence });
            // Moving a (now at 1) to the bottom gives it 2 and lifts c from 2 to 1. b stays at 0.
            RealTimeDataSourceMapLinkBase.MoveToBottom(links, a);
            Assert.Equal(new[] { 2, 0, 1 }, new[] { a.Sequence, b.Sequence, c.Sequence });
        }

        [Fact]
        public void MonthlyTriggerReportsDaysMissingInSelectedMonths()
        {
            // The expected messages are English text, so the culture is fixed to en-US here and
            // put back in finally even when an assertion fails.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // Day 31 is set for April, May and June. May has 31 days and April and June have
                // 30, so only those two months can be reported.
                var trigger = new MonthlyTrigger(8, 0, new[] { 31 }, MonthsOfTheYear.April | MonthsOfTheYear.May | MonthsOfTheYear.June);
                var invalid = new GetNextDateTime(trigger, true).ValidateMonthlyDate(trigger);
                // The invalid dates come back as "day of month" strings in month order, and May is
                // absent from them.
                Assert.Equal(new[] { "31 of April", "31 of June" }, invalid.ToArray());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GroupByIntoAppliesLineFunctionClause()
        {
            // The clauses DestinationBase.BuildClauses makes for key DOC, QTY summed and ITEM
            // taken first.
            var data = new DataTable("data");
            data.Columns.Add("DOC", typeof(string));
            data.Columns.Add("ITEM", typeof(string));
            data.Columns.Add("QTY", typeof(int));
            data.Rows.Add("D2", "B", 5);
            data.Rows.Add("D1", "A", 1);
            data.Rows.Add("D1", "C", 2);
            data.Rows.Add("D3", "X", 9);

            // The arguments are the result table name, the source table, the field list, a row
            // filter and the group-by field. In the field list, First and Sum take the first and
            // the summed value per group under an alias. The filter drops D3 before grouping. D1's
            // two rows give ITEM A, from the first-added row, and QTY 1 + 2 = 3.
            var grouped = new DataSetHelper().SelectGroupByInto("NodeSource", data, "DOC,First(ITEM) ITEM,Sum(QTY) QTY", "DOC <> 'D3'", "DOC");

            // The rows come back ordered by DOC, so D1 is before D2 even though D2 was added
            // first.
            Assert.Equal(2, grouped.Rows.Count);
            Assert.Equal(new object[] { "D1", "A", 3 }, grouped.Rows[0].ItemArray);
            Assert.Equal(new object[] { "D2", "B", 5 }, grouped.Rows[1].ItemArray);
        }

        [Fact]
        public void FlatXmlFillsTableWithoutTheJoinKey()
        {
            // One repeating element reads as one table, as the WCF RunMap XML does.
            var table = RoutineHelper.FillTableFromXML("<Rows><Row><A>1</A><B>x</B></Row><Row><A>2</A><B>y</B></Row></Rows>");
            // Flat XML gets no PelroTecKey column, so only the A and B element columns exist.
            Assert.False(table.Columns.Contains("PelroTecKey"));
            Assert.Equal(2, table.Columns.Count);
            // Values are read from the element text, so the second row's B holds the string y.
            Assert.Equal("y", table.Rows[1]["B"]);
        }

        [Fact]
        public void XmlDataTableFillsPrefixedElementsAndNamespacedAttributes()
        {
            // The elements carry a namespace prefix, but the query below names item by its local
            // name only.
            const string xml = "<a:order xmlns:a='urn:o'><a:item xml:lang='en'><a:sku>X1</a:sku></a:item></a:order>";
            // With both flags set to true, column names follow the element path. The child element
            // becomes item_sku, and the xml:lang attribute is named with its expanded namespace in
            // braces.
            var table = XmlQueryHelper.GetXmlDataTableFromXml("SELECT * FROM item", xml, true, true);
            Assert.Equal("X1", table.Rows[0]["item_sku"]);
            Assert.Equal("en", table.Rows[0]["item_item_att_{http://www.w3.org/XML/1998/namespace}lang"]);
        }

        [Fact]
        public void EncryptedConfigValueRoundTripsAndIsNotStoredPlain()
        {
            // A unique file name in the temp folder keeps each run's config apart; finally deletes
            // it.
            var path = Path.Combine(Path.GetTempPath(), "EngineTests." + Guid.NewGuid().ToString("N") + ".config");
            // Both encrypted sections are declared as appSettings sections and start with an empty
            // ScUserPassword, and UseProduction is set to true.
            File.WriteAllText(path,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
                "<section name=\"EncryptedProductionSection\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />" +
                "<section name=\"EncryptedTestSection\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />" +
                "</configSections><appSettings><add key=\"UseProduction\" value=\"true\" /></appSettings>" +
                "<EncryptedProductionSection><add key=\"ScUserPassword\" value=\"\" /></EncryptedProductionSection>" +
                "<EncryptedTestSection><add key=\"ScUserPassword\" value=\"\" /></EncryptedTestSection></configuration>");
            try
            {
                // One helper sets and saves the value. A second helper, made fresh on the same
                // file, reads it back, so the round trip goes through the file on disk.
                var writer = new AppConfigHelper(path);
                writer.SetEncryptedValue(true, "ScUserPassword", "sa-password");
                writer.SaveConfig();

                // The plain text must not appear anywhere in the saved file.
                Assert.DoesNotContain("sa-password", File.ReadAllText(path));
                Assert.Equal("sa-password", new AppConfigHelper(path).GetEncryptedValue("ScUserPassword"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void VariableUsedAfterALongerNameOnTheSameLineIsFound()
        {
            // GBL_FILE first appears inside GBL_FILENAME. The search has to go on past that longer
            // name to find the standalone use later on the line.
            Assert.True(ScSystemHelper.IsValueInScript("GBL_FILE", "x = GBL_FILENAME + GBL_FILE + \"a\";"));
            // With only the longer name present, the match inside GBL_FILENAME does not count as a
            // use.
            Assert.False(ScSystemHelper.IsValueInScript("GBL_FILE", "x = GBL_FILENAME;"));
            // An unset field, such as an empty CC address, is simply not a use.
            Assert.False(ScSystemHelper.IsValueInScript("GBL_FILE", null));
        }

        [Fact]
        public void MovingTheLastTaskDownOrDeletingATaskLeavesOtherStagesAlone()
        {
            // Sequences are kept per TaskType. first and last share MapPre at 1 and 2, while other
            // is MapPostSuccess and also at 2.
            var first = new TaskScript { TaskType = TaskBase.TaskTypes.MapPre, Sequence = 1 };
            var last = new TaskScript { TaskType = TaskBase.TaskTypes.MapPre, Sequence = 2 };
            var other = new TaskScript { TaskType = TaskBase.TaskTypes.MapPostSuccess, Sequence = 2 };
            var tasks = new List<TaskBase> { first, last, other };
            // last is already at the end of its stage. Moving it down must not swap it with other,
            // which has another type.
            TaskBase.MoveDown(tasks, last);
            // Deleting first closes the gap in MapPre, so last becomes 1 while other keeps 2.
            TaskBase.DeleteAndReOrder(tasks, first);
            Assert.Equal(new[] { 1, 2 }, new[] { last.Sequence, other.Sequence });
        }

        [Fact]
        public void LoggedRequestsAreRebuiltFromTheNameTheyAreLoggedUnder()
        {
            // A request is logged under GetRequestName and rebuilt from that name on re-run.
            foreach (MessageRequest request in new MessageRequest[] { new RunMapOutputXmlRequest { MapId = "M1" }, new RunMapMsGpRealTimeRequest { EventType = RealTimeDataSourceEventType.Create } })
                Assert.IsType(request.GetType(), WebServiceHelper.DeSerialiseRequest(WebServiceHelper.SerialiseRequest(request), WebServiceHelper.GetRequestName(request)));
        }

        [Fact]
        public void ToCsvQuotesValueWithDoubleQuote()
        {
            var data = new DataTable("errors");
            data.Columns.Add("A", typeof(string));
            data.Columns.Add("B", typeof(string));
            // The first value contains double quotes, so it must be wrapped in quotes with each
            // inner quote doubled. x needs no quoting.
            data.Rows.Add("say \"hi\"", "x");
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            try
            {
                Map.ToCsv(data, path);
                // Index 0 is the header row of column names, and index 1 is the single data row.
                var lines = File.ReadAllLines(path);
                Assert.Equal("\"say \"\"hi\"\"\",x", lines[1]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void JoinMatchesKeyColumnsOfDifferentNames()
        {
            var customers = new DataTable("Customers");
            customers.Columns.Add("Id");
            customers.Columns.Add("Name");
            customers.Rows.Add("C1", "Ann");
            var orders = new DataTable("Orders");
            orders.Columns.Add("CustomerId");
            orders.Columns.Add("Total");
            orders.Rows.Add("C1", "10");
            // The last two arguments name the key column in each table, here Id and CustomerId.
            // The single joined row holds the Total from Orders.
            var joined = RoutineHelper.Join(customers, orders, "Id", "CustomerId");
            Assert.Equal(1, joined.Rows.Count);
            Assert.Equal("10", joined.Rows[0]["Total"]);
        }

        [Fact]
        public void EditingACloneOfACalculationColumnLeavesTheOriginal()
        {
            var column = new CalculationColumn { Name = "TOTAL", Code = "return 1;" };
            // Clone must return a separate object. Changing the copy's Code leaves the original's
            // Code as it was, while Name is carried over to the copy.
            var columnCopy = column.Clone();
            columnCopy.Code = "return 2;";
            Assert.Equal("return 1;", column.Code);
            Assert.Equal("TOTAL", columnCopy.Name);
        }

        [Fact]
        public void RunFileTaskWithSourceRowsReportsAWrongExitCodeAndKeepsItsPlaceholder()
        {
            var rows = new DataTable();
            rows.Columns.Add("CMD");
            rows.Rows.Add("false");
            // _CMD in the path is a placeholder filled from each source row's CMD column, giving
            // /bin/false. Its nonzero exit code differs from the expected 0.
            var task = new TaskRunFile { FilePath = "/bin/_CMD", ExitCode = "0" };
            string error;
            // RunTask reports failure by its return value and passes the error text out.
            Assert.False(task.RunTask(out error, rows.Select()));
            // The path with the placeholder replaced is used for the run only and is not written
            // back to FilePath.
            Assert.Equal("/bin/_CMD", task.FilePath);
        }

        [Fact]
        public void DateColumnReadsAnUnmappedSourceColumnOnALineWithAnUnmappedParameter()
        {
            // The date's source is a constant that no parameter of the line uses, and the line's
            // second parameter is left unmapped. The map is made without its constructor, which
            // reads the program's database.
            var map = (Map)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Map));
            map.Columns = new List<ColumnBase>();
            // The constant supplies the date text in the format the date column expects.
            var when = new LocalConstantColumn(map) { Name = "When", ReturnValue = "2026-03-10" };
            // The date column reads When, parses it with ExpectedFormat and writes it with
            // TargetFormat, so day and month swap places and the separator changes.
            var due = new DateColumn(map) { Name = "Due", SourceColumn = "When", ExpectedFormat = "yyyy-MM-dd", TargetFormat = "dd/MM/yyyy" };
            map.Columns.Add(when);
            map.Columns.Add(due);
            var line = new MapLine(map);
            var parameter = new MapLineParameter(line) { Number = 1 };
            parameter.ColumnSetting = new ColumnSetting(line, due);
            // Parameter 2 has no ColumnSetting; it is the unmapped parameter the test name refers
            // to.
            line.Parameters = new List<MapLineParameter> { parameter, new MapLineParameter(line) { Number = 2 } };
            var rows = new DataTable();
            rows.Columns.Add("Id");
            rows.Rows.Add("1");
            // The source row holds only an Id column, so the date must come from the map's When
            // column and not from the row.
            Assert.Equal("10/03/2026", due.GetColumnValue(parameter, rows.Rows[0], null, new List<KeyValuePair<string, object>>(), string.Empty));
        }
    }
}
