/*
 * Holds the landing screen's commands, and each one forwards to an action that the view registers.
 * The search command first reads the stored terms-accepted flag and runs either the search action
 * or the terms action. The view must register its actions before the commands fire, because a
 * command whose action is null does nothing. KillMe clears all four actions, so the view model no
 * longer holds the view's delegates.
 */
using System;
using MvvmCross.Commands;
using Newtonsoft.Json;

namespace GARDANIA.RegoCheck.Common
{
    public class LandingViewModel : BaseLifecyleAwareViewModel
    {
        Action _regoCheckAction;
        Action _onlineServicesAction;
        Action _showTermsAndConditionsAction;
        Action _viewTermsOfUseAction;

        public LandingViewModel()
        {
        }

        /// <summary>
        /// Each read of this property builds a new command object, so a binding gets a fresh
        /// instance every time, and CanExecute always returns true.
        /// </summary>
        public IMvxCommand RegoCheckCommand
        {
            get
            {
                return new MvxCommand<Object>(param =>
                {
                    // Settings.AcceptedTerms defaults to false, so on a first run the terms action
                    // runs instead of the search action.
                    if (Settings.AcceptedTerms)
                    {
                        _regoCheckAction?.Invoke();
                    }
                    else
                    {
                        _showTermsAndConditionsAction?.Invoke();
                    }
                },
                sender =>
                {
                    return true;
                });
            }
        }

        public string RegoCheckButtonSubtext
        {
            get
            {
                return Constants.CommonLabelsAndMessages.LANDING_VIEW_SEARCH_BUTTON_SUBTITLE;
            }
        }

		public IMvxCommand OnlineServicesCommand
		{
			get
			{
				return new MvxCommand<Object>(param =>
				{
					_onlineServicesAction?.Invoke();
					return;
				},
				sender =>
				{
					return true;
				});
			}
		}

        public string ViewTermsText
        {
            get
            {
                return Constants.CommonLabelsAndMessages.VIEW_TERMS_TEXT;
            }
        }

		public IMvxCommand ViewTermsOfUseCommand
		{
			get
			{
				return new MvxCommand<Object>(param =>
				{
					_viewTermsOfUseAction?.Invoke();
					return;
				},
				sender =>
				{
					return true;
				});
			}
		}

		public void RegisterViewTermsOfUseAction(Action action)
		{
            _viewTermsOfUseAction = action;
		}

        public void RegisterShowTermsAndConditionsAction(Action action)
        {
            _showTermsAndConditionsAction = action;
        }

        public void RegisterRegoCheckAction(Action action)
        {
            _regoCheckAction = action;
        }

		public void RegisterOnlineServicesAction(Action action)
		{
            _onlineServicesAction = action;
		}
		/// <summary>
		/// After this runs, every command still executes, but the null-conditional calls do
		/// nothing.
		/// </summary>
		public override void KillMe()
        {
            _regoCheckAction = null;
            _onlineServicesAction = null;
            _showTermsAndConditionsAction = null;
            _viewTermsOfUseAction = null;
        }

        public override void IsVisible(bool isVisible)
        {

        }
    }
}
