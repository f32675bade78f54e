/*
 * Works out the next run time for a scheduled job from a trigger and the time of its last or
 * proposed run. CalculateNextRunTime picks a path by the trigger's runtime type: daily, weekly,
 * monthly by date, or monthly by nth or last weekday. Each path first checks whether a repeating
 * window (IntervalMinutesData and DurationMinutesData both non-zero) allows another run on the
 * same day. Otherwise it hands off to a helper that searches forward for the next qualifying day
 * at the trigger's start hour and minute. The _isNew flag, fixed at construction, switches between
 * first-time scheduling and rescheduling after a run, and weekdays and months are selected by
 * matching their names as substrings of the trigger's data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine.TaskScheduler;

namespace lanleRa.PelroTec.Engine
{
    public class GetNextDateTime
    {
        /// <summary>
        /// The schedule definition; its concrete type decides which calculation
        /// CalculateNextRunTime runs.
        /// </summary>
        private Trigger _trigger;
        /// <summary>
        /// True when scheduling for the first time. It lets the current month qualify, and in the
        /// daily and weekly paths it returns a future input time unchanged.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// Day and month pairs that do not exist, filled by ValidateMonthlyDate; entries are
        /// appended across calls.
        /// </summary>
        List<string> _invalidList = new List<string>();

        public GetNextDateTime(Trigger trigger, bool isNew)
        {
            _trigger = trigger;
            _isNew = isNew;
        }

        public List<string> InvalidList
        {
            get { return _invalidList; }
            set { _invalidList = value; }
        }

        /// <summary>
        /// Lists the selected months in which DaysData[0] is not a real day, as text such as "31 of
        /// April". Each date is probed by constructing it, and an exception counts as invalid.
        /// </summary>
        public List<string> ValidateMonthlyDate(MonthlyTrigger trigger)
        {
            // Only its Month is read, which for the default DateTime is 1, so the loop covers
            // months 1 to 12.
            DateTime inValidDate = new DateTime();

            int day = Convert.ToInt32(trigger.DaysData[0]);

            int month = DateTime.Today.Month;
            for (int i = 0; i < 12; i++)
            {
                int newMonthInt = inValidDate.Month + i;

                DateTime newMonth1 = new DateTime(DateTime.Today.Year, newMonthInt , 1);
                string monthString = newMonth1.ToString("MMMM");

                if (trigger.MonthsData.ToString().Contains(monthString))
                {
                    try
                    {
                        // Months already past in this year are probed in the next year, so day 29
                        // with February passes or fails depending on whether that year is a leap
                        // year.
                        newMonth1 = (newMonthInt < month) ? (new DateTime(DateTime.Today.Year + 1, newMonthInt, day)) : new DateTime(DateTime.Today.Year, newMonthInt, day);
                    }
                    catch
                    {
                        // Reached when the day exceeds the month's length, e.g. day 31 with April,
                        // which has 30 days.
                        _invalidList.Add(string.Format("{0} of {1}", day, monthString));
                    }
                }
            }

            return _invalidList;
        }

        /// <summary>
        /// Dispatches on the trigger's runtime type; a trigger of none of the four handled types
        /// yields exactly one day from now.
        /// </summary>
        public DateTime CalculateNextRunTime(DateTime dateTimeToIncrement)
        {
            if (_trigger is DailyTrigger)
                return NextDaily(dateTimeToIncrement);
            else if (_trigger is WeeklyTrigger)
                return NextWeekly(dateTimeToIncrement);
            else if (_trigger is MonthlyTrigger)
                        return NextMonthly(dateTimeToIncrement);
                    else if (_trigger is MonthlyDOWTrigger)
                        return NextMonthlyDow(dateTimeToIncrement); 
                    else
                    {
                        return DateTime.Now.AddDays(1);                    
                    }
        }

        /// <summary>
        /// Returns the first selected month, searching up to twelve months after
        /// dateTimeToIncrement, in which DaysData[0] exists and whose date at the start time is not
        /// earlier than now.
        /// </summary>
        private DateTime GetNextMonthDate(MonthlyTrigger trigger, DateTime dateTimeToIncrement)
        {
            int newYear, newMonthInt;

           // A new schedule may fire in the current month (offset 0); an existing one starts
           // looking at the following month.
           if (_isNew)
            { /* Set starting month to current (i=0) month if a create new schedule*/
               newMonthInt = 0;
            }
            else 
            { /*If not a new schedule, set starting point for loop at next consecutive month*/
               newMonthInt = 1;
            }

            for (int i = newMonthInt ; i < 13; i++) 
            {
               // just get the first months date where dates/day exist and the current date within that month is not less than dateTimeToIncrement.Day
                newMonthInt = (dateTimeToIncrement.Month+i); 
                // Wraps past December, e.g. month 11 with i = 3 gives 14, which becomes February
                // of the following year.
                if (newMonthInt > 12) 
                { 
                    newMonthInt = newMonthInt - 12;
                    newYear = dateTimeToIncrement.Year + 1;
                }
                else 
                {  newYear = dateTimeToIncrement.Year ;}

                DateTime newMonth = new DateTime();
                // Construction throws for a day the month lacks, such as 31 in June. The exception
                // is swallowed, so newMonth keeps the default value and the check below skips the
                // month.
                try
                {
                    int day  = Convert.ToInt32(trigger.DaysData[0]);
                        newMonth = new DateTime(newYear, newMonthInt,day,trigger.StartHourData,trigger.StartMinuteData,0);
                }
                catch
                {}

                if (newMonth != new DateTime())
                {
                    // The month name comes from the current culture's "MMMM" format and must
                    // appear in the text of MonthsData for the month to count.
                    string monthString = newMonth.ToString("MMMM");
                    // check day exists & is not already past
                if (trigger.MonthsData.ToString().Contains(monthString))
                 // if the date for this schedule has already past then don't schedule for this schedule -- this method is part of calculating next schedule exec date
                 if (newMonth >= DateTime.Now) 
                    {
                        return newMonth;
                    }
                 }
            }
            // When no month in the window qualifies, the result is the same day one year on at the
            // start time. This constructor throws if that day does not exist in that year, such as
            // 29 February.
            return new DateTime(dateTimeToIncrement.Year +1, dateTimeToIncrement.Month, dateTimeToIncrement.Day,trigger.StartHourData,trigger.StartMinuteData,0);
        }

            /// <summary>
            /// Finds the next month-by-weekday date. WhichWeeksData 1 to 4 picks that occurrence of
            /// a selected weekday; any other value picks the last one in the month.
            /// </summary>
            private DateTime GetNextMonthDowDate(MonthlyDOWTrigger trigger, DateTime dateTimeToIncrement)
            {
                int newYear, newMonthInt;
                // Uses the same month window as GetNextMonthDate: a new schedule may use the
                // current month, otherwise the search starts at the next month.
                for (int i = _isNew?0:1; i < 13; i++)                
                {
                    // just get the first months date where dates/day exist and the current date within that month is not less than dateTimeToIncrement.Day
                    newMonthInt = (dateTimeToIncrement.Month + i);
                    if (newMonthInt > 12)
                    {
                        newMonthInt = newMonthInt - 12;
                        newYear = dateTimeToIncrement.Year + 1;
                    }
                    else
                    { newYear = dateTimeToIncrement.Year; }

                    DateTime newMonthDate = new DateTime();
                    // A failed date construction abandons only this month's attempt, and the loop
                    // moves on.
                    try
                    {
                        if ((trigger.WhichWeeksData == (short)WhichWeek.FirstWeek) ||
                            (trigger.WhichWeeksData == (short)WhichWeek.SecondWeek) ||
                            (trigger.WhichWeeksData == (short)WhichWeek.ThirdWeek) ||
                            (trigger.WhichWeeksData == (short)WhichWeek.FourthWeek))
                        {
                            // Scans days 1 to 7 for the first whose DayOfWeek name appears in
                            // WeekDaysData; if none matches, newMonthDate ends on day 7.
                            for (int j = 1; j < 8; j++)
                            {
                                newMonthDate = new DateTime(newYear, newMonthInt, j, trigger.StartHourData, trigger.StartMinuteData, 0);
                                if (trigger.WeekDaysData.ToString().Contains(newMonthDate.DayOfWeek.ToString()))
                                    break;
                            }

                            if(trigger.MonthsData.ToString().Contains(newMonthDate.ToString("MMMM")))
                            {
                                // Later occurrences are whole weeks after the first. For example,
                                // in a month starting on a Thursday the first Monday is day 5, so
                                // WhichWeeksData 3 gives day 19.
                                if (trigger.WhichWeeksData == (short)WhichWeek.FirstWeek && newMonthDate >= DateTime.Now)
                                    return newMonthDate;
                                else if (trigger.WhichWeeksData == (short)WhichWeek.SecondWeek && newMonthDate.AddDays(7) >= DateTime.Now)
                                    return newMonthDate.AddDays(7);
                                else if (trigger.WhichWeeksData == (short)WhichWeek.ThirdWeek && newMonthDate.AddDays(14) >= DateTime.Now)
                                    return newMonthDate.AddDays(14);
                                else if (trigger.WhichWeeksData == (short)WhichWeek.FourthWeek && newMonthDate.AddDays(21) >= DateTime.Now)
                                    return newMonthDate.AddDays(21);
                            }
                            // Months not named in MonthsData fall through to the next month.
                            continue;
                        }
                        else // WeeksData == Last Week
                        {
                            newMonthDate = new DateTime(newYear, newMonthInt, 1, trigger.StartHourData, trigger.StartMinuteData, 0);
                            for (int j = 1; j < 8; j++)
                            {
                                // Adding a month to day 1 and stepping back j days walks backwards
                                // from the month's last day. For March, 1 April minus 1 day is 31
                                // March, so the first match found is the last such weekday.
                                if (trigger.WeekDaysData.ToString().Contains((newMonthDate.AddMonths(1).AddDays(-j)).DayOfWeek.ToString()))
                                {
                                    newMonthDate = (newMonthDate.AddMonths(1).AddDays(-j));
                                    break;
                                }
                            }

                            if (trigger.MonthsData.ToString().Contains(newMonthDate.ToString("MMMM")))
                            {
                                // A last-week date already in the past is skipped, and the search
                                // moves on to the next month.
                                if (newMonthDate >= DateTime.Now)
                                    return newMonthDate;
                            }
                            continue;
                        }
                    }
                    catch
                    { }
                }
                // Uses the same one-year fallback as GetNextMonthDate.
                return new DateTime(dateTimeToIncrement.Year + 1, dateTimeToIncrement.Month, dateTimeToIncrement.Day, trigger.StartHourData, trigger.StartMinuteData, 0);
            }

            // not checking for condition "if schedule current then return current date  - expected that this method will be called for reschedule"
            private DateTime GetNextMonthDowDateNew(MonthlyDOWTrigger trigger, DateTime dateTimeToIncrement)
            {
                // Returns dateTimeToIncrement unchanged when its day of month is exactly the
                // configured occurrence (WhichWeeks 1 to 4, or 5 for last) of a selected weekday
                // in its own month. Only the day is compared, not the time; any other day defers
                // to GetNextMonthDowDate.
                DateTime newMonthDate = new DateTime();
                for (int j = 1; j < 8; j++)
                {
                    newMonthDate = new DateTime(dateTimeToIncrement.Year, dateTimeToIncrement.Month, j, trigger.StartHourData, trigger.StartMinuteData, 0);
                    if (trigger.WeekDaysData.ToString().Contains(newMonthDate.DayOfWeek.ToString()))
                        break;
                }
                if (trigger.WhichWeeks == (short)WhichWeek.FirstWeek)
                {
                    if (dateTimeToIncrement.Day == newMonthDate.Day)
                        return dateTimeToIncrement;
                }
                else if (trigger.WhichWeeks == (short)WhichWeek.SecondWeek)
                {
                    if (dateTimeToIncrement.Day == newMonthDate.AddDays(7).Day)
                        return dateTimeToIncrement;
                }
                else if (trigger.WhichWeeks == (short)WhichWeek.ThirdWeek)
                {
                    if (dateTimeToIncrement.Day == newMonthDate.AddDays(14).Day)
                        return dateTimeToIncrement;
                }
                else if (trigger.WhichWeeks == (short)WhichWeek.FourthWeek)
                {
                    if (dateTimeToIncrement.Day == newMonthDate.AddDays(21).Day)
                        return dateTimeToIncrement;
                }

                if (trigger.WhichWeeks == (short)WhichWeek.LastWeek)
                {
                    // Uses the same backward walk from the month's last day as
                    // GetNextMonthDowDate.
                    newMonthDate = new DateTime(newMonthDate.Year, newMonthDate.Month, 1, trigger.StartHourData, trigger.StartMinuteData, 0);
                    for (int j = 1; j < 8; j++)
                    {
                        if (trigger.WeekDaysData.ToString().Contains((newMonthDate.AddMonths(1).AddDays(-j)).DayOfWeek.ToString()))
                        {
                            newMonthDate = (newMonthDate.AddMonths(1).AddDays(-j));
                            break;
                        }
                    }
                    if (dateTimeToIncrement.Day == newMonthDate.Day)
                        return dateTimeToIncrement;
                }

                return GetNextMonthDowDate(trigger, dateTimeToIncrement);
            }

        /// <summary>
        /// Returns the first of the next seven days whose weekday name is in WeekDaysData, keeping
        /// the time of day of currentDateTime. When no weekday is selected the result is the
        /// default DateTime.
        /// </summary>
        private DateTime GetNextWeekDay(DateTime currentDateTime, WeeklyTrigger trigger)
        {
            for (int i = 1; i < 8; i++)
            {
                if (trigger.WeekDaysData.ToString().Contains(currentDateTime.AddDays(i).DayOfWeek.ToString()))
                    return currentDateTime.AddDays(i);
            }

            return new DateTime();
        }

        private DateTime NextDaily(DateTime dateTimeToIncrement)
        {
            var trigger =_trigger as DailyTrigger;

            var startHour = trigger.StartHourData;
            var startMinute = trigger.StartMinuteData;
            var days = trigger.DaysIntervalData;
            var intervalMinutes = trigger.IntervalMinutesData;
            // A new schedule returns a future input as is. Otherwise it runs on the next day at
            // the start time, whatever DaysIntervalData holds.
            if (_isNew)
            {
                // In case this is the first schedule and the lastexecuted time was the current instance 
                if  (dateTimeToIncrement > DateTime.Now )
                { return dateTimeToIncrement; }
                
                var newDate = new DateTime(dateTimeToIncrement.Year, dateTimeToIncrement.Month, dateTimeToIncrement.Day, startHour, startMinute, 0);
                return newDate.AddDays(1);
            }
            else if(trigger.IntervalMinutesData == 0 || trigger.DurationMinutesData == 0)
                {
                    // Without a repeating window, the next run is at the start time,
                    // DaysIntervalData days after the last run's date.
                    var newDate = new DateTime(dateTimeToIncrement.Year, dateTimeToIncrement.Month, dateTimeToIncrement.Day, startHour, startMinute, 0);
                    return newDate.AddDays(days);
                }

            // The window on the last run's date opens at the start time and lasts
            // DurationMinutesData minutes.
            var calculatedDate = new DateTime(dateTimeToIncrement.Year, dateTimeToIncrement.Month, dateTimeToIncrement.Day, startHour, startMinute, 0);
            var maxTimeBlock = calculatedDate.AddMinutes(trigger.DurationMinutesData);

            // A step past the window's end jumps to the next day cycle. For example, with start
            // 08:00, duration 120 and interval 30, a run at 09:45 steps to 10:15, which is past
            // 10:00, so the next run is 08:00 DaysIntervalData days later.
            if (dateTimeToIncrement.AddMinutes(intervalMinutes) > maxTimeBlock)
            {
                var incrementDate = new DateTime(dateTimeToIncrement.Year, dateTimeToIncrement.Month, dateTimeToIncrement.Day, startHour, startMinute, 0);
                return incrementDate.AddDays(days);                
            }

            DateTime incrementedDate = dateTimeToIncrement.AddMinutes(intervalMinutes);

            // Catches a step that lands between the previous day's window end and today's start,
            // e.g. 06:00 plus 30 minutes with the same window. It moves the run to today's start,
            // or later when DaysIntervalData is above 1.
            if (incrementedDate < calculatedDate && incrementedDate > maxTimeBlock.AddDays(-1))
                return calculatedDate.AddDays(days - 1);

            // Otherwise the run stays inside the window, so 09:00 gives 09:30.
            return dateTimeToIncrement.AddMinutes(intervalMinutes);
        }

        /// <summary>
        /// Refreshes the invalid-date list, then repeats within the day's window only on the
        /// configured day of a selected month. Every other case moves to the next qualifying month
        /// through GetNextMonthDate.
        /// </summary>
        private DateTime NextMonthly(DateTime dateTimeToIncrement)
        {
            var trigger = _trigger as MonthlyTrigger;
            
            DateTime incrementedDate;
            // ValidateMonthlyDate adds to _invalidList and returns that same list.
            _invalidList = new List<string>();
            _invalidList = ValidateMonthlyDate(trigger);

            if (trigger.IntervalMinutesData == 0 || trigger.DurationMinutesData == 0)
            {
                incrementedDate = GetNextMonthDate(trigger, dateTimeToIncrement);
                return incrementedDate;
            }
            
            var calculatedDate = new DateTime(dateTimeToIncrement.Year, dateTimeToIncrement.Month, dateTimeToIncrement.Day, (int)trigger.StartHourData, (int)trigger.StartMinuteData, 0);
            var maxTimeBlock = calculatedDate.AddMinutes(trigger.DurationMinutesData);

            // The stepped time is returned only when it is before the window end, on the same
            // calendar day, equal to DaysData[0], and in a month named in MonthsData.
            if (dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData) < maxTimeBlock)
            {
                if (dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData).Day == calculatedDate.Day)
                {
                    if (dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData).Day == trigger.DaysData[0])
                    {
                        if (trigger.MonthsData.ToString().Contains(dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData).ToString("MMMM")))
                            return dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData);
                    }
                }

                incrementedDate = GetNextMonthDate(trigger, dateTimeToIncrement);
                return incrementedDate;
            }

            incrementedDate = GetNextMonthDate(trigger, dateTimeToIncrement);
            return incrementedDate;
        }

        private DateTime NextMonthlyDow(DateTime dateTimeToIncrement)
        {
            var trigger = _trigger as MonthlyDOWTrigger;
                        
            if (trigger.IntervalMinutesData == 0 || trigger.DurationMinutesData == 0)
            {
                return GetNextMonthDowDate(trigger, dateTimeToIncrement);
            }

            var calculatedDate = new DateTime(dateTimeToIncrement.Year, dateTimeToIncrement.Month, dateTimeToIncrement.Day, (int)trigger.StartHourData, (int)trigger.StartMinuteData, 0);
            var maxTimeBlock = calculatedDate.AddMinutes(trigger.DurationMinutesData);

            // The stepped time must stay inside the window on the same day, on a selected weekday
            // and in a selected month.
            if (dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData) < maxTimeBlock)
            {
                if (dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData).Day == calculatedDate.Day)
                {
                    if (trigger.WeekDaysData.ToString().Contains(dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData).DayOfWeek.ToString()))
                        if (trigger.MonthsData.ToString().Contains(dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData).ToString("MMMM")))
                        {
                            // For a new schedule, GetNextMonthDowDateNew checks the stepped time
                            // further and keeps it only if that day is the configured week
                            // occurrence.
                            if (_isNew)
                                return GetNextMonthDowDateNew(trigger, dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData));
                            else
                                return dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData);
                        }
                }

                return GetNextMonthDowDate(trigger, dateTimeToIncrement);
            }

            return GetNextMonthDowDate(trigger, dateTimeToIncrement);
        }

        private DateTime NextWeekly(DateTime dateTimeToIncrement)
        {
            var trigger = _trigger as WeeklyTrigger;

            // A new schedule keeps the input if it falls on a selected weekday and is still in the
            // future.
            if (_isNew)
            {
                if (trigger.WeekDaysData.ToString().Contains(dateTimeToIncrement.DayOfWeek.ToString()) && dateTimeToIncrement > DateTime.Now)
                    return dateTimeToIncrement;
                else
                    return NextWeekDayTime(trigger, dateTimeToIncrement);
            }
            else if (trigger.IntervalMinutesData == 0 || trigger.DurationMinutesData == 0)
            {
                return NextWeekDayTime(trigger, dateTimeToIncrement);
            }
            

            // Get Current Time Block            
            var calculatedDate = new DateTime(dateTimeToIncrement.Year, dateTimeToIncrement.Month, dateTimeToIncrement.Day, (int)trigger.StartHourData, (int)trigger.StartMinuteData, 0);
            // End of the repeating window that starts at the start time on the last run's date.
            var maxTimeBlock = calculatedDate.AddMinutes(trigger.DurationMinutesData);


            if (dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData) < maxTimeBlock)
            {
                if (dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData).DayOfWeek == calculatedDate.DayOfWeek)
                {
                    // Another run in the same window is returned only when the last run's weekday
                    // is selected and that run is already past. Every other case goes to the next
                    // selected weekday.
                    if (trigger.WeekDaysData.ToString().Contains(dateTimeToIncrement.DayOfWeek.ToString()) && dateTimeToIncrement < DateTime.Now)
                        return dateTimeToIncrement.AddMinutes(trigger.IntervalMinutesData);

                }
                
                return NextWeekDayTime(trigger, dateTimeToIncrement);
            }

            return NextWeekDayTime(trigger, dateTimeToIncrement);
        }

        /// <summary>
        /// Moves to the next selected weekday at the start time, adding extra weeks only when the
        /// search wraps into a new week.
        /// </summary>
        private DateTime NextWeekDayTime(WeeklyTrigger trigger, DateTime currentDateTime)
        {            
            DateTime nextWeekDay = GetNextWeekDay(currentDateTime, trigger);

            // Handle Rollover to Next Week
            if ((int)nextWeekDay.DayOfWeek <= (int)currentDateTime.DayOfWeek)
            {
                // DayOfWeek runs from Sunday = 0 to Saturday = 6, so a result that is not later in
                // that order means the week wrapped. With Monday and Wednesday selected and a
                // current day of Wednesday, the next day is Monday (1 ≤ 3), and WeeksIntervalData
                // 2 adds seven more days. From Monday, the next day is Wednesday in the same week,
                // with no extra days.
                DateTime newDate = new DateTime(nextWeekDay.Year, nextWeekDay.Month, nextWeekDay.Day, (int)trigger.StartHourData, (int)trigger.StartMinuteData, 0);

                if (trigger.WeeksIntervalData > 1)
                    return newDate.AddDays(7 * (trigger.WeeksIntervalData - 1));
                else
                    return newDate;
            }

            return new DateTime(nextWeekDay.Year, nextWeekDay.Month, nextWeekDay.Day, (int)trigger.StartHourData, (int)trigger.StartMinuteData, 0);                
        }
    }
}
