/*
 * Written for the build: the schedule triggers of ScheduleMaster, stored through their FluentMaps
 * (TriggerMap and its subclass maps). A trigger holds its settings in the *Data properties;
 * GetNextDateTime works out the next run from them. IntervalMinutes and DurationMinutes describe
 * a repeat window within a day (both zero: no repeat). Weekdays and months are flag sets whose
 * names GetNextDateTime matches against day and month names.
 */
using System;

namespace lanleRa.PelroTec.Engine.TaskScheduler
{
    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 0x1,
        Monday = 0x2,
        Tuesday = 0x4,
        Wednesday = 0x8,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40
    }

    [Flags]
    public enum MonthsOfTheYear : short
    {
        January = 0x1,
        Febuary = 0x2,
        March = 0x4,
        April = 0x8,
        May = 0x10,
        June = 0x20,
        July = 0x40,
        August = 0x80,
        September = 0x100,
        October = 0x200,
        November = 0x400,
        December = 0x800
    }

    public enum WhichWeek : short
    {
        FirstWeek = 1,
        SecondWeek = 2,
        ThirdWeek = 3,
        FourthWeek = 4,
        LastWeek = 5
    }

    public abstract class Trigger
    {
        public virtual Guid Id { get; set; }
        public virtual int IntervalMinutesData { get; set; }
        public virtual int DurationMinutesData { get; set; }

        public virtual int IntervalMinutes
        {
            get { return IntervalMinutesData; }
            set { IntervalMinutesData = value; }
        }

        public virtual int DurationMinutes
        {
            get { return DurationMinutesData; }
            set { DurationMinutesData = value; }
        }
    }

    /// <summary>
    /// A trigger that fires at a set hour and minute.
    /// </summary>
    public abstract class StartableTrigger : Trigger
    {
        public virtual short StartHourData { get; set; }
        public virtual short StartMinuteData { get; set; }

        protected StartableTrigger()
        {
        }

        protected StartableTrigger(short hour, short minutes)
        {
            StartHourData = hour;
            StartMinuteData = minutes;
        }
    }

    public class RunOnceTrigger : StartableTrigger
    {
        public virtual DateTime RunDateTimeData { get; set; }
        public virtual DateTime EndDate { get; set; }

        public virtual DateTime BeginDate
        {
            get { return RunDateTimeData; }
        }

        public RunOnceTrigger()
        {
        }

        public RunOnceTrigger(DateTime runDateTime)
            : base((short)runDateTime.Hour, (short)runDateTime.Minute)
        {
            RunDateTimeData = runDateTime;
        }
    }

    public class DailyTrigger : StartableTrigger
    {
        public virtual short DaysIntervalData { get; set; }

        public DailyTrigger()
        {
        }

        public DailyTrigger(short hour, short minutes, short daysInterval)
            : base(hour, minutes)
        {
            DaysIntervalData = daysInterval;
        }
    }

    public class WeeklyTrigger : StartableTrigger
    {
        public virtual DaysOfTheWeek WeekDaysData { get; set; }
        public virtual short WeeksIntervalData { get; set; }

        public WeeklyTrigger()
        {
        }

        public WeeklyTrigger(short hour, short minutes, DaysOfTheWeek daysOfTheWeek, short weeksInterval)
            : base(hour, minutes)
        {
            WeekDaysData = daysOfTheWeek;
            WeeksIntervalData = weeksInterval;
        }
    }

    public class MonthlyTrigger : StartableTrigger
    {
        public virtual MonthsOfTheYear MonthsData { get; set; }
        public virtual int[] DaysData { get; set; }

        public MonthlyTrigger()
        {
        }

        public MonthlyTrigger(short hour, short minutes, int[] daysOfMonth, MonthsOfTheYear months)
            : base(hour, minutes)
        {
            DaysData = daysOfMonth;
            MonthsData = months;
        }
    }

    /// <summary>
    /// Fires on the first to fourth (1-4) or the last (5) given weekday of the given months.
    /// </summary>
    public class MonthlyDOWTrigger : StartableTrigger
    {
        public virtual MonthsOfTheYear MonthsData { get; set; }
        public virtual DaysOfTheWeek WeekDaysData { get; set; }
        public virtual short WhichWeeksData { get; set; }

        public virtual short WhichWeeks
        {
            get { return WhichWeeksData; }
            set { WhichWeeksData = value; }
        }

        public MonthlyDOWTrigger()
        {
        }

        public MonthlyDOWTrigger(short hour, short minutes, DaysOfTheWeek daysOfTheWeek, WhichWeek whichWeeks, MonthsOfTheYear months)
            : base(hour, minutes)
        {
            WeekDaysData = daysOfTheWeek;
            WhichWeeksData = (short)whichWeeks;
            MonthsData = months;
        }
    }
}
