using System;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// Presenter that maps view model types to the hosts that show their fragments.
    /// </summary>
    public interface ICustomPresenter
    {
        /// <summary>
        /// Register the IFragmentHost with the provided inputs.
        /// </summary>
        /// <param name="viewModelType">The ViewModel that maps to the view.</param>
        /// <param name="host">The host that will display the view.</param>
        void Register(Type viewModelType, IFragmentHost host);
    }
}
