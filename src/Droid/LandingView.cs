/*
 * A fragment for the landing screen. It inflates its bound layout and underlines the
 * online-services link. Once its view model is set, it registers callbacks on it: one starts a
 * rego check through the hosting activity, two open the online-services and terms-of-use URLs with
 * a view intent, and one starts the accept-terms screen for a result. An OK result from that
 * screen runs the view model's rego check command. About one second after the view model is set,
 * an app notification runnable is run.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using System;
using GARDANIA.RegoCheck.Common;
using Android.Net;
using AndroidHUD;
using static Android.Support.V7.Widget.Toolbar;
using Android.Support.V4.App;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using MvvmCross;
using MvvmCross.Binding.BindingContext;

namespace GARDANIA.RegoCheck.Droid
{
    [Android.Runtime.Preserve(AllMembers = true)]
	public class LandingView : BaseFragment, IOnMenuItemClickListener
    {
        /// <summary>
        /// Request code that ties the accept-terms activity started below to its result in
        /// OnActivityResult.
        /// </summary>
        public static int REQEST_CODE_TERMS = 12345;

        public LandingView ()
        {
			// The fragment instance is not retained across activity re-creation.
			this.RetainInstance = false;
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            base.OnCreateView(inflater, container, savedInstanceState);

			this.HasOptionsMenu = true;
            // Inflated with a null parent, so the view is only attached when the framework adds
            // the returned view.
            View view = this.BindingInflate(Resource.Layout.LandingView, null);
            Button linkButton = view.FindViewById<Button>(Resource.Id.info_online_services);
            if (linkButton != null)
            {
                // The OR keeps the existing paint flags and adds the underline.
                linkButton.PaintFlags = linkButton.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
            }
            return view;
		}



	    public async void CheckAppNotificaiton()
	    {
            // Run is called directly on the current thread; it is not posted or started as a
            // thread.
            new AppNotificationRunnable(this.Context).Run();
        }

        public override void OnViewModelSet ()
		{
			if (this.ViewModel != null) {
                this.ViewModel.RegisterRegoCheckAction(() =>
                {
                    var request = new MvxViewModelRequest(typeof(SearchViewModel), null, null);
                    // Navigation only happens when the hosting activity is a HomeView; otherwise
                    // the request is dropped.
                    var activity = this.Activity as HomeView;
                    if (activity != null)
                    {
                        activity.Show(request, true);
                    }

                });

                this.ViewModel.RegisterOnlineServicesAction(() =>
                {
                    var uri = Android.Net.Uri.Parse(Constants.URLS.ONLINE_SERVICES_URL);
                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetData(uri);
                    StartActivity(intent);
                });

                this.ViewModel.RegisterShowTermsAndConditionsAction(() =>
                {
                    var request = new MvxViewModelRequest(typeof(AcceptTermsViewModel), null, null);
                    // The request is turned into an Intent so the screen can be started for a
                    // result, which comes back in OnActivityResult.
                    var intent = Mvx.IoCProvider.Resolve<IMvxAndroidViewModelRequestTranslator>().GetIntentFor(request);
                    intent.SetFlags(ActivityFlags.None);
                    StartActivityForResult(intent, REQEST_CODE_TERMS);  
                });

                this.ViewModel.RegisterViewTermsOfUseAction(() =>
                {

                    var uri = Android.Net.Uri.Parse(Constants.URLS.TERMS_OF_USE_URL);
                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetData(uri);
                    StartActivity(intent);
                });

                // Waits 1000 ms after the view model is set before the notification check runs.
                new Handler().PostDelayed(CheckAppNotificaiton, 1000);
            }
        }

        public LandingViewModel ViewModel {
            get { return (LandingViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

	    public override bool OnOptionsItemSelected(IMenuItem item)
	    {
	        
	        return base.OnOptionsItemSelected(item);
	    }

	    public bool OnMenuItemClick(IMenuItem item)
	    {
	        // Toolbar menu clicks reuse the fragment's options-menu handling.
	        return OnOptionsItemSelected(item);
	    }

	    public override void OnActivityResult(int requestCode, int resultCode, Intent data)
	    {
	        // Only an OK result for the terms request code continues, and the command runs only
	        // when CanExecute allows it.
	        if (requestCode == REQEST_CODE_TERMS && resultCode == (int)Android.App.Result.Ok)
	        {
	            if (ViewModel.RegoCheckCommand.CanExecute())
	                ViewModel.RegoCheckCommand.Execute();
	        } 
	    } 
        
    }
}
