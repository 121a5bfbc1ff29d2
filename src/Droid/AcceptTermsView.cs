/*
 * Activity that shows the terms screen and gives its view model the actions it cannot carry out
 * itself. Accepting sets a result and closes, declining first shows an explanatory dialog, and
 * viewing online opens the terms address through an ActionView intent. The actions are registered
 * once the view model is set, so they act on this activity instance.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using static GARDANIA.RegoCheck.Common.Constants;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// Terms of use screen, started for a result: Ok when accepted, Canceled when declined.
    /// </summary>
    [Activity(Label = "Terms of Use", Theme = "@style/GARDANIAMaterialTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AcceptTermsView : BaseActivity
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.AcceptTermsView);

            ViewModel.RegisterAcceptTermsAction(() =>
            {
                // SetResult has to come before Finish, or the caller does not get this code.
                SetResult(Result.Ok);
                Finish();
            });

            // The screen closes only after the user has read why the terms are needed.
            ViewModel.RegisterDeclineTermsAction(() =>
            {
                var dialog = new AlertDialog.Builder(this);
                dialog.SetTitle(CommonLabelsAndMessages.TERMS_OF_USE_DECLINED_TITLE);
                dialog.SetMessage(CommonLabelsAndMessages.TERMS_OF_USE_DECLINED_MESSAGE);
                dialog.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    SetResult(Result.Canceled);
                    Finish();
                });
                dialog.Show();
            });

            ViewModel.RegisterViewTermsOnlineAction(() =>
            {
                // ActionView with only an address lets the system choose an app that can show it.
                var intent = new Intent(Intent.ActionView);
                intent.SetData(Android.Net.Uri.Parse(URLS.TERMS_OF_USE_INSTALL_URL));
                StartActivity(intent);
            });
        }

        public new AcceptTermsViewModel ViewModel
        {
            // The cast throws if the base view model is of another type.
            get { return (AcceptTermsViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
