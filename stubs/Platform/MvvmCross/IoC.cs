// Stand-in for MvvmCross 6 (MvvmCross.dll): Mvx.IoCProvider, its container and options, and the
// CreatableTypes() registration helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider { get; set; }
    }

    /// <summary>In MvvmCross.IoC on the real library; here where the app's usings find it.</summary>
    public static class MvxTypeExtensions
    {
        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith) =>
            types.Where(t => t.Name.EndsWith(endingWith));

        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types) =>
            types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));

        /// <summary>One instance per implementation, built on the first resolve of any of its interfaces.</summary>
        public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
        {
            foreach (var pair in pairs)
            {
                var instance = new Lazy<object>(() => Mvx.IoCProvider.IoCConstruct(pair.ImplementationType));
                foreach (var serviceType in pair.ServiceTypes)
                    Mvx.IoCProvider.RegisterSingleton(serviceType, () => instance.Value);
            }
        }

        public class ServiceTypeAndImplementationTypePair
        {
            public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
            {
                ServiceTypes = serviceTypes;
                ImplementationType = implementationType;
            }

            public List<Type> ServiceTypes { get; }

            public Type ImplementationType { get; }
        }
    }
}

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        bool CanResolve(Type type);
        T Resolve<T>() where T : class;
        object Resolve(Type type);
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
        void RegisterSingleton(Type tInterface, Func<object> theConstructor);
        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;
        object IoCConstruct(Type type);
    }

    /// <summary>No type of the app asks for property injection, so its options are taken and have
    /// nothing to change.</summary>
    public class MvxIoCContainer : IMvxIoCProvider
    {
        readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();

        /// <summary>
        /// The options are ignored in this stub; the MvvmCross container reads them, for example to
        /// set up property injection.
        /// </summary>
        public MvxIoCContainer(IMvxIocOptions options)
        {
        }

        public bool CanResolve(Type type)
        {
            lock (_resolvers)
                return _resolvers.ContainsKey(type);
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            Func<object> resolver;
            // An unregistered type throws InvalidOperationException here, where MvvmCross throws
            // its own MvxIoCResolveException.
            lock (_resolvers)
                if (!_resolvers.TryGetValue(type, out resolver))
                    throw new InvalidOperationException("Failed to resolve type " + type.FullName);
            return resolver();
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class => Register(typeof(TInterface), () => theObject);

        public void RegisterSingleton(Type tInterface, Func<object> theConstructor)
        {
            var instance = new Lazy<object>(theConstructor);
            Register(tInterface, () => instance.Value);
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface =>
            RegisterSingleton(typeof(TInterface), () => IoCConstruct(typeof(TType)));

        /// <summary>Uses the public constructor with the most parameters that can all be resolved.</summary>
        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType)))
                ?? throw new InvalidOperationException("Failed to find constructor for type " + type.FullName);
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }

        void Register(Type type, Func<object> resolver)
        {
            lock (_resolvers)
                _resolvers[type] = resolver;
        }
    }

    public interface IMvxIocOptions
    {
    }

    public class MvxIocOptions : IMvxIocOptions
    {
        public MvxPropertyInjectorOptions PropertyInjectorOptions { get; set; }
    }

    public class MvxPropertyInjectorOptions
    {
        public static MvxPropertyInjectorOptions MvxInject => new MvxPropertyInjectorOptions();
    }

    public class MvxPropertyInjector
    {
    }
}
