/*
 * Android MvvmCross application that sets up the local database and App Center in its constructor.
 * It then starts background work: fetch a certificate, trim search history and refresh the
 * app-version status. Initialize registers services and the custom app start; the other overrides
 * only call their base.
 */
using System;
using System.Linq;
using MvvmCross;
using MvvmCross.ViewModels;
using GARDANIA.RegoCheck.Common;
using Android.Content;
using MvvmCross.Plugin;
using System.Net.Http;
using Plugin.Settings;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Application = Android.App.Application;
using Microsoft.AppCenter.Distribute;
using SQLite;

namespace GARDANIA.RegoCheck.Droid
{
    public class RegoCheckApp : MvxApplication
	{
		public RegoCheckApp()
		{
		    // Runs first, before any other code in the constructor, so the repository used below
		    // has a connection.
		    DbHelper.InitalizeDatabase(Android.App.Application.Context);

		    AppCenter.Start("APP_CENTER_APP_SECRET",
		        typeof(Analytics), typeof(Crashes), typeof(Distribute));


            // Not awaited, so construction continues while this runs. The certificate is fetched
            // first, then the trim, then the version check.
            Task.Run(async () =>
		    {
		        App.Certificate = await CertificateHelper.GetCertificate();
              // Keeps only the 20 newest search terms by SearchedDate. With 25 rows, the 5 oldest
              // are deleted.
              new SqlRepository<SearchTerm>().Execute("Delete FROM SearchTerm where Id not in (select Id from SearchTerm order by SearchedDate desc limit 20)");

              await AppVersionHelper.UpdateApplicationVersionStatus();
            });
        }

	    public IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request)
	    {
		    return base.FindViewModelLocator(request);
	    }

        public override void Initialize()
		{
			base.Initialize();

            // Each creatable type whose name ends in "Service" is registered against its
            // interfaces as a lazy singleton, built on first resolve.
            CreatableTypes()
                .EndingWith("Service")
                .AsInterfaces()
                .RegisterAsLazySingleton();

			// Startup goes through AppStartAndroid, not a default first view model.
			RegisterCustomAppStart<AppStartAndroid>();
		}

		public override void LoadPlugins(IMvxPluginManager pluginManager)
		{
			base.LoadPlugins(pluginManager);
		}

		public override void Reset()
		{
			base.Reset();
		}

		public override Task Startup()
		{
			return base.Startup();
		}
	}
}
