/*
 * MvvmCross Android setup that builds RegoCheckApp and adds a custom ImageView binding and
 * support-library view assemblies. It creates the custom presenter and registers it as the
 * ICustomPresenter singleton, which HomeView resolves to receive view requests. IoC property
 * injection is limited to MvxInject-marked properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using Plugin.CurrentActivity;
using GARDANIA.RegoCheck.Common;

namespace GARDANIA.RegoCheck.Droid
{
	public class Setup : MvxAppCompatSetup<RegoCheckApp>
	{
		protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
			// Adds a "DrawableResourceId" target for ImageView before the AppCompat helper and
			// base registrations.
			registry.RegisterCustomBindingFactory<ImageView>("DrawableResourceId", iv => new ImageViewSourceResourceIdBinding(iv));
			MvxAppCompatSetupHelper.FillTargetFactories(registry);
			base.FillTargetFactories(registry);
		}

		protected override IMvxApplication CreateApp()
		{
			return new RegoCheckApp();
		}

		protected override System.Collections.Generic.IEnumerable<Assembly> AndroidViewAssemblies
		{
			get
			{
				// These assemblies are added so layouts can name CardView, Toolbar and
				// CoordinatorLayout.
				var result = base.AndroidViewAssemblies.ToList();
				result.Add(typeof (Android.Support.V7.Widget.CardView).Assembly);
				result.Add(typeof (Android.Support.V7.Widget.Toolbar).Assembly);
				result.Add(typeof(Android.Support.Design.Widget.CoordinatorLayout).Assembly);
				return result;
			}
		}

		protected override IMvxAndroidViewPresenter CreateViewPresenter()
		{
			// The same instance is returned to MvvmCross and registered in IoC, so both share one
			// presenter.
			var presenter = new CustomPresenter(AndroidViewAssemblies);
			Mvx.IoCProvider.RegisterSingleton<ICustomPresenter>(presenter);
			return presenter;
		}

		protected override MvvmCross.IoC.IMvxIocOptions CreateIocOptions()
		{
			return new MvvmCross.IoC.MvxIocOptions
			{
				PropertyInjectorOptions = MvvmCross.IoC.MvxPropertyInjectorOptions.MvxInject
			};
		}
	}
}
