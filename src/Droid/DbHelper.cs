using System;
using SQLite;
using GARDANIA.RegoCheck.Common;

namespace GARDANIA.RegoCheck.Droid
{
	public class DbHelper
    {
        public DbHelper()
        {
        }

    #if __IOS__ || __ANDROID__
	    public static void InitalizeDatabase(Android.Content.Context context)
	    {
		    if (App.ConnectionSet) return;

		    var docsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

		    var dbFile = Constants.FileNames.Database;

		    App.SetDatabaseConnection(new SQLiteConnection(System.IO.Path.Combine(docsPath, dbFile), storeDateTimeAsTicks: true));

	    }
#endif
    }
}
