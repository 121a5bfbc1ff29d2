/*
 * Configures the search history screen as a portrait activity on top of BaseSearchListView. It
 * supplies only its layout and the titles and messages for the delete-confirm, options and
 * clear-all dialogs; the list behaviour comes from the base class.
 */
using Android.Content.PM;
using static GARDANIA.RegoCheck.Common.Constants;

namespace GARDANIA.RegoCheck.Droid
{
    [Android.App.Activity(Label = "Search History", Theme = "@style/GARDANIAMaterialTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SearchHistoryListView : BaseSearchListView
    {
        protected override int LayoutId => Resource.Layout.SearchHistoryListView;
        protected override string ConfirmDeleteTitle => CommonLabelsAndMessages.CONFIRM_DELETE_TITLE;
        protected override string ConfirmDeleteMessage => CommonLabelsAndMessages.CONFIRM_DELETE_MESSAGE;
        protected override string OptionsDialogTitle => CommonLabelsAndMessages.SEARCH_HISTORY_OPTIONS_DIALOG_TITLE;
        protected override string ClearAllTitle => CommonLabelsAndMessages.CLEAR_HISTORY_TITLE;
        protected override string ClearAllMessage => CommonLabelsAndMessages.CLEAR_HISTORY_MESSAGE;
    }
}
