using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using GARDANIA.RegoCheck.Common;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// Custom app start registered by RegoCheckApp: the first screen is HomeViewModel.
    /// </summary>
    public class AppStartAndroid : MvxAppStart<HomeViewModel>
    {
        public AppStartAndroid(IMvxApplication application, IMvxNavigationService navigationService) : base(application, navigationService)
        {
        }
    }
}
