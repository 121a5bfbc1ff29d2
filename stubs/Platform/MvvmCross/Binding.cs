// Stand-in for MvvmCross 6 data binding (MvvmCross.dll, MvvmCross.Binding namespaces): binding
// modes, the "Target Source, Mode=..." descriptions, the binding of one view target to one view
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
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}

namespace MvvmCross.Binding.Bindings
{
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }

        public string SourcePath { get; set; }

        public MvxBindingMode Mode { get; set; }

        /// <summary>Parses "Target Source; Target Source, Mode=TwoWay"; a missing source binds the whole data context.</summary>
        public static IEnumerable<MvxBindingDescription> Parse(string text)
        {
            foreach (var statement in text.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0))
            {
                var parts = statement.Split(',');
                var names = parts[0].Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
                var description = new MvxBindingDescription { TargetName = names[0], SourcePath = names.Length > 1 ? names[1].Trim() : "" };
                foreach (var option in parts.Skip(1).Select(p => p.Split('=')))
                {
                    if (option[0].Trim() != "Mode")
                        throw new NotSupportedException("MvxBind option " + option[0].Trim() + " in: " + text);
                    description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), option[1].Trim());
                }
                yield return description;
            }
        }
    }

    /// <summary>Keeps one target in step with one property of the data context. Errors while
    /// reading or writing are logged and the binding carries on, as MvvmCross does.</summary>
    public class MvxFullBinding : IDisposable
    {
        readonly IMvxTargetBinding _target;
        readonly string _path;
        readonly MvxBindingMode _mode;
        object _source;
        PropertyInfo _property;
        bool _updatingTarget;

        public MvxFullBinding(IMvxTargetBinding target, string sourcePath, MvxBindingMode mode)
        {
            _target = target;
            _path = sourcePath == "." ? "" : sourcePath;
            _mode = mode == MvxBindingMode.Default ? target.DefaultMode : mode;
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
                _target.ValueChanged += TargetOnValueChanged;
        }

        public object DataContext
        {
            set
            {
                if (_source is INotifyPropertyChanged old)
                    old.PropertyChanged -= SourceOnPropertyChanged;
                _source = value;
                _property = value == null || _path == "" ? null : value.GetType().GetProperties().FirstOrDefault(p => p.Name == _path);
                if (value != null && _path != "" && _property == null)
                    Console.Error.WriteLine($"MvxBind: no property {_path} on {value.GetType().Name}");
                if (_mode == MvxBindingMode.OneWayToSource)
                    return;
                if (_mode != MvxBindingMode.OneTime && value is INotifyPropertyChanged source)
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
            if (_source == null || (_property == null && _path != ""))
                return;
            _updatingTarget = true;
            try
            {
                _target.SetValue(_property == null ? _source : _property.GetValue(_source));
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
        Type TargetType { get; }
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

        public abstract Type TargetType { get; }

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
        IMvxBindingContext BindingContext { get; set; }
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
