/*
 * Static Android helpers used by the list views and the server message runnable: a connectivity
 * test, the app update prompt and the display of server messages. Both dialog helpers build their
 * AlertDialogs inside RunOnUiThread, so callers on a pool thread can use them, and they record the
 * user's choices in App's static flags.
 */
using Android.App;
using Android.Content;
using Android.Net;
using MvvmCross;
using GARDANIA.RegoCheck.Common;
using static GARDANIA.RegoCheck.Common.Constants;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// Android helpers shared by the views: connectivity, the update prompt and server messages.
    /// </summary>
    public static class Util
    {
        public static bool DeviceConnectedToIntenet()
        {
            var connectivityManager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
            // No active network gives null, which counts as not connected; a connected network
            // does not prove that the internet is reachable.
            return connectivityManager.ActiveNetworkInfo?.IsConnected ?? false;
        }

        /// <summary>
        /// Shows the update prompt on the UI thread; searchDisabled picks the wording used when a
        /// search was refused.
        /// </summary>
        public static void ShowUpdateMessage(Activity activity, bool searchDisabled)
        {
            activity.RunOnUiThread(() =>
            {
                var dialog = new AlertDialog.Builder(activity);
                dialog.SetTitle(searchDisabled ? CommonLabelsAndMessages.APP_UPDATED_REQUIRED_SEARCH_DISABLED_TITLE : CommonLabelsAndMessages.APP_UPDATED_REQUIRED_TITLE);
                dialog.SetMessage(searchDisabled ? CommonLabelsAndMessages.APP_UPDATED_REQUIRED_SEARCH_DISABLED_MESSAGE : CommonLabelsAndMessages.APP_UPDATED_REQUIRED_MESSAGE);
                dialog.SetPositiveButton(CommonLabelsAndMessages.CONFIRM_UPDATEVERSION_BTNUPDATE, (senderAlert, args) =>
                {
                    // Update opens the update address with an ActionView intent and leaves
                    // DeclinedUpdated as it is.
                    var intent = new Intent(Intent.ActionView);
                    intent.SetData(Uri.Parse(URLS.ANDROID_UPDATE_URL));
                    activity.StartActivity(intent);
                });
                dialog.SetNegativeButton(CommonLabelsAndMessages.CONFIRM_UPDATEVERSION_BTNIGNORE, (senderAlert, args) =>
                {
                    // Ignore only sets this flag, and the dialog closes either way.
                    App.DeclinedUpdated = true;
                });
                dialog.Show();
                // The flag is set as soon as the dialog is shown, whatever the user chooses later,
                // and BaseSearchListView reads it so it does not show the prompt again.
                App.ShowedUpdateMessage = true;
            });
        }

        /// <summary>
        /// Shows each message the service has not recorded as viewed; OK records it.
        /// </summary>
        public static async void ShowAppMessage(Activity activity)
        {
            // Being async void, this returns to the caller at the first await, and the caller
            // cannot wait for it or see its errors.
            var service = Mvx.IoCProvider.Resolve<IAppMessageService>();
            var messages = await service.GetAppMessage(PLATFORM_DROID);

            // Each message gets its own dialog and all are posted at once, so they stack with the
            // last one on top; each lambda captures its own message, because foreach declares a
            // new variable on every pass.
            foreach (var message in messages)
            {
                activity.RunOnUiThread(() =>
                {
                    var dialog = new AlertDialog.Builder(activity);
                    dialog.SetTitle(message.Title);
                    dialog.SetMessage(message.MessageBody);
                    dialog.SetPositiveButton("OK", async (senderAlert, args) =>
                    {
                        // Only OK calls ViewedAppMessage; a dialog closed any other way reports
                        // nothing to the service.
                        await service.ViewedAppMessage(message);
                    });
                    dialog.Show();
                });
            }
        }
    }
}
