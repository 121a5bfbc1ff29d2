/*
 * Contract for creating an MvvmCross fragment bound to a given view model.
 */
using MvvmCross.Droid.Support.V4;
using MvvmCross.ViewModels;

namespace GARDANIA.RegoCheck.Droid
{
    public interface IDataInstantiationFragment
    {
        MvxFragment NewInstance(MvxViewModel dataContext);
    }
}
