/*
 * Drives the side menu. It builds a fixed list of four entries (Home, Search, Search History and
 * Favourites), each tying a Section to a view model type and an icon. Its command records the
 * chosen section and navigates to that section's view model through the navigation service
 * resolved from the MvvmCross IoC container. GetSectionForViewModelType maps the other way, from a
 * view model type back to its section. The section-to-view-model pairing is written out in three
 * places: the menu list, the navigation switch and the reverse lookup, so a change must be made in
 * all three.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace GARDANIA.RegoCheck.Common
{
    public class HomeViewModel : BaseNavigationViewModel
    {
        /// <summary>
        /// Unknown until a menu item is picked. The SelectedSection setter raises no property
        /// change, so bound views are not told of changes.
        /// </summary>
        Section _selectedSection = Section.Unknown;
        List<MenuViewModel> menuItems;

        public Section SelectedSection
        {
            get { return _selectedSection; }
            set { _selectedSection = value; }
        }

        public List<MenuViewModel> MenuItems
        {
            get { return menuItems; }
            set
            {
                menuItems = value;
                RaisePropertyChanged(() => MenuItems);
            }
        }

        public HomeViewModel()
        {
            // Assigned to the field directly, so no change notification is raised for this first
            // list; each item's Section setter also sets that item's Id.
            menuItems = new List<MenuViewModel>
            {
                new MenuViewModel() { Section = Section.Home, Title = "Home", ViewModelType = typeof(LandingViewModel), ImageResource = Droid.Resource.Drawable.ic_home},
                new MenuViewModel() { Section = Section.Search, Title = "Search", ViewModelType = typeof(SearchViewModel), ImageResource = Droid.Resource.Drawable.ic_magnify},
                new MenuViewModel() { Section = Section.SearchHistory, Title = "Search History", ViewModelType = typeof(SearchHistoryListViewModel), ImageResource = Droid.Resource.Drawable.ic_history},
                new MenuViewModel() { Section = Section.Favourites, Title = "Favourites", ViewModelType = typeof(FavouriteListViewModel), ImageResource = Droid.Resource.Drawable.ic_star_grey},
            };
        }

        MvxCommand<MenuViewModel> m_SelectMenuItemCommand;
        public ICommand SelectMenuItemCommand
        {
            get
            {
                // Created on the first read and reused after that.
                if (m_SelectMenuItemCommand == null)
                    m_SelectMenuItemCommand = new MvxCommand<MenuViewModel>(ExecuteSelectMenuItemCommand);
                return m_SelectMenuItemCommand;
            }
        }

        void ExecuteSelectMenuItemCommand(MenuViewModel item)
        {
            // Recorded before navigating, so the selection changes even for a section the switch
            // does not handle.
            _selectedSection = item.Section;
            var navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();

            // Unknown matches no case, so it navigates nowhere.
            switch (item.Section)
            {
                case Section.Home:
                    navigationService.Navigate<LandingViewModel>();
                    break;
                case Section.Search:
                    navigationService.Navigate<SearchViewModel>();
                    break;
                case Section.SearchHistory:
                    navigationService.Navigate<SearchHistoryListViewModel>();
                    break;
                case Section.Favourites:
                    navigationService.Navigate<FavouriteListViewModel>();
                    break;
            }

        }

        /// <summary>
        /// Reverse of the menu mapping; a type not in the menu, such as AcceptTermsViewModel,
        /// yields Unknown.
        /// </summary>
        public Section GetSectionForViewModelType(Type type)
        {
            if (type == typeof(LandingViewModel))
                return HomeViewModel.Section.Home;

            if (type == typeof(SearchViewModel))
                return HomeViewModel.Section.Search;

            if (type == typeof(SearchHistoryListViewModel))
                return HomeViewModel.Section.SearchHistory;

            if (type == typeof(FavouriteListViewModel))
                return HomeViewModel.Section.Favourites;

            return HomeViewModel.Section.Unknown;
        }

        #region implemented abstract members of BaseLifecyleAwareViewModel
        public override void IsVisible(bool isVisible)
        {
            
        }

        public override void KillMe()
        {
            
        }
        #endregion

        #region nested class
        public enum Section
        {
           Unknown,
           Home,
           Search,
           SearchHistory,
           Favourites,
        }
        #endregion

    }
}
