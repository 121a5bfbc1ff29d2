using static GARDANIA.RegoCheck.Common.Constants;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// Fragment listing saved favourites. It shares the search history screen's body, with its
    /// own layout and dialog texts.
    /// </summary>
    public class FavouriteListView : BaseSearchListView
    {
        protected override int LayoutId => Resource.Layout.FavouritesListView;
        protected override string ConfirmDeleteTitle => CommonLabelsAndMessages.CONFIRM_DELETE_FAVOURITES_TITLE;
        protected override string ConfirmDeleteMessage => CommonLabelsAndMessages.CONFIRM_DELETE_FAVOURITES_MESSAGE;
        protected override string OptionsDialogTitle => CommonLabelsAndMessages.FAVOURITES_OPTIONS_DIALOG_TITLE;
        protected override string ClearAllTitle => CommonLabelsAndMessages.CLEAR_FAVOURITES_TITLE;
        protected override string ClearAllMessage => CommonLabelsAndMessages.CLEAR_FAVOURITES_MESSAGE;
    }
}
