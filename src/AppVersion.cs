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
    /// Version triple compared by a weighted score.
    /// </summary>
    public class Version
    {
        public Version() { }
        public int Major { get; set; }

        public int Minor { get; set; }

        public int Build { get; set; }

        /// <summary>
        /// The score is Major*100 + Minor*10 + Build, so 1.2.3 scores 123 and 10.0.0 scores 1000.
        /// </summary>
        public static bool operator >= (Version c1, Version c2)
        {
            // Both operands must be non-null; a null throws on member access.
            double left = c1.Major * 100 + c1.Minor * 10 + c1.Build;
            double right = c2.Major * 100 + c2.Minor * 10 + c2.Build;

            return left >= right;
        }

        public static bool operator <= (Version c1, Version c2)
        {
            double left = c1.Major * 100 + c1.Minor * 10 + c1.Build;
            double right = c2.Major * 100 + c2.Minor * 10 + c2.Build;

            return left <= right;
        }

        public static bool operator > (Version c1, Version c2)
        {
            double left = c1.Major * 100 + c1.Minor * 10 + c1.Build;
            double right = c2.Major * 100 + c2.Minor * 10 + c2.Build;

            return left > right;
        }

        public static bool operator < (Version c1, Version c2)
        {
            double left = c1.Major * 100 + c1.Minor * 10 + c1.Build;
            double right = c2.Major * 100 + c2.Minor * 10 + c2.Build;

            return left < right;
        }

    }
}
