// Stand-in for MvvmCross 6 data binding (MvvmCross.dll, MvvmCross.Binding namespaces): binding
// modes, the "Target Source" descriptions, the binding of one view target to one view
// model property, target bindings and their registry, and binding contexts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        TwoWay,
        OneWay,
        OneWayToSource
    }
}

namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// Holds only a target name and a source path in this stub; a MvvmCross description also
    /// carries a converter, a mode and a fallback value parsed from the same text.
    /// </summary>
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }

        public string SourcePath { get; set; }

        /// <summary>Parses "Target Source; Target Source".</summary>
        public static IEnumerable<MvxBindingDescription> Parse(string text) =>
            text.Split(';', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
                .Select(statement => statement.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries))
                .Select(names => new MvxBindingDescription { TargetName = names[0], SourcePath = names[1].Trim() });
    }

    /// <summary>Keeps one target in step with one property of the data context, in the target's
    /// default mode. Errors while reading or writing are logged and the binding carries on, as
    /// MvvmCross does.</summary>
    public class MvxFullBinding : IDisposable
    {
        readonly IMvxTargetBinding _target;
        readonly string _path;
        readonly MvxBindingMode _mode;
        object _source;
        PropertyInfo _property;
        bool _updatingTarget;

        public MvxFullBinding(IMvxTargetBinding target, string sourcePath)
        {
            _target = target;
            _path = sourcePath;
            _mode = target.DefaultMode;
            if (_mode != MvxBindingMode.OneWay)
                _target.ValueChanged += TargetOnValueChanged;
        }

        public object DataContext
        {
            set
            {
                if (_source is INotifyPropertyChanged old)
                    old.PropertyChanged -= SourceOnPropertyChanged;
                _source = value;
                // Only a top-level public property named exactly as the path is found in this
                // stub, so dotted or indexed paths never bind, while MvvmCross follows such paths
                // through the source.
                _property = value?.GetType().GetProperties().FirstOrDefault(p => p.Name == _path);
                if (value != null && _property == null)
                    Console.Error.WriteLine($"MvxBind: no property {_path} on {value.GetType().Name}");
                if (_mode == MvxBindingMode.OneWayToSource)
                    return;
                if (value is INotifyPropertyChanged source)
                    source.PropertyChanged += SourceOnPropertyChanged;
                UpdateTarget();
            }
        }

        void SourceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _path)
                MvxMainThreadDispatcher.ExecuteOnMainThread(UpdateTarget);
        }

        void UpdateTarget()
        {
            if (_property == null)
                return;
            _updatingTarget = true;
            try
            {
                _target.SetValue(_property.GetValue(_source));
            }
            catch (Exception e)
            {
                Log(e);
            }
            finally
            {
                _updatingTarget = false;
            }
        }

        void TargetOnValueChanged(object sender, MvxTargetChangedEventArgs e)
        {
            if (_updatingTarget || _property == null)
                return;
            try
            {
                _property.SetValue(_source, e.Value);
            }
            catch (Exception exception)
            {
                Log(exception);
            }
        }

        void Log(Exception e) =>
            Console.Error.WriteLine($"MvxBind: problem seen during binding execution for {_path} - {(e.InnerException ?? e).GetType().Name}: {(e.InnerException ?? e).Message}");

        public void Dispose()
        {
            DataContext = null;
            _target.ValueChanged -= TargetOnValueChanged;
            _target.Dispose();
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        protected object Target { get; }

        /// <summary>The type the target takes; the app's bindings state it, nothing here reads it.</summary>
        public virtual Type TargetType => typeof(object);

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public abstract void SetValue(object value);

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        protected void FireValueChanged(object newValue) => ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));

        public virtual void Dispose()
        {
        }
    }

    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target)
        {
        }

        public override void SetValue(object value) => SetValueImpl(Target, value);

        protected abstract void SetValueImpl(object target, object value);
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class;
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }

    /// <summary>Finds a target by name on the view's type or its nearest base type; the first
    /// registration of a name for a type stands.</summary>
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        readonly Dictionary<(Type, string), Func<object, IMvxTargetBinding>> _factories = new Dictionary<(Type, string), Func<object, IMvxTargetBinding>>();

        public void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class =>
            _factories.TryAdd((typeof(TView), customName), target => creator((TView)target));

        /// <summary>
        /// Only registered names are found in this stub and any other name gives false; MvvmCross
        /// falls back to a reflection binding on a public property of that name.
        /// </summary>
        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
                if (_factories.TryGetValue((type, targetName), out var factory))
                {
                    binding = factory(target);
                    return true;
                }
            binding = null;
            return false;
        }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext : IDisposable
    {
        object DataContext { get; set; }
        void RegisterBinding(IDisposable binding);
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; }
    }

    /// <summary>The bindings of one view tree (and the contexts of its list rows), all given its DataContext.</summary>
    public class MvxTaskBasedBindingContext : IMvxBindingContext
    {
        readonly List<IDisposable> _bindings = new List<IDisposable>();
        object _dataContext;

        public MvxTaskBasedBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                foreach (var binding in _bindings.OfType<MvxFullBinding>())
                    binding.DataContext = value;
            }
        }

        public void RegisterBinding(IDisposable binding)
        {
            if (binding is MvxFullBinding full)
                full.DataContext = _dataContext;
            _bindings.Add(binding);
        }

        public void ClearAllBindings()
        {
            foreach (var binding in _bindings)
                binding.Dispose();
            _bindings.Clear();
        }

        public void Dispose() => ClearAllBindings();
    }
}
