/*
 * Gives typed static access to values kept through the cross-platform settings plugin. Each getter
 * returns the value stored under its key, or the default when nothing is stored, and each setter
 * writes at once. SearchResultViewModel uses the lead times as days to subtract from an expiry,
 * and the times as the hour of the reminder. LandingViewModel uses AcceptedTerms to decide whether
 * a search may go ahead. Changing a key string makes values stored earlier unreachable, so the
 * getters fall back to the defaults.
 */
using Plugin.Settings.Abstractions;
using Plugin.Settings;

namespace GARDANIA.RegoCheck.Common
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// With these defaults, a reminder falls four days before expiry at hour 13 (1 pm).
        /// </summary>
        static readonly int ReminderLeadtimeDefault = 4;
        static readonly int ReminderTimeDefault = 13;

        static readonly int COIReminderLeadtimeDefault = 4;
        static readonly int COIReminderTimeDefault = 13;

        /// <summary>
        /// False, so a new install asks for the terms before the first search.
        /// </summary>
        static readonly bool AcceptedTermsDefault = false;

        private const string ReminderLeadtimeKey = "ReminderLeadtimeKey_key";
        private const string ReminderTimeKey = "ReminderTimeKey_key";

        private const string COIReminderLeadtimeKey = "COIReminderLeadtimeKey_key";
        private const string COIReminderTimeKey = "COIReminderTimeKey_key";

        private const string AcceptedTermsKey = "AcceptedTermsKey_Key";

        /// <summary>
        /// Read from CrossSettings.Current on every access rather than cached.
        /// </summary>
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        public static int ReminderLeadTime
        {
            get
            {
                return AppSettings.GetValueOrDefault(ReminderLeadtimeKey, ReminderLeadtimeDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(ReminderLeadtimeKey, value);
            }
        }

        public static int COIReminderLeadTime
        {
            get
            {
                return AppSettings.GetValueOrDefault(COIReminderLeadtimeKey, COIReminderLeadtimeDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(COIReminderLeadtimeKey, value);
            }
        }


        /// <summary>
        /// No range check is made here, but SearchResultViewModel builds a DateTime from this
        /// value, which throws unless the value is between 0 and 23.
        /// </summary>
        public static int ReminderTime
        {
            get
            {
                return AppSettings.GetValueOrDefault(ReminderTimeKey, ReminderTimeDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(ReminderTimeKey, value);
            }
        }

        public static bool AcceptedTerms
        {
            get
            {
                return AppSettings.GetValueOrDefault(AcceptedTermsKey, AcceptedTermsDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(AcceptedTermsKey, value);
            }
        }

        public static int COIReminderTime
        {
            get
            {
                return AppSettings.GetValueOrDefault(COIReminderTimeKey, COIReminderTimeDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(COIReminderTimeKey, value);
            }
        }
    }
}
