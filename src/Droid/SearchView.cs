/*
 * A fragment for the search screen with two auto-complete fields, one for plate and one for VIN.
 * Typing in one field empties the other and shows a clear icon in the field being edited. Event
 * handlers, touch listeners and a ClearSearchMessage subscription are attached in OnResume and
 * removed in OnPause, so they exist only while the fragment is in the foreground. The search
 * action validates the input, checks connectivity, shows a progress HUD and runs the search in a
 * background AsyncTask. On success, the result is serialized to JSON for the result screen and
 * both fields are cleared. OnResume also checks the app version status and shows the update and
 * app messages.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Content;
using GARDANIA.RegoCheck.Common;
using Android.Net;
using System.Threading.Tasks;
using AndroidHUD;
using static Android.Support.V7.Widget.Toolbar;
using Android.Support.V7.Widget;
using Android.Support.V4.App;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using MvvmCross;
using Newtonsoft.Json;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Binding.BindingContext;

namespace GARDANIA.RegoCheck.Droid
{


    [Android.Runtime.Preserve(AllMembers = true)]
	public class SearchView : BaseFragment, IOnMenuItemClickListener
    {

        /// <summary>
        /// Request code for the accept-terms screen; an OK result runs the search command in
        /// OnActivityResult.
        /// </summary>
        public static int REQCODE_TERM = 123;
        private Drawable _clearIcon;
        /// <summary>
        /// Both field references are set in OnCreateView and set to null in OnDestroy.
        /// </summary>
        private MvxAppCompatAutoCompleteTextView _plateSearch;
        private MvxAppCompatAutoCompleteTextView _vinSearch;
        /// <summary>
        /// Static, so it is shared by all instances. It holds the token from the latest OnResume
        /// and is set to null in OnPause. MvvmCross messenger subscriptions are weak by default, so
        /// keeping the token keeps the subscription alive.
        /// </summary>
        private static MvxSubscriptionToken _clear_search_token;
        public SearchView ()
        {
			this.RetainInstance = false;
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            base.OnCreateView(inflater, container, savedInstanceState);

			this.HasOptionsMenu = true;
            View view = this.BindingInflate(Resource.Layout.SearchView, null);

            _plateSearch = view.FindViewById<MvxAppCompatAutoCompleteTextView>(Resource.Id.edtPlateSearch);
            // One drawable instance serves as the clear icon for both fields; ShowHideClear sets
            // its bounds before each use.
            _clearIcon = Resources.GetDrawable(Resource.Drawable.x_markink);

            _vinSearch = view.FindViewById<MvxAppCompatAutoCompleteTextView>(Resource.Id.edtVinSearch);

            Button linkButton = view.FindViewById<Button>(Resource.Id.lnkviewhistory);
            if (linkButton != null)
            {
                linkButton.PaintFlags = linkButton.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
            }

            if (_plateSearch != null)
            {
                // Plain text with capital letters. The visible-password variation keeps the text
                // readable, and keyboards usually offer no word suggestions for it.
                _plateSearch.InputType = Android.Text.InputTypes.ClassText |
                                       Android.Text.InputTypes.TextFlagCapCharacters |
                                       Android.Text.InputTypes.TextVariationVisiblePassword;
            }

            if (_vinSearch != null)
            {
                _vinSearch.InputType = Android.Text.InputTypes.ClassText |
                                       Android.Text.InputTypes.TextFlagCapCharacters |
                                       Android.Text.InputTypes.TextVariationVisiblePassword;
            }

            return view;
		}

        public override void OnResume()
        {
            base.OnResume();
            // Both fields share one editor-action handler. Every handler added here is removed in
            // OnPause, so resuming again does not stack duplicates.
            _plateSearch.EditorAction += PlateSearch_EditorAction;
            _plateSearch.TextChanged += _plateSearch_TextChanged;
            // A new listener instance is set on each resume; OnPause replaces it with null.
            _plateSearch.SetOnTouchListener(new ClearButtonTouchListener());
            _vinSearch.EditorAction += PlateSearch_EditorAction;
            _vinSearch.TextChanged += _vinSearch_TextChanged;
            _vinSearch.SetOnTouchListener(new ClearButtonTouchListener());

            // Emptying the fields raises their TextChanged handlers, which take the empty branch
            // and remove the clear icons.
            _clear_search_token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<ClearSearchMessage>((o) => {
                _plateSearch.Text = string.Empty;
                _vinSearch.Text = string.Empty;
            });

            // Unknown means the version has not been checked yet, so the check runs on a
            // thread-pool thread and may then show the update message. A known RequiresUpdate
            // status shows the message only if it has not been shown already.
            if (GARDANIA.RegoCheck.Common.App.ApplicationVersionStatus == RegoCheck.Common.App.VersionStatus.Unknown)
            {
                Task.Run(async () =>
                {
                    if (await AppVersionHelper.UpdateApplicationVersionStatus() == RegoCheck.Common.App.VersionStatus.RequiresUpdate)
                    {
                        Util.ShowUpdateMessage(this.Activity, false);
                    }
                });
            }
            else if (GARDANIA.RegoCheck.Common.App.ApplicationVersionStatus == RegoCheck.Common.App.VersionStatus.RequiresUpdate && !GARDANIA.RegoCheck.Common.App.ShowedUpdateMessage)
            {
                Util.ShowUpdateMessage(this.Activity, false);
            }
            // Runs on every resume, whatever the version outcome.
            Util.ShowAppMessage(this.Activity);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == REQCODE_TERM && resultCode == (int)Android.App.Result.Ok)
            {
                if (ViewModel.SearchCommand.CanExecute())
                    ViewModel.SearchCommand.Execute();
            }
        }

      
        /// <summary>
        /// Passes isVin as true, so typing a VIN empties the plate field.
        /// </summary>
        private void _vinSearch_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            ShowHideClear(_vinSearch, true);
        }

        /// <summary>
        /// Non-empty text shows the clear icon on obj and empties the other field. Empty text
        /// removes all compound drawables. Emptying the other field raises its TextChanged, which
        /// takes the empty branch and only removes its icon, so the two handlers stop after one
        /// round. With isVin false, obj is taken to be the plate field.
        /// </summary>
        private void ShowHideClear(MvxAppCompatAutoCompleteTextView obj, bool isVin = false)
        {
            if (!string.IsNullOrEmpty(obj.Text))
            {
                // SetCompoundDrawables uses the bounds already on the drawable, so the intrinsic
                // size is set first. ClearButtonTouchListener reads the icon width from these
                // bounds.
                _clearIcon.SetBounds(0, 0, _clearIcon.IntrinsicWidth, _clearIcon.IntrinsicHeight);
                obj.SetCompoundDrawables(null, null, _clearIcon, null);
                if (isVin)
                {
                    _plateSearch.Text = string.Empty;
                }
                else
                {
                    _vinSearch.Text = string.Empty;
                }
            }
            else
            {
                // This clears the left, top and bottom drawables as well, not only the right one.
                obj.SetCompoundDrawables(null, null, null, null);
            }
        }

        private void _plateSearch_TextChanged(object sender, EventArgs e)
        {
            ShowHideClear(_plateSearch);           
        }

        public override void OnPause()
        {
            base.OnPause();
            _plateSearch.EditorAction -= PlateSearch_EditorAction;
            _vinSearch.EditorAction -= PlateSearch_EditorAction;
            _vinSearch.TextChanged -= _vinSearch_TextChanged;
            _plateSearch.SetOnTouchListener(null);
            _plateSearch.TextChanged -= _plateSearch_TextChanged;
            _vinSearch.SetOnTouchListener(null);
            // Dismisses any HUD still on screen, such as the searching progress.
            AndHUD.Shared.Dismiss();

            Mvx.IoCProvider.Resolve<IMvxMessenger>().Unsubscribe<ClearSearchMessage>(_clear_search_token);
            // Set to null so the next OnResume creates a fresh subscription.
            _clear_search_token = null;
        }

        public override void OnDestroy()
        {
            // Dropping the references on destroy is safe because OnPause has already detached
            // their handlers.
            _plateSearch = null;
            _vinSearch = null;
            base.OnDestroy();
        }

        private void PlateSearch_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Only the keyboard's Search action starts a search, and only when the command can
            // execute.
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
            {
                if (ViewModel.SearchCommand.CanExecute())
                    ViewModel.SearchCommand.Execute();

            }
        }


        public override void OnViewModelSet ()
		{
            if (this.ViewModel != null) {
                this.ViewModel.RegisterSearchAction(() =>
                {
                    // Invalid input only sets the validation message; no connectivity check or
                    // search happens.
                    if(ViewModel.IsValid)
                    {
                        if (Util.DeviceConnectedToIntenet())
                        {
                            AndHUD.Shared.Dismiss();
                            ViewModel.ValidationMessage = string.Empty;
                            // Any earlier HUD is dismissed first. The progress HUD times out after
                            // one minute if OnPostExecute has not dismissed it by then.
                            AndHUD.Shared.Show(Activity, "Searching", -1, MaskType.Black, TimeSpan.FromMinutes(1));
                            // The view model is the task parameter. The search runs off the UI
                            // thread, and the result is handled in OnPostExecute on the UI thread.
                            new DoSearchAsyncTask(Activity).Execute(ViewModel);
                        }
                        else
                        {
                            // With no connection, a two-second toast is shown and no search
                            // starts.
                            AndHUD.Shared.ShowToast(Activity, Constants.CommonLabelsAndMessages.NO_INTERNET_MESSAGE, MaskType.Clear, TimeSpan.FromSeconds(2), false);
                        }
                    }
                    else
                    {
                        ViewModel.ValidationMessage = Constants.CommonLabelsAndMessages.SearchPageErrorLabel;
                    }
                });

                this.ViewModel.RegisterViewSearchHistoryAction(() =>
                {
                    var request = new MvxViewModelRequest(typeof(SearchHistoryListViewModel), null, null);
                    // Like the landing screen, navigation only happens when the host is a
                    // HomeView.
                    var activity = this.Activity as HomeView;
                    if(activity != null)
                    {
                        activity.Show(request, true);
                    }
                });

                this.ViewModel.RegisterShowTermsAndConditionsAction(() =>
                {
                    var request = new MvxViewModelRequest(typeof(AcceptTermsViewModel), null, null);
                    var intent = Mvx.IoCProvider.Resolve<IMvxAndroidViewModelRequestTranslator>().GetIntentFor(request);
                    intent.SetFlags(ActivityFlags.None);
                    // Started for a result so that OnActivityResult can run the search once the
                    // terms are accepted.
                    StartActivityForResult(intent, REQCODE_TERM);
                });

                this.ViewModel.RegisterUpgradeAction(() =>
                {
                    // Opens the update URL with a view intent.
                    var uri = Android.Net.Uri.Parse(Constants.URLS.ANDROID_UPDATE_URL);
                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetData(uri);
                    StartActivity(intent);
                });
            }
        }

        public SearchViewModel ViewModel {
            get { return (SearchViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

	    public override bool OnOptionsItemSelected(IMenuItem item)
	    {
	        return base.OnOptionsItemSelected(item);
	    }

	    public bool OnMenuItemClick(IMenuItem item)
	    {
	        return OnOptionsItemSelected(item);
	    }

		/// <summary>
		/// Runs one search in the background, then on the UI thread either opens the result screen
		/// or shows an error.
		/// </summary>
		private class DoSearchAsyncTask : AsyncTask<SearchViewModel, int, SearchResult>
		{
			private Android.App.Activity _activity;
			/// <summary>
			/// Stored during the background run so OnPostExecute can pick the VIN-specific error
			/// message.
			/// </summary>
			private SearchViewModel.SearchByOption _searchBy;

			public DoSearchAsyncTask(Android.App.Activity activity)
			{
				this._activity = activity;
			}

			protected override SearchResult RunInBackground(params SearchViewModel[] @params)
			{
                // Only the first parameter is used, and SaveSearchInHistory is set to true before
                // the search.
                SearchViewModel searchViewModel = @params.First();
                _searchBy = searchViewModel.SearchBy;
                searchViewModel.SaveSearchInHistory = true;
				// .Result blocks this background thread until the search finishes; a failed task
				// raises an AggregateException here.
				return searchViewModel.DoSearch().Result;
			}

			protected override void OnPostExecute(SearchResult result)
			{
                // Any exception from dismissing with the activity is swallowed so that result
                // handling still runs.
                try
                {
                    AndHUD.Shared.Dismiss(this._activity);
                }
                catch (System.Exception)
                {
                }
                
                if (result.Success)
                {
                    AndHUD.Shared.Dismiss();
                    var request = new MvxViewModelRequest(typeof(SearchResultViewModel), null, null);
                    result.ShowSearchAgainButton = true;
                    request.ParameterValues = new System.Collections.Generic.Dictionary<string, string>();
                    // The whole result goes to the result screen as JSON under the key ItemData,
                    // with ShowSearchAgainButton already set to true.
                    request.ParameterValues.Add(new System.Collections.Generic.KeyValuePair<string, string>("ItemData", JsonConvert.SerializeObject(result)));
                    var intent = Mvx.IoCProvider.Resolve<IMvxAndroidViewModelRequestTranslator>().GetIntentFor(request);
                    // Published before the result activity starts, so an active subscription in
                    // the fragment empties both search fields.
                    Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new ClearSearchMessage(this));
                    _activity.StartActivity(intent);
                }
                else
                {
                    string message = Constants.CommonLabelsAndMessages.SEARCH_ERROR;
                    // A VIN search gets the VIN message; every other search option gets the
                    // general error.
                    if (this._searchBy == SearchViewModel.SearchByOption.ByVIN)
                    {
                        message = Constants.CommonLabelsAndMessages.SEARCH_ERROR_VIN;
                    }
                    
                    // The error HUD shows for four seconds, and both callbacks dismiss it.
                    AndHUD.Shared.ShowErrorWithStatus(this._activity, message, MaskType.Black, TimeSpan.FromSeconds(4), delegate { AndHUD.Shared.Dismiss(); }, delegate { AndHUD.Shared.Dismiss();  });
                    
                }
			}
		}

	}
}
