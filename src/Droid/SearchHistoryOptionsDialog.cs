using Android.App;
using Android.OS;
using GARDANIA.RegoCheck.Common;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// Options for one history or favourite row: search it again, delete it, or close. Each
    /// choice runs the row's own command, which goes through the row's list.
    /// </summary>
    public class SearchHistoryOptionsDialog : DialogFragment
    {
        readonly SearchViewModel _item;
        readonly string _title;
        readonly string _cancelText;

        public SearchHistoryOptionsDialog(SearchViewModel item, string title, string cancelText)
        {
            _item = item;
            _title = title;
            _cancelText = cancelText;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = new AlertDialog.Builder(Activity);
            dialog.SetTitle(_title);
            dialog.SetPositiveButton("Search", (senderAlert, args) =>
            {
                _item.TriggerSearchCommand.Execute();
            });
            dialog.SetNeutralButton("Delete", (senderAlert, args) =>
            {
                _item.TriggerDeleteItemCommand.Execute();
            });
            dialog.SetNegativeButton(_cancelText, (senderAlert, args) =>
            {
            });
            return dialog.Create();
        }
    }
}
