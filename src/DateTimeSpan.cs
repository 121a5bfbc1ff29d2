/*
 * Immutable calendar difference split into years, months, days and a time remainder. CompareDates
 * first orders the two dates. It then counts whole years, then whole months, then whole days, each
 * stage starting from the date where the previous one landed. Finally it keeps the hours, minutes,
 * seconds and milliseconds left over.
 */
using System;

namespace GARDANIA.RegoCheck
{
    public struct DateTimeSpan
    {
        private readonly int years;
        private readonly int months;
        private readonly int days;
        private readonly int hours;
        private readonly int minutes;
        private readonly int seconds;
        private readonly int milliseconds;

        public DateTimeSpan(int years, int months, int days, int hours, int minutes, int seconds, int milliseconds)
        {
            this.years = years;
            this.months = months;
            this.days = days;
            this.hours = hours;
            this.minutes = minutes;
            this.seconds = seconds;
            this.milliseconds = milliseconds;
        }

        public int Years { get { return years; } }

        public int Months { get { return months; } }

        public int Days { get { return days; } }

        public int Hours { get { return hours; } }

        public int Minutes { get { return minutes; } }

        public int Seconds { get { return seconds; } }

        public int Milliseconds { get { return milliseconds; } }

        enum Phase { Years, Months, Days, Done }

        /// <summary>
        /// Argument order does not matter; the dates are swapped so that no part of the result is
        /// negative.
        /// </summary>
        public static DateTimeSpan CompareDates(DateTime date1, DateTime date2)
        {
            if (date2 < date1)
            {
                var sub = date1;
                date1 = date2;
                date2 = sub;
            }

            DateTime current = date1;
            int years = 0;
            int months = 0;
            int days = 0;

            Phase phase = Phase.Years;
            DateTimeSpan span = new DateTimeSpan();
            int startDay = current.Day;

            while (phase != Phase.Done)
            {
                switch (phase)
                {
                    case Phase.Years:
                        // Offsets are always taken from the same base date with years + 1 rather
                        // than by stepping one year at a time, so a clamped day such as Feb 29 to
                        // Feb 28 is not carried into the next step.
                        if (current.AddYears(years + 1) > date2)
                        {
                            phase = Phase.Months;
                            current = current.AddYears(years);
                        }
                        else
                        {
                            years++;
                        }
                        break;
                    case Phase.Months:
                        if (current.AddMonths(months + 1) > date2)
                        {
                            phase = Phase.Days;
                            // Months are counted from the year-advanced date, whose day may
                            // already be clamped. E.g. 2020-02-29 to 2021-04-10 lands on
                            // 2021-02-28 after one year and on 2021-03-28 after one month; the
                            // check below moves that to 2021-03-29, leaving 12 days.
                            current = current.AddMonths(months);
                            // Restores the start day only when the landing month has that many
                            // days and the end is not passed, e.g. a Jan 31 start lands back on the
                            // 31st rather than a clamped 28th.
                            if (current.Day < startDay && startDay <= DateTime.DaysInMonth(current.Year, current.Month)
                                && current.AddDays(startDay - current.Day) <= date2)
                                current = current.AddDays(startDay - current.Day);
                        }
                        else
                        {
                            months++;
                        }
                        break;
                    case Phase.Days:
                        // Once a day overshoots, the remaining gap is under one day, so the
                        // TimeSpan's Days part is zero and only hours and smaller units are kept.
                        if (current.AddDays(days + 1) > date2)
                        {
                            current = current.AddDays(days);
                            var timespan = date2 - current;
                            // E.g. 2020-01-15 00:00 to 2021-03-20 10:00 gives 1 year, 2 months, 5
                            // days and 10 hours.
                            span = new DateTimeSpan(years, months, days, timespan.Hours, timespan.Minutes, timespan.Seconds, timespan.Milliseconds);
                            phase = Phase.Done;
                        }
                        else
                        {
                            days++;
                        }
                        break;
                }
            }

            // The loop can end only through the Days branch, so the default value of span is
            // always replaced.
            return span;
        }
    }
}
