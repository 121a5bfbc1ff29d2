/*
 * A base MvvmCross fragment that passes lifecycle changes on to its view model, but only when the
 * view model implements the matching interface. Pause calls IsVisible(false), resume calls
 * IsVisible(true) and destroy calls KillMe. OnCreate makes sure the MvvmCross Android setup
 * singleton is initialized before the base creation logic runs, so the framework is ready when the
 * fragment attaches its view model.
 */
using Android.OS;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Core;
using GARDANIA.RegoCheck.Common;

namespace GARDANIA.RegoCheck.Droid
{
    public class BaseFragment : MvxFragment
    {
        protected IVisible VisableViewModel
        {
            get { return ViewModel as IVisible; }
        }

        protected IKillable DisposableViewModel
        {
            get { return ViewModel as IKillable; }
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(Context)
                                     .EnsureInitialized();
            base.OnCreate(savedInstanceState);
        }

        public override void OnPause()
        {
            base.OnPause();
            // The as-cast gives null for view models without IVisible, so those view models are
            // not notified.
            if (VisableViewModel != null)
            {
                VisableViewModel.IsVisible(false);
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            if (VisableViewModel != null)
            {
                VisableViewModel.IsVisible(true);
            }
        }

        public override void OnDestroy()
        {
            // KillMe runs before base.OnDestroy, while the view model is still attached to the
            // fragment.
            if (DisposableViewModel != null)
            {
                DisposableViewModel.KillMe();
            }
            base.OnDestroy();
        }

    }
}
