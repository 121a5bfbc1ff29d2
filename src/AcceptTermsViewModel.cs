/*
 * Backs a terms-acceptance screen. It exposes fixed title, message and link text, plus three
 * commands that record the user's choice in Settings.AcceptedTerms and then call the callback the
 * view registered for that choice. Accept writes true, decline writes false, and viewing online
 * leaves the flag alone. Callbacks are held in private fields set through the Register methods,
 * and an unregistered callback is simply skipped. A plate and VIN may arrive in the navigation
 * bundle and are kept as plain properties, and KillMe drops all three callbacks.
 */
using System;
using MvvmCross.Commands;
using GARDANIA.RegoCheck.Common;
using static GARDANIA.RegoCheck.Common.Constants;

namespace GARDANIA.RegoCheck
{
    public class AcceptTermsViewModel : Common.BaseLifecyleAwareViewModel
    {
        public AcceptTermsViewModel() { }

        public string AcceptTermsTitle
        {
            get { return CommonLabelsAndMessages.ACCEPT_TERMS_TITLE; }
        }

        public string AcceptTermsMessage
        {
            get { return CommonLabelsAndMessages.ACCEPT_TERMS_MESSAGE; }
        }

        public string ViewTermsText
        {
            get { return CommonLabelsAndMessages.VIEW_TERMS_TEXT; }
        }

        /// <summary>
        /// Set by RegisterViewTermsOnlineAction; a later registration replaces the earlier one, and
        /// KillMe resets it to null.
        /// </summary>
        Action _viewTermsOnlineAction;
        public void RegisterViewTermsOnlineAction(Action action)
        {
            _viewTermsOnlineAction = action;
        }

        Action _acceptTermsAction;
        public void RegisterAcceptTermsAction(Action action)
        {
            _acceptTermsAction = action;
        }

        Action _declineTermsAction;
        public void RegisterDeclineTermsAction(Action action)
        {
            _declineTermsAction = action;
        }

        public IMvxCommand ViewTermsOnlineCommand
        {
            get
            {
                // Each read of this property builds a new command object. The second lambda is the
                // can-execute check and returns true, so the command is never disabled.
                return new MvxCommand<object>((param) =>
                {
                    if (_viewTermsOnlineAction != null)
                        _viewTermsOnlineAction();

                }, (sender) =>
                {
                    return true;
                });
            }
        }
        public IMvxCommand AcceptTermsCommand
        {
            get
            {
                return new MvxCommand<object>((param) =>
                {
                    // The flag is written before the callback runs, so the callback already sees
                    // the accepted state.
                    Settings.AcceptedTerms = true;
                    if (_acceptTermsAction != null)
                        _acceptTermsAction();

                }, (sender) =>
                {
                    return true;
                });
            }
        }

        public IMvxCommand DeclineTermsCommand
        {
            get
            {
                return new MvxCommand<object>((param) =>
                {
                    // Writes false even if terms were accepted earlier, so declining also
                    // withdraws a previous acceptance.
                    Settings.AcceptedTerms = false;
                    if (_declineTermsAction != null)
                        _declineTermsAction();

                }, (sender) =>
                {
                    return true;
                });
            }
        }

        public string AcceptedTerms_Plate { get; set; }
        public string AcceptedTerms_VIN { get; set; }

        protected override void InitFromBundle(MvvmCross.ViewModels.IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            // Either key may be missing. Each property is set only when its own key is present and
            // otherwise keeps its current value, which is null on a fresh instance.
            if (parameters != null && parameters.Data != null)
            {
                if (parameters.Data.ContainsKey(nameof(AcceptedTerms_Plate)))
                {
                    AcceptedTerms_Plate = parameters.Data[nameof(AcceptedTerms_Plate)];
                }

                if (parameters.Data.ContainsKey(nameof(AcceptedTerms_VIN)))
                {
                    AcceptedTerms_VIN = parameters.Data[nameof(AcceptedTerms_VIN)];
                }
            }
        }

        #region implemented abstract members of BaseLifecyleAwareViewModel
        public override void IsVisible(bool isVisible)
        {
        }

        /// <summary>
        /// After the callbacks are nulled, running a command does nothing beyond writing the flag.
        /// </summary>
        public override void KillMe()
        {
            _acceptTermsAction = null;
            _declineTermsAction = null;
            _viewTermsOnlineAction = null;
        }

        #endregion
    }
}
