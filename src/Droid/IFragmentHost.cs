using MvvmCross.ViewModels;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// The host to which Fragments are added.
    /// </summary>
    public interface IFragmentHost
    {
        /// <summary>
        /// Shows the fragment view model an it's corresponding view
        /// </summary>
        bool Show(MvxViewModelRequest request, bool addToBackStack = false);
    }
}
