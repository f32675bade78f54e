/*
 * Lets a user edit the run schedule stored under one map id. On load it checks the ManageSchedules
 * permission, fetches the ScheduleMaster for that id or creates an active daily default, and
 * copies any stored trigger into the controls. The schedule-type combo decides which option group
 * is shown and which Add*Trigger method SaveSchedule calls to turn the controls back into a
 * trigger. Saving runs Validate first; SaveSchedule then puts the trigger and next run time on the
 * shared _scheduleMaster field, the entity is saved, and CleanupOldTriggers runs. The start time,
 * duration spin and end-time editor keep each other in step through their change events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.TaskScheduler;
using NHibernate;
using DailyTrigger = lanleRa.PelroTec.Engine.TaskScheduler.DailyTrigger;
using MonthlyDOWTrigger = lanleRa.PelroTec.Engine.TaskScheduler.MonthlyDOWTrigger;
using MonthlyTrigger = lanleRa.PelroTec.Engine.TaskScheduler.MonthlyTrigger;
using Trigger = lanleRa.PelroTec.Engine.TaskScheduler.Trigger;
using WeeklyTrigger = lanleRa.PelroTec.Engine.TaskScheduler.WeeklyTrigger;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Holds the entity being edited in _scheduleMaster from the Load event until Save or Delete.
    /// The trigger builders and Show methods only read and write controls created in
    /// InitializeComponent.
    /// </summary>
    public class FormScheduler : PelroTecXtraForm
    {
        /// <summary>
        /// Serves both as the lookup key and as the Id of a newly created ScheduleMaster, so the
        /// schedule is stored under the map's own id.
        /// </summary>
        private readonly string _mapId;
        /// <summary>
        /// Null until InitializeUI runs. InitializeUI then sets it to the loaded entity or a new
        /// one. Delete and Save act on it, which is why btnDelete checks for null.
        /// </summary>
        private ScheduleMaster _scheduleMaster;
        /// <summary>
        /// Filled by SaveSchedule when the next-run calculation reports invalid dates. It is
        /// cleared before each save attempt, and a non-empty value stops that save.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// Owns the bar manager and image collection, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private ComboBoxEdit cmbScheduleTask;
        private ScLabel label1;
        private ScLabel label3;
        private TextEdit txtTimeDummy;
        private GroupControl groupDaily;
        private ScLabel label5;
        private ScLabel label4;
        private SpinEdit numericUpDownDaily;
        private GroupControl groupWeekly;
        private CheckEdit chkSunday;
        private CheckEdit chkSaturday;
        private CheckEdit chkFriday;
        private CheckEdit chkThursday;
        private CheckEdit chkWednesday;
        private CheckEdit chkTuesday;
        private CheckEdit chkMonday;
        private ScLabel label7;
        private ScLabel label6;
        private SpinEdit numericUpDownWeekly;
        private GroupControl groupMonthly;
        private RadioButton radioButtonThe;
        private RadioButton radioButtonDay;
        private ScLabel label8;
        private SpinEdit numericUpDownMonthlyDays;
        private ComboBoxEdit comboBoxWeek;
        private ScLabel label9;
        private ComboBoxEdit comboBoxDays;
        private CheckEdit checkBoxDecember;
        private CheckEdit checkBoxNovember;
        private CheckEdit checkBoxOctober;
        private CheckEdit checkBoxSeptember;
        private CheckEdit chkAugust;
        private CheckEdit chkJuly;
        private CheckEdit chkJune;
        private CheckEdit chkMay;
        private CheckEdit chkApril;
        private CheckEdit chkMarch;
        private CheckEdit chkFebuary;
        private CheckEdit chkJanuary;
        private GroupControl groupOnce;
        private ScLabel label10;
        private DateEdit dateTimePickerOnce;
        private CheckEdit chkRunOnly;
        private CheckEdit chkEnabled;
        private CheckEdit chckRepe;
        private CheckEdit chkRepeat;
        private GroupControl groupBoxRepeat;
        private SpinEdit numericUpDownRepeatDuration;
        private ScLabel label14;
        private SpinEdit numericUpDownRepeatMinutes;
        private ScLabel label15;
        private CheckEdit chkActive;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private TimeEdit dateTimePickerStartTime;
        private TableLayoutPanel tableLayoutPanel1;
        private RadioGroup radioGroup1;
        private TimeEdit timeEditEndTime;

        /// <summary>
        /// The first four values match the item order of cmbScheduleTask (Daily, Weekly, Monthly,
        /// Once), so SelectedIndex is compared directly against them. The combo lists only those
        /// four items, so indexes for the last three never come from it as built.
        /// </summary>
        private enum TaskScheduleType
        {
            Daily, Weekly, Monthly, Once, AtSystemStartup, AtLogon, WhenIdle
        }

        #region Constructors

        /// <summary>
        /// Only stores the map id before building the controls. Reading the schedule waits for the
        /// Load event.
        /// </summary>
        public FormScheduler(string mapId)
        {
            _mapId = mapId;
            InitializeComponent();
        }

        #endregion

        #region Control event handlers

        /// <summary>
        /// Order matters here. InitializeUI may fill the start time and duration from a stored
        /// trigger, so CalculateEndTime runs after it to bring the end-time editor into line with
        /// those values.
        /// </summary>
        private void FormScheduler_Load(object sender, EventArgs e)
        {
            // Defaults the one-off date to today. A stored RunOnceTrigger overwrites it in
            // ShowOnceTrigger.
            dateTimePickerOnce.EditValue = DateTime.Now;
            InitializeUI();
            // Index 0 is 'For the duration of', so the form opens with the duration spin as the
            // value the user edits.
            radioGroup1.SelectedIndex = 0;
            CalculateEndTime();
            // Matches the duration mode chosen above without relying on the radio group's change
            // handler having run.
            timeEditEndTime.Enabled = false;
        }

        /// <summary>
        /// Deletes whatever entity InitializeUI left in _scheduleMaster, even one that was just
        /// created, and then closes without asking for confirmation.
        /// </summary>
        private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ((_scheduleMaster != null))
                _scheduleMaster.Delete();
            Close();
        }

        /// <summary>
        /// Validate runs first. SaveSchedule then builds the trigger and next run time. An error
        /// message from it, or an exception, stops the save; otherwise the Active flag is copied
        /// over and the entity is saved, which closes the form.
        /// </summary>
        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ((Validate()))
            {
                try
                {
                    // Reset so that a message left from an earlier attempt does not block this
                    // one.
                    _errorMessage = string.Empty;
                    SaveSchedule();
                    if (!string.IsNullOrEmpty(_errorMessage))
                    {
                        MessageHelper.Show(_errorMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Gathers the message of the exception and of every inner exception, one per
                    // line. For example, an error wrapping one inner error produces two lines.
                    var sb = new StringBuilder();
                        sb.AppendLine(ex.Message);
                        while (ex.InnerException != null)
                    {
                        sb.AppendLine(ex.InnerException.Message);
                        ex = ex.InnerException;
                    }
                    MessageHelper.Show(sb.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // A second, numbered warning follows the details, and the handler returns
                    // without saving.
                    MessageHelper.Show(378, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }
                // Copied only at this point, after the trigger is built, so the Active checkbox
                // has no effect on SaveSchedule.
                _scheduleMaster.Active = chkActive.Checked;
                try
                {
                    // Close runs only if Save does not throw. On failure the form stays open with
                    // a numbered warning.
                    _scheduleMaster.Save();
                    Close();
                }
                catch (Exception)
                {
                    MessageHelper.Show(163, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Reached after both the success and failure paths of Save. It removes trigger
                // rows that no schedule references.
                CleanupOldTriggers();
            }
        }

        /// <summary>
        /// Swaps the visible option groups. Choosing Once also clears the repeat checkbox, because
        /// the repeat group is hidden for that type while AddRunOnceTrigger still reads the
        /// checkbox.
        /// </summary>
        private void cmbScheduleTask_EditValueChanged(object sender, EventArgs e)
        {
            HideShowGroups();
            // Compares the item text, which is the same string added to the combo's items.
            if (cmbScheduleTask.SelectedItem != null && cmbScheduleTask.SelectedItem.ToString() == "Once")
                chkRepeat.Checked = false;
        }

        /// <summary>
        /// Both a schedule-type change and the Day/The radio toggle refresh which monthly inputs
        /// are enabled.
        /// </summary>
        private void cmbScheduleTask_SelectedIndexChanged(object sender, EventArgs e)
        {
            MonthlyChangeMode();
        }

        private void radioButtonThe_CheckedChanged(object sender, EventArgs e)
        {
            MonthlyChangeMode();
        }

        /// <summary>
        /// Index 0 makes the duration spin editable. Index 1 ('End Time') makes the end-time editor
        /// editable instead, so the user types into only one of the pair while the change handlers
        /// derive the other.
        /// </summary>
        private void radioGroup1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (radioGroup1.SelectedIndex == 0)
            {
                numericUpDownRepeatDuration.Enabled = true;
                timeEditEndTime.Enabled = false;
            }
            else
            {
                numericUpDownRepeatDuration.Enabled = false;
                timeEditEndTime.Enabled = true;
            }
        }

        private void numericUpDownRepeatDuration_Leave(object sender, EventArgs e)
        {
        }

        private void timeEditEndTime_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Duration and end time feed each other. A new duration moves the end time, while a new
        /// end or start time recomputes the duration. For example, start 08:00 with duration 90
        /// shows end 09:30, and moving the end to 10:00 sets the duration to 120.
        /// </summary>
        private void numericUpDownRepeatDuration_ValueChanged(object sender, EventArgs e)
        {
            CalculateEndTime();
        }

        private void timeEditEndTime_EditValueChanged(object sender, EventArgs e)
        {
            CalculateDuration();
        }

        private void dateTimePickerStartTime_EditValueChanged(object sender, EventArgs e)
        {
            CalculateDuration();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds a daily trigger from the hour and minute of the start time, with seconds dropped,
        /// plus the every-N-days spin. Repeat duration and interval are copied only when repeat is
        /// ticked; otherwise both are zero, which the Show methods read back as "no repeat".
        /// </summary>
        private Trigger AddDailyTrigger()
        {
            var dailyTrigger = new DailyTrigger((short)dateTimePickerStartTime.Time.Hour, (short)dateTimePickerStartTime.Time.Minute, (short)numericUpDownDaily.Value);
            if ((chkRepeat.Checked))
            {
                dailyTrigger.DurationMinutes = (int)numericUpDownRepeatDuration.Value;
                dailyTrigger.IntervalMinutes = (int)numericUpDownRepeatMinutes.Value;
            }
            else
            {
                dailyTrigger.DurationMinutes = 0;
                dailyTrigger.IntervalMinutes = 0;
            }
            return dailyTrigger;
        }

        /// <summary>
        /// Combines the ticked months into one MonthsOfTheYear flag set. It then returns a
        /// day-of-month trigger when the Day radio is checked, or a week-and-weekday trigger
        /// otherwise. Validate has already ensured at least one month is ticked.
        /// </summary>
        private Trigger AddMonthlyTrigger()
        {
            {
                // Starts with no months, and each ticked box ORs in its flag. For example, January
                // and March ticked give January | March.
                MonthsOfTheYear months = 0;
                if ((chkJanuary.Checked))
                    months = months | MonthsOfTheYear.January;
                if ((chkFebuary.Checked))
                    months = months | MonthsOfTheYear.Febuary;
                if ((chkMarch.Checked))
                    months = months | MonthsOfTheYear.March;
                if ((chkApril.Checked))
                    months = months | MonthsOfTheYear.April;
                if ((chkMay.Checked))
                    months = months | MonthsOfTheYear.May;
                if ((chkJune.Checked))
                    months = months | MonthsOfTheYear.June;
                if ((chkJuly.Checked))
                    months = months | MonthsOfTheYear.July;
                if ((chkAugust.Checked))
                    months = months | MonthsOfTheYear.August;
                if (checkBoxSeptember.Checked)
                    months = months | MonthsOfTheYear.September;
                if (checkBoxOctober.Checked)
                    months = months | MonthsOfTheYear.October;
                if (checkBoxNovember.Checked)
                    months = months | MonthsOfTheYear.November;
                if (checkBoxDecember.Checked)
                    months = months | MonthsOfTheYear.December;
                if ((radioButtonDay.Checked))
                {
                    // Only one day can be entered, so the array always has a single element, and
                    // ShowMonthlyTrigger reads back element 0. The spin limits it to 1 through 31.
                    int[] days = { (int)numericUpDownMonthlyDays.Value };
                    var mTrigger = new MonthlyTrigger((short)dateTimePickerStartTime.Time.Hour, (short)dateTimePickerStartTime.Time.Minute, days, months);
                    if ((chkRepeat.Checked))
                    {
                        mTrigger.DurationMinutes = (int)numericUpDownRepeatDuration.Value;
                        mTrigger.IntervalMinutes = (int)numericUpDownRepeatMinutes.Value;
                    }
                    else
                    {
                        mTrigger.DurationMinutes = 0;
                        mTrigger.IntervalMinutes = 0;
                    }
                    return mTrigger;
                }

                WhichWeek weeks = 0;
                DaysOfTheWeek days1 = 0;
                // Combo index 0..4 ('First'..'Last') becomes 1..5 as WhichWeek, and
                // ShowMonthlyDowTrigger subtracts 1 to go back. For example, 'Third' at index 2 is
                // stored as 3.
                weeks = (WhichWeek)((short)(comboBoxWeek.SelectedIndex + 1));
                // Maps the weekday combo index to a single day flag, Monday at 0 through Sunday at
                // 6, matching the combo's item order. An index of -1 leaves days1 at zero, but
                // Validate rejects that case when 'The' is checked.
                if (comboBoxDays.SelectedIndex == 0)
                    days1 = DaysOfTheWeek.Monday;
                if (comboBoxDays.SelectedIndex == 1)
                    days1 = DaysOfTheWeek.Tuesday;
                if (comboBoxDays.SelectedIndex == 2)
                    days1 = DaysOfTheWeek.Wednesday;
                if (comboBoxDays.SelectedIndex == 3)
                    days1 = DaysOfTheWeek.Thursday;
                if (comboBoxDays.SelectedIndex == 4)
                    days1 = DaysOfTheWeek.Friday;
                if (comboBoxDays.SelectedIndex == 5)
                    days1 = DaysOfTheWeek.Saturday;
                if (comboBoxDays.SelectedIndex == 6)
                    days1 = DaysOfTheWeek.Sunday;
                var mTrigger2 = new MonthlyDOWTrigger((short)dateTimePickerStartTime.Time.Hour, (short)dateTimePickerStartTime.Time.Minute, days1, weeks, months);
                if ((chkRepeat.Checked))
                {
                    mTrigger2.DurationMinutes = (int)numericUpDownRepeatDuration.Value;
                    mTrigger2.IntervalMinutes = (int)numericUpDownRepeatMinutes.Value;
                }
                else
                {
                    mTrigger2.DurationMinutes = 0;
                    mTrigger2.IntervalMinutes = 0;
                }
                return mTrigger2;
            }
        }

        /// <summary>
        /// The run moment joins the date part of the one-off picker with the hour, minute and
        /// second of the start-time editor. For example, the picked day combined with a start time
        /// of 08:15:00 gives that day at 08:15:00.
        /// </summary>
        private Trigger AddRunOnceTrigger()
        {
            var oTrigger = new RunOnceTrigger(new DateTime(dateTimePickerOnce.DateTime.Year, dateTimePickerOnce.DateTime.Month, dateTimePickerOnce.DateTime.Day, dateTimePickerStartTime.Time.Hour, dateTimePickerStartTime.Time.Minute, dateTimePickerStartTime.Time.Second));
            oTrigger.BeginDate.AddHours(13.00);
            oTrigger.EndDate = (oTrigger.BeginDate.AddHours(13.00));
            if ((chkRepeat.Checked))
            {
                oTrigger.DurationMinutes = (((int)numericUpDownRepeatDuration.Value));
                oTrigger.IntervalMinutes = (((int)numericUpDownRepeatMinutes.Value));
            }
            else
            {
                oTrigger.DurationMinutes = (0);
                oTrigger.IntervalMinutes = (0);
            }
            return oTrigger;
        }

        /// <summary>
        /// ORs each ticked weekday into a flag set and pairs it with the every-N-weeks spin. For
        /// example, Monday and Friday ticked give Monday | Friday. Validate rejects an empty set
        /// before this runs.
        /// </summary>
        private Trigger AddWeeklyTrigger()
        {
            DaysOfTheWeek days = 0;
            if ((chkMonday.Checked))
                days = days | DaysOfTheWeek.Monday;
            if ((chkTuesday.Checked))
                days = days | DaysOfTheWeek.Tuesday;
            if ((chkWednesday.Checked))
                days = days | DaysOfTheWeek.Wednesday;
            if ((chkThursday.Checked))
                days = days | DaysOfTheWeek.Thursday;
            if ((chkFriday.Checked))
                days = days | DaysOfTheWeek.Friday;
            if ((chkSaturday.Checked))
                days = days | DaysOfTheWeek.Saturday;
            if ((chkSunday.Checked))
                days = days | DaysOfTheWeek.Sunday;
            var wTrigger = new WeeklyTrigger((short)dateTimePickerStartTime.Time.Hour, (short)dateTimePickerStartTime.Time.Minute, days, (short)numericUpDownWeekly.Value);
            if ((chkRepeat.Checked))
            {
                wTrigger.DurationMinutes = (int)numericUpDownRepeatDuration.Value;
                wTrigger.IntervalMinutes = (int)numericUpDownRepeatMinutes.Value;
            }
            else
            {
                wTrigger.DurationMinutes = 0;
                wTrigger.IntervalMinutes = 0;
            }
            return wTrigger;
        }

        /// <summary>
        /// All four option groups sit at the same location, so at most one is shown for the
        /// selected type. The repeat group is visible only for Daily, Weekly and Monthly. An index
        /// of -1 matches no case and leaves visibility as it was.
        /// </summary>
        private void HideShowGroups()
        {
            switch (cmbScheduleTask.SelectedIndex)
            {
                case (int)TaskScheduleType.Daily:
                    groupDaily.Visible = true;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupBoxRepeat.Visible = true;
                    break;

                case (int)TaskScheduleType.Weekly:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = true;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupBoxRepeat.Visible = true;
                    break;

                case (int)TaskScheduleType.Monthly:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = true;
                    groupOnce.Visible = false;
                    // Keeps the monthly mode decided. If neither radio were checked,
                    // AddMonthlyTrigger would take the weekday branch, so 'Day' becomes the
                    // default.
                    if (!(radioButtonThe.Checked))
                        radioButtonDay.Checked = true;
                    groupBoxRepeat.Visible = true;
                    break;

                case (int)TaskScheduleType.Once:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = true;
                    groupBoxRepeat.Visible = false;
                    break;

                // The startup, logon and idle cases hide every group, and SaveSchedule builds no
                // trigger for them.
                case (int)TaskScheduleType.AtSystemStartup:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupBoxRepeat.Visible = false;
                    break;

                case (int)TaskScheduleType.AtLogon:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupBoxRepeat.Visible = false;
                    break;

                case (int)TaskScheduleType.WhenIdle:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupBoxRepeat.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// A user without the ManageSchedules permission gets a numbered message, and the form
        /// closes before any schedule data is read.
        /// </summary>
        private void InitializeUI()
        {
            if (!lanleRa.PelroTec.Engine.Setup.User.AccessSystem(SystemPermission.SecurityPermission.Schedule))
            {
                MessageHelper.Show(196, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            try
            {
                // Looks up the schedule keyed by the map id. An existing one has its Active flag
                // and trigger copied into the controls. A missing one is replaced by a new active
                // entity, which is only persisted if Save is pressed.
                _scheduleMaster = EntityBase.Get<ScheduleMaster>(_mapId);
                if ((_scheduleMaster != null))
                {
                    chkActive.Checked = _scheduleMaster.Active;
                    ShowSchedule();
                }
                else
                {
                    _scheduleMaster = new ScheduleMaster { Id = _mapId, Active = true };
                    chkActive.Checked = true;
                    cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Daily;
                    // Called directly so that group visibility matches the Daily default whether
                    // or not setting the index raised a change event.
                    HideShowGroups();
                    // Preselects 'First' and 'Monday' so the weekday form of a monthly trigger
                    // starts with valid indexes.
                    comboBoxWeek.SelectedIndex = 0;
                    comboBoxDays.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading shows a numbered error with the exception text and
                // closes the form.
                MessageHelper.Show(16, MessageBoxButtons.OK, MessageBoxIcon.Error, true, ex.Message);
                Close();
            }
        }

        /// <summary>
        /// With 'The' checked, the week and weekday combos are editable and the day spin is not;
        /// with 'Day' checked it is the other way round.
        /// </summary>
        private void MonthlyChangeMode()
        {
            comboBoxDays.Enabled = radioButtonThe.Checked;
            comboBoxWeek.Enabled = radioButtonThe.Checked;
            numericUpDownMonthlyDays.Enabled = !radioButtonThe.Checked;
        }

        /// <summary>
        /// Turns the controls into a trigger through the Add* method for the selected type,
        /// computes NextRunDateTime, and stores the trigger on _scheduleMaster. For a type with no
        /// builder the trigger stays null, is stored as null, and NextRunDateTime is left
        /// unchanged.
        /// </summary>
        private void SaveSchedule()
        {
            Trigger trigger = null;
            switch (cmbScheduleTask.SelectedIndex)
            {
                case (int)TaskScheduleType.Daily:
                    trigger = AddDailyTrigger();
                    break;
                case (int)TaskScheduleType.Weekly:
                    trigger = AddWeeklyTrigger();
                    break;
                case (int)TaskScheduleType.Monthly:
                    trigger = AddMonthlyTrigger();
                    break;
                case (int)TaskScheduleType.Once:
                    trigger = AddRunOnceTrigger();
                    break;
            }
            if ((trigger != null))
            {
                if ((trigger is RunOnceTrigger))
                {
                    // For a one-off run, the next time is simply its configured moment. This is
                    // the same value Validate required to lie in the future.
                    _scheduleMaster.NextRunDateTime = new DateTime(dateTimePickerOnce.DateTime.Year, dateTimePickerOnce.DateTime.Month, dateTimePickerOnce.DateTime.Day, dateTimePickerStartTime.Time.Hour, dateTimePickerStartTime.Time.Minute, dateTimePickerStartTime.Time.Second);
                }
                else
                {
                    // The helper receives the built trigger. Its InvalidList is read after
                    // CalculateNextRunTime to report selections that could not be used.
                    var nextDateTime = new GetNextDateTime(trigger, true);

                    //need to calculate the start time here based on repeat minute and if the repeat minutes doesn't contain the current time then recalculate
                    var length = new TimeSpan(0, (int)numericUpDownRepeatDuration.Value, 0);
                    // Together with length above, this describes the repeat window: the step
                    // between runs and the total span, both in whole minutes from the spins.
                    var interval = new TimeSpan(0, (int)numericUpDownRepeatMinutes.Value, 0);
                    var scheduleTime = dateTimePickerStartTime.Time;
                    var currentTime = DateTime.Now;
                    var alternative = scheduleTime;
                    // While the current time is still inside today's repeat window (start time
                    // plus duration), the base time moves forward in interval steps to the first
                    // slot not before now. For example, with start 08:00, duration 240, interval
                    // 60 and now 09:20, the slots are 09:00 then 10:00, so 10:00 is used. Outside
                    // the window the start time is used unchanged.
                    if (currentTime.TimeOfDay < (dateTimePickerStartTime.Time.TimeOfDay.Add(length)) )
                    {
                        // Without repeat, or with a zero interval, no stepping happens, and
                        // alternative keeps the start time. Stepping also stops at midnight.
                        if (chkRepeat.Checked && (int)numericUpDownRepeatMinutes.Value > 0)
                        {
                            while (alternative.TimeOfDay < (currentTime.TimeOfDay) && alternative.Date == scheduleTime.Date)
                            {
                                if (alternative.TimeOfDay < (dateTimePickerStartTime.Time.TimeOfDay.Add(length)))
                                    alternative = alternative.Add(interval);
                            }
                        }
                        scheduleTime = alternative;
                    }

                    // The search for the next run starts from today's date at the chosen hour and
                    // minute, with seconds set to zero. In the example above it starts from today
                    // at 10:00.
                    _scheduleMaster.NextRunDateTime = nextDateTime.CalculateNextRunTime(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, scheduleTime.Hour, scheduleTime.Minute, 0));
                    // Each invalid selection becomes one "- value" line under a heading. btnSave
                    // then shows this text as a warning and returns before saving.
                    if ((nextDateTime.InvalidList.Count > 0))
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine("Following selected dates are not valid:");
                        foreach (var date in nextDateTime.InvalidList)
                            sb.AppendLine(string.Format("- {0}", date));
                        _errorMessage = sb.ToString();
                    }
                }
            }
            // Assigned even when null, replacing any trigger the entity held. A replaced trigger
            // that no schedule references any more is removed by CleanupOldTriggers after saving.
            _scheduleMaster.Trigger = trigger;
        }

        /// <summary>
        /// Copies a stored daily trigger into the controls. The type is selected first so the right
        /// group is shown. The start time is placed on a fixed date because only hour and minute
        /// are stored. A non-zero duration is read as "repeat on", and both repeat spins are filled
        /// from the trigger.
        /// </summary>
        private void ShowDailyTrigger(DailyTrigger trigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Daily;
            numericUpDownDaily.Value = trigger.DaysIntervalData;
            var time = new DateTime(1900, 1, 1, trigger.StartHourData, trigger.StartMinuteData, 0);
            dateTimePickerStartTime.Time = time;
            if ((trigger.DurationMinutesData != 0))
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = (trigger.DurationMinutesData);
                numericUpDownRepeatMinutes.Value = (trigger.IntervalMinutesData);
            }
        }

        /// <summary>
        /// Reverses the weekday branch of AddMonthlyTrigger. WhichWeeksData minus one selects the
        /// week item (for example, 5 gives 'Last'), the single day flag picks the weekday item, and
        /// each month bit ticks its checkbox. Bits that are not set leave their boxes untouched.
        /// </summary>
        private void ShowMonthlyDowTrigger(MonthlyDOWTrigger mTrigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Monthly;
            radioButtonThe.Checked = true;
            comboBoxWeek.SelectedIndex = mTrigger.WhichWeeksData - 1;
            var time = new DateTime(1900, 1, 1, mTrigger.StartHourData, mTrigger.StartMinuteData, 0);
            dateTimePickerStartTime.Time = time;
            // Uses exact equality, so a flag value holding several days selects no weekday item.
            if ((mTrigger.WeekDaysData == DaysOfTheWeek.Monday))
                comboBoxDays.SelectedIndex = 0;
            if ((mTrigger.WeekDaysData == DaysOfTheWeek.Tuesday))
                comboBoxDays.SelectedIndex = 1;
            if ((mTrigger.WeekDaysData == DaysOfTheWeek.Wednesday))
                comboBoxDays.SelectedIndex = 2;
            if ((mTrigger.WeekDaysData == DaysOfTheWeek.Thursday))
                comboBoxDays.SelectedIndex = 3;
            if ((mTrigger.WeekDaysData == DaysOfTheWeek.Friday))
                comboBoxDays.SelectedIndex = 4;
            if ((mTrigger.WeekDaysData == DaysOfTheWeek.Saturday))
                comboBoxDays.SelectedIndex = 5;
            if ((mTrigger.WeekDaysData == DaysOfTheWeek.Sunday))
                comboBoxDays.SelectedIndex = 6;
            // Tests each month by masking its bit. For example, months January | March ticks only
            // the January and March boxes.
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.January) == (int)MonthsOfTheYear.January))
                chkJanuary.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.Febuary) == (int)MonthsOfTheYear.Febuary))
                chkFebuary.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.March) == (int)MonthsOfTheYear.March))
                chkMarch.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.April) == (int)MonthsOfTheYear.April))
                chkApril.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.May) == (int)MonthsOfTheYear.May))
                chkMay.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.June) == (int)MonthsOfTheYear.June))
                chkJune.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.July) == (int)MonthsOfTheYear.July))
                chkJuly.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.August) == (int)MonthsOfTheYear.August))
                chkAugust.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.September) == (int)MonthsOfTheYear.September))
                checkBoxSeptember.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.October) == (int)MonthsOfTheYear.October))
                checkBoxOctober.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.November) == (int)MonthsOfTheYear.November))
                checkBoxNovember.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.December) == (int)MonthsOfTheYear.December))
                checkBoxDecember.Checked = true;
            if ((mTrigger.DurationMinutesData != 0))
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = (mTrigger.DurationMinutesData);
                numericUpDownRepeatMinutes.Value = (mTrigger.IntervalMinutesData);
            }
        }

        /// <summary>
        /// Works like the weekday version, but checks the Day radio and shows only the first entry
        /// of DaysData. This matches the single-element array that AddMonthlyTrigger writes.
        /// </summary>
        private void ShowMonthlyTrigger(MonthlyTrigger mTrigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Monthly;
            radioButtonDay.Checked = true;
            numericUpDownMonthlyDays.Value = mTrigger.DaysData[0];
            var time = new DateTime(1900, 1, 1, mTrigger.StartHourData, mTrigger.StartMinuteData, 0);
            dateTimePickerStartTime.Time = time;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.January) == (int)MonthsOfTheYear.January))
                chkJanuary.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.Febuary) == (int)MonthsOfTheYear.Febuary))
                chkFebuary.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.March) == (int)MonthsOfTheYear.March))
                chkMarch.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.April) == (int)MonthsOfTheYear.April))
                chkApril.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.May) == (int)MonthsOfTheYear.May))
                chkMay.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.June) == (int)MonthsOfTheYear.June))
                chkJune.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.July) == (int)MonthsOfTheYear.July))
                chkJuly.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.August) == (int)MonthsOfTheYear.August))
                chkAugust.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.September) == (int)MonthsOfTheYear.September))
                checkBoxSeptember.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.October) == (int)MonthsOfTheYear.October))
                checkBoxOctober.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.November) == (int)MonthsOfTheYear.November))
                checkBoxNovember.Checked = true;
            if ((((int)mTrigger.MonthsData & (int)MonthsOfTheYear.December) == (int)MonthsOfTheYear.December))
                checkBoxDecember.Checked = true;
            if ((mTrigger.DurationMinutesData != 0))
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = (mTrigger.DurationMinutesData);
                numericUpDownRepeatMinutes.Value = (mTrigger.IntervalMinutesData);
            }
        }

        /// <summary>
        /// Restores the one-off date from RunDateTimeData and the time of day from the start hour
        /// and minute. Seconds are not restored, so a moment saved with seconds reappears at the
        /// whole minute.
        /// </summary>
        private void ShowOnceTrigger(RunOnceTrigger oTrigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Once;
            var time = new DateTime(1900, 1, 1, oTrigger.StartHourData, oTrigger.StartMinuteData, 0);
            dateTimePickerStartTime.Time = time;
            dateTimePickerOnce.DateTime = oTrigger.RunDateTimeData;
            if ((oTrigger.DurationMinutesData != 0))
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = (oTrigger.DurationMinutesData);
                numericUpDownRepeatMinutes.Value = (oTrigger.IntervalMinutesData);
            }
        }

        /// <summary>
        /// Dispatches on the stored trigger's runtime type. The checks are independent, so a
        /// trigger that matches none leaves the controls at their defaults. HideShowGroups runs
        /// last so visibility follows the type just selected. An error shows a numbered message,
        /// but the form stays open.
        /// </summary>
        private void ShowSchedule()
        {
            try
            {
                if ((_scheduleMaster.Trigger is DailyTrigger))
                    ShowDailyTrigger((DailyTrigger)_scheduleMaster.Trigger);
                if ((_scheduleMaster.Trigger is WeeklyTrigger))
                    ShowWeeklyTrigger((WeeklyTrigger)_scheduleMaster.Trigger);
                if ((_scheduleMaster.Trigger is MonthlyTrigger))
                    ShowMonthlyTrigger((MonthlyTrigger)_scheduleMaster.Trigger);
                if ((_scheduleMaster.Trigger is MonthlyDOWTrigger))
                    ShowMonthlyDowTrigger((MonthlyDOWTrigger)_scheduleMaster.Trigger);
                if ((_scheduleMaster.Trigger is RunOnceTrigger))
                    ShowOnceTrigger((RunOnceTrigger)_scheduleMaster.Trigger);
                HideShowGroups();
            }
            catch (Exception ex)
            {
                MessageHelper.Show(19, MessageBoxButtons.OK, MessageBoxIcon.Error, true, ex.Message);
            }
        }

        /// <summary>
        /// Reverses AddWeeklyTrigger. The week interval and start time are restored, and each day
        /// bit present in WeekDaysData ticks its checkbox.
        /// </summary>
        private void ShowWeeklyTrigger(WeeklyTrigger trigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Weekly;
            numericUpDownWeekly.Value = trigger.WeeksIntervalData;
            var time = new DateTime(1900, 1, 1, trigger.StartHourData, trigger.StartMinuteData, 0);
            dateTimePickerStartTime.Time = time;
            if ((((int)trigger.WeekDaysData & (int)DaysOfTheWeek.Monday) == (int)DaysOfTheWeek.Monday))
                chkMonday.Checked = true;
            if ((((int)trigger.WeekDaysData & (int)DaysOfTheWeek.Tuesday) == (int)DaysOfTheWeek.Tuesday))
                chkTuesday.Checked = true;
            if ((((int)trigger.WeekDaysData & (int)DaysOfTheWeek.Wednesday) == (int)DaysOfTheWeek.Wednesday))
                chkWednesday.Checked = true;
            if ((((int)trigger.WeekDaysData & (int)DaysOfTheWeek.Thursday) == (int)DaysOfTheWeek.Thursday))
                chkThursday.Checked = true;
            if ((((int)trigger.WeekDaysData & (int)DaysOfTheWeek.Friday) == (int)DaysOfTheWeek.Friday))
                chkFriday.Checked = true;
            if ((((int)trigger.WeekDaysData & (int)DaysOfTheWeek.Saturday) == (int)DaysOfTheWeek.Saturday))
                chkSaturday.Checked = true;
            if ((((int)trigger.WeekDaysData & (int)DaysOfTheWeek.Sunday) == (int)DaysOfTheWeek.Sunday))
                chkSunday.Checked = true;
            if ((trigger.DurationMinutesData != 0))
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = (trigger.DurationMinutesData);
                numericUpDownRepeatMinutes.Value = (trigger.IntervalMinutesData);
            }
        }

        /// <summary>
        /// Shows a numbered warning and returns false when the input cannot form a usable trigger.
        /// For Daily and Weekly it repairs a zero interval to 1 instead of rejecting it. The repeat
        /// interval must be smaller than the duration: every 30 minutes for 30 minutes is rejected,
        /// while every 30 for 60 passes.
        /// </summary>
        private bool Validate()
        {
            if (numericUpDownRepeatMinutes.Value >= numericUpDownRepeatDuration.Value && chkRepeat.Checked)
            {
                MessageHelper.Show(101, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            switch (cmbScheduleTask.SelectedIndex)
            {
                case (int)TaskScheduleType.Daily:
                    // Compares the edit value's text, so only an exact "0" is replaced, with "1".
                    if (numericUpDownDaily.EditValue.ToString() == "0")
                        numericUpDownDaily.EditValue = "1";
                    break;
                case (int)TaskScheduleType.Weekly:
                    // A weekly trigger with no days ticked would produce an empty flag set in
                    // AddWeeklyTrigger, so at least one day is required.
                    if (!chkMonday.Checked && !chkTuesday.Checked && !chkWednesday.Checked && !chkThursday.Checked && !chkFriday.Checked && !chkSaturday.Checked && !chkSunday.Checked)
                    {
                        MessageHelper.Show(375, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (numericUpDownWeekly.EditValue.ToString() == "0")
                        numericUpDownWeekly.EditValue = "1";
                    break;
                case (int)TaskScheduleType.Monthly:
                    if (!chkJanuary.Checked && !chkFebuary.Checked && !chkMarch.Checked && !chkApril.Checked && !chkMay.Checked && !chkJune.Checked && !chkJuly.Checked && !chkAugust.Checked && !checkBoxSeptember.Checked && !checkBoxOctober.Checked && !checkBoxNovember.Checked && !checkBoxDecember.Checked)
                    {
                        MessageHelper.Show(18, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    // The weekday form needs both a week and a day chosen, and -1 means nothing is
                    // selected in that combo.
                    if (radioButtonThe.Checked && (comboBoxDays.SelectedIndex == -1 || comboBoxWeek.SelectedIndex == -1))
                    {
                        MessageHelper.Show(376, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    break;
                case (int)TaskScheduleType.Once:
                    // The one-off moment, built from the date picker and the start time, must lie
                    // strictly after now. SaveSchedule stores this same moment as the next run.
                    if (new DateTime(dateTimePickerOnce.DateTime.Year, dateTimePickerOnce.DateTime.Month, dateTimePickerOnce.DateTime.Day, dateTimePickerStartTime.Time.Hour, dateTimePickerStartTime.Time.Minute, dateTimePickerStartTime.Time.Second) <= DateTime.Now)
                    {
                        MessageHelper.Show(377, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    break;

            }
            return true;
        }

        /// <summary>
        /// Loads every schedule and every trigger of each kind. Through a stateless session it
        /// deletes each trigger whose Id matches no schedule's Trigger Id. For example, once a
        /// schedule has switched from daily to weekly, the old daily row is unreferenced and is
        /// removed. The session is closed in the finally block whatever happens.
        /// </summary>
        private void CleanupOldTriggers()
        {
            var mSession = SessionFactory.GetSession().OpenStatelessSession();
            try
            {
                IList<ScheduleMaster> schedules = EntityBase.GetList<ScheduleMaster>();
                IList<DailyTrigger> dailyTriggers = EntityBase.GetList<DailyTrigger>();
                IList<MonthlyDOWTrigger> monthlyDowTriggers = EntityBase.GetList<MonthlyDOWTrigger>();
                IList<MonthlyTrigger> monthlyTriggers = EntityBase.GetList<MonthlyTrigger>();
                IList<RunOnceTrigger> runOnceTriggers = EntityBase.GetList<RunOnceTrigger>();
                IList<WeeklyTrigger> weeklyTriggers = EntityBase.GetList<WeeklyTrigger>();

                foreach (var tr in dailyTriggers)
                {
                    // All returns true when no schedule points at this trigger's Id. Each check
                    // scans the whole schedule list, so the cost grows with schedules times
                    // triggers.
                    if (schedules.All(t => t.Trigger.Id != tr.Id))
                    {
                        mSession.Delete(tr);
                    }
                }
                foreach (var tr in monthlyDowTriggers)
                {
                    if (schedules.All(t => t.Trigger.Id != tr.Id))
                    {
                        mSession.Delete(tr);
                    }
                }
                foreach (var tr in monthlyTriggers)
                {
                    if (schedules.All(t => t.Trigger.Id != tr.Id))
                    {
                        mSession.Delete(tr);
                    }
                }
                foreach (var tr in runOnceTriggers)
                {
                    if (schedules.All(t => t.Trigger.Id != tr.Id))
                    {
                        mSession.Delete(tr);
                    }
                }
                foreach (var tr in weeklyTriggers)
                {
                    if (schedules.All(t => t.Trigger.Id != tr.Id))
                    {
                        mSession.Delete(tr);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                mSession.Close();
            }
        }

        /// <summary>
        /// Counts the minutes from the start time of day to the end time of day, treating an end
        /// that is not after the start as falling on the next day. For example, 22:00 to 01:30
        /// gives (01:30 + 24h) − 22:00 = 210, and 08:00 to 09:30 gives 90. Equal times give 1440,
        /// the spin's maximum.
        /// </summary>
        private void CalculateDuration()
        {
            var minutes = Convert.ToInt32(timeEditEndTime.Time.TimeOfDay > dateTimePickerStartTime.Time.TimeOfDay ? (timeEditEndTime.Time.TimeOfDay - dateTimePickerStartTime.Time.TimeOfDay).TotalMinutes : (timeEditEndTime.Time.TimeOfDay.Add(TimeSpan.FromDays(1)) - dateTimePickerStartTime.Time.TimeOfDay).TotalMinutes);
			numericUpDownRepeatDuration.Value = Math.Abs(minutes);
        }

        /// <summary>
        /// The end time is the start plus the duration in minutes; for example, 08:00 plus 90 gives
        /// 09:30. Only the time part is read back, so a sum past midnight shows as an early-morning
        /// time, which CalculateDuration reads as the next day.
        /// </summary>
        private void CalculateEndTime()
        {
            timeEditEndTime.Time = dateTimePickerStartTime.Time.AddMinutes((double) numericUpDownRepeatDuration.Value);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container, which holds the bar manager and image collection,
        /// before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, wraps their property setup in BeginInit and SuspendLayout so the
        /// settings apply as one batch, wires the event handlers, and finishes with EndInit and
        /// ResumeLayout. The item order of the combos set here defines the indexes the rest of the
        /// class relies on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FormScheduler));
            cmbScheduleTask = new ComboBoxEdit();
            label1 = new ScLabel();
            label3 = new ScLabel();
            txtTimeDummy = new TextEdit();
            groupDaily = new GroupControl();
            label5 = new ScLabel();
            label4 = new ScLabel();
            numericUpDownDaily = new SpinEdit();
            groupMonthly = new GroupControl();
            checkBoxDecember = new CheckEdit();
            checkBoxNovember = new CheckEdit();
            checkBoxOctober = new CheckEdit();
            checkBoxSeptember = new CheckEdit();
            chkAugust = new CheckEdit();
            chkJuly = new CheckEdit();
            chkJune = new CheckEdit();
            chkMay = new CheckEdit();
            chkApril = new CheckEdit();
            chkMarch = new CheckEdit();
            chkFebuary = new CheckEdit();
            chkJanuary = new CheckEdit();
            label9 = new ScLabel();
            comboBoxDays = new ComboBoxEdit();
            comboBoxWeek = new ComboBoxEdit();
            label8 = new ScLabel();
            numericUpDownMonthlyDays = new SpinEdit();
            radioButtonThe = new RadioButton();
            radioButtonDay = new RadioButton();
            groupWeekly = new GroupControl();
            chkSunday = new CheckEdit();
            chkSaturday = new CheckEdit();
            chkFriday = new CheckEdit();
            chkThursday = new CheckEdit();
            chkWednesday = new CheckEdit();
            chkTuesday = new CheckEdit();
            chkMonday = new CheckEdit();
            label7 = new ScLabel();
            label6 = new ScLabel();
            numericUpDownWeekly = new SpinEdit();
            groupOnce = new GroupControl();
            label10 = new ScLabel();
            dateTimePickerOnce = new DateEdit();
            chkRunOnly = new CheckEdit();
            chkEnabled = new CheckEdit();
            chckRepe = new CheckEdit();
            chkRepeat = new CheckEdit();
            groupBoxRepeat = new GroupControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            label15 = new ScLabel();
            numericUpDownRepeatDuration = new SpinEdit();
            radioGroup1 = new RadioGroup();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            btnSave = new DevExpress.XtraBars.BarButtonItem();
            btnDelete = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            imageCollection1 = new DevExpress.Utils.ImageCollection(components);
            label14 = new ScLabel();
            numericUpDownRepeatMinutes = new SpinEdit();
            timeEditEndTime = new TimeEdit();
            chkActive = new CheckEdit();
            dateTimePickerStartTime = new TimeEdit();
            ((ISupportInitialize)cmbScheduleTask.Properties).BeginInit();
            ((ISupportInitialize)txtTimeDummy.Properties).BeginInit();
            ((ISupportInitialize)groupDaily).BeginInit();
            groupDaily.SuspendLayout();
            ((ISupportInitialize)numericUpDownDaily.Properties).BeginInit();
            ((ISupportInitialize)groupMonthly).BeginInit();
            groupMonthly.SuspendLayout();
            ((ISupportInitialize)checkBoxDecember.Properties).BeginInit();
            ((ISupportInitialize)checkBoxNovember.Properties).BeginInit();
            ((ISupportInitialize)checkBoxOctober.Properties).BeginInit();
            ((ISupportInitialize)checkBoxSeptember.Properties).BeginInit();
            ((ISupportInitialize)chkAugust.Properties).BeginInit();
            ((ISupportInitialize)chkJuly.Properties).BeginInit();
            ((ISupportInitialize)chkJune.Properties).BeginInit();
            ((ISupportInitialize)chkMay.Properties).BeginInit();
            ((ISupportInitialize)chkApril.Properties).BeginInit();
            ((ISupportInitialize)chkMarch.Properties).BeginInit();
            ((ISupportInitialize)chkFebuary.Properties).BeginInit();
            ((ISupportInitialize)chkJanuary.Properties).BeginInit();
            ((ISupportInitialize)comboBoxDays.Properties).BeginInit();
            ((ISupportInitialize)comboBoxWeek.Properties).BeginInit();
            ((ISupportInitialize)numericUpDownMonthlyDays.Properties).BeginInit();
            ((ISupportInitialize)groupWeekly).BeginInit();
            groupWeekly.SuspendLayout();
            ((ISupportInitialize)chkSunday.Properties).BeginInit();
            ((ISupportInitialize)chkSaturday.Properties).BeginInit();
            ((ISupportInitialize)chkFriday.Properties).BeginInit();
            ((ISupportInitialize)chkThursday.Properties).BeginInit();
            ((ISupportInitialize)chkWednesday.Properties).BeginInit();
            ((ISupportInitialize)chkTuesday.Properties).BeginInit();
            ((ISupportInitialize)chkMonday.Properties).BeginInit();
            ((ISupportInitialize)numericUpDownWeekly.Properties).BeginInit();
            ((ISupportInitialize)groupOnce).BeginInit();
            groupOnce.SuspendLayout();
            ((ISupportInitialize)dateTimePickerOnce.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)dateTimePickerOnce.Properties).BeginInit();
            ((ISupportInitialize)chkRunOnly.Properties).BeginInit();
            ((ISupportInitialize)chkEnabled.Properties).BeginInit();
            ((ISupportInitialize)chckRepe.Properties).BeginInit();
            ((ISupportInitialize)chkRepeat.Properties).BeginInit();
            ((ISupportInitialize)groupBoxRepeat).BeginInit();
            groupBoxRepeat.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)numericUpDownRepeatDuration.Properties).BeginInit();
            ((ISupportInitialize)radioGroup1.Properties).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)imageCollection1).BeginInit();
            ((ISupportInitialize)numericUpDownRepeatMinutes.Properties).BeginInit();
            ((ISupportInitialize)timeEditEndTime.Properties).BeginInit();
            ((ISupportInitialize)chkActive.Properties).BeginInit();
            ((ISupportInitialize)dateTimePickerStartTime.Properties).BeginInit();
            SuspendLayout();
            // cmbScheduleTask
            cmbScheduleTask.Location = new Point(102, 33);
            cmbScheduleTask.Name = "cmbScheduleTask";
            cmbScheduleTask.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbScheduleTask.Properties.Items.AddRange(new object[] { "Daily", "Weekly", "Monthly", "Once" });
            cmbScheduleTask.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cmbScheduleTask.Size = new Size(121, 20);
            cmbScheduleTask.TabIndex = 1;
            cmbScheduleTask.SelectedIndexChanged += cmbScheduleTask_SelectedIndexChanged;
            cmbScheduleTask.EditValueChanged += cmbScheduleTask_EditValueChanged;
            // label1
            label1.Location = new Point(12, 36);
            label1.Name = "label1";
            label1.Size = new Size(68, 13);
            label1.TabIndex = 0;
            label1.Text = "Schedule Task";
            // label3
            label3.Location = new Point(235, 36);
            label3.Name = "label3";
            label3.Size = new Size(49, 13);
            label3.TabIndex = 2;
            label3.Text = "Start Time";
            // txtTimeDummy
            txtTimeDummy.Location = new Point(319, 34);
            txtTimeDummy.Name = "txtTimeDummy";
            txtTimeDummy.Properties.Appearance.BackColor = SystemColors.Window;
            txtTimeDummy.Properties.Appearance.Options.UseBackColor = true;
            txtTimeDummy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            txtTimeDummy.Size = new Size(100, 18);
            txtTimeDummy.TabIndex = 4;
            txtTimeDummy.Visible = false;
            // groupDaily
            groupDaily.Controls.Add(label5);
            groupDaily.Controls.Add(label4);
            groupDaily.Controls.Add(numericUpDownDaily);
            groupDaily.Location = new Point(6, 90);
            groupDaily.Name = "groupDaily";
            groupDaily.Size = new Size(418, 163);
            groupDaily.TabIndex = 6;
            groupDaily.Text = "Daily";
            // label5
            label5.Location = new Point(121, 27);
            label5.Name = "label5";
            label5.Size = new Size(31, 13);
            label5.TabIndex = 2;
            label5.Text = "day(s)";
            // label4
            label4.Location = new Point(15, 27);
            label4.Name = "label4";
            label4.Size = new Size(28, 13);
            label4.TabIndex = 0;
            label4.Text = "Every";
            // numericUpDownDaily
            numericUpDownDaily.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownDaily.Location = new Point(55, 24);
            numericUpDownDaily.Name = "numericUpDownDaily";
            numericUpDownDaily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph) });
            numericUpDownDaily.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownDaily.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownDaily.Properties.Mask.EditMask = "N00";
            numericUpDownDaily.Properties.MaxValue = new decimal(new int[] { 9999, 0, 0, 0 });
            numericUpDownDaily.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownDaily.Size = new Size(63, 20);
            numericUpDownDaily.TabIndex = 1;
            // groupMonthly
            groupMonthly.Controls.Add(checkBoxDecember);
            groupMonthly.Controls.Add(checkBoxNovember);
            groupMonthly.Controls.Add(checkBoxOctober);
            groupMonthly.Controls.Add(checkBoxSeptember);
            groupMonthly.Controls.Add(chkAugust);
            groupMonthly.Controls.Add(chkJuly);
            groupMonthly.Controls.Add(chkJune);
            groupMonthly.Controls.Add(chkMay);
            groupMonthly.Controls.Add(chkApril);
            groupMonthly.Controls.Add(chkMarch);
            groupMonthly.Controls.Add(chkFebuary);
            groupMonthly.Controls.Add(chkJanuary);
            groupMonthly.Controls.Add(label9);
            groupMonthly.Controls.Add(comboBoxDays);
            groupMonthly.Controls.Add(comboBoxWeek);
            groupMonthly.Controls.Add(label8);
            groupMonthly.Controls.Add(numericUpDownMonthlyDays);
            groupMonthly.Controls.Add(radioButtonThe);
            groupMonthly.Controls.Add(radioButtonDay);
            groupMonthly.Location = new Point(6, 90);
            groupMonthly.Name = "groupMonthly";
            groupMonthly.Size = new Size(418, 170);
            groupMonthly.TabIndex = 8;
            groupMonthly.Text = "Monthly";
            // checkBoxDecember
            checkBoxDecember.Location = new Point(326, 142);
            checkBoxDecember.Name = "chkDecember";
            checkBoxDecember.Properties.Caption = "December";
            checkBoxDecember.Size = new Size(75, 19);
            checkBoxDecember.TabIndex = 18;
            // checkBoxNovember
            checkBoxNovember.Location = new Point(326, 119);
            checkBoxNovember.Name = "chkNovember";
            checkBoxNovember.Properties.Caption = "November";
            checkBoxNovember.Size = new Size(75, 19);
            checkBoxNovember.TabIndex = 17;
            // checkBoxOctober
            checkBoxOctober.Location = new Point(326, 96);
            checkBoxOctober.Name = "chkOctober";
            checkBoxOctober.Properties.Caption = "October";
            checkBoxOctober.Size = new Size(64, 19);
            checkBoxOctober.TabIndex = 16;
            // checkBoxSeptember
            checkBoxSeptember.Location = new Point(225, 142);
            checkBoxSeptember.Name = "chkSeptember";
            checkBoxSeptember.Properties.Caption = "September";
            checkBoxSeptember.Size = new Size(77, 19);
            checkBoxSeptember.TabIndex = 15;
            // chkAugust
            chkAugust.Location = new Point(225, 119);
            chkAugust.Name = "chkAugust";
            chkAugust.Properties.Caption = "August";
            chkAugust.Size = new Size(59, 19);
            chkAugust.TabIndex = 14;
            // chkJuly
            chkJuly.Location = new Point(225, 96);
            chkJuly.Name = "chkJuly";
            chkJuly.Properties.Caption = "July";
            chkJuly.Size = new Size(44, 19);
            chkJuly.TabIndex = 13;
            // chkJune
            chkJune.Location = new Point(124, 142);
            chkJune.Name = "chkJune";
            chkJune.Properties.Caption = "June";
            chkJune.Size = new Size(49, 19);
            chkJune.TabIndex = 12;
            // chkMay
            chkMay.Location = new Point(124, 119);
            chkMay.Name = "chkMay";
            chkMay.Properties.Caption = "May";
            chkMay.Size = new Size(46, 19);
            chkMay.TabIndex = 11;
            // chkApril
            chkApril.Location = new Point(124, 96);
            chkApril.Name = "chkApril";
            chkApril.Properties.Caption = "April";
            chkApril.Size = new Size(46, 19);
            chkApril.TabIndex = 10;
            // chkMarch
            chkMarch.Location = new Point(18, 142);
            chkMarch.Name = "chkMarch";
            chkMarch.Properties.Caption = "March";
            chkMarch.Size = new Size(56, 19);
            chkMarch.TabIndex = 9;
            // chkFebuary
            chkFebuary.Location = new Point(18, 119);
            chkFebuary.Name = "chkFebuary";
            chkFebuary.Properties.Caption = "February";
            chkFebuary.Size = new Size(64, 19);
            chkFebuary.TabIndex = 8;
            // chkJanuary
            chkJanuary.Location = new Point(18, 96);
            chkJanuary.Name = "chkJanuary";
            chkJanuary.Properties.Caption = "January";
            chkJanuary.Size = new Size(63, 19);
            chkJanuary.TabIndex = 7;
            // label9
            label9.Location = new Point(228, 59);
            label9.Name = "label9";
            label9.Size = new Size(75, 13);
            label9.TabIndex = 6;
            label9.Text = "of the month(s)";
            // comboBoxDays
            comboBoxDays.Location = new Point(146, 55);
            comboBoxDays.Name = "cmbDays";
            comboBoxDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxDays.Properties.Items.AddRange(new object[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" });
            comboBoxDays.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxDays.Size = new Size(77, 20);
            comboBoxDays.TabIndex = 5;
            // comboBoxWeek
            comboBoxWeek.Location = new Point(68, 55);
            comboBoxWeek.Name = "cmbWeek";
            comboBoxWeek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxWeek.Properties.Items.AddRange(new object[] { "First", "Second", "Third", "Fourth", "Last" });
            comboBoxWeek.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxWeek.Size = new Size(72, 20);
            comboBoxWeek.TabIndex = 4;
            // label8
            label8.Location = new Point(146, 31);
            label8.Name = "label8";
            label8.Size = new Size(75, 13);
            label8.TabIndex = 2;
            label8.Text = "of the month(s)";
            // numericUpDownMonthlyDays
            numericUpDownMonthlyDays.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownMonthlyDays.Location = new Point(68, 28);
            numericUpDownMonthlyDays.Name = "numericUpDownMonthlyDays";
            numericUpDownMonthlyDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph) });
            numericUpDownMonthlyDays.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownMonthlyDays.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownMonthlyDays.Properties.Mask.EditMask = "N00";
            numericUpDownMonthlyDays.Properties.MaxValue = new decimal(new int[] { 31, 0, 0, 0 });
            numericUpDownMonthlyDays.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownMonthlyDays.Size = new Size(72, 20);
            numericUpDownMonthlyDays.TabIndex = 1;
            // radioButtonThe
            radioButtonThe.AutoSize = true;
            radioButtonThe.Location = new Point(18, 57);
            radioButtonThe.Name = "radioButtonThe";
            radioButtonThe.Size = new Size(43, 17);
            radioButtonThe.TabIndex = 3;
            radioButtonThe.TabStop = true;
            radioButtonThe.Text = "The";
            radioButtonThe.UseVisualStyleBackColor = true;
            radioButtonThe.CheckedChanged += radioButtonThe_CheckedChanged;
            // radioButtonDay
            radioButtonDay.AutoSize = true;
            radioButtonDay.Location = new Point(18, 29);
            radioButtonDay.Name = "radioButtonDay";
            radioButtonDay.Size = new Size(44, 17);
            radioButtonDay.TabIndex = 0;
            radioButtonDay.TabStop = true;
            radioButtonDay.Text = "Day";
            radioButtonDay.UseVisualStyleBackColor = true;
            // groupWeekly
            groupWeekly.Controls.Add(chkSunday);
            groupWeekly.Controls.Add(chkSaturday);
            groupWeekly.Controls.Add(chkFriday);
            groupWeekly.Controls.Add(chkThursday);
            groupWeekly.Controls.Add(chkWednesday);
            groupWeekly.Controls.Add(chkTuesday);
            groupWeekly.Controls.Add(chkMonday);
            groupWeekly.Controls.Add(label7);
            groupWeekly.Controls.Add(label6);
            groupWeekly.Controls.Add(numericUpDownWeekly);
            groupWeekly.Location = new Point(6, 90);
            groupWeekly.Name = "groupWeekly";
            groupWeekly.Size = new Size(418, 170);
            groupWeekly.TabIndex = 7;
            groupWeekly.Text = "Weekly";
            // chkSunday
            chkSunday.Location = new Point(338, 49);
            chkSunday.Name = "chkSunday";
            chkSunday.Properties.Caption = "Sunday";
            chkSunday.Size = new Size(62, 19);
            chkSunday.TabIndex = 9;
            // chkSaturday
            chkSaturday.Location = new Point(338, 28);
            chkSaturday.Name = "chkSaturday";
            chkSaturday.Properties.Caption = "Saturday";
            chkSaturday.Size = new Size(68, 19);
            chkSaturday.TabIndex = 8;
            // chkFriday
            chkFriday.Location = new Point(241, 117);
            chkFriday.Name = "chkFriday";
            chkFriday.Properties.Caption = "Friday";
            chkFriday.Size = new Size(54, 19);
            chkFriday.TabIndex = 7;
            // chkThursday
            chkThursday.Location = new Point(241, 94);
            chkThursday.Name = "chkThursday";
            chkThursday.Properties.Caption = "Thursday";
            chkThursday.Size = new Size(70, 19);
            chkThursday.TabIndex = 6;
            // chkWednesday
            chkWednesday.Location = new Point(241, 71);
            chkWednesday.Name = "chkWednesday";
            chkWednesday.Properties.Caption = "Wednesday";
            chkWednesday.Size = new Size(83, 19);
            chkWednesday.TabIndex = 5;
            // chkTuesday
            chkTuesday.Location = new Point(241, 49);
            chkTuesday.Name = "chkTuesday";
            chkTuesday.Properties.Caption = "Tuesday";
            chkTuesday.Size = new Size(67, 19);
            chkTuesday.TabIndex = 4;
            // chkMonday
            chkMonday.Location = new Point(241, 28);
            chkMonday.Name = "chkMonday";
            chkMonday.Properties.Caption = "Monday";
            chkMonday.Size = new Size(64, 19);
            chkMonday.TabIndex = 3;
            // label7
            label7.Location = new Point(146, 28);
            label7.Name = "label7";
            label7.Size = new Size(55, 13);
            label7.TabIndex = 2;
            label7.Text = "Week(s) on";
            // label6
            label6.Location = new Point(15, 27);
            label6.Name = "label6";
            label6.Size = new Size(28, 13);
            label6.TabIndex = 0;
            label6.Text = "Every";
            // numericUpDownWeekly
            numericUpDownWeekly.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownWeekly.Location = new Point(55, 25);
            numericUpDownWeekly.Name = "numericUpDownWeekly";
            numericUpDownWeekly.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph) });
            numericUpDownWeekly.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownWeekly.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownWeekly.Properties.Mask.EditMask = "N00";
            numericUpDownWeekly.Properties.MaxValue = new decimal(new int[] { 9999, 0, 0, 0 });
            numericUpDownWeekly.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownWeekly.Size = new Size(85, 20);
            numericUpDownWeekly.TabIndex = 1;
            // groupOnce
            groupOnce.Controls.Add(label10);
            groupOnce.Controls.Add(dateTimePickerOnce);
            groupOnce.Location = new Point(6, 90);
            groupOnce.Name = "groupOnce";
            groupOnce.Size = new Size(418, 170);
            groupOnce.TabIndex = 5;
            groupOnce.Text = "Once";
            // label10
            label10.Location = new Point(7, 35);
            label10.Name = "label10";
            label10.Size = new Size(34, 13);
            label10.TabIndex = 0;
            label10.Text = "Run on";
            // dateTimePickerOnce
            dateTimePickerOnce.EditValue = new DateTime(2012, 1, 24, 0, 0, 0, 0);
            dateTimePickerOnce.Location = new Point(55, 31);
            dateTimePickerOnce.Name = "dateTimePickerOnce";
            dateTimePickerOnce.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateTimePickerOnce.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dateTimePickerOnce.Properties.DisplayFormat.FormatString = "dd MMMM yyyy";
            dateTimePickerOnce.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            dateTimePickerOnce.Properties.EditFormat.FormatString = "dd MMMM yyyy";
            dateTimePickerOnce.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            dateTimePickerOnce.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            dateTimePickerOnce.Size = new Size(135, 20);
            dateTimePickerOnce.TabIndex = 1;
            // chkRunOnly
            chkRunOnly.Location = new Point(1, 1);
            chkRunOnly.Name = "chkRunOnly";
            chkRunOnly.Properties.Caption = "Run only if logged in";
            chkRunOnly.Size = new Size(122, 19);
            chkRunOnly.TabIndex = 17;
            // chkEnabled
            chkEnabled.Location = new Point(234, 58);
            chkEnabled.Name = "chkEnabled";
            chkEnabled.Properties.Caption = "Enabled";
            chkEnabled.Size = new Size(65, 19);
            chkEnabled.TabIndex = 16;
            // chckRepe
            chckRepe.Location = new Point(57, 64);
            chckRepe.Name = "chckRepe";
            chckRepe.Properties.Caption = "checkBox1";
            chckRepe.Size = new Size(80, 19);
            chckRepe.TabIndex = 3;
            // chkRepeat
            chkRepeat.Dock = DockStyle.Fill;
            chkRepeat.Location = new Point(3, 3);
            chkRepeat.Name = "chkRepeat";
            chkRepeat.Properties.Caption = "Repeat every";
            chkRepeat.Size = new Size(124, 19);
            chkRepeat.TabIndex = 0;
            // groupBoxRepeat
            groupBoxRepeat.Controls.Add(tableLayoutPanel1);
            groupBoxRepeat.Location = new Point(6, 259);
            groupBoxRepeat.Name = "groupBoxRepeat";
            groupBoxRepeat.Size = new Size(421, 107);
            groupBoxRepeat.TabIndex = 9;
            groupBoxRepeat.Text = "Repeat";
            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(chkRepeat, 0, 0);
            tableLayoutPanel1.Controls.Add(label15, 2, 1);
            tableLayoutPanel1.Controls.Add(numericUpDownRepeatDuration, 1, 1);
            tableLayoutPanel1.Controls.Add(radioGroup1, 0, 1);
            tableLayoutPanel1.Controls.Add(label14, 2, 0);
            tableLayoutPanel1.Controls.Add(numericUpDownRepeatMinutes, 1, 0);
            tableLayoutPanel1.Controls.Add(timeEditEndTime, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(2, 21);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(417, 84);
            tableLayoutPanel1.TabIndex = 5;
            // label15
            label15.AutoSizeMode = LabelAutoSizeMode.None;
            label15.Dock = DockStyle.Fill;
            label15.Location = new Point(244, 30);
            label15.Name = "label15";
            label15.Size = new Size(170, 21);
            label15.TabIndex = 4;
            label15.Text = "minutes";
            // numericUpDownRepeatDuration
            numericUpDownRepeatDuration.Dock = DockStyle.Fill;
            numericUpDownRepeatDuration.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            numericUpDownRepeatDuration.Location = new Point(133, 30);
            numericUpDownRepeatDuration.Name = "numericUpDownRepeatDuration";
            numericUpDownRepeatDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph) });
            numericUpDownRepeatDuration.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownRepeatDuration.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownRepeatDuration.Properties.Mask.EditMask = "N00";
            numericUpDownRepeatDuration.Properties.MaxValue = new decimal(new int[] { 1440, 0, 0, 0 });
            numericUpDownRepeatDuration.Size = new Size(105, 20);
            numericUpDownRepeatDuration.TabIndex = 3;
            numericUpDownRepeatDuration.ValueChanged += numericUpDownRepeatDuration_ValueChanged;
            numericUpDownRepeatDuration.Leave += numericUpDownRepeatDuration_Leave;
            // radioGroup1
            radioGroup1.Dock = DockStyle.Fill;
            radioGroup1.Location = new Point(3, 30);
            radioGroup1.MenuManager = barManager1;
            radioGroup1.Name = "radioGroup1";
            radioGroup1.Properties.Appearance.BackColor = Color.Transparent;
            radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroup1.Properties.Columns = 1;
            radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "For the duration of"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "End Time") });
            tableLayoutPanel1.SetRowSpan(radioGroup1, 2);
            radioGroup1.Size = new Size(124, 51);
            radioGroup1.TabIndex = 6;
            radioGroup1.SelectedIndexChanged += radioGroup1_SelectedIndexChanged;
            // barManager1
            barManager1.AllowCustomization = false;
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnSave, btnDelete });
            barManager1.MaxItemId = 2;
            // bar1
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(btnSave),
                new DevExpress.XtraBars.LinkPersistInfo(btnDelete, true) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // btnSave
            btnSave.Caption = "Save";
            btnSave.Id = 0;
            btnSave.ImageIndex = 1;
            btnSave.Name = "btnSave";
            btnSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            btnSave.ItemClick += btnSave_ItemClick;
            // btnDelete
            btnDelete.Caption = "Delete";
            btnDelete.Id = 1;
            btnDelete.ImageIndex = 0;
            btnDelete.Name = "btnDelete";
            btnDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            btnDelete.ItemClick += btnDelete_ItemClick;
            // barDockControlTop
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(435, 31);
            // barDockControlBottom
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 371);
            barDockControlBottom.Size = new Size(435, 0);
            // barDockControlLeft
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 31);
            barDockControlLeft.Size = new Size(0, 340);
            // barDockControlRight
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(435, 31);
            barDockControlRight.Size = new Size(0, 340);
            // imageCollection1
            imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.Images.SetKeyName(0, "16_l_remove.gif");
            imageCollection1.Images.SetKeyName(1, "16_save.gif");
            // label14
            label14.AutoSizeMode = LabelAutoSizeMode.None;
            label14.Dock = DockStyle.Fill;
            label14.Location = new Point(244, 3);
            label14.Name = "label14";
            label14.Size = new Size(170, 21);
            label14.TabIndex = 2;
            label14.Text = "minutes";
            // numericUpDownRepeatMinutes
            numericUpDownRepeatMinutes.Dock = DockStyle.Fill;
            numericUpDownRepeatMinutes.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            numericUpDownRepeatMinutes.Location = new Point(133, 3);
            numericUpDownRepeatMinutes.Name = "numericUpDownRepeatMinutes";
            numericUpDownRepeatMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph) });
            numericUpDownRepeatMinutes.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownRepeatMinutes.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            numericUpDownRepeatMinutes.Properties.Mask.EditMask = "N00";
            numericUpDownRepeatMinutes.Properties.MaxValue = new decimal(new int[] { 1440, 0, 0, 0 });
            numericUpDownRepeatMinutes.Size = new Size(105, 20);
            numericUpDownRepeatMinutes.TabIndex = 1;
            // timeEditEndTime
            timeEditEndTime.Dock = DockStyle.Fill;
            timeEditEndTime.EditValue = new DateTime(2012, 4, 18, 8, 0, 0, 0);
            timeEditEndTime.Location = new Point(133, 57);
            timeEditEndTime.MenuManager = barManager1;
            timeEditEndTime.Name = "timeEditEndTime";
            timeEditEndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            timeEditEndTime.Size = new Size(105, 20);
            timeEditEndTime.TabIndex = 7;
            timeEditEndTime.EditValueChanged += timeEditEndTime_EditValueChanged;
            timeEditEndTime.Leave += timeEditEndTime_Leave;
            // chkActive
            chkActive.Location = new Point(102, 60);
            chkActive.Name = "chkActive";
            chkActive.Properties.Caption = "Active";
            chkActive.Size = new Size(56, 19);
            chkActive.TabIndex = 4;
            // dateTimePickerStartTime
            dateTimePickerStartTime.EditValue = new DateTime(2012, 4, 18, 8, 0, 0, 0);
            dateTimePickerStartTime.Location = new Point(319, 33);
            dateTimePickerStartTime.MenuManager = barManager1;
            dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            dateTimePickerStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dateTimePickerStartTime.Size = new Size(105, 20);
            dateTimePickerStartTime.TabIndex = 3;
            dateTimePickerStartTime.EditValueChanged += dateTimePickerStartTime_EditValueChanged;
            // FormScheduler
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(435, 371);
            Controls.Add(dateTimePickerStartTime);
            Controls.Add(chkActive);
            Controls.Add(groupBoxRepeat);
            Controls.Add(label3);
            Controls.Add(label1);
            Controls.Add(cmbScheduleTask);
            Controls.Add(txtTimeDummy);
            Controls.Add(groupDaily);
            Controls.Add(groupWeekly);
            Controls.Add(groupMonthly);
            Controls.Add(groupOnce);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpContextKey = 100028;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormScheduler";
            Text = "Schedule";
            Load += FormScheduler_Load;
            ((ISupportInitialize)cmbScheduleTask.Properties).EndInit();
            ((ISupportInitialize)txtTimeDummy.Properties).EndInit();
            ((ISupportInitialize)groupDaily).EndInit();
            groupDaily.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownDaily.Properties).EndInit();
            ((ISupportInitialize)groupMonthly).EndInit();
            groupMonthly.ResumeLayout(false);
            groupMonthly.PerformLayout();
            ((ISupportInitialize)checkBoxDecember.Properties).EndInit();
            ((ISupportInitialize)checkBoxNovember.Properties).EndInit();
            ((ISupportInitialize)checkBoxOctober.Properties).EndInit();
            ((ISupportInitialize)checkBoxSeptember.Properties).EndInit();
            ((ISupportInitialize)chkAugust.Properties).EndInit();
            ((ISupportInitialize)chkJuly.Properties).EndInit();
            ((ISupportInitialize)chkJune.Properties).EndInit();
            ((ISupportInitialize)chkMay.Properties).EndInit();
            ((ISupportInitialize)chkApril.Properties).EndInit();
            ((ISupportInitialize)chkMarch.Properties).EndInit();
            ((ISupportInitialize)chkFebuary.Properties).EndInit();
            ((ISupportInitialize)chkJanuary.Properties).EndInit();
            ((ISupportInitialize)comboBoxDays.Properties).EndInit();
            ((ISupportInitialize)comboBoxWeek.Properties).EndInit();
            ((ISupportInitialize)numericUpDownMonthlyDays.Properties).EndInit();
            ((ISupportInitialize)groupWeekly).EndInit();
            groupWeekly.ResumeLayout(false);
            ((ISupportInitialize)chkSunday.Properties).EndInit();
            ((ISupportInitialize)chkSaturday.Properties).EndInit();
            ((ISupportInitialize)chkFriday.Properties).EndInit();
            ((ISupportInitialize)chkThursday.Properties).EndInit();
            ((ISupportInitialize)chkWednesday.Properties).EndInit();
            ((ISupportInitialize)chkTuesday.Properties).EndInit();
            ((ISupportInitialize)chkMonday.Properties).EndInit();
            ((ISupportInitialize)numericUpDownWeekly.Properties).EndInit();
            ((ISupportInitialize)groupOnce).EndInit();
            groupOnce.ResumeLayout(false);
            ((ISupportInitialize)dateTimePickerOnce.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)dateTimePickerOnce.Properties).EndInit();
            ((ISupportInitialize)chkRunOnly.Properties).EndInit();
            ((ISupportInitialize)chkEnabled.Properties).EndInit();
            ((ISupportInitialize)chckRepe.Properties).EndInit();
            ((ISupportInitialize)chkRepeat.Properties).EndInit();
            ((ISupportInitialize)groupBoxRepeat).EndInit();
            groupBoxRepeat.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownRepeatDuration.Properties).EndInit();
            ((ISupportInitialize)radioGroup1.Properties).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)imageCollection1).EndInit();
            ((ISupportInitialize)numericUpDownRepeatMinutes.Properties).EndInit();
            ((ISupportInitialize)timeEditEndTime.Properties).EndInit();
            ((ISupportInitialize)chkActive.Properties).EndInit();
            ((ISupportInitialize)dateTimePickerStartTime.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}
