/*
 * Tests Windows Forms screens of the UI directly, with no session. Maps, lines and columns are
 * made with GetUninitializedObject, so no constructor runs, and each test sets only the fields the
 * screen reads. Each test shows the form, drives its private controls through reflection, and
 * checks either the model object the form writes to or the form's Result. The constructor and
 * Dispose set and clear the static Setup.User around each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class UiTests : IDisposable
    {
        public UiTests()
        {
            // Every screen's base Load keeps the window's options on the signed-in user.
            Setup.User = new User { AdUser = "tester" };
        }

        public void Dispose()
        {
            // Setup.User is static, so it is cleared to keep one test's user from leaking into the
            // next.
            Setup.User = null;
        }

        private static T Find<T>(Form form, string name) where T : class
        {
            // Reads a private instance field by name; a missing field gives a
            // NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void FunctionEntryBuildsTheCallFromOneValuePerParameter()
        {
            // One entry per parameter, as name and type; each becomes one step of the form, in
            // list order.
            var parameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("text", "string"),
                new KeyValuePair<string, string>("length", "int")
            };
            var columns = new List<CodeColumn> { new CodeColumn { ColumnName = "NAME", ColumnType = "string" } };
            using (var form = new FormFunctionEntry("Left", "string", parameters, string.Empty, columns))
            {
                form.Show();
                // Typed into the value box as a user would.
                var typed = Find<Control>(form, "txtDummy").Controls.OfType<TextBox>().Single();
                var next = Find<Button>(form, "btnAction");
                Assert.Equal("text", Find<Control>(form, "lblParameter").Text);

                typed.Text = "NAME";
                // Moving past the first of two steps shows the second, and the button reads
                // "Finish" on the last step.
                next.PerformClick();
                Assert.Equal("length", Find<Control>(form, "lblParameter").Text);
                Assert.Equal("Finish", next.Text);

                typed.Text = "3";
                next.PerformClick();
                // The values are joined with commas in parameter order after "fn." and the
                // function name: NAME and 3 give fn.Left(NAME,3).
                Assert.Equal("fn.Left(NAME,3)", form.Result);
            }
        }

        [Fact]
        public void FunctionEntryKeepsEachStoredValueWhenStepsAreRevisited()
        {
            var parameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("text", "string"),
                new KeyValuePair<string, string>("start", "int"),
                new KeyValuePair<string, string>("length", "int")
            };
            var columns = new List<CodeColumn> { new CodeColumn { ColumnName = "NAME", ColumnType = "string" } };
            using (var form = new FormFunctionEntry("Mid", "string", parameters, string.Empty, columns))
            {
                form.Show();
                var typed = Find<Control>(form, "txtDummy").Controls.OfType<TextBox>().Single();
                var next = Find<Button>(form, "btnAction");
                var previous = Find<Button>(form, "btnPrev");

                typed.Text = "NAME";
                next.PerformClick();
                typed.Text = "2";
                next.PerformClick();

                // Back to the first step, then forward again without retyping the values entered earlier.
                previous.PerformClick();
                // Two presses go from the third step back to the first.
                previous.PerformClick();
                Assert.Equal("text", Find<Control>(form, "lblParameter").Text);
                next.PerformClick();
                // Going forward again keeps NAME and 2 without retyping, so only the last value is
                // entered: NAME, 2 and 3 give fn.Mid(NAME,2,3).
                next.PerformClick();
                Assert.Equal("length", Find<Control>(form, "lblParameter").Text);

                typed.Text = "3";
                next.PerformClick();
                Assert.Equal("fn.Mid(NAME,2,3)", form.Result);
            }
        }

        [Fact]
        public void OptionsShowTheMapAndWriteChangesBack()
        {
            // A new Map reads the signed-in user from the session; the options window needs none of it.
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            // An uninitialized map has every field at its default, so only the fields set here
            // shape what the form shows.
            map.LogXml = true;
            map.ScriptLanguage = Map.ScriptOptions.VisualBasic;
            using (var form = new FormOptions(map))
            {
                form.Show();
                Assert.True(Find<RadioButton>(form, "rbVB").Checked);
                // The enable box is ticked even though only LogXml was set on the map.
                Assert.True(Find<CheckBox>(form, "chkEnableLog").Checked);

                // With no other log box ticked, clearing Log Xml switches logging off for the map.
                Find<CheckBox>(form, "chkLogXml").Checked = false;
                // The change reaches the map as soon as the box is cleared, with no OK.
                Assert.False(map.LogXml);
                Assert.False(map.LogEnabled);

                Find<RadioButton>(form, "rbCSharp").Checked = true;
                // The language radio buttons also write straight to the map.
                Assert.Equal(Map.ScriptOptions.CSharp, map.ScriptLanguage);
            }
        }

        [Fact]
        public void MapSetupOptionsKeepNoDataOutcomesExclusiveAndMarkUserChanges()
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Owner = "owner";
            map.ReturnSuccessIfNoData = true;
            using (var form = new FormMapSetupOptions(map))
            {
                form.Show();
                Assert.True(Find<CheckEdit>(form, "chkReturnSuccessIfNoData").Checked);
                // Loading the map into the form does not mark it changed.
                Assert.False(map.IsDirty);

                Find<CheckEdit>(form, "chkReturnFailIfNoData").Checked = true;
                // Ticking fail clears success both on the map and in its box, so at most one
                // no-data outcome is set.
                Assert.True(map.ReturnFailIfNoData);
                Assert.False(map.ReturnSuccessIfNoData);
                Assert.False(Find<CheckEdit>(form, "chkReturnSuccessIfNoData").Checked);
                Assert.True(map.IsDirty);
            }
        }

        private static T Column<T>(string name, int sequence) where T : ColumnBase
        {
            // Skips the constructor and sets only name and sequence, the two fields the line
            // columns screen reads here.
            var column = (T)FormatterServices.GetUninitializedObject(typeof(T));
            column.Name = name;
            column.Sequence = sequence;
            return column;
        }

        [Fact]
        public void LineColumnsListsTheAddedColumnsRenumberedWithUnnumberedLast()
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            // Holds two kinds the screen leaves out, SRC and K, plus three it lists, two of them
            // numbered.
            map.Columns = new List<ColumnBase>
            {
                Column<DataSourceColumn>("SRC", 0),
                Column<CalculationColumn>("Total", 5),
                Column<DateColumn>("Due", 0),
                Column<CalculationColumn>("Tax", 3),
                Column<LocalConstantColumn>("K", 0)
            };
            var line = (MapLine)FormatterServices.GetUninitializedObject(typeof(MapLine));
            line.Map = map;
            using (var form = new FormLineColumns(line))
            {
                // The list is bound in the constructor, so the form need not be shown.
                var shown = ((IEnumerable<ColumnBase>)Find<BindingSource>(form, "bindingSourceFields").DataSource).ToList();
                // Numbered columns come first by sequence (Tax 3, Total 5), then unnumbered Due.
                // They are renumbered 1 to 3, while the unlisted SRC keeps its 0.
                Assert.Equal(new[] { "Tax", "Total", "Due" }, shown.Select(c => c.Name).ToArray());
                Assert.Equal(new[] { 1, 2, 3 }, shown.Select(c => c.Sequence).ToArray());
                Assert.Equal(0, map.Columns[0].Sequence);
            }
        }

        [Fact]
        public void LineColumnsMoveToBottomAndTopShiftTheRowsBetween()
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Columns = new List<ColumnBase>
            {
                Column<CalculationColumn>("A", 1),
                Column<CalculationColumn>("B", 2),
                Column<CalculationColumn>("C", 3)
            };
            var line = (MapLine)FormatterServices.GetUninitializedObject(typeof(MapLine));
            line.Map = map;
            using (var form = new FormLineColumns(line))
            {
                form.Show();
                // Lets the messages queued by Show run, so the grid has its rows before rows are
                // focused and selected.
                Application.DoEvents();
                var view = Find<DevExpress.XtraGrid.Views.Grid.GridView>(form, "dgvFields");
                // Order is read from the map's sequences, so the checks see what the buttons write
                // back.
                Func<string[]> order = () => map.Columns.OrderBy(c => c.Sequence).Select(c => c.Name).ToArray();

                view.FocusedRowHandle = 0;
                view.SelectRow(0);
                // Row 0 is A. Bottom gives A the last place and moves B and C up one.
                Find<SimpleButton>(form, "btnBottom").PerformClick();
                Assert.Equal(new[] { "B", "C", "A" }, order());

                view.FocusedRowHandle = 2;
                // After the move A is row 2. Clearing first leaves it the only selected row, so
                // Top moves only A.
                view.ClearSelection();
                view.SelectRow(2);
                Find<SimpleButton>(form, "btnTop").PerformClick();
                Assert.Equal(new[] { "A", "B", "C" }, order());
            }
        }
    }
}
