/*
 * Android fragment that hosts a search list view model. It inflates the subclass layout with
 * bindings, shows or removes the host HomeView's clear menu depending on whether there are rows,
 * and checks whether the app needs an update. In OnViewModelSet it registers the row and list
 * actions on the view model and turns them into confirmation dialogs, the options dialog, a
 * background search or activity starts. After a confirmed delete or clear it calls Reload, so the
 * cached rows are read again. A repeated search goes through DoSearchAsyncTask, which runs the
 * row's search off the UI thread and then opens the result screen or shows an error.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V7.Widget;

using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;

using GARDANIA.RegoCheck.Common;
using static GARDANIA.RegoCheck.Common.Constants;
using MvvmCross.ViewModels;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;

using Plugin.CurrentActivity;

using AndroidHUD;

using Android.Support.Design.Widget;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// Fragment listing searches, the body that SearchHistoryListView and FavouriteListView share.
    /// Items can be re-run, deleted or cleared, and it prompts for an app update when one is
    /// required.
    /// </summary>
    public abstract class BaseSearchListView : BaseFragment, Android.Support.V7.Widget.Toolbar.IOnMenuItemClickListener
    {
        protected BaseSearchListView()
        {
            // The fragment is not kept across configuration changes, so it is rebuilt together
            // with its view and bindings.
            this.RetainInstance = false;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The returned view is the one that BindingInflate builds and binds to the view model;
            // the base call's view is not used.
            var view = this.BindingInflate(LayoutId, null);

            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.searchHistoryListRecycleView);

            HasOptionsMenu = true;

            // This expects HomeView as the host; any other host gives null here, and the menu
            // calls below depend on it.
            var activity = Activity as HomeView;

            // HasItems loads the rows if they are not cached yet, and the clear menu, with this
            // fragment as its click listener, is offered only when there is something to clear.
            if (ViewModel.HasItems)
            {
                activity.SetMenu(Resource.Menu.clear_menu, this);
            }
            else
            {
                activity.ClearMenu();
            }

            // Unknown means no version check has finished yet, so the check runs on a pool thread
            // and shows the prompt if it finds that an update is required; ShowUpdateMessage moves
            // the dialog onto the UI thread.
            if (App.ApplicationVersionStatus == App.VersionStatus.Unknown)
            {
                System.Threading.Tasks.Task.Run(async () =>
                {
                    var result = await AppVersionHelper.UpdateApplicationVersionStatus();

                    if (result == App.VersionStatus.RequiresUpdate)
                    {
                        Util.ShowUpdateMessage(Activity, false);
                    }
                });
            }
            else
            {
                // With a known status the prompt is shown only while ShowedUpdateMessage is unset,
                // and ShowUpdateMessage sets that flag when it displays the dialog.
                if (App.ApplicationVersionStatus == App.VersionStatus.RequiresUpdate && !App.ShowedUpdateMessage)
                {
                    Util.ShowUpdateMessage(Activity, false);
                }
            }

            return view;
        }

        public new SearchHistoryListViewModel ViewModel
        {
            get { return (SearchHistoryListViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        /// <summary>
        /// The layout and dialog texts of each list.
        /// </summary>
        protected abstract int LayoutId { get; }
        protected abstract string ConfirmDeleteTitle { get; }
        protected abstract string ConfirmDeleteMessage { get; }
        protected abstract string OptionsDialogTitle { get; }
        protected abstract string ClearAllTitle { get; }
        protected abstract string ClearAllMessage { get; }

        public override void OnViewModelSet()
        {
            // Each action replaces any earlier one on this view model, so setting a view model
            // wires all of its row and list actions to this fragment.
            if (ViewModel != null)
            {
                ViewModel.RegisterDeleteAction(obj =>
                {
                    var dialog = new AlertDialog.Builder(Activity);
                    dialog.SetTitle(ConfirmDeleteTitle);
                    dialog.SetMessage(ConfirmDeleteMessage);
                    dialog.SetPositiveButton("Yes", (senderAlert, args) =>
                    {
                        ViewModel.DeleteSearchHistoryItem(obj);

                        // The view model keeps its rows cached, so without Reload the deleted row
                        // would stay on screen.
                        ViewModel.Reload();
                    });
                    dialog.SetNegativeButton("No", (senderAlert, args) =>
                    {
                    });
                    dialog.Show();
                });

                ViewModel.RegisterShowMenuAction(obj =>
                {
                    // The dialog is shown through the activity's FragmentManager under a fixed
                    // tag, and its buttons call back into the row's own commands.
                    new SearchHistoryOptionsDialog(obj, OptionsDialogTitle, CommonLabelsAndMessages.OPTIONS_DIALOG_CANCEL).Show(Activity.FragmentManager, "SearchHistoryOptions");
                });

                ViewModel.RegisterSearchAction(obj =>
                {
                    // When offline, only a two second toast appears and no search starts.
                    if(Util.DeviceConnectedToIntenet())
                    {
                        AndHUD.Shared.Show(Activity, "Searching", -1, MaskType.Black, TimeSpan.FromMinutes(1));
                        // This is set before Execute, so the row already carries it when DoSearch
                        // runs on the worker thread.
                        obj.SaveSearchInHistory = false;

                        new DoSearchAsyncTask(Activity).Execute(obj);
                    }
                    else
                    {
                        AndHUD.Shared.ShowToast(Activity, CommonLabelsAndMessages.NO_INTERNET_MESSAGE, MaskType.Clear, TimeSpan.FromSeconds(2), false);
                    }
                });

                ViewModel.RegisterShowTermsAndConditionsAction(() =>
                {
                    MvxViewModelRequest request = new MvxViewModelRequest();
                    request.ViewModelType = typeof(AcceptTermsViewModel);

                    // The MvvmCross request translator turns the request into an Intent for the
                    // activity registered for AcceptTermsViewModel; it is started without asking
                    // for a result, so the accept or decline outcome is not read here.
                    var intent = Mvx.IoCProvider.Resolve<IMvxAndroidViewModelRequestTranslator>().GetIntentFor(request);

                    StartActivity(intent);
                });

                ViewModel.RegisterUpgradeAction(() =>
                {
                    // True picks the wording for a refused search, because TriggerSearch calls
                    // this action only when a search cannot run.
                    Util.ShowUpdateMessage(Activity, true);
                });

                ViewModel.RegisterClearSearchHistoryAction(() =>
                {
                    var dialog = new AlertDialog.Builder(Activity);
                    dialog.SetTitle(ClearAllTitle);
                    dialog.SetMessage(ClearAllMessage);
                    dialog.SetPositiveButton("Yes", (senderAlert, args) =>
                    {
                        ViewModel.ClearSearchHistory();
                        ViewModel.Reload();

                        // After a clear the list is empty, so the clear menu is taken away.
                        var activity = Activity as HomeView;
                        activity.ClearMenu();
                    });
                    dialog.SetNegativeButton("No", (senderAlert, args) =>
                    {
                    });
                    dialog.Show();
                });
            }
        }

        #region Menu
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_clearHistory)
            {
                // The menu item goes through the same command as bound controls, so it reaches the
                // registered confirmation dialog; returning true marks the item as handled.
                if (ViewModel.ClearHistoryCommand.CanExecute())
                {
                    ViewModel.ClearHistoryCommand.Execute();
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public bool OnMenuItemClick(IMenuItem item)
        {
            // SetMenu registers this fragment as the toolbar's listener, so toolbar clicks and
            // options menu selections share one handler.
            return OnOptionsItemSelected(item);
        }
        #endregion

        /// <summary>
        /// AsyncTask runs RunInBackground on a worker thread and OnPostExecute on the UI thread,
        /// where dialogs and activity starts are allowed.
        /// </summary>
        class DoSearchAsyncTask : AsyncTask<SearchViewModel, int, SearchResult>
        {
            Activity _activity;

            public DoSearchAsyncTask(Activity activity)
            {
                _activity = activity;
            }

            protected override SearchResult RunInBackground(params SearchViewModel[] @params)
            {
                // Result blocks the worker thread until DoSearch's task completes, and only the
                // first argument is searched.
                return @params.First().DoSearch().Result;
            }

            protected override void OnPostExecute(SearchResult result)
            {
                // The busy overlay is removed before either outcome is shown.
                AndHUD.Shared.Dismiss(_activity);

                if (result.Success)
                {
                    MvxViewModelRequest request = new MvxViewModelRequest();
                    request.ViewModelType = typeof(SearchResultViewModel);
                    request.ParameterValues = new Dictionary<string, string>();
                    // Request parameters are strings, so the whole result travels as JSON in the
                    // single parameter ItemData.
                    request.ParameterValues.Add(new KeyValuePair<string, string>("ItemData", JsonConvert.SerializeObject(result)));

                    var intent = Mvx.IoCProvider.Resolve<IMvxAndroidViewModelRequestTranslator>().GetIntentFor(request);

                    _activity.StartActivity(intent);
                }
                else
                {
                    // Both the tap callback and the cancel callback only dismiss the error.
                    AndHUD.Shared.ShowErrorWithStatus(_activity, "No vehicle found.", MaskType.Black, TimeSpan.FromSeconds(3), () =>
                    {
                        AndHUD.Shared.Dismiss(null);
                    }, () =>
                    {
                        AndHUD.Shared.Dismiss(null);
                    });
                }
            }
        }
    }
}
