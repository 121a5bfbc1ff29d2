/*
 * Dialog-fragment version of the activity base: it switches an IVisible view model's visibility on
 * pause and resume, and calls KillMe on an IKillable view model before base.OnDestroy. Both helper
 * properties return null when the view model lacks the interface.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using MvvmCross.ViewModels;
using GARDANIA.RegoCheck.Common;


namespace GARDANIA.RegoCheck.Droid
{
    public class BaseDialogFragment : MvxDialogFragment
    {
        protected IVisible VisableViewModel => ViewModel as IVisible;

        protected IKillable DisposableViewModel => ViewModel as IKillable;

        public override void OnPause()
        {
            base.OnPause();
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
            if (DisposableViewModel != null)
            {
                DisposableViewModel.KillMe();
            }

            base.OnDestroy();
        }
    }
}
