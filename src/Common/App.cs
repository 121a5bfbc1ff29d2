/*
 * Holds app-wide static state: the SQLite connection and its lock, a certificate, update-prompt
 * flags, this build's version and the last known version status. SetDatabaseConnection stores the
 * connection and then creates a table for every persistable type, so tables exist only after it
 * runs.
 */
using System;
using System.Linq;

namespace GARDANIA.RegoCheck.Common
{
    public class App
    {

        #region Database
        internal static SQLite.SQLiteConnection SqlConnection;
        public static object Locker = new object();
        public static bool ConnectionSet = false;

        public static System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate;
        public static bool DeclinedUpdated;
        public static bool ShowedUpdateMessage;

        private static void BuildTables()
        {
            // Collects every non-abstract type in this assembly that implements IPersistable, such
            // as AppMessageView, so a new persistable class gets a table without being listed
            // here.
            var types = System.Reflection.Assembly.GetExecutingAssembly().DefinedTypes
                .Where(x => !x.IsAbstract && x.GetInterfaces().Any(i => i == typeof(IPersistable)))
                .Select(x => x.AsType());

            // Picks the CreateTable overload whose only parameter is CreateFlags, which is generic
            // in the table type; MakeGenericMethod then binds it to each collected type.
            var method = typeof(SQLite.SQLiteConnection).GetMethod("CreateTable", new Type[] { typeof(SQLite.CreateFlags) });
            lock (Locker)
            {
                foreach (var tt in types)
                {
                    method.MakeGenericMethod(tt).Invoke(SqlConnection, new Object[] { SQLite.CreateFlags.None });
                }
            }
        }

        public static void SetDatabaseConnection(SQLite.SQLiteConnection connection)
        {
            // Assigned first because BuildTables invokes CreateTable on this field.
            SqlConnection = connection;
            ConnectionSet = true;
            BuildTables();
        }

        public static SQLite.SQLiteConnection GetSQLConnection()
        {
            return SqlConnection;
        }
        #endregion

        #region App Version

        /// <summary>
        /// Compared against the published Android version.
        /// </summary>
        public static Version CurrentVersion = new Version { Major = 10, Minor = 0, Build = 0 };

        public enum VersionStatus
        {
            Unknown,
            Ok,
            RequiresUpdate
        }
        /// <summary>
        /// Starts as Unknown, the enum's first member, until AppVersionHelper sets it.
        /// </summary>
        public static VersionStatus ApplicationVersionStatus;

        #endregion
    }
}
