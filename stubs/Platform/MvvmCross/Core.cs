// Stand-in for MvvmCross 6 (MvvmCross.dll): view models, bundles and requests, the view model
// loader, MvxApplication and app start, commands, navigation, plug-ins and the main thread.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.Navigation.Cache;
using MvvmCross.Plugin;
using MvvmCross.Presenters;
using Application = Android.App.Application;

namespace MvvmCross.ViewModels
{
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle(IDictionary<string, string> data = null)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest()
        {
        }

        /// <summary>
        /// The presentation bundle is ignored in this stub; MvvmCross keeps its data as the
        /// presentation values of the request.
        /// </summary>
        public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterBundle?.Data;
        }

        public Type ViewModelType { get; set; }

        public IDictionary<string, string> ParameterValues { get; set; }
    }

    public interface IMvxViewModel
    {
        void Init(IMvxBundle parameters);
        void Start();
    }

    public abstract class MvxViewModel : IMvxViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string whichProperty) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(whichProperty));

        public void RaisePropertyChanged<T>(Expression<Func<T>> property) =>
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);

        public void RaiseAllPropertiesChanged() => RaisePropertyChanged(string.Empty);

        void IMvxViewModel.Init(IMvxBundle parameters) => InitFromBundle(parameters);

        protected virtual void InitFromBundle(IMvxBundle parameters)
        {
        }

        public virtual void Start()
        {
        }
    }

    public interface IMvxViewModelLocator
    {
        IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues);
    }

    /// <summary>Builds the view model through IoC, then Init with the parameters, then Start.</summary>
    public class MvxDefaultViewModelLocator : IMvxViewModelLocator
    {
        /// <summary>
        /// Only Init and Start run in this stub; MvvmCross's locator also reloads saved state and
        /// runs the Prepare and Initialize steps of the view model.
        /// </summary>
        public virtual IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues)
        {
            var viewModel = (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(viewModelType);
            viewModel.Init(parameterValues);
            viewModel.Start();
            return viewModel;
        }
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState) =>
            Mvx.IoCProvider.Resolve<IMvxApplication>().FindViewModelLocator(request)
                .Load(request.ViewModelType, new MvxBundle(request.ParameterValues));
    }

    public interface IMvxApplication
    {
        void LoadPlugins(IMvxPluginManager pluginManager);
        void Initialize();
        Task Startup();
        void Reset();
        IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request);
    }

    public class MvxApplication : IMvxApplication
    {
        readonly IMvxViewModelLocator _defaultLocator = new MvxDefaultViewModelLocator();

        public virtual void LoadPlugins(IMvxPluginManager pluginManager) =>
            pluginManager.EnsurePluginLoaded<Plugin.Messenger.Plugin>();

        public virtual void Initialize()
        {
        }

        public virtual Task Startup() => Task.CompletedTask;

        public virtual void Reset()
        {
        }

        public IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request) => _defaultLocator;

        /// <summary>The concrete types of the app's assembly that have a public constructor.</summary>
        protected IEnumerable<Type> CreatableTypes() =>
            GetType().Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.GetConstructors().Any());

        protected void RegisterCustomAppStart<TMvxAppStart>() where TMvxAppStart : class, IMvxAppStart =>
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, TMvxAppStart>();
    }

    public interface IMvxAppStart
    {
        void Start();
    }

    /// <summary>Starts the app, then navigates to its first view model.</summary>
    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        readonly IMvxApplication _application;
        readonly IMvxNavigationService _navigationService;

        public MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            _application = application;
            _navigationService = navigationService;
        }

        public void Start()
        {
            _application.Startup();
            _navigationService.Navigate<TViewModel>();
        }
    }
}

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void Execute();
        bool CanExecute();
    }

    public class MvxCommand<T> : IMvxCommand
    {
        readonly Action<T> _execute;
        readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>ICommand's; the app never asks for it to be raised.</summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter == null ? default(T) : (T)parameter);

        public bool CanExecute() => CanExecute(null);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute(parameter == null ? default(T) : (T)parameter);
        }

        public void Execute() => Execute(null);
    }
}

namespace MvvmCross.Presenters
{
    public interface IMvxViewPresenter
    {
        Task<bool> Show(ViewModels.MvxViewModelRequest request);
    }
}

namespace MvvmCross.Navigation.Cache
{
    public interface IMvxNavigationCache
    {
    }
}

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task Navigate<TViewModel>(ViewModels.IMvxBundle presentationBundle = null) where TViewModel : ViewModels.IMvxViewModel;
    }

    /// <summary>Hands a request to the presenter; the view that shows it loads the view model.</summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        /// <summary>
        /// Both arguments are ignored in this stub; MvvmCross's navigation service builds the view
        /// model itself before handing it to the presenter, while here the view that is shown loads
        /// it.
        /// </summary>
        public MvxNavigationService(IMvxNavigationCache navigationCache, ViewModels.IMvxViewModelLoader viewModelLoader)
        {
        }

        public Task Navigate<TViewModel>(ViewModels.IMvxBundle presentationBundle = null) where TViewModel : ViewModels.IMvxViewModel =>
            Mvx.IoCProvider.Resolve<IMvxViewPresenter>().Show(new ViewModels.MvxViewModelRequest(typeof(TViewModel), null, presentationBundle));
    }
}

namespace MvvmCross.Plugin
{
    public interface IMvxPlugin
    {
        void Load();
    }

    public interface IMvxPluginManager
    {
        void EnsurePluginLoaded<TPlugin>() where TPlugin : IMvxPlugin, new();
    }

    public class MvxPluginManager : IMvxPluginManager
    {
        readonly HashSet<Type> _loaded = new HashSet<Type>();

        public void EnsurePluginLoaded<TPlugin>() where TPlugin : IMvxPlugin, new()
        {
            if (_loaded.Add(typeof(TPlugin)))
                new TPlugin().Load();
        }
    }
}

namespace MvvmCross.Base
{
    public static class MvxMainThreadDispatcher
    {
        /// <summary>Runs the action now on the UI thread, else posts it there once the device has set one.</summary>
        public static void ExecuteOnMainThread(Action action)
        {
            var ui = Application.SynchronizationContext;
            if (ui == null || SynchronizationContext.Current == ui)
                action();
            else
                ui.Post(_ => action(), null);
        }
    }
}
