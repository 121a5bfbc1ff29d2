/*
 * Base activity that relays Android lifecycle events to its view model and keeps the
 * current-activity plugin and the permissions plugin supplied with this activity. Pause and resume
 * switch the view model's visibility flag when it implements IVisible. Destroy calls KillMe when
 * it implements IKillable. The lifecycle-callback members record the created, started or resumed
 * activity as the current one, whenever these callbacks are invoked.
 */
using Android.App;
using Android.Content;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.ViewModels;
using Plugin.CurrentActivity;
using GARDANIA.RegoCheck.Common;
using Application = Android.App.Application;
using Android.Content.PM;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Android.Runtime;
using Android.OS;


namespace GARDANIA.RegoCheck.Droid
{
	public class BaseActivity : MvxAppCompatActivity, Application.IActivityLifecycleCallbacks
    {
		#region ViewModel helper property

		/// <summary>
		/// Both helpers return null when the view model lacks the interface, so each caller checks
		/// for null before use.
		/// </summary>
		protected IVisible VisableViewModel => ViewModel as IVisible;

		protected IKillable DisposableViewModel => ViewModel as IKillable;
        #endregion

		protected override void OnPause()
		{
			base.OnPause();
			if (VisableViewModel != null)
			{
				VisableViewModel.IsVisible(false);
			}
		}

		protected override void OnResume()
		{
			base.OnResume();
			if (VisableViewModel != null)
			{
				VisableViewModel.IsVisible(true);
			}
		}

		/// <summary>
		/// KillMe runs before base.OnDestroy, while the view model is still attached to this
		/// activity.
		/// </summary>
		protected override void OnDestroy()
		{
			if (DisposableViewModel != null)
			{
				DisposableViewModel.KillMe();
			}

			base.OnDestroy();
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			// Set on creation so plugins reading the current activity see this one before any
			// lifecycle callback fires.
			CrossCurrentActivity.Current.Activity = this;
        }

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
			[GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			// Forwards the result to the permissions plugin, so permission requests made through
			// it can complete.
			PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}

        #region IActivityLifecycleCallbacks

        public void OnActivityCreated(Android.App.Activity activity, Android.OS.Bundle savedInstanceState)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Android.App.Activity activity)
        {
        }

        public void OnActivityPaused(Android.App.Activity activity)
        {
        }

        public void OnActivityResumed(Android.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Android.App.Activity activity, Android.OS.Bundle outState)
        {
        }

        public void OnActivityStarted(Android.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Android.App.Activity activity)
        {
        }

        #endregion
    }
}
