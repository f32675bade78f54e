/*
 * Lets the user view and edit the Windows scheduled task that runs one map for the current
 * company. The task is opened or created against either the local machine or a configured remote
 * server. On load, InitializeUI either opens the task and copies its first trigger into the
 * controls through ShowSchedule and the Show methods, or creates a new task with default
 * selections. On OK, Validate checks the input, and then SaveSchedule replaces the task's triggers
 * with one trigger built by the matching Add method, sets the account, saves and closes the task.
 * The field _scheduledTask carries the task from load to save, and the schedule combo's
 * SelectedIndex selects the trigger kind throughout by casting to TaskScheduleType.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.TaskScheduler;

using DexApplication = Microsoft.Dexterity.Applications.Dynamics.Globals;

namespace lanleRa.PelroTec.UI
{
    public partial class FormScheduler : PelroTecForm
    {
        /// <summary>
        /// Task names are this prefix, then the map ID, a dash and the company ID. For example, map
        /// "CUST01" in company "TWO" gives "PelroTecTask-CUST01-TWO", so there is one task per
        /// map per company.
        /// </summary>
        const string _taskPrefix = "PelroTecTask-";
        const string _appName = "lanleRa.PelroTec.Scheduler.exe";

        /// <summary>
        /// Supplies the connection for messages, the scheduling setup (server, executable path,
        /// working folder) and the map ID used in the task name and parameters.
        /// </summary>
        Map _map;
        /// <summary>
        /// Opened or created in InitializeUI, filled and saved in SaveSchedule, then closed there,
        /// so it must not be used after a save.
        /// </summary>
        Task _scheduledTask;
        string _taskName;
        /// <summary>
        /// Set to true only when OpenTask finds an existing task; it stays false for a newly
        /// created one.
        /// </summary>
        bool _exists;
        EventLogHelper _logger = new EventLogHelper();
        /// <summary>
        /// Built from the map's connection in the constructor; every user message in this form goes
        /// through it by numeric message ID and language.
        /// </summary>
        MessageHelper _message;

        /// <summary>
        /// The first six values equal the item positions in cmbScheduleTask (Daily, Weekly,
        /// Monthly, Once, At system startup, At logon), so SelectedIndex is cast straight to this
        /// enum; reordering either list would pick the wrong trigger kind.
        /// </summary>
        private enum TaskScheduleType
        {
            Daily = 0,
            Weekly = 1,
            Monthly = 2,
            Once = 3,
            AtSystemStartup = 4,
            AtLogon = 5,
            WhenIdle = 6
        }

        public FormScheduler(Map map)
        {
            _map = map;
            // Created before InitializeComponent so that messages are available as soon as the
            // form exists.
            _message = new MessageHelper(_map.Connection);
            InitializeComponent();
        }

        private void FormScheduler_Load(object sender, EventArgs e)
        {
            // The task is read only when the form loads, not in the constructor, so an error can
            // close the form cleanly.
            InitializeUI();
        }

        void InitializeUI()
        {
            // Any failure while choosing the scheduler or opening or creating the task is logged,
            // message 16 is shown, and the form closes without editing anything.
            try
            {
                ScheduledTasks scheduler;
                string appPath;
                string workingPath;

                // An empty ScheduleServer means the task lives on this machine, and the executable
                // is expected beside the running host application.
                if (_map.Setup.ScheduleServer == string.Empty) // if scheduling integration is running locally
                {
                    scheduler = new ScheduledTasks();

                    Assembly asm = Assembly.GetEntryAssembly();
                    string path = string.Empty;
                    // Removing the host executable's file name from its full path leaves its
                    // folder. Replace is case-sensitive, so a differently cased file name leaves
                    // the whole path unchanged.
                    path = asm.Location.Replace(@"\Dynamics.exe", string.Empty);
                    appPath = path;
                    workingPath = path;
                }
                else // if scheduling integration is running on a remote server
                {
                    // The server name gets a UNC prefix, so "SRV01" becomes "\\SRV01". Paths come
                    // from setup because they must be valid on that server, not on this client.
                    scheduler = new ScheduledTasks(@"\\" + _map.Setup.ScheduleServer);
                    appPath = _map.Setup.ScheduleExecutablePath;
                    workingPath = _map.Setup.ScheduleWorkingFolder;
                }

                // The company ID is read from the Dexterity globals and cast to string, so the
                // same map gets a separate task in each company.
                _taskName = _taskPrefix + _map.MapID + "-" + (string)DexApplication.IntercompanyId;

                _scheduledTask = scheduler.OpenTask(_taskName);
                // A null result from OpenTask means that no task with this name exists yet.
                if (_scheduledTask != null)
                {
                    _exists = true;
                    ShowSchedule();
                }
                else
                {
                    // A new task gets its program, folder and arguments here, but its schedule and
                    // account are only set and saved when the user presses OK.
                    _scheduledTask = scheduler.CreateTask(_taskName);
                    _scheduledTask.ApplicationName = appPath + @"\eOne.PelroTec.Scheduler.exe";

                    _scheduledTask.WorkingDirectory = workingPath;
                    // The scheduler executable receives the map ID and company ID separated by a
                    // space, for example "CUST01 TWO".
                    _scheduledTask.Parameters = _map.MapID + " " + (string)DexApplication.IntercompanyId;
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                    // HideShowGroups is called explicitly to show the Daily group.
                    cmbScheduleTask.SelectedIndex = 0;
                    HideShowGroups();
                    // Defaults the monthly "The" mode to the first week and Monday, so
                    // AddMonthlyTrigger always has valid indexes for a new task.
                    cmbWeek.SelectedIndex = 0;
                    cmbDays.SelectedIndex = 0;
                } 
            }
            catch (Exception ex)
            {
                _logger.Entry(ex.Message, EventLogEntryType.Error);
                _message.Show(DexApplication.LanguageId, 16, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The form stays open when validation fails, so the user can correct the input shown
            // in the warning.
            if (Validate())
            {
                SaveSchedule();
                // The form closes after SaveSchedule even if the save failed, because SaveSchedule
                // reports the failure itself and does not return a result.
                Close();
            }
        }

        /// <summary>
        /// Checks the rules in order, shows a warning for the first one broken, and returns false.
        /// It returns true only when every rule holds.
        /// </summary>
        bool Validate()
        {
            // A user name and a password must be given together or both left empty. The check uses
            // the untrimmed text, so a password of only spaces counts as given.
            if (txtPassword.Text == string.Empty && txtUserName.Text != string.Empty)
            {
                _message.Show(DexApplication.LanguageId, 90, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (txtPassword.Text != string.Empty && txtUserName.Text == string.Empty)
            {
                _message.Show(DexApplication.LanguageId, 91, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // When repeating, the interval must be shorter than the duration. For example, every
            // 30 minutes for 30 minutes is rejected, while every 15 for 60 is accepted.
            if (numericUpDownRepeatMinutes.Value >= numericUpDownRepeatDuration.Value && chkRepeat.Checked)
            {
                _message.Show(DexApplication.LanguageId, 101, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Weekly needs at least one weekday and Monthly at least one month (in both Day and
            // The modes). Other kinds have no further checks.
            switch (cmbScheduleTask.SelectedIndex)
            {
                case (int)TaskScheduleType.Weekly:
                    if (
                        !(chkMonday.Checked
                        || chkTuesday.Checked
                        || chkWednesday.Checked
                        || chkThursday.Checked
                        || chkFriday.Checked
                        || chkSaturday.Checked
                        || chkSunday.Checked))
                    {
                        _message.Show(DexApplication.LanguageId, 17, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    break;
                case (int)TaskScheduleType.Monthly:
                    if (
                        !(chkJanuary.Checked
                        || chkFebuary.Checked
                        || chkMarch.Checked
                        || chkApril.Checked
                        || chkMay.Checked
                        || chkJune.Checked
                        || chkJuly.Checked
                        || chkAugust.Checked
                        || chkSeptember.Checked
                        || chkOctober.Checked
                        || chkNovember.Checked
                        || chkDecember.Checked))
                    {
                        _message.Show(DexApplication.LanguageId, 18, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        private void cmbScheduleTask_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Fires only for changes made by the user, not for SelectedIndex set in code.
            HideShowGroups();
        }

        /// <summary>
        /// Shows at most one option group for the selected kind. The Repeat box is visible only for
        /// Daily, Weekly and Monthly, but a hidden group keeps its values.
        /// </summary>
        void HideShowGroups()
        {
            TaskScheduleType scheduleType = (TaskScheduleType)cmbScheduleTask.SelectedIndex;
            switch (scheduleType)
            {
                case TaskScheduleType.Daily:
                    groupDaily.Visible = true;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupIdle.Visible = false;
                    groupBoxRepeat.Visible = true;
                    break;
                case TaskScheduleType.Weekly:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = true;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupIdle.Visible = false;
                    groupBoxRepeat.Visible = true;
                    break;
                case TaskScheduleType.Monthly:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = true;
                    groupOnce.Visible = false;
                    groupIdle.Visible = false;
                    // Ensures that one of the two monthly modes is always selected when Monthly is
                    // first shown.
                    if (!radioButtonThe.Checked)
                        radioButtonDay.Checked = true;
                    groupBoxRepeat.Visible = true;
                    break;
                case TaskScheduleType.Once:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = true;
                    groupIdle.Visible = false;
                    groupBoxRepeat.Visible = false;
                    break;
                case TaskScheduleType.AtSystemStartup:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupIdle.Visible = false;
                    groupBoxRepeat.Visible = false;
                    break;
                case TaskScheduleType.AtLogon:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupIdle.Visible = false;
                    groupBoxRepeat.Visible = false;
                    break;
                case TaskScheduleType.WhenIdle:
                    groupDaily.Visible = false;
                    groupWeekly.Visible = false;
                    groupMonthly.Visible = false;
                    groupOnce.Visible = false;
                    groupIdle.Visible = true;
                    groupBoxRepeat.Visible = false;
                    break;
                // An index outside the enum, such as -1 with nothing selected, leaves visibility
                // as it was.
                default:
                    break;
            }
        }

        void SaveSchedule()
        {
            // Clearing first leaves the task with only the trigger added below, which matches
            // ShowSchedule reading just Triggers[0].
            _scheduledTask.Triggers.Clear();

            switch (cmbScheduleTask.SelectedIndex)
            {
                case (int)TaskScheduleType.Daily:
                    AddDailyTrigger();
                    break;
                case (int)TaskScheduleType.Weekly:
                    AddWeeklyTrigger();
                    break;
                case (int)TaskScheduleType.Monthly:
                    AddMonthlyTrigger();
                    break;
                case (int)TaskScheduleType.Once:
                    AddRunOnceTrigger();
                    break;
                case (int)TaskScheduleType.AtSystemStartup:
                    AddAtStartupTrigger();
                    break;
                case (int)TaskScheduleType.AtLogon:
                    AddLogonTrigger();
                    break;
                case (int)TaskScheduleType.WhenIdle:
                    AddIdleTrigger();
                    break;
                // With no matching kind, the task is saved with no trigger at all.
                default:
                    break;
            }

            // Validate guarantees that both fields are empty or both are filled, so the else
            // branch always has a name and a password.
            if (txtPassword.Text == string.Empty && txtUserName.Text == string.Empty)
            {
                _scheduledTask.SetAccountInformation("", (string)null);
            }
            else
            {
                // Trimming happens only here, so a value made only of spaces passes Validate and
                // is stored as empty.
                _scheduledTask.SetAccountInformation(txtUserName.Text.Trim(), txtPassword.Text.Trim());
            }

            try
            {
                _scheduledTask.Save();
            }
            catch (Exception ex)
            {
                // A save error is shown with the exception text as a warning rather than logged,
                // and execution continues to Close.
                _message.Show(DexApplication.LanguageId, 185, MessageBoxButtons.OK, MessageBoxIcon.Warning, true, ex.Message);
            }
            // Runs whether or not Save succeeded, releasing the task for this form.
            _scheduledTask.Close();
        }

        /// <summary>
        /// Fills the controls from the first trigger only. Each type test is independent, and any
        /// exception is logged and reported with message 19 while the form stays open.
        /// </summary>
        void ShowSchedule()
        {
            try
            {
                if (_scheduledTask.Triggers[0] is DailyTrigger)
                   ShowDailyTrigger((DailyTrigger)_scheduledTask.Triggers[0]);
                if (_scheduledTask.Triggers[0] is WeeklyTrigger)
                    ShowWeeklyTrigger((WeeklyTrigger)_scheduledTask.Triggers[0]);
                if (_scheduledTask.Triggers[0] is MonthlyTrigger)
                    ShowMonthlyTrigger((MonthlyTrigger)_scheduledTask.Triggers[0]);
                if (_scheduledTask.Triggers[0] is MonthlyDOWTrigger)
                    ShowMonthlyDOWTrigger((MonthlyDOWTrigger)_scheduledTask.Triggers[0]);
                if (_scheduledTask.Triggers[0] is RunOnceTrigger)
                    ShowOnceTrigger((RunOnceTrigger)_scheduledTask.Triggers[0]);
                if (_scheduledTask.Triggers[0] is OnSystemStartTrigger)
                    ShowAtStartupTrigger((OnSystemStartTrigger)_scheduledTask.Triggers[0]);
                if (_scheduledTask.Triggers[0] is OnLogonTrigger)
                    ShowAtLogonTrigger((OnLogonTrigger)_scheduledTask.Triggers[0]);
                if (_scheduledTask.Triggers[0] is OnIdleTrigger)
                    ShowAtSIdleTrigger((OnIdleTrigger)_scheduledTask.Triggers[0]);

                // Only the account name is restored; the password box stays empty, so pressing OK
                // again without typing the password fails Validate.
                txtUserName.Text = _scheduledTask.AccountName;

                // Needed because the Show methods set SelectedIndex in code, which does not
                // trigger the user-only handler that updates the groups.
                HideShowGroups();
            
            }
            catch (Exception ex)
            {
                _logger.Entry(ex.Message, EventLogEntryType.Error);
                _message.Show(DexApplication.LanguageId, 19, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region [Add]
        void AddDailyTrigger()
        {
            // Hour and minute come from the time picker. The day interval comes from
            // numericUpDownDaily, which is limited to 1 through 9999 and so fits in a short.
            DailyTrigger trigger = new DailyTrigger(
                (short)dateTimePickerStartTime.Value.Hour, 
                (short)dateTimePickerStartTime.Value.Minute, 
                (short)numericUpDownDaily.Value);
            // Zero duration and interval mean no repetition, which is also how the Show methods
            // decide whether to tick chkRepeat.
            if(chkRepeat.Checked)
            {
                trigger.DurationMinutes = (int)numericUpDownRepeatDuration.Value;
                trigger.IntervalMinutes = (int)numericUpDownRepeatMinutes.Value;
            }
            else
            {
                trigger.DurationMinutes = 0;
                trigger.IntervalMinutes = 0;
            }

            _scheduledTask.Triggers.Add(trigger);
        }

        void AddWeeklyTrigger()
        {
            // Builds a flag mask from the ticked boxes, so ticking Monday and Friday gives Monday
            // | Friday in one weekly trigger.
            DaysOfTheWeek day = (DaysOfTheWeek)0;
            if (chkMonday.Checked)
                day |= DaysOfTheWeek.Monday;
            if (chkTuesday.Checked)
                day |= DaysOfTheWeek.Tuesday;
            if (chkWednesday.Checked)
                day |= DaysOfTheWeek.Wednesday;
            if (chkThursday.Checked)
                day |= DaysOfTheWeek.Thursday;
            if (chkFriday.Checked)
                day |= DaysOfTheWeek.Friday;
            if (chkSaturday.Checked)
                day |= DaysOfTheWeek.Saturday;
            if (chkSunday.Checked)
                day |= DaysOfTheWeek.Sunday;

            // numericUpDownWeekly gives the week interval, for example 2 for every other week on
            // the chosen days.
            WeeklyTrigger trigger = new WeeklyTrigger(
                (short)dateTimePickerStartTime.Value.Hour, 
                (short)dateTimePickerStartTime.Value.Minute, 
                day, 
                (short)numericUpDownWeekly.Value);
            if (chkRepeat.Checked)
            {
                trigger.DurationMinutes = (int)numericUpDownRepeatDuration.Value;
                trigger.IntervalMinutes = (int)numericUpDownRepeatMinutes.Value;
            }
            else
            {
                trigger.DurationMinutes = 0;
                trigger.IntervalMinutes = 0;
            }
            
            _scheduledTask.Triggers.Add(trigger);
        }

        void AddMonthlyTrigger()
        {
            // Collects the ticked months into one flag mask that is shared by both monthly modes
            // below.
            MonthsOfTheYear month = (MonthsOfTheYear)0;
            if (chkJanuary.Checked)
                month |= MonthsOfTheYear.January;
            if (chkFebuary.Checked)
                month |= MonthsOfTheYear.February;
            if (chkMarch.Checked)
                month |= MonthsOfTheYear.March;
            if (chkApril.Checked)
                month |= MonthsOfTheYear.April;
            if (chkMay.Checked)
                month |= MonthsOfTheYear.May;
            if (chkJune.Checked)
                month |= MonthsOfTheYear.June;
            if (chkJuly.Checked)
                month |= MonthsOfTheYear.July;
            if (chkAugust.Checked)
                month |= MonthsOfTheYear.August;
            if (chkSeptember.Checked)
                month |= MonthsOfTheYear.September;
            if (chkOctober.Checked)
                month |= MonthsOfTheYear.October;
            if (chkNovember.Checked)
                month |= MonthsOfTheYear.November;
            if (chkDecember.Checked)
                month |= MonthsOfTheYear.December;

            // Day mode schedules a single day number from 1 through 31, set by the numeric
            // control's range.
            if (radioButtonDay.Checked)
            {
                int[] days = new int[] { (int)numericUpDownMonthlyDays.Value };
                MonthlyTrigger trigger = new MonthlyTrigger(
                    (short)dateTimePickerStartTime.Value.Hour, 
                    (short)dateTimePickerStartTime.Value.Minute, 
                    days, 
                    month);

                if (chkRepeat.Checked)
                {
                    trigger.DurationMinutes = (int)numericUpDownRepeatDuration.Value;
                    trigger.IntervalMinutes = (int)numericUpDownRepeatMinutes.Value;
                }
                else
                {
                    trigger.DurationMinutes = 0;
                    trigger.IntervalMinutes = 0;
                }

                _scheduledTask.Triggers.Add(trigger);
            }
            else
            {
                WhichWeek week = (WhichWeek)0;
                DaysOfTheWeek day = (DaysOfTheWeek)0;

                // The combo index is offset by one, so "First" becomes 1 and "Last" becomes 5.
                // ShowMonthlyDOWTrigger subtracts one to reverse this.
                week = (WhichWeek)((short)cmbWeek.SelectedIndex + 1);
                // Indexes 0 through 6 map to Monday through Sunday in the same order as cmbDays'
                // items. Any other index leaves day as the empty mask.
                if (cmbDays.SelectedIndex == 0)
                {
                    day = DaysOfTheWeek.Monday;
                }
                if (cmbDays.SelectedIndex == 1)
                {
                    day = DaysOfTheWeek.Tuesday;
                }
                if (cmbDays.SelectedIndex == 2)
                {
                    day = DaysOfTheWeek.Wednesday;
                }
                if (cmbDays.SelectedIndex == 3)
                {
                    day = DaysOfTheWeek.Thursday;
                }
                if (cmbDays.SelectedIndex == 4)
                {
                    day = DaysOfTheWeek.Friday;
                }
                if (cmbDays.SelectedIndex == 5)
                {
                    day = DaysOfTheWeek.Saturday;
                }
                if (cmbDays.SelectedIndex == 6)
                {
                    day = DaysOfTheWeek.Sunday;
                }

                MonthlyDOWTrigger trigger = new MonthlyDOWTrigger(
                    (short)dateTimePickerStartTime.Value.Hour, 
                    (short)dateTimePickerStartTime.Value.Minute, 
                    day, week, month);
                if (chkRepeat.Checked)
                {
                    trigger.DurationMinutes = (int)numericUpDownRepeatDuration.Value;
                    trigger.IntervalMinutes = (int)numericUpDownRepeatMinutes.Value;
                }
                else
                {
                    trigger.DurationMinutes = 0;
                    trigger.IntervalMinutes = 0;
                }
                _scheduledTask.Triggers.Add(trigger);
            }
        }

        void AddRunOnceTrigger()
        {
            DateTime startDateTime;
            // The date comes from dateTimePickerOnce and the time of day, including seconds, from
            // the start-time picker. ShowOnceTrigger restores seconds as 0.
            startDateTime = new DateTime(
                dateTimePickerOnce.Value.Year, 
                dateTimePickerOnce.Value.Month, 
                dateTimePickerOnce.Value.Day, 
                dateTimePickerStartTime.Value.Hour, 
                dateTimePickerStartTime.Value.Minute, 
                dateTimePickerStartTime.Value.Second);
            RunOnceTrigger trigger = new RunOnceTrigger(startDateTime);

            // This reads chkRepeat even though HideShowGroups hides the Repeat box for Once, so a
            // box ticked earlier still applies.
            if (chkRepeat.Checked)
            {
                trigger.DurationMinutes = (int)numericUpDownRepeatDuration.Value;
                trigger.IntervalMinutes = (int)numericUpDownRepeatMinutes.Value;
            }
            else
            {
                trigger.DurationMinutes = 0;
                trigger.IntervalMinutes = 0;
            }
            _scheduledTask.Triggers.Add(trigger);
        }

        void AddAtStartupTrigger()
        {
            // Startup and logon triggers take no time or repeat settings from the form.
            OnSystemStartTrigger trigger = new OnSystemStartTrigger();
            _scheduledTask.Triggers.Add(trigger);
        }
        
        void AddLogonTrigger()
        {
            OnLogonTrigger trigger = new OnLogonTrigger();
            _scheduledTask.Triggers.Add(trigger);
        }

        void AddIdleTrigger()
        {
        }
        #endregion

        #region [Show]
        void ShowDailyTrigger(DailyTrigger trigger)
        {
            // Setting the kind first puts the combo on Daily before the other values are loaded.
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Daily;
            numericUpDownDaily.Value = trigger.DaysInterval;
            // The date part is fixed at 1900-01-01 because the picker shows time only and its
            // MinDate is 1900-01-01; an earlier date would make the picker throw.
            DateTime date = new DateTime(1900, 1, 1, trigger.StartHour, trigger.StartMinute, 0);
            dateTimePickerStartTime.Value = date;
            // A zero duration means the trigger was saved without repetition, so chkRepeat is left
            // as it is. Values outside 1 through 1440 would make the numeric controls throw, which
            // ShowSchedule catches.
            if (trigger.DurationMinutes != 0)
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = trigger.DurationMinutes;
                numericUpDownRepeatMinutes.Value = trigger.IntervalMinutes; 
            }
        }

        void ShowWeeklyTrigger(WeeklyTrigger trigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Weekly;
            numericUpDownWeekly.Value = trigger.WeeksInterval;
            DateTime date = new DateTime(1900, 1, 1, trigger.StartHour, trigger.StartMinute, 0);
            dateTimePickerStartTime.Value = date;
            // Each day flag is tested separately, so every day in a combined mask gets its box
            // ticked.
            if ((trigger.WeekDays & DaysOfTheWeek.Monday) == DaysOfTheWeek.Monday)
                chkMonday.Checked = true;
            if ((trigger.WeekDays & DaysOfTheWeek.Tuesday) == DaysOfTheWeek.Tuesday)
                chkTuesday.Checked = true;
            if ((trigger.WeekDays & DaysOfTheWeek.Wednesday) == DaysOfTheWeek.Wednesday)
                chkWednesday.Checked = true;
            if ((trigger.WeekDays & DaysOfTheWeek.Thursday) == DaysOfTheWeek.Thursday)
                chkThursday.Checked = true;
            if ((trigger.WeekDays & DaysOfTheWeek.Friday) == DaysOfTheWeek.Friday)
                chkFriday.Checked = true;
            if ((trigger.WeekDays & DaysOfTheWeek.Saturday) == DaysOfTheWeek.Saturday)
                chkSaturday.Checked = true;
            if ((trigger.WeekDays & DaysOfTheWeek.Sunday) == DaysOfTheWeek.Sunday)
                chkSunday.Checked = true;

            if (trigger.DurationMinutes != 0)
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = trigger.DurationMinutes;
                numericUpDownRepeatMinutes.Value = trigger.IntervalMinutes;
            }
        }

        void ShowMonthlyTrigger(MonthlyTrigger trigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Monthly;
            radioButtonDay.Checked = true;
            // Only the first entry of Days is shown, which matches AddMonthlyTrigger saving a
            // single day.
            numericUpDownMonthlyDays.Value = trigger.Days[0];
            DateTime date = new DateTime(1900, 1, 1, trigger.StartHour, trigger.StartMinute, 0);
            dateTimePickerStartTime.Value = date;

            if ((trigger.Months & MonthsOfTheYear.January) == MonthsOfTheYear.January)
                chkJanuary.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.February) == MonthsOfTheYear.February)
                chkFebuary.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.March) == MonthsOfTheYear.March)
                chkMarch.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.April) == MonthsOfTheYear.April)
                chkApril.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.May) == MonthsOfTheYear.May)
                chkMay.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.June) == MonthsOfTheYear.June)
                chkJune.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.July) == MonthsOfTheYear.July)
                chkJuly.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.August) == MonthsOfTheYear.August)
                chkAugust.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.September) == MonthsOfTheYear.September)
                chkSeptember.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.October) == MonthsOfTheYear.October)
                chkOctober.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.November) == MonthsOfTheYear.November)
                chkNovember.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.December) == MonthsOfTheYear.December)
                chkDecember.Checked = true;

            if (trigger.DurationMinutes != 0)
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = trigger.DurationMinutes;
                numericUpDownRepeatMinutes.Value = trigger.IntervalMinutes;
            }
        }

        void ShowMonthlyDOWTrigger(MonthlyDOWTrigger trigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Monthly;
            radioButtonThe.Checked = true;
            // Reverses the +1 applied in AddMonthlyTrigger, so week 5 selects "Last" at index 4.
            cmbWeek.SelectedIndex = trigger.WhichWeeks - 1;
            DateTime date = new DateTime(1900, 1, 1, trigger.StartHour, trigger.StartMinute, 0);
            dateTimePickerStartTime.Value = date;
            // Uses equality rather than a flag test, so a mask naming several days matches none of
            // these tests and leaves cmbDays unchanged.
            if (trigger.WeekDays == DaysOfTheWeek.Monday)
                cmbDays.SelectedIndex = 0;
            if (trigger.WeekDays == DaysOfTheWeek.Tuesday)
                cmbDays.SelectedIndex = 1;
            if (trigger.WeekDays == DaysOfTheWeek.Wednesday)
                cmbDays.SelectedIndex = 2;
            if (trigger.WeekDays == DaysOfTheWeek.Thursday)
                cmbDays.SelectedIndex = 3;
            if (trigger.WeekDays == DaysOfTheWeek.Friday)
                cmbDays.SelectedIndex = 4;
            if (trigger.WeekDays == DaysOfTheWeek.Saturday)
                cmbDays.SelectedIndex = 5;
            if (trigger.WeekDays == DaysOfTheWeek.Sunday)
                cmbDays.SelectedIndex = 6;

            if ((trigger.Months & MonthsOfTheYear.January) == MonthsOfTheYear.January)
                chkJanuary.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.February) == MonthsOfTheYear.February)
                chkFebuary.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.March) == MonthsOfTheYear.March)
                chkMarch.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.April) == MonthsOfTheYear.April)
                chkApril.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.May) == MonthsOfTheYear.May)
                chkMay.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.June) == MonthsOfTheYear.June)
                chkJune.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.July) == MonthsOfTheYear.July)
                chkJuly.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.August) == MonthsOfTheYear.August)
                chkAugust.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.September) == MonthsOfTheYear.September)
                chkSeptember.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.October) == MonthsOfTheYear.October)
                chkOctober.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.November) == MonthsOfTheYear.November)
                chkNovember.Checked = true;
            if ((trigger.Months & MonthsOfTheYear.December) == MonthsOfTheYear.December)
                chkDecember.Checked = true;

            if (trigger.DurationMinutes != 0)
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = trigger.DurationMinutes;
                numericUpDownRepeatMinutes.Value = trigger.IntervalMinutes;
            }
        }

        void ShowOnceTrigger(RunOnceTrigger trigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.Once;
            DateTime date = new DateTime(1900, 1, 1, trigger.StartHour, trigger.StartMinute, 0);
            dateTimePickerStartTime.Value = date;
            // Gives the "Run on" picker the trigger's date, while the time of day goes to the
            // shared start-time picker above.
            dateTimePickerOnce.Value = trigger.BeginDate;

            if (trigger.DurationMinutes != 0)
            {
                chkRepeat.Checked = true;
                numericUpDownRepeatDuration.Value = trigger.DurationMinutes;
                numericUpDownRepeatMinutes.Value = trigger.IntervalMinutes;
            }
        }

        void ShowAtLogonTrigger(OnLogonTrigger trigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.AtLogon;
        }

        void ShowAtStartupTrigger(OnSystemStartTrigger trigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.AtSystemStartup;
        }

        void ShowAtSIdleTrigger(OnIdleTrigger trigger)
        {
            cmbScheduleTask.SelectedIndex = (int)TaskScheduleType.WhenIdle;
            // The idle control receives only the minute component of the trigger's BeginDate.
            numericUpDownIdle.Value = trigger.BeginDate.Minute;
        }
        #endregion

        private void cmbScheduleTask_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike SelectionChangeCommitted, this also fires for SelectedIndex set in code, so
            // the monthly controls are enabled correctly after loading and after the defaults are
            // set.
            MonthlyChangeMode();
        }

        private void radioButtonThe_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when The is ticked and when it is cleared by choosing Day,
            // so either switch updates the controls.
            MonthlyChangeMode();
        }

        /// <summary>
        /// In The mode, the week and weekday combos are enabled and the day number is disabled; in
        /// Day mode it is the reverse.
        /// </summary>
        void MonthlyChangeMode()
        {
            cmbDays.Enabled = radioButtonThe.Checked;
            cmbWeek.Enabled = radioButtonThe.Checked;
            numericUpDownMonthlyDays.Enabled = !radioButtonThe.Checked;
        }
    }
}
