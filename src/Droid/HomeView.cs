/*
 * Main portrait activity that hosts a drawer menu, a toolbar and one content fragment. It
 * registers itself with the custom presenter for five view-model types, so requests for them reach
 * Show. Show maps the request's view-model type to a Section. When the content area already holds
 * that section's fragment, it returns early. Otherwise it loads the view model, replaces the
 * fragment, checks the matching drawer item and sets the toolbar title. Drawer open and close
 * events invalidate the options menu, so OnPrepareOptionsMenu hides the toolbar items while the
 * drawer is open.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Widget;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.ViewModels;
using GARDANIA.RegoCheck.Common;
using Fragment = Android.Support.V4.App.Fragment;

namespace GARDANIA.RegoCheck.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/GARDANIAMaterialTheme", LaunchMode = LaunchMode.SingleTop, Label = "Home")]
	public class HomeView : BaseFragmentActivity, IFragmentHost
    {
        #region Properties

        private Android.Support.V7.Widget.Toolbar _toolBar;
        private DrawerLayout _drawer;
        private MyActionBarDrawerToggle _drawerToggle;
        /// <summary>
        /// _title is the current section title; DrawerClosed restores it on the toolbar.
        /// </summary>
        private string _drawerTitle;
        private string _title;
        private MvxListView _drawerList;
        private LinearLayout _drawerMenu;

        private HomeViewModel viewModel;
        /// <summary>
        /// Hides the base property and caches the cast on first read, so later reads skip the cast;
        /// it stays null if the base view model is not a HomeViewModel.
        /// </summary>
        public new HomeViewModel ViewModel => viewModel ?? (viewModel = base.ViewModel as HomeViewModel);

        #endregion

        /// <summary>
        /// Clears before inflating so items from the previous fragment don't pile up. Returns null
        /// when the toolbar is gone, as after CleanUp.
        /// </summary>
        public Android.Views.IMenu SetMenu(int menuResouceId, Android.Support.V7.Widget.Toolbar.IOnMenuItemClickListener context)
        {
            if (_toolBar != null)
            {
                _toolBar.Menu.Clear();
                _toolBar.InflateMenu(menuResouceId);
                _toolBar.SetOnMenuItemClickListener(context);
                return _toolBar.Menu;

            }
            return null;
        }

        /// <summary>
        /// Show calls this before swapping fragments, so the outgoing fragment's items and
        /// listeners aren't left on the toolbar.
        /// </summary>
        public void ClearMenu()
        {
            if (_toolBar != null)
            {
                _toolBar.SetOnClickListener(null);
                _toolBar.SetOnMenuItemClickListener(null);
                _toolBar.Menu.Clear();
            }

        }

        /// <summary>
        /// Called from OnDestroy. ClearEvents on the toggle detaches its drawer handlers; the view
        /// references are then dropped.
        /// </summary>
        public void CleanUp()
        {
            if (_toolBar != null)
            {
                _toolBar.SetOnClickListener(null);
                _toolBar.Menu.Clear();
                _toolBar = null;
            }

            if (_drawer != null)
            {
                _drawer = null;
            }

            if (_drawerToggle != null)
            {
                _drawerToggle.ClearEvents();
                _drawerToggle = null;
            }

            if (_drawerList != null)
            {
                _drawerList = null;
            }

            if (_drawerMenu != null)
            {
                _drawerMenu = null;
            }
        }

        public override void OnBackPressed()
        {
            // Outside Home, back requests LandingViewModel through Show without adding to the back
            // stack. In Home it finishes the activity.
            if (ViewModel.SelectedSection != HomeViewModel.Section.Home)
            {

                var request = new MvxViewModelRequest(typeof(LandingViewModel), null, null);
                Show(request, false);
            }
            else
            {
                Finish();
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.HomeView);

            // Both titles start as the activity's label; Show overwrites _title with each section
            // title.
            _title = _drawerTitle = base.Title;

            _drawer = FindViewById<DrawerLayout>(Resource.Id.AppDrawerLayout);
            _drawerList = FindViewById<MvxListView>(Resource.Id.left_drawer);
            _drawerMenu = FindViewById<LinearLayout>(Resource.Id.appDrawerMenu);

            _toolBar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            _toolBar.SetNavigationIcon(Resource.Mipmap.icon_menu);
            // The navigation icon toggles the drawer by hand: close when open, open otherwise.
            _toolBar.NavigationClick += (sender, e) =>
            {
                if (_drawer.IsDrawerOpen(_drawerMenu))
                    _drawer.CloseDrawers();
                else
                    _drawer.OpenDrawer(_drawerMenu);
            };

            _drawerToggle = new MyActionBarDrawerToggle(this, _drawer, Resource.Mipmap.icon_menu, Resource.String.drawer_open, Resource.String.drawer_close);

            _drawerToggle.DrawerClosed += (e, i) =>
            {
                _toolBar.Title = _title;
                InvalidateOptionsMenu();
            };

            _drawerToggle.DrawerOpened += (e, i) =>
            {
                InvalidateOptionsMenu();
            };

			// The toggle becomes the drawer listener, so its DrawerOpened and DrawerClosed
			// handlers above run.
			_drawer.SetDrawerListener(_drawerToggle);
            RegisterForDetailsRequests();

            // Runs last because Show dereferences _drawer, _drawerList and _toolBar, which must be
            // assigned first. It assumes MenuItems has at least one entry.
            ViewModel.SelectMenuItemCommand.Execute(ViewModel.MenuItems[0]);
        }



        void RegisterForDetailsRequests()
        {
            // Uses the presenter singleton registered in Setup.CreateViewPresenter.
            Mvx.IoCProvider.Resolve<ICustomPresenter>().Register(typeof(LandingViewModel), this);
            Mvx.IoCProvider.Resolve<ICustomPresenter>().Register(typeof(SearchViewModel), this);
            Mvx.IoCProvider.Resolve<ICustomPresenter>().Register(typeof(SearchResultViewModel), this);
            Mvx.IoCProvider.Resolve<ICustomPresenter>().Register(typeof(SearchHistoryListViewModel), this);
            Mvx.IoCProvider.Resolve<ICustomPresenter>().Register(typeof(FavouriteListViewModel), this);
        }
        
        /// <summary>
        /// Whatever path the code takes, including the early returns for an already shown section,
        /// the finally block closes the drawer.
        /// </summary>
        public bool Show(MvxViewModelRequest request, bool addToBackStack = false)
        {
            try
            {
                MvvmCross.Droid.Support.V4.MvxFragment newFrag=null;
                var title = string.Empty;
                var section = ViewModel.GetSectionForViewModelType(request.ViewModelType);
                // The section is stored before the duplicate check, so OnBackPressed sees it even
                // when no fragment changes.
                ViewModel.SelectedSection = section;

                switch (section)
                {
                    case HomeViewModel.Section.Home:
                        // A second request for the section on screen keeps the existing fragment
                        // and view model and still returns true.
                        if (SupportFragmentManager.FindFragmentById(Resource.Id.content_fragment) is LandingView)
                        {
                            return true;
                        }
                        newFrag = new LandingView();
                        title = "QLD Rego Check";
                        break;
                    case HomeViewModel.Section.Search:
                        if (SupportFragmentManager.FindFragmentById(Resource.Id.content_fragment) is SearchView)
                        {
                            return true;
                        }
                        newFrag = new SearchView();
                        title = "Search";
                        break;
                    case HomeViewModel.Section.SearchHistory:
                        if (SupportFragmentManager.FindFragmentById(Resource.Id.content_fragment) is SearchHistoryListView)
                        {
                            return true;
                        }
                        newFrag = new SearchHistoryListView();
                        title = "Search History";
                        break;
                    case HomeViewModel.Section.Favourites:
                        if (SupportFragmentManager.FindFragmentById(Resource.Id.content_fragment) is FavouriteListView)
                        {
                            return true;
                        }
                        newFrag = new FavouriteListView();
                        title = "Favourites";
                        break;
                }

                // The view model comes from the request and is not created by the fragment itself.
                var viewModel = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);

                newFrag.ViewModel = viewModel;

                ClearMenu();

                var fragTransaction = SupportFragmentManager.BeginTransaction();

                // The section title doubles as the fragment tag and back-stack name.
                fragTransaction.Replace(Resource.Id.content_fragment, newFrag, title);
                if (addToBackStack)
                {
                    fragTransaction.AddToBackStack(title);
                }

                fragTransaction.Commit();
                // Matches the menu item whose Id equals the enum's integer value; when none
                // matches, FindIndex yields -1.
                _drawerList.SetItemChecked(ViewModel.MenuItems.FindIndex(m => m.Id == (int)section), true);
                _toolBar.Title = _title = title;
                _drawer.CloseDrawer(_drawerMenu);

                


                return true;
            }
            finally
            {
                _drawer.CloseDrawer(_drawerMenu);
            }
        }




        #region Set up

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Syncs the toggle's indicator with the drawer state after the activity has restored
            // it.
            _drawerToggle.SyncState();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            _drawerToggle.OnConfigurationChanged(newConfig);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            /* called whenever we call invalidateOptionsMenu */
            var drawerOpen = _drawer.IsDrawerOpen(_drawerMenu);

            // Every menu item is hidden while the drawer is open and shown again when it closes.
            // For example, with a three-item menu and the drawer open, all three become invisible.
            for (var i = 0; i < menu.Size(); i++)
            {
                menu.GetItem(i).SetVisible(!drawerOpen);
            }

            return base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toggle handles the home or drawer item first; other items fall through to the
            // base.
            if (_drawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Runs before base saves the instance state.
            SaveViewModelStates();
            base.OnSaveInstanceState(outState);
        }

        protected override void OnDestroy()
        {
            CleanUp();
            base.OnDestroy();
        }

        #endregion

        #region View Model State

        void SaveViewModelStates()
        {
        }

        #endregion
    }


}
