/*
 * Base for navigation view models: it holds an Id and a Title that notify bindings on every write,
 * resolves services from the MvvmCross IoC container, and gives the visibility and teardown hooks
 * empty bodies.
 */
using System;
using System.Linq.Expressions;
using MvvmCross;

namespace GARDANIA.RegoCheck.Common
{
    public abstract class BaseNavigationViewModel : BaseLifecyleAwareViewModel
    {
        long id;

        public long Id
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged(()=>Id);
            }
        }

        string title = string.Empty;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        /// Resolution goes through Mvx.IoCProvider, so the service type must be registered there
        /// before this is called.
        /// </summary>
        public TService GetService<TService>() where TService : class
        {
            return Mvx.IoCProvider.Resolve<TService>();
        }

        /// <summary>
        /// Skips the change notice when the new value equals the old one by object.Equals, so
        /// writing the same value twice raises one notification; the Id and Title setters raise on
        /// every write.
        /// </summary>
        protected void SetProperty<T>(ref T backingStore, T value, Expression<Func<T>> property)
        {
            if (Equals(backingStore, value))
                return;

            backingStore = value;
            RaisePropertyChanged(property);
        }

        public override void IsVisible(bool isVisible)
        {
            
        }

        public override void KillMe()
        {
            
        }
    }
}
