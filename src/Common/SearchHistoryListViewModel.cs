/*
 * Lists the stored SearchTerm records as SearchViewModel rows, newest SearchedDate first, and
 * passes each row action to a callback that the view registers. Rows are built on the first read
 * of Items and cached until Reload clears the cache and raises change notifications for every
 * property, so bindings read Items and HasItems again. Load, delete and clear are virtual, so a
 * subclass can back the same list with another store. Each Trigger method runs its registered
 * action if one is set and does nothing otherwise, and registering again replaces the earlier
 * action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;

namespace GARDANIA.RegoCheck.Common
{
    /// <summary>
    /// The stored searches, newest first. Each row is a SearchViewModel whose ParentList is this
    /// list; the view registers what each row action does.
    /// </summary>
    public class SearchHistoryListViewModel : BaseViewModel<SearchTerm>
    {
        List<SearchViewModel> _items;
        Action<SearchViewModel> _searchAction;
        Action<SearchViewModel> _deleteAction;
        Action<SearchViewModel> _showMenuAction;
        Action _showTermsAndConditionsAction;
        Action _upgradeAction;
        Action _clearSearchHistoryAction;

        /// <summary>
        /// Rows are read once and kept until Reload.
        /// </summary>
        public List<SearchViewModel> Items
        {
            // The first read builds the rows and later reads return the same list object, so
            // changes in the repository are not seen until Reload sets the field back to null.
            get { return _items ?? (_items = LoadItems()); }
        }

        /// <summary>
        /// Reading HasItems loads the rows if they are not cached yet.
        /// </summary>
        public bool HasItems => Items.Any();

        protected virtual List<SearchViewModel> LoadItems()
        {
            return Repository.AllSync()
                .OrderByDescending(term => term.SearchedDate)
                .Select(term => new SearchViewModel(term) { ParentList = this })
                .ToList();
        }

        public void Reload()
        {
            _items = null;
            // Raising every property makes bindings read Items again, which now loads afresh, and
            // update HasItems in the same pass.
            this.RaiseAllPropertiesChanged();
        }

        public virtual void DeleteSearchHistoryItem(SearchViewModel item)
        {
            // Only the store changes here and the cached rows still hold the item, which is why
            // the view calls Reload after a delete.
            Repository.Delete(item.Model);
        }

        public virtual void ClearSearchHistory()
        {
            Repository.DeleteAll();
        }

        /// <summary>
        /// Each read builds a new command that can always execute and only forwards to the
        /// registered clear action, so the view decides whether to confirm before anything is
        /// deleted.
        /// </summary>
        public IMvxCommand ClearHistoryCommand =>
            new MvxCommand<object>(param =>
            {
                _clearSearchHistoryAction?.Invoke();
            }, sender => true);

        /// <summary>
        /// While an update is required the upgrade action runs instead of the search.
        /// </summary>
        public void TriggerSearch(SearchViewModel item)
        {
            // If no action is registered for the chosen branch, nothing happens.
            if (AppVersionHelper.CanExecuteSearch())
            {
                _searchAction?.Invoke(item);
            }
            else
            {
                _upgradeAction?.Invoke();
            }
        }

        public void TriggerTermsAndConditions()
        {
            _showTermsAndConditionsAction?.Invoke();
        }

        public void TriggerDelete(SearchViewModel item)
        {
            _deleteAction?.Invoke(item);
        }

        public void TriggerShowMenu(SearchViewModel item)
        {
            _showMenuAction?.Invoke(item);
        }

        public void RegisterSearchAction(Action<SearchViewModel> action)
        {
            _searchAction = action;
        }

        public void RegisterDeleteAction(Action<SearchViewModel> action)
        {
            _deleteAction = action;
        }

        public void RegisterShowMenuAction(Action<SearchViewModel> action)
        {
            _showMenuAction = action;
        }

        public void RegisterShowTermsAndConditionsAction(Action action)
        {
            _showTermsAndConditionsAction = action;
        }

        public void RegisterUpgradeAction(Action action)
        {
            _upgradeAction = action;
        }

        public void RegisterClearSearchHistoryAction(Action action)
        {
            _clearSearchHistoryAction = action;
        }
    }
}
