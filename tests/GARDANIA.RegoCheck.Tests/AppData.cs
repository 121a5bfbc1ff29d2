using GARDANIA.RegoCheck.Common;
using GARDANIA.RegoCheck.Droid;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GARDANIA.RegoCheck.Tests
{
    /// <summary>
    /// Opens the app's database the way DbHelper does, on a fresh file in a fresh data folder.
    /// </summary>
    public static class AppData
    {
        static AppData()
        {
            var home = Path.Combine(Path.GetTempPath(), "regocheck-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", home);
            DbHelper.InitalizeDatabase(null);
        }

        /// <summary>Empties the given tables and returns a repository over the first.</summary>
        public static SqlRepository<T> Fresh<T>() where T : class, IPersistable, new()
        {
            var repository = new SqlRepository<T>();
            repository.DeleteAll();
            return repository;
        }
    }
}
