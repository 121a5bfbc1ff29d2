using System;

namespace GARDANIA.RegoCheck
{
    /// <summary>
    /// Shape of the published version file, with one minimum version per platform.
    /// </summary>
    public class AppVersion
    {
        public AppVersion()
        {
        }

        public Version IOS { get; set; }
        public Version Android { get; set; }

        public string Message { get; set; }        
    }

    /// <summary>
    /// Version triple compared part by part: major, then minor, then build.
    /// </summary>
    public class Version
    {
        public Version() { }
        public int Major { get; set; }

        public int Minor { get; set; }

        public int Build { get; set; }

        /// <summary>
        /// Major decides first, then Minor, then Build, so 9.11.0 is older than 10.0.0.
        /// </summary>
        public static bool operator >= (Version c1, Version c2)
        {
            return Compare(c1, c2) >= 0;
        }

        public static bool operator <= (Version c1, Version c2)
        {
            return Compare(c1, c2) <= 0;
        }

        public static bool operator > (Version c1, Version c2)
        {
            return Compare(c1, c2) > 0;
        }

        public static bool operator < (Version c1, Version c2)
        {
            return Compare(c1, c2) < 0;
        }

        /// <summary>
        /// Both operands must be non-null; a null throws on member access.
        /// </summary>
        static int Compare(Version c1, Version c2)
        {
            return (c1.Major, c1.Minor, c1.Build).CompareTo((c2.Major, c2.Minor, c2.Build));
        }

    }
}
