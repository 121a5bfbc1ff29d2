/*
 * Wraps one SearchResult for display and binding, and also supplies fixed label strings. It works
 * out whether the renew-now button shows by comparing the registration expiry, the COI/EOT expiry
 * and the current time. It stores favourites through SqlRepository<Favourite> and matches rows on
 * plate number joined with VIN. Its commands forward to actions the view registers. The result
 * comes from a constructor or is replaced by InitFromBundle. Reload asks bindings to read every
 * property again, including values that depend on the clock.
 */
using System;
using MvvmCross.Commands;
using Newtonsoft.Json;
using System.Linq;
using MvvmCross.ViewModels;

namespace GARDANIA.RegoCheck.Common
{
    public class SearchResultViewModel : BaseLifecyleAwareViewModel
    {
        /// <summary>
        /// Every result getter dereferences this field without a check, so after KillMe sets it to
        /// null, reading any of them throws NullReferenceException.
        /// </summary>
        SearchResult _searchResult;
        Action _favouriteAction;
        Action _cancelAction;
        Action _addReminderAction;

        Action _addCOIReminderAction;

        Action _viewLAMRulesAction;
        Action _paynowAction;
        /// <summary>
        /// Null means the favourite state has not been read yet. The first get of IsFavourite
        /// queries the database and caches the answer here, and the setter overwrites it.
        /// </summary>
        bool? _isFavourite;


        public SearchResultViewModel()
        {
            _searchResult = new SearchResult();
        }

        /// <summary>
        /// ShowRenewNowButton and the CanExecute checks depend on DateTime.Now and raise no change
        /// notice themselves, so this call is the way to make bindings read them again.
        /// </summary>
        public void Reload()
        {
            this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Stores the given reference as it is, with no null check.
        /// </summary>
        public SearchResultViewModel(SearchResult searchResult)
        {
            _searchResult = searchResult;
        }

        #region Results Properties
        public string PlateNumber
        {
            get
            {
                return _searchResult.PlateNumber;
            }
        }

        public string VIN
        {
            get
            {
                return _searchResult.VIN;
            }
        }

        public string Description
        {
            get
            {
                return _searchResult.Description;
            }
        }

        public string LAM
        {
            get
            {
                return _searchResult.LAM;
            }
        }

        public string ResultType
        {
            get
            {
                return _searchResult.ResultType;
            }
        }

        public bool ShowSearchAgainButton
        {
            get
            {
                return _searchResult.ShowSearchAgainButton;
            }
        }

        public string VINSINHINLabel
        {
            get
            {
                return _searchResult.VINSINHINLabel;
            }
        }



        public string PlateNumberLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblPlateNumber;
            }
        }

        public string DescriptionLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LBLDescription;
            }
        }

        public string ATMLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblATM;
            }
        }

        public string TARELabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblTARE;
            }
        }

        public string NRTCLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblNRTC;
            }
        }

        public string GVMLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblGVM;
            }
        }

        public string GCMLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblGCM;
            }
        }

        public string LAMLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblLAM;
            }
        }

        public string PurposeOfUseLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LBLPurposeOfUse;
            }
        }

        public string StatusLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblStatus;
            }
        }

        public string ExpiryLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblExpiry;
            }
        }

        public string AddReminderLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_BTNADDREMINDER;
            }
        }

        public string CertificateOfInspectionLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_LblCOI;
            }
        }

        public string BackButtonLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_BTNSEARCHAGAIN;
            }
        }

        public string PaynowButtonLabel
        {
            get
            {
                return Constants.CommonLabelsAndMessages.SEARCH_RESULTS_VIEW_BTNRENEWNOW;
            }
        }

        public bool IsLAM
        {
            get
            {
                return _searchResult.IsLAM;
            }
            set
            {
                _searchResult.IsLAM = value;
            }
        }

        public bool HasATM
        {
            get
            {
                return _searchResult.HasATM;
            }
            set
            {
                _searchResult.HasATM = value;
            }
        }

        public bool HasTare
        {
            get
            {
                return _searchResult.HasTare;
            }
            set
            {
                _searchResult.HasTare = value;
            }
        }

        public bool HasNRTC
        {
            get
            {
                return _searchResult.HasNRTC;
            }
            set
            {
                _searchResult.HasNRTC = value;
            }
        }

        public bool HasGVM
        {
            get
            {
                return _searchResult.HasGVM;
            }
            set
            {
                _searchResult.HasGVM = value;
            }
        }

        public bool HasGCM
        {
            get
            {
                return _searchResult.HasGCM;
            }
            set
            {
                _searchResult.HasGCM = value;
            }
        }

        public string PurposeOfUse
        {
            get
            {
                return _searchResult.PurposeOfUse;
            }
        }

        public string Status
        {
            get
            {
                return _searchResult.Status;
            }
        }

        /// <summary>
        /// Appends the unit to the raw value, so a null value shows as " kgs" alone. NRTC is shown
        /// with no unit.
        /// </summary>
        public string ATM
        {
            get
            {
                return _searchResult.ATM+" kgs";
            }
        }

        public string Tare
        {
            get
            {
                return _searchResult.Tare + " kgs";
            }
        }

        public string NRTC
        {
            get
            {
                return _searchResult.NRTC;
            }
        }

        public string GVM
        {
            get
            {
                return _searchResult.GVM + " kgs";
            }
        }

        public string GCM
        {
            get
            {
                return _searchResult.GCM + " kgs";
            }
        }

        /// <summary>
        /// The comparison ignores case. A null or empty Status does not match the constant, so the
        /// expiry is shown.
        /// </summary>
        public bool ShowExpiry
        {
            get
            {
                return !string.Equals(Constants.STATUS_NOT_REGISTERED, Status, StringComparison.OrdinalIgnoreCase);
            }
        }

        public string Expiry
        {
            get
            {
                return _searchResult.Expiry;
            }
        }

        public string COIExpiry
        {
            get
            {
                return _searchResult.COIExpiry;
            }
        }

        public string COIEOTExpiry
        {
            get
            {
                return _searchResult.COIExpiry;
            }
        }

        /// <summary>
        /// The inverse flags suit bindings that hide a view when the value is true.
        /// </summary>
        public bool DontShowCOI
        {
            get
            {
                return !_searchResult.hasCOI;
            }
        }

        public bool DontShowRenewNowButton
        {
            get
            {
                return !ShowRenewNowButton;
            }
        }

        /// <summary>
        /// This function calcuates the difference in number of weeks between two Date
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        private int GetNOWeeksBetweenTwoDates(DateTime d1, DateTime d2)
        {
            // Integer division cuts off the remainder: 34 days gives 4 and 35 gives 5, so the "<
            // 5" checks let in up to 34 days. A span that runs backwards gives a negative result,
            // for example -10 days gives -1.
            return (d2 - d1).Days / 7;
        }

        /// <summary>
        /// This function calcuates the difference in number of months between two Date
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        private int GetNOMOnthsBetweenTwoDates(DateTime d1, DateTime d2)
        {
            // Whole years count as twelve months each, so 13 months apart gives 13.
            var dtResult = DateTimeSpan.CompareDates(d1, d2);

            return dtResult.Years * 12 + dtResult.Months;
        }

        /// <summary>
        /// This function gives if Date 1 is greater than Date 2
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        private bool isD1gtD2(DateTime d1, DateTime d2)
        {
            // The comparison is strict, so equal values give false.
            if (d1 > d2)
                return true;
            else
                return false;
        }

		/// <summary>
		/// Without a COI, the button shows within five weeks before expiry or under three months
		/// after it. With a COI, a registration that expires on or before the COI/EOT date in the
		/// past needs the COI/EOT date not yet passed. For example, with no COI: expiry in 20 days
		/// is 2 weeks, so it shows. Expiry 2 months ago also shows, but expiry 4 months ago does
		/// not.
		/// </summary>
		public bool ShowRenewNowButton
		{
			get
			{
				DateTime curdt = DateTime.Now;
				DateTime doe = _searchResult.DateOfExpiry;
				DateTime coieotdt = _searchResult.COIEOTExpiry;
				// hasCOI picks which set of rules applies.
				if (!_searchResult.hasCOI)
				{ // vehicle without COI = > Standard Rego
					if (isD1gtD2(doe, curdt))
					{ //Not Expired
						// For example, 34 days left gives 4 weeks and the button shows. 35 days
						// gives 5 weeks and it does not.
						if (GetNOWeeksBetweenTwoDates(curdt, doe) < 5)
							return true;
					}
					else if (GetNOMOnthsBetweenTwoDates(doe, curdt) < 3)
					{ //Expired
						// This branch also covers an expiry exactly equal to now, because isD1gtD2
						// is strict.
						return true;
					}
				}
				else //COI
				{
					// With a COI, registration expiring after the COI/EOT date qualifies inside
					// the five-week window.
					if (isD1gtD2(doe, coieotdt))
					{ //Not Expired

						// The second test is already true from the enclosing check, so this
						// reduces to whether the registration is still in the future.
						if (isD1gtD2(doe, curdt) && isD1gtD2(doe, coieotdt))
						{  // # not same date and time expiry date greater than Current Time & Expiry date > EOT Expiry Date
							if (GetNOWeeksBetweenTwoDates(curdt, doe) < 5)
								return true;
						}

					}
					else
					{
						// This branch also catches an expiry already in the past, because a
						// negative week count is still below 5.
						if (coieotdt == doe && GetNOWeeksBetweenTwoDates(curdt, doe) < 5)
						{ // both dates are same
							return false;
						}
						else if (isD1gtD2(doe, curdt))
						{ //expirty date is grater than current time
							if (GetNOWeeksBetweenTwoDates(curdt, doe) < 5)
								return true;
							else
								return false;
						}
						else if (isD1gtD2(curdt, coieotdt) && GetNOMOnthsBetweenTwoDates(curdt, doe) < 3 && curdt > doe)
						{  //#  with in grace period	                  
							// The grace-period case applies once the COI/EOT date has passed.
							// Under these rules the button then stays hidden even inside three
							// months.
							return false;
						}
						else if (isD1gtD2(curdt, doe))
						{
							// This branch is reached only when the COI/EOT date has not passed, or
							// when three or more months have gone by.
							if (GetNOMOnthsBetweenTwoDates(curdt, doe) < 3)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
					}
				}
				// This is reached when no branch above returned, for example when the registration
				// expires over five weeks away.
				return false;
			}
		}

        public bool HasCOI
        {
            get
            {
                return _searchResult.hasCOI;
            }
        }

        /// <summary>
        /// Subtracts ReminderLeadTime days from the expiry, then sets the time to ReminderTime
        /// o'clock and drops minutes and seconds. For example, an expiry on the 20th at 09:30 with
        /// the defaults (4 days, hour 13) gives the 16th at 13:00. An hour outside 0–23, or an
        /// unset expiry (DateTime.MinValue) with a positive lead time, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DateTime DefaultReminderDate
        {
            get
            {
                var leadTime = Settings.ReminderLeadTime * -1;

                var reminderDate = DateOfExpiry.AddDays(leadTime);

                reminderDate = new DateTime(reminderDate.Year, reminderDate.Month, reminderDate.Day,
                    Settings.ReminderTime, 0, 0);

                return reminderDate;
            }
        }

        /// <summary>
        /// Same calculation as DefaultReminderDate, but it uses the COI settings and the COI/EOT
        /// expiry.
        /// </summary>
        public DateTime COIDefaultReminderDate
        {
            get
            {
                var leadTime = Settings.COIReminderLeadTime * -1;

                var reminderDate = COIDateOfExpiry.AddDays(leadTime);

                reminderDate = new DateTime(reminderDate.Year, reminderDate.Month, reminderDate.Day,
                    Settings.COIReminderTime, 0, 0);

                return reminderDate;
            }
        }

        /// <summary>
        /// Rows are matched on PlateNumber + VIN joined into one string, where a null part counts
        /// as empty. Find filters in memory after loading the whole Favourite table.
        /// </summary>
        public bool IsFavourite
        {
            get
            {
                if (_isFavourite.HasValue)
                {
                    return _isFavourite.Value;
                }

                var favRepo = new SqlRepository<Favourite>();
                _isFavourite = favRepo.Find(fav => string.Equals( fav.PlateNumber + fav.VIN , PlateNumber + VIN)).Any();

                return _isFavourite.Value;
            }
            set
            {
                var favRepo = new SqlRepository<Favourite>();
                if (value)
                {
                    // The existence check stops repeated true assignments from inserting duplicate
                    // rows.
                    if (!favRepo.Find(fav => string.Equals( fav.PlateNumber + fav.VIN , PlateNumber + VIN)).Any())
                    {
                        var fav = new Favourite()
                        {
                            PlateNumber = PlateNumber,
                            VIN=VIN,
							VINSINHINLabel= VINSINHINLabel,
							FavouritedDate = DateTime.Now,
                            UpdateDate = DateTime.Now,
                            Description=Description,
                            ItemGuid=Guid.NewGuid().ToString()
                        };

                        // Add contains no await, so the insert finishes before this call returns.
                        favRepo.Add(fav);
                    }

                    _isFavourite = true;
                }
                else
                {
                    var favourites = favRepo.Find(fav => string.Equals(fav.PlateNumber + fav.VIN , PlateNumber + VIN));
                    if (favourites != null)
                    {
                        // Removes every matching row, so duplicates stored earlier are cleared as
                        // well. Each Delete finishes synchronously inside its lock.
                        foreach (var fav in favourites)
                        {
                            favRepo.Delete(fav);
                        }
                    }

                    _isFavourite = false;
                }
                // Only IsFavourite is notified, and no other property depends on it.
                RaisePropertyChanged("IsFavourite");
            }
        }

        public DateTime DateOfExpiry
        {
            get
            {
                return _searchResult.DateOfExpiry;
            }
        }

        public DateTime COIDateOfExpiry
        {
            get
            {
                return _searchResult.COIEOTExpiry;
            }
        }
    

        /// <summary>
        /// Expects the result as JSON under the "ItemData" key. If the bundle, its data or the key
        /// is missing, the result set by the constructor stays in place.
        /// </summary>
        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            if (parameters != null && parameters.Data != null && parameters.Data.ContainsKey("ItemData"))
            {
                _searchResult = JsonConvert.DeserializeObject<SearchResult>(parameters.Data["ItemData"]);
            }
            
        }

        #endregion

        #region Actions
        public IMvxCommand ToggleFavouriteCommand
        {
            get
            {
                return new MvxCommand<Object>(param =>
                {
                    _favouriteAction?.Invoke();
                },
                sender =>
                {
                    return true;
                });
            }
        }

		public void RegisterViewLAMRulesAction(Action action)
		{
			_viewLAMRulesAction = action;
		}

		public void RegisterPaynowAction(Action action)
		{
			_paynowAction = action;
		}


		/// <summary>
		/// CanExecute runs the full renew-now rules each time it is asked, so it agrees with
		/// ShowRenewNowButton.
		/// </summary>
		public IMvxCommand PaynowCommand
		{
			get
			{
				return new MvxCommand<Object>(param =>
				{
					_paynowAction?.Invoke();
				},
				sender =>
				{
					return ShowRenewNowButton;
				});
			}
		}

		public IMvxCommand ViewLAMRulesCommand
        {
            get
            {
                return new MvxCommand<Object>(param =>
                {
                    _viewLAMRulesAction?.Invoke();
                },
                sender =>
                {
                    return true;
                });
            }
        }

        public void RegisterFavouriteAction(Action action)
        {
            _favouriteAction = action;
        }

        public IMvxCommand CancelCommand
        {
            get
            {
                return new MvxCommand<Object>(param =>
                {
                    _cancelAction?.Invoke();
                },
                sender =>
                {
                    return true;
                });
            }
        }

        public void RegisterAddCOIReminderAction(Action action)
        {
            _addCOIReminderAction = action;
        }

        public void RegisterCancelAction(Action action)
        {
            _cancelAction = action;
        }

        public IMvxCommand AddReminderCommand
        {
            get
            {
                return new MvxCommand<Object>(param =>
                {
                    _addReminderAction?.Invoke();
                },
                sender =>
                {
                    // The command is enabled only while the registration expiry is now or later.
                    // The COI reminder command is always enabled.
                    return _searchResult.DateOfExpiry >= DateTime.Now;
                });
            }
        }

        public void RegisterAddReminderAction(Action action)
        {
            _addReminderAction = action;
        }

        public IMvxCommand AddCOIReminderCommand
        {
            get
            {
                return new MvxCommand<Object>(param =>
                {
                    _addCOIReminderAction?.Invoke();
                },
                sender =>
                {
                    return  true;
                });
            }
        }

        public string ViewLAMRulesText
        {
            get
            {
                return Constants.CommonLabelsAndMessages.VIEW_LAM_RULES;
            }
        }


        #endregion

        /// <summary>
        /// Only the result is dropped, and the registered actions stay in place.
        /// </summary>
        public override void KillMe()
        {
            _searchResult = null;
        }

        public override void IsVisible(bool isVisible)
        {

        }
    }
}
