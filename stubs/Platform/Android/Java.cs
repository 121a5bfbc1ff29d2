// Stand-in for Mono.Android's Java.Lang and Java.Util types that the app uses.
using System;

namespace Java.Lang
{
    /// <summary>Base of every Java-backed object: listeners, adapters, views.</summary>
    public class Object : IDisposable
    {
        /// <summary>
        /// Does nothing in this stub. In Mono.Android, Dispose releases the object's reference to
        /// its Java peer.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public interface IRunnable
    {
        void Run();
    }

    public class RuntimeException : System.Exception
    {
        public RuntimeException(string message, System.Exception cause = null) : base(message, cause)
        {
        }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }

    public class SecurityException : RuntimeException
    {
        public SecurityException(string message) : base(message)
        {
        }
    }
}

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1,
        Month = 2,
        DayOfMonth = 5,
        HourOfDay = 11,
        Minute = 12
    }

    public class TimeZone : Java.Lang.Object
    {
        internal readonly TimeZoneInfo Info;

        TimeZone(TimeZoneInfo info)
        {
            Info = info;
        }

        public static TimeZone Default => new TimeZone(TimeZoneInfo.Local);

        /// <summary>
        /// This is the .NET zone id, which on Windows is a Windows zone name. Java gives an IANA id
        /// such as Europe/Paris.
        /// </summary>
        public string ID => Info.Id;
    }

    /// <summary>A Gregorian calendar: fields are stored as set and the instant is computed when
    /// read, so out-of-order sets behave as in Java.</summary>
    public class Calendar : Java.Lang.Object
    {
        readonly TimeZone _zone;
        readonly int[] _fields = new int[15];

        Calendar(TimeZone zone)
        {
            _zone = zone;
            TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public static Calendar GetInstance(TimeZone zone) => new Calendar(zone);

        public void Set(CalendarField field, int value) => _fields[(int)field] = value;

        public long TimeInMillis
        {
            get
            {
                var local = new DateTime(_fields[1], 1, 1, 0, 0, 0, DateTimeKind.Unspecified)
                    .AddMonths(_fields[2]).AddDays(_fields[5] - 1).AddHours(_fields[11])
                    .AddMinutes(_fields[12]).AddSeconds(_fields[13]).AddMilliseconds(_fields[14]);
                return new DateTimeOffset(TimeZoneInfo.ConvertTimeToUtc(local, _zone.Info)).ToUnixTimeMilliseconds();
            }
            set
            {
                var t = TimeZoneInfo.ConvertTimeFromUtc(DateTimeOffset.FromUnixTimeMilliseconds(value).UtcDateTime, _zone.Info);
                _fields[1] = t.Year;
                _fields[2] = t.Month - 1;
                _fields[5] = t.Day;
                _fields[11] = t.Hour;
                _fields[12] = t.Minute;
                _fields[13] = t.Second;
                _fields[14] = t.Millisecond;
            }
        }
    }
}
