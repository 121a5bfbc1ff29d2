/*
 * The activity version of the fragment base. When the bound view model implements IVisible, it is
 * told it is hidden on pause and visible on resume. When it implements IKillable, KillMe is called
 * before the base OnDestroy. Unlike the fragment base, it does not initialize the MvvmCross setup
 * itself.
 */
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Core;
using GARDANIA.RegoCheck.Common;

namespace GARDANIA.RegoCheck.Droid
{
    public class BaseFragmentActivity : MvxAppCompatActivity
    {
        protected IVisible VisableViewModel
        {
            get { return ViewModel as IVisible; }
        }

        protected IKillable DisposableViewModel
        {
            get { return ViewModel as IKillable; }
        }

        protected override void OnPause()
        {
            // The base call runs first, so the view model is notified after the activity has
            // paused.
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

        protected override void OnDestroy()
        {
            if (DisposableViewModel != null)
            {
                DisposableViewModel.KillMe();
            }
            base.OnDestroy();
        }

    }
}
