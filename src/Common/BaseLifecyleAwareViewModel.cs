/*
 * Abstract MvvmCross view model that makes every subclass supply visibility and teardown hooks.
 */
using MvvmCross.ViewModels;

namespace GARDANIA.RegoCheck.Common
{
    public abstract class BaseLifecyleAwareViewModel : MvxViewModel, IKillable, IVisible
    {
        public abstract void IsVisible(bool isVisible);
        public abstract void KillMe();
    }
}
