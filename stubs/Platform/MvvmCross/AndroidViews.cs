// Stand-in for MvvmCross 6 on Android (MvvmCross.Platforms.Android and the support packages):
// the setup and its singleton, the splash screen, the request translator, the presenter, and
// the Mvx activity and fragments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Plugin;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Fragment = Android.Support.V4.App.Fragment;

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup
    {
        /// <summary>IoC, the core services, the app and its plug-ins, the presenter, then the binding targets.</summary>
        public void Initialize()
        {
            Mvx.IoCProvider = new MvxIoCContainer(CreateIocOptions());
            var loader = new MvxViewModelLoader();
            Mvx.IoCProvider.RegisterSingleton<IMvxViewModelLoader>(loader);
            Mvx.IoCProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(null, loader));
            var viewsContainer = new MvxAndroidViewsContainer(AndroidViewAssemblies);
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidViewModelRequestTranslator>(viewsContainer);
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidViewModelLoader>(viewsContainer);
            var pluginManager = new MvxPluginManager();
            Mvx.IoCProvider.RegisterSingleton<IMvxPluginManager>(pluginManager);
            var app = CreateApp();
            Mvx.IoCProvider.RegisterSingleton(app);
            app.LoadPlugins(pluginManager);
            app.Initialize();
            var presenter = CreateViewPresenter();
            Mvx.IoCProvider.RegisterSingleton(presenter);
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(presenter);
            var registry = new MvxTargetBindingFactoryRegistry();
            FillTargetFactories(registry);
            Mvx.IoCProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
        }

        protected abstract IMvxIocOptions CreateIocOptions();

        protected abstract IMvxApplication CreateApp();

        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { GetType().Assembly };

        protected abstract IMvxAndroidViewPresenter CreateViewPresenter();

        /// <summary>
        /// Only these few targets are registered in this stub; MvvmCross registers many more
        /// Android view targets by default.
        /// </summary>
        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<TextView>("Text", view => new MvxTextViewTextTargetBinding(view));
            registry.RegisterCustomBindingFactory<View>("Click", view => new MvxViewClickBinding(view));
            registry.RegisterCustomBindingFactory<View>("Visible", view => new MvxViewBoolBinding(view, (v, b) => v.Visibility = b ? ViewStates.Visible : ViewStates.Gone));
            registry.RegisterCustomBindingFactory<View>("Hidden", view => new MvxViewBoolBinding(view, (v, b) => v.Visibility = b ? ViewStates.Gone : ViewStates.Visible));
            registry.RegisterCustomBindingFactory<MvxListView>("ItemsSource", view => new MvxPropertyTargetBinding(view, "ItemsSource"));
            registry.RegisterCustomBindingFactory<MvxListView>("ItemClick", view => new MvxPropertyTargetBinding(view, "ItemClick"));
            registry.RegisterCustomBindingFactory<MvxRecyclerView>("ItemsSource", view => new MvxPropertyTargetBinding(view, "ItemsSource"));
        }
    }

    public class MvxAndroidSetupSingleton
    {
        static MvxAndroidSetupSingleton _instance;
        readonly MvxAndroidSetup _setup;
        bool _initialized;

        MvxAndroidSetupSingleton(MvxAndroidSetup setup)
        {
            _setup = setup;
        }

        /// <summary>Made on first call with the app's Setup: the concrete MvxAndroidSetup in the assembly of the calling activity.</summary>
        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext) =>
            _instance ??= new MvxAndroidSetupSingleton((MvxAndroidSetup)Activator.CreateInstance(applicationContext.GetType().Assembly.GetTypes()
                .First(t => !t.IsAbstract && typeof(MvxAndroidSetup).IsAssignableFrom(t))));

        public void EnsureInitialized()
        {
            if (_initialized)
                return;
            _setup.Initialize();
            _initialized = true;
        }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    /// <summary>
    /// Empty in this stub, so TApplication is never used and a subclass must still supply
    /// CreateIocOptions, CreateApp and CreateViewPresenter; MvvmCross's AppCompat setup creates
    /// TApplication itself and adds the AppCompat binding targets.
    /// </summary>
    public abstract class MvxAppCompatSetup<TApplication> : MvvmCross.Platforms.Android.Core.MvxAndroidSetup
        where TApplication : class, IMvxApplication, new()
    {
    }

    public static class MvxAppCompatSetupHelper
    {
        public static void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<MvxAppCompatAutoCompleteTextView>("ItemsSource", view => new MvxPropertyTargetBinding(view, "ItemsSource"));
            registry.RegisterCustomBindingFactory<MvxAppCompatAutoCompleteTextView>("SelectedObject",
                view => new MvxPropertyTargetBinding(view, "SelectedObject", MvxBindingMode.OneWayToSource));
        }
    }

    /// <summary>Loads its view model from the starting Intent in OnCreate; SetContentView(int) inflates and binds to it.</summary>
    public class MvxAppCompatActivity : AppCompatActivity, IMvxBindingContextOwner
    {
        public IMvxBindingContext BindingContext { get; } = new MvxTaskBasedBindingContext();

        public IMvxViewModel ViewModel
        {
            get => (IMvxViewModel)BindingContext.DataContext;
            set => this.SetViewModel(value, OnViewModelSet);
        }

        protected virtual void OnViewModelSet()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            MvvmCross.Platforms.Android.Core.MvxAndroidSetupSingleton.EnsureSingletonAvailable(this).EnsureInitialized();
            base.OnCreate(bundle);
            ViewModel = Mvx.IoCProvider.Resolve<IMvxAndroidViewModelLoader>().Load(Intent);
        }

        public override void SetContentView(int layoutResID) => SetContentView(this.BindingInflate(layoutResID, null));

        protected override void OnDestroy()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroy();
        }
    }
}

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    public interface IMvxFragmentView
    {
        IMvxViewModel ViewModel { get; set; }
    }
}

namespace MvvmCross.Droid.Support.V4
{
    /// <summary>Its view model is set before it is added; bindings go when its view is destroyed.</summary>
    public class MvxFragment : Fragment, IMvxFragmentView, IMvxBindingContextOwner
    {
        public IMvxBindingContext BindingContext { get; } = new MvxTaskBasedBindingContext();

        public IMvxViewModel ViewModel
        {
            get => (IMvxViewModel)BindingContext.DataContext;
            set => this.SetViewModel(value, OnViewModelSet);
        }

        public virtual void OnViewModelSet()
        {
        }

        public override void OnDestroyView()
        {
            BindingContext.ClearAllBindings();
            base.OnDestroyView();
        }
    }

    /// <summary>No dialog fragment of the app is shown; its subclass only reads ViewModel.</summary>
    public class MvxDialogFragment : global::Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// A plain property in this stub with no binding context behind it, unlike MvvmCross's
        /// MvxDialogFragment, whose ViewModel is the DataContext of its binding context.
        /// </summary>
        public IMvxViewModel ViewModel { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    public interface IMvxAndroidViewModelRequestTranslator
    {
        Intent GetIntentFor(MvxViewModelRequest request);
    }

    public interface IMvxAndroidViewModelLoader
    {
        IMvxViewModel Load(Intent intent);
    }

    /// <summary>A request travels in its Intent as two string extras: the view model type and the parameter values as JSON.</summary>
    public class MvxAndroidViewsContainer : IMvxAndroidViewModelRequestTranslator, IMvxAndroidViewModelLoader
    {
        const string ViewModelTypeExtra = "MvxViewModelType";
        const string ParameterValuesExtra = "MvxParameterValues";
        readonly IEnumerable<Assembly> _viewAssemblies;

        public MvxAndroidViewsContainer(IEnumerable<Assembly> viewAssemblies)
        {
            _viewAssemblies = viewAssemblies;
        }

        /// <summary>The view named as the view model less "Model": SearchResultViewModel is shown by SearchResultView.</summary>
        public static Type GetViewType(IEnumerable<Assembly> viewAssemblies, Type viewModelType)
        {
            var name = viewModelType.Name.Substring(0, viewModelType.Name.Length - "Model".Length);
            return viewAssemblies.Distinct().SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && !t.IsAbstract);
        }

        public Intent GetIntentFor(MvxViewModelRequest request)
        {
            var intent = new Intent(global::Android.App.Application.Context, GetViewType(_viewAssemblies, request.ViewModelType));
            intent.PutExtra(ViewModelTypeExtra, request.ViewModelType.FullName);
            intent.PutExtra(ParameterValuesExtra, JsonSerializer.Serialize(request.ParameterValues));
            intent.AddFlags(ActivityFlags.NewTask);
            return intent;
        }

        public IMvxViewModel Load(Intent intent)
        {
            var typeName = intent.GetStringExtra(ViewModelTypeExtra);
            var request = new MvxViewModelRequest
            {
                ViewModelType = _viewAssemblies.Select(a => a.GetType(typeName)).First(t => t != null),
                ParameterValues = JsonSerializer.Deserialize<Dictionary<string, string>>(intent.GetStringExtra(ParameterValuesExtra))
            };
            return Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }
    }

    /// <summary>Shows its layout, then runs the setup and the app start.</summary>
    public abstract class MvxSplashScreenActivity : Activity
    {
        readonly int _resourceId;

        protected MvxSplashScreenActivity(int resourceId)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(_resourceId);
        }

        /// <summary>
        /// Setup runs synchronously on the UI thread in this stub, and the app start is called on
        /// every resume; MvvmCross runs its setup in the background before it starts the app.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            MvvmCross.Platforms.Android.Core.MvxAndroidSetupSingleton.EnsureSingletonAvailable(this).EnsureInitialized();
            Mvx.IoCProvider.Resolve<IMvxAppStart>().Start();
        }
    }
}

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    /// <summary>Starts the activity that shows the request's view model; other views are not its to show.</summary>
    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        readonly IEnumerable<Assembly> _androidViewAssemblies;

        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            _androidViewAssemblies = androidViewAssemblies;
        }

        /// <summary>
        /// Only activities are shown in this stub and any other view gives false; MvvmCross's
        /// Android presenter also shows fragments and dialog fragments according to their
        /// presentation attributes.
        /// </summary>
        public virtual Task<bool> Show(MvxViewModelRequest request)
        {
            if (!typeof(Activity).IsAssignableFrom(MvxAndroidViewsContainer.GetViewType(_androidViewAssemblies, request.ViewModelType)))
                return Task.FromResult(false);
            global::Android.App.Application.Context.StartActivity(Mvx.IoCProvider.Resolve<IMvxAndroidViewModelRequestTranslator>().GetIntentFor(request));
            return Task.FromResult(true);
        }
    }
}

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    /// <summary>
    /// Carries no properties in this stub, and the presenter here never reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxActivityPresentationAttribute : Attribute
    {
    }
}
