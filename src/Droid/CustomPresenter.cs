/*
 * A presenter that first offers each navigation request to a host registered for the requested
 * view model type. It falls back to the standard MvvmCross Android presentation when no host is
 * registered or when the host's Show returns false.
 */
using System; 
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Platforms.Android.Presenters; 
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;

namespace GARDANIA.RegoCheck.Droid
{
    public class CustomPresenter : MvxAndroidViewPresenter, ICustomPresenter
    {
        private Dictionary<Type, IFragmentHost> _dictionary = new Dictionary<Type, IFragmentHost>();

        public CustomPresenter(IEnumerable<Assembly> androidViewAssemblies) : base(androidViewAssemblies)
        {
        }

        public override async Task<bool> Show(MvxViewModelRequest request)
        {
            IFragmentHost fragmentHost;
            // The host is called with false as its second argument; a host that declines passes
            // the request on to base.Show.
            if (this._dictionary.TryGetValue(request.ViewModelType, out fragmentHost) && fragmentHost.Show(request, false))
            {
                return true;
            }

            return await base.Show(request);
        }

        public void Register(Type viewModelType, IFragmentHost host)
        {
            // Indexer assignment means a second registration for the same type replaces the
            // earlier host instead of throwing.
            this._dictionary[viewModelType] = host;
        }
    }
}
