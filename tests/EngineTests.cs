using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.TaskScheduler;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class EngineTests
    {
        [Fact]
        public void DailyTriggerRunsAtStartTimeAfterDayInterval()
        {
            var trigger = new DailyTrigger(8, 0, 2);
            var next = new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 10, 14, 30, 0));
            Assert.Equal(new DateTime(2026, 3, 12, 8, 0, 0), next);
        }

        [Fact]
        public void DailyTriggerRepeatsInsideWindowAndThenMovesToNextDay()
        {
            var trigger = new DailyTrigger(8, 0, 1) { DurationMinutes = 120, IntervalMinutes = 30 };
            Assert.Equal(new DateTime(2026, 3, 10, 9, 30, 0), new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 10, 9, 0, 0)));
            Assert.Equal(new DateTime(2026, 3, 11, 8, 0, 0), new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 10, 9, 45, 0)));
        }

        [Fact]
        public void WeeklyTriggerWrapsIntoLaterWeekByInterval()
        {
            var trigger = new WeeklyTrigger(8, 0, DaysOfTheWeek.Monday | DaysOfTheWeek.Wednesday, 2);
            // Wednesday 11 March: the next selected day is Monday, in the week after next.
            Assert.Equal(new DateTime(2026, 3, 23, 8, 0, 0), new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 11, 8, 0, 0)));
            // Monday 9 March: Wednesday of the same week.
            Assert.Equal(new DateTime(2026, 3, 11, 8, 0, 0), new GetNextDateTime(trigger, false).CalculateNextRunTime(new DateTime(2026, 3, 9, 8, 0, 0)));
        }

        [Fact]
        public void MonthlyTriggerReportsDaysMissingInSelectedMonths()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var trigger = new MonthlyTrigger(8, 0, new[] { 31 }, MonthsOfTheYear.April | MonthsOfTheYear.May | MonthsOfTheYear.June);
                var invalid = new GetNextDateTime(trigger, true).ValidateMonthlyDate(trigger);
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

            var grouped = new DataSetHelper().SelectGroupByInto("NodeSource", data, "DOC,First(ITEM) ITEM,Sum(QTY) QTY", "DOC <> 'D3'", "DOC");

            Assert.Equal(2, grouped.Rows.Count);
            Assert.Equal(new object[] { "D1", "A", 3 }, grouped.Rows[0].ItemArray);
            Assert.Equal(new object[] { "D2", "B", 5 }, grouped.Rows[1].ItemArray);
        }

        [Fact]
        public void EncryptedConfigValueRoundTripsAndIsNotStoredPlain()
        {
            var path = Path.Combine(Path.GetTempPath(), "EngineTests." + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(path,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
                "<section name=\"EncryptedProductionSection\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />" +
                "<section name=\"EncryptedTestSection\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />" +
                "</configSections><appSettings><add key=\"UseProduction\" value=\"true\" /></appSettings>" +
                "<EncryptedProductionSection><add key=\"ScUserPassword\" value=\"\" /></EncryptedProductionSection>" +
                "<EncryptedTestSection><add key=\"ScUserPassword\" value=\"\" /></EncryptedTestSection></configuration>");
            try
            {
                var writer = new AppConfigHelper(path);
                writer.SetEncryptedValue(true, "ScUserPassword", "sa-password");
                writer.SaveConfig();

                Assert.DoesNotContain("sa-password", File.ReadAllText(path));
                Assert.Equal("sa-password", new AppConfigHelper(path).GetEncryptedValue("ScUserPassword"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ToCsvQuotesValueWithDoubleQuote()
        {
            var data = new DataTable("errors");
            data.Columns.Add("A", typeof(string));
            data.Columns.Add("B", typeof(string));
            data.Rows.Add("say \"hi\"", "x");
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            try
            {
                Map.ToCsv(data, path);
                var lines = File.ReadAllLines(path);
                Assert.Equal("\"say \"\"hi\"\"\",x", lines[1]);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
