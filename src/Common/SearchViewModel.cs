/*
 * Backs a plate or VIN search screen and also serves as the row model for suggestion and history
 * lists, each instance wrapping one SearchTerm record. Writing Plate or VIN clears the other field
 * and raises change notices, so bindings re-read derived values such as the suggestions, which
 * come from a repository prefix query, and the button state. Screens plug in by registering
 * callbacks, and commands call those callbacks, or the ParentList for list rows, after checking
 * Settings.AcceptedTerms. DoSearch runs the lookup through DataClient and, when it succeeds and
 * SaveSearchInHistory is set, upserts the record and trims history to the 20 newest rows.
 * InitFromBundle can seed the record from navigation data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Binding.Bindings;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Plugin.Settings.Abstractions;
using static GARDANIA.RegoCheck.Common.Settings;

namespace GARDANIA.RegoCheck.Common
{
    using System.Linq;
    using static Constants;
    using static Common.App;

    public class SearchViewModel : BaseViewModel<SearchTerm>
    {
        /// <summary>
        /// The wrapped record; the Plate, VIN, Term and display properties read and write through
        /// it.
        /// </summary>
        SearchTerm _searchTerm;
        /// <summary>
        /// Callbacks stored by the Register methods; each is invoked with ?.Invoke, so an
        /// unregistered one makes its command do nothing.
        /// </summary>
        Action _searchAction;
        Action _viewSearchHistoryAction;
        Action _upgradeAction;
        Action<SearchViewModel> _viewSearchHistoryWithSearchModelAction;
        Action<SearchViewModel> _deleteItemAction;
        Action _showTermsAndConditionsAction;
        private string _validationMessage;
        /// <summary>
        /// Backing store for SelectedSearch, whose setter also starts navigation or a search.
        /// </summary>
        private SearchViewModel _selected;
        /// <summary>
        /// Announces every property at once, which bindings need after the record is swapped,
        /// because Model only announces Plate and VIN.
        /// </summary>
        public void Reload()
        {
            this.RaiseAllPropertiesChanged();
        }

        public SearchTerm Model {
            get
            {
                return _searchTerm;
            }
            // Only Plate and VIN are announced here; Term, the suggestions and the display strings
            // stay stale in bindings until Reload or a field setter raises them.
            set
            {
                _searchTerm = value;
                this.RaisePropertyChanged("Plate");
                this.RaisePropertyChanged("VIN");
            }
        }

        /// <summary>
        /// Starts with an empty record, so Plate, VIN and Term read null instead of failing on a
        /// missing record.
        /// </summary>
        public SearchViewModel() {
            _searchTerm = new SearchTerm();
        }

        /// <summary>
        /// Returns Term, so the result is null when neither plate nor VIN is set.
        /// </summary>
        public override string ToString()
        {
            return Term;
        }
        public string SearchPageInfoLabel
        {
            get { return CommonLabelsAndMessages.SearchPageInfoLabel; }
        }
        public string SearchPagePlateNumberLabel
        {
            get { return CommonLabelsAndMessages.SEARCH_VIEW_LBLPLATE; }
        }
        public string SearchPageVINLabel
        {
            get { return CommonLabelsAndMessages.SEARCH_VIEW_LBLVIN; }
        }        
        
        public string ListTitle => _searchTerm.SearchedItemDescription;
        public string ListTitlePlateAutocomplete => $"{Plate}  {_searchTerm.SearchedItemDescription}";

        public string ListTitleVINAutocomplete => $"{VIN}  {_searchTerm.SearchedItemDescription}";

        public string SearchHistoryTitle => $"{Term}  {_searchTerm.SearchedItemDescription}";
     
        public string VINSINHINLabel => _searchTerm.VINSINHINLabel;

        /// <summary>
        /// A null or empty VIN gives just the plate and a space; otherwise the stored label names
        /// the VIN, e.g. plate ABC123, label VIN and VIN X1 give "ABC123  VIN:X1".
        /// </summary>
        public string ListSubTitle
        {
            get
            {
                if (VIN != null)
                {
                    if (VIN == "")
                    {
                        return $"{Plate} ";
                    }
                    return $"{Plate}  " + VINSINHINLabel + $":{VIN}";
                }
                else
                {
                    return $"{Plate} ";
                }
                    
            }
        }

        /// <summary>
        /// Set by the owning history list; the row commands forward to it and do nothing while it
        /// is null.
        /// </summary>
        public SearchHistoryListViewModel ParentList { get; set; }

        /// <summary>
        /// Keeps a reference to the given record, so edits through this view model change that same
        /// record.
        /// </summary>
        public SearchViewModel(SearchTerm searchTerm)
        {
            _searchTerm = searchTerm;
            RaisePropertyChanged("Term");

        }
        
        public string Plate
        {
            // The read trims an over-long plate to REGO_LENGTH inside the stored record itself and
            // returns it upper-cased, while the stored text keeps the case it was typed in. The
            // history sentinel label is exempt, so it is shown in full.
            get
            {
                if (_searchTerm.Plate != null)
                {
                    if (_searchTerm.Plate.Length > REGO_LENGTH && !
                        string.Equals(_searchTerm.Plate, CommonLabelsAndMessages.VIEW_SEARCH_HISTORY,
                            StringComparison.InvariantCultureIgnoreCase))
                    {
                        _searchTerm.Plate = _searchTerm.Plate.Substring(0, REGO_LENGTH);
                    }
                    return _searchTerm.Plate.ToUpper();
                }
                else
                {
                    return _searchTerm.Plate;
                }
                
            }
            // Assigns first, then clears the VIN once the plate is non-empty, so after a user edit
            // at most one search field holds text. The nested VIN write stores an empty string,
            // which does not clear the plate in turn, so the two setters do not loop.
            set
            {
                _searchTerm.Plate = value;
                if (!string.IsNullOrEmpty(Plate))
                {
                    ValidationMessage = string.Empty;
                    if (!string.IsNullOrEmpty(VIN))
                    {
                        VIN = string.Empty;
                    }
                }
                
                // Every value derived from the plate is announced, including SearchSuggestions,
                // which makes bound lists run a fresh repository query.
                this.RaisePropertyChanged("Plate");
                this.RaisePropertyChanged("Term");
                this.RaisePropertyChanged("SearchSuggestions");
                this.RaisePropertyChanged("SearchCommand");
                this.RaisePropertyChanged("SearchResultsExistPlate");
                this.RaisePropertyChanged("SearchResultsExistVIN");
                this.RaisePropertyChanged("SearchButtonState");
            }
        }
        /// <summary>
        /// When false, DoSearch does not store a successful result in history.
        /// </summary>
        public bool SaveSearchInHistory { get; set; }

        public bool SearchResultsExistPlate
        {
            // Returns false only when the stored plate is non-empty and at least one suggestion
            // exists; an empty plate, a null plate or no matches all give true. Every read runs
            // the suggestion query.
            get 
            {
                if (_searchTerm.Plate == "")
                {
                    return true;
                }
                else
                {
                    if (SearchSuggestions.Any())
                    {
                        if (!string.IsNullOrEmpty(_searchTerm.Plate))
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                        return true;
                }
            }

            // The value is worked out from the fields, so a write only asks bindings to read it again.
            set 
            {
                this.RaisePropertyChanged("SearchResultsExistPlate");
            }
        }
        public string ValidationMessage
        {
            get { return _validationMessage; }
            set
            {
                _validationMessage = value;
                this.RaisePropertyChanged("ValidationMessage");
                this.RaisePropertyChanged("ShowValidationMessage");
            }
        }
        /// <summary>
        /// Whitespace-only text counts as no message, so the empty string written by the field
        /// setters hides it.
        /// </summary>
        public bool ShowValidationMessage => !String.IsNullOrWhiteSpace(ValidationMessage);

        /// <summary>
        /// Uses the same version check that disables SearchCommand, so the link shows exactly when
        /// searching is blocked.
        /// </summary>
        public bool ShowUpgradeLink => ApplicationVersionStatus == VersionStatus.RequiresUpdate;

        public string UpgradeText =>
            CommonLabelsAndMessages.APP_UPDATED_REQUIRED_MESSAGE;

        public bool SearchResultsExistVIN 
        {
            // Mirrors SearchResultsExistPlate for the VIN: false only when a non-empty VIN has
            // matching suggestions.
            get
            {
                if (_searchTerm.VIN == "")
                {
                    return true;
                }
                else
                {
                    if (SearchSuggestions.Any())
                    {
                        if (!string.IsNullOrEmpty(_searchTerm.VIN))
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                        return true;
                }
            }

            set
            {
                this.RaisePropertyChanged("SearchResultsExistVIN");
            }
        }

        public bool SearchButtonState 
        {
            get
            {
                // A null field counts as empty.
                if (string.IsNullOrEmpty(Plate) && string.IsNullOrEmpty(VIN))
                {
                    return false;
                }
                else
                    return true;
            }

            set
            {
                this.RaisePropertyChanged("SearchButtonState");
            }
        }
        public string VIN
        {
            // Trims to VIN_LENGTH in storage and upper-cases, like Plate. The exemption tests
            // Plate because the history sentinel row sets both fields to the same label.
            get
            {
                if (_searchTerm.VIN != null)
                {
                    if (_searchTerm.VIN.Length > VIN_LENGTH && ! 
                        string.Equals(_searchTerm.Plate, CommonLabelsAndMessages.VIEW_SEARCH_HISTORY,
                            StringComparison.InvariantCultureIgnoreCase))
                    {
                        _searchTerm.VIN = _searchTerm.VIN.Substring(0, VIN_LENGTH);
                    }
                    return _searchTerm.VIN.ToUpper();
                }
                else
                {
                    return _searchTerm.VIN;
                }

            }
            // Mirror of the Plate setter: a non-empty VIN clears the message and the plate, and
            // the same set of dependents is announced.
            set
            {
                _searchTerm.VIN = value;
                if (!string.IsNullOrEmpty(VIN))
                {
                    ValidationMessage = string.Empty;
                    if (!string.IsNullOrEmpty(Plate))
                    {
                        Plate = string.Empty;
                    }
                }
                this.RaisePropertyChanged("VIN");
                this.RaisePropertyChanged("Term");
                this.RaisePropertyChanged("SearchSuggestions");
                this.RaisePropertyChanged("SearchCommand");
                this.RaisePropertyChanged("SearchResultsExistPlate");
                this.RaisePropertyChanged("SearchResultsExistVIN");
                this.RaisePropertyChanged("SearchButtonState");
            }
        }
        /// <summary>
        /// The command parameter goes straight to the registered callback; like the other command
        /// properties, this builds a new command object on every read.
        /// </summary>
        public IMvxCommand GetSearchHistoryCommand =>
            new MvxCommand<SearchViewModel>(param =>
            {
                _viewSearchHistoryWithSearchModelAction?.Invoke(param);
            }, sender => true);

        public SearchViewModel SelectedSearch {
            get { return _selected; }
            // Picking the sentinel row, matched ignoring case, runs the history command instead of
            // a search. Any other row hands its record over by reference and then runs
            // SearchCommand, which its CanExecute skips while an update is required.
            set
            {
                _selected = value;

                bool runSearch = true;
                if (string.Equals(_selected.Term, CommonLabelsAndMessages.VIEW_SEARCH_HISTORY, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (ViewSearchHistoryCommand.CanExecute())
                    {
                        ViewSearchHistoryCommand.Execute();
                    }
                    runSearch = false;
                }
                else
                {
                    Model = _selected.Model;
                }
                if (runSearch)
                {
                    if (SearchCommand.CanExecute())
                        SearchCommand.Execute();
                }
            }
        }

        
        /// <summary>
        /// Each read runs a new repository query and builds new row view models. With at least one
        /// match a sentinel row whose plate and VIN are the history label is appended, so for
        /// prefix "AB" with two stored matches the list holds three entries with the sentinel last;
        /// no matches give an empty list.
        /// </summary>
        public List<SearchViewModel> SearchSuggestions
        {
            get
            {
                IEnumerable<SearchTerm> searches;
                // The mode follows whichever field is non-empty, and the prefix match ignores
                // case; a null term matches like an empty one. At most 20 of the newest matches are
                // shown.
                var prefix = Term ?? string.Empty;
                if (SearchBy == SearchByOption.ByVIN)
                    searches = Repository.Find(term => term.VIN!=null && term.VIN.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase)).OrderByDescending(term => term.SearchedDate).Take(20);
                else
                    searches = Repository.Find(term => term.Plate != null && term.Plate.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase)).OrderByDescending(term => term.SearchedDate).Take(20);
                var searchModels = new List<SearchViewModel>();
                foreach (var search in searches)
                {
                    if (search != null)
                    {
                        var model = new SearchViewModel(search);
                        searchModels.Add(model);
                    }
                }

                if (searchModels.Count > 0)
                {
                    searchModels.Add(new SearchViewModel(new SearchTerm { Plate = CommonLabelsAndMessages.VIEW_SEARCH_HISTORY, VIN = CommonLabelsAndMessages.VIEW_SEARCH_HISTORY }));
                }
                return searchModels;

            }
        }
        /// <summary>
        /// A non-empty stored plate wins; otherwise VIN mode is chosen, even when the VIN is empty
        /// as well.
        /// </summary>
        public SearchByOption SearchBy
        {
            get { return !string.IsNullOrEmpty(_searchTerm.Plate) ? SearchByOption.ByPlate : SearchByOption.ByVIN; }
        }
        /// <summary>
        /// Reads the stored fields directly, so unlike Plate and VIN it is neither trimmed nor
        /// upper-cased; the plate takes precedence over the VIN.
        /// </summary>
        public  string Term
        {
            get { 
                if (!string.IsNullOrEmpty(_searchTerm.Plate))
                    return _searchTerm.Plate;
                return _searchTerm.VIN; }
        }

        /// <summary>
        /// Filled from the navigation bundle by InitFromBundle and only stored in this class.
        /// </summary>
        public bool AcceptedTerms_RunSearchAction { get; set; }
        public string AcceptedTerms_Plate { get; set; }
        public string AcceptedTerms_VIN { get; set; }


        /// <summary>
        /// Picks the starting record by key precedence: ItemGuid loads a stored record, otherwise
        /// Plate or VIN seeds a new one, and with none of these keys the current record stays. A
        /// bundle holding both Plate and VIN uses only Plate.
        /// </summary>
        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);

            if (parameters != null && parameters.Data != null && parameters.Data.ContainsKey("ItemGuid"))
            {
                _searchTerm =
                    Repository.GetSingle(t => t.ItemGuid == parameters.Data["ItemGuid"]);
            }
            else if (parameters != null && parameters.Data != null && parameters.Data.ContainsKey("Plate"))
            {
                _searchTerm = new SearchTerm();
                _searchTerm.Plate = parameters.Data["Plate"];
            }
            else if (parameters != null && parameters.Data != null && parameters.Data.ContainsKey("VIN"))
            {
                _searchTerm = new SearchTerm();
                _searchTerm.VIN = parameters.Data["VIN"];
            }

            // The three accepted-terms values are read independently of the record keys.
            // Convert.ToBoolean accepts only "True" or "False", in any case, and throws on other
            // text.
            if (parameters != null && parameters.Data != null && parameters.Data.ContainsKey("AcceptedTerms_RunSearchAction"))
            {
                this.AcceptedTerms_RunSearchAction = Convert.ToBoolean(parameters.Data["AcceptedTerms_RunSearchAction"]);
            }
            if (parameters != null && parameters.Data != null && parameters.Data.ContainsKey("AcceptedTerms_Plate"))
            {
                this.AcceptedTerms_Plate = parameters.Data["AcceptedTerms_Plate"];
            }
            if (parameters != null && parameters.Data != null && parameters.Data.ContainsKey("AcceptedTerms_VIN"))
            {
                this.AcceptedTerms_VIN = parameters.Data["AcceptedTerms_VIN"];
            }
           
        }

      

        /// <summary>
        /// Exposes the record's GUID string, not its numeric key, and hides the inherited numeric
        /// Id.
        /// </summary>
        public string Id
        {
            get { return _searchTerm.ItemGuid; }
        }

        public DateTime SearchedDate
        {
            get { return _searchTerm.SearchedDate; }
        }

        public string SearchedItemDescription
        {
            get { return _searchTerm.SearchedItemDescription; }
        }

        public string LastSearchMessage
        {
            get
            {
                // Id 0 means the record was never inserted, so no date is shown; a saved record
                // shows its searched date as day/month/year.
                if (_searchTerm.Id == 0)
                {
                    return string.Empty;
                    
                }
                else
                {
                    return $"Last searched {SearchedDate:dd/MM/yyyy}";
                }
                   
            }
        }
        /// <summary>
        /// For list rows: with the terms accepted the parent list searches this row, otherwise it
        /// shows the terms; without a ParentList nothing happens.
        /// </summary>
        public IMvxCommand TriggerSearchCommand =>
            new MvxCommand<object>(param =>
            {
                if (ParentList != null)
                {
                    if (Settings.AcceptedTerms)
                    {
                        ParentList.TriggerSearch(this);
                    }
                    else
                    {
                        ParentList.TriggerTermsAndConditions();
                    }
                }
            }, sender => true);


        public IMvxCommand UpgradeCommand =>
            new MvxCommand<object>(param =>
            {
                _upgradeAction?.Invoke();
            }, sender => true);
        /// <summary>
        /// CanExecute blocks it while the app requires an update. When run, accepted terms invoke
        /// the registered search callback and otherwise the terms callback, so the search itself
        /// happens in whatever the screen registered.
        /// </summary>
        public IMvxCommand SearchCommand =>
            new MvxCommand<object>(param =>
            {
                if (Settings.AcceptedTerms)
                {
                    _searchAction?.Invoke();
                }
                else
                {
                    _showTermsAndConditionsAction?.Invoke();
                }
            }, sender => ApplicationVersionStatus!=VersionStatus.RequiresUpdate);


        public IMvxCommand ViewSearchHistoryCommand =>
            new MvxCommand<object>(param =>
            {
                _viewSearchHistoryAction?.Invoke();
            }, sender => true);

        /// <summary>
        /// Forwards to the parent list; the callback from RegisterDeleteItemAction is not called
        /// here.
        /// </summary>
        public IMvxCommand TriggerDeleteItemCommand =>
            new MvxCommand<object>(param =>
            {
                if (ParentList != null)
                {
                    ParentList.TriggerDelete(this);
                }
            }, sender => true);

        public IMvxCommand TriggerShowMenuCommand =>
            new MvxCommand<object>(param =>
            {
                if (ParentList != null)
                {
                    ParentList.TriggerShowMenu(this);
                }
            }, sender => true);


        /// <summary>
        /// When both fields hold text, for example after loading a history record, it searches by
        /// plate first and retries by VIN only if that fails, using temporary view models that each
        /// carry one field. Otherwise this view model is passed as is. The result is stored only
        /// when the search succeeds and SaveSearchInHistory is set.
        /// </summary>
        public async Task<SearchResult> DoSearch()
        {
            var dc = new DataClient();
            SearchResult result = null;

            
            if (!string.IsNullOrWhiteSpace(VIN) && !string.IsNullOrWhiteSpace(Plate))
            {
                result = await dc.Search(new SearchViewModel {Plate = Plate});
                if (!result.Success)
                {
                    result  = await dc.Search(new SearchViewModel { VIN = VIN });
                }
            }
            else
            {
                result = await dc.Search(this);
            }

                
            if (result.Success && SaveSearchInHistory)
            {
                UpsertSearch(result);
            }

            return result;
        }


        /// <summary>
        /// Removes only ordinary space characters, not tabs or other whitespace, and upper-cases:
        /// "ab 12 c" becomes "AB12C", and null gives an empty string.
        /// </summary>
        public static string RemoveWhitespace(string str)
        {
            if (str == null) return String.Empty;
            return str.Replace(" ", "").ToUpper();
        }

 
        /// <summary>
        /// Looks for a stored record whose non-blank plate or VIN equals the result's, ignoring
        /// case. If none is found, this view model's own record becomes the new row and so takes on
        /// the result fields and a new GUID.
        /// </summary>
        void UpsertSearch(SearchResult result)
        {
            var existingSearch = Repository.GetSingle(t => (string.Equals(t.Plate, result.PlateNumber, StringComparison.InvariantCultureIgnoreCase) && !String.IsNullOrWhiteSpace(t.Plate)) || (string.Equals(t.VIN, result.VIN, StringComparison.InvariantCultureIgnoreCase) && !String.IsNullOrWhiteSpace(t.VIN)));
            var isNew = false; //UPSERT scenario - there's no deleted flag

            if (existingSearch == null)
            {
                isNew = true;
                existingSearch = _searchTerm;
            }

            // Plate and VIN are overwritten only when the result supplies them, so a result with
            // only a VIN keeps a stored plate.
            if (result.PlateNumber != null)
            {
                existingSearch.Plate = result.PlateNumber.ToUpper();
            }
           
            if (result.VIN != null)
            {
                existingSearch.VIN = result.VIN.ToUpper();
            }

            // Both dates are set to now, which also makes this record the newest when AddAndPrune
            // trims history.
            existingSearch.VINSINHINLabel = result.VINSINHINLabel;
            existingSearch.UpdateDate = DateTime.Now;
            existingSearch.SearchedDate = DateTime.Now;
            existingSearch.SearchedItemDescription = result.Description;

            if (isNew)
            {
                existingSearch.ItemGuid = Guid.NewGuid().ToString();
                AddAndPrune(existingSearch);
            }
            else
            {
                Repository.Update(existingSearch);
            }
        }

        /// <summary>
        /// Inserts, then deletes every row outside the 20 newest by SearchedDate. The prune runs
        /// only after the awaited insert, so the new row is counted among the 20; the value
        /// returned by Execute is written to the console.
        /// </summary>
        public async void AddAndPrune(SearchTerm existingSearch)
        {
            await Repository.Add(existingSearch);
            System.Console.Write(Repository.Execute("Delete FROM SearchTerm where Id not in (select Id from SearchTerm order by SearchedDate desc limit 20)") + " records deleted from history table"); // keep last 20 history records
                        
        }

        /// <summary>
        /// True when either field holds text, following Term's plate-first rule.
        /// </summary>
        public bool IsValid
        {
            get { return !string.IsNullOrEmpty(Term); }
        }

        /// <summary>
        /// Each Register method keeps one callback, and a later call replaces the earlier one.
        /// </summary>
        public void RegisterUpgradeAction(Action action)
        {
            _upgradeAction = action;
        }

        public  void RegisterSearchAction(Action action)
        {
            _searchAction = action;
        }
        
        public void RegisterShowTermsAndConditionsAction(Action action)
        {
            _showTermsAndConditionsAction = action;
        }

        public void RegisterDeleteItemAction(Action<SearchViewModel> action)
        {
            _deleteItemAction = action;
        }

        public void RegisterViewSearchHistoryAction(Action action)
        {
            _viewSearchHistoryAction = action;
        }

        public void RegisterViewSearchHistoryActionWithSearchModel(Action<SearchViewModel> action)
        {
            _viewSearchHistoryWithSearchModelAction = action;
        }

        /// <summary>
        /// Drops the record and the search and history callbacks; members that read the record must
        /// not be used after this, and the other callbacks stay registered.
        /// </summary>
        public override void KillMe()
        {
            _searchTerm = null;
            _searchAction = null;
            _viewSearchHistoryAction = null;
            base.KillMe();
        }

        public enum SearchByOption
        {
            ByPlate,
            ByVIN,
        }

    }
}
