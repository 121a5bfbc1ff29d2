/*
 * Launcher activity shown in portrait while MvvmCross setup runs. NoHistory drops it from the back
 * stack, so back never returns to the splash layout.
 */
using Android.App;
using Android.Content.PM;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;

namespace GARDANIA.RegoCheck.Droid
{
	[MvxActivityPresentation]
	[Activity(Label = "@string/app_name"
		, Icon = "@mipmap/ic_launcher"
		, Theme = "@style/Theme.Splash"
		, MainLauncher = true
		, NoHistory = true
		, ScreenOrientation = ScreenOrientation.Portrait)]
	public class SplashScreen : MvxSplashScreenActivity
	{
        public SplashScreen() : base(Resource.Layout.SplashScreen)
        {
          
        }
    }
}
