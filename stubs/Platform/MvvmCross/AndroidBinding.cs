// Stand-in for MvvmCross 6 Android binding (MvvmCross.Platforms.Android.Binding and the support
// packages): BindingInflate, the Android target bindings, MvxListView, MvxRecyclerView and
// MvxAppCompatAutoCompleteTextView with their adapters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Android.Content;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        const string ResAuto = "http://schemas.android.com/apk/res-auto";

        /// <summary>The context a layout is being bound to while it inflates; adapters made
        /// during inflation keep it so their rows' bindings go when its bindings go.</summary>
        [ThreadStatic] internal static IMvxBindingContext Current;

        /// <summary>Inflates with the owner's context (the activity, or the fragment's activity)
        /// and binds every view's local:MvxBind to the owner's data context.</summary>
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup) =>
            owner.BindingContext.BindingInflate(owner as Context ?? ((Fragment)owner).Activity, resourceId, viewGroup);

        internal static View BindingInflate(this IMvxBindingContext bindingContext, Context context, int resourceId, ViewGroup viewGroup)
        {
            var previous = Current;
            Current = bindingContext;
            try
            {
                var view = LayoutInflater.From(context).Inflate(resourceId, viewGroup);
                Bind(bindingContext, view);
                return view;
            }
            finally
            {
                Current = previous;
            }
        }

        static void Bind(IMvxBindingContext bindingContext, View view)
        {
            var text = view.Attributes?.GetAttributeValue(ResAuto, "MvxBind");
            if (!string.IsNullOrEmpty(text))
            {
                var registry = Mvx.IoCProvider.Resolve<IMvxTargetBindingFactoryRegistry>();
                foreach (var description in MvxBindingDescription.Parse(text))
                {
                    if (registry.TryCreateBinding(view, description.TargetName, out var target))
                        bindingContext.RegisterBinding(new MvxFullBinding(target, description.SourcePath));
                    else
                        Console.Error.WriteLine($"MvxBind: no target {description.TargetName} on {view.GetType().Name}");
                }
            }
            if (view is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    Bind(bindingContext, group.GetChildAt(i));
        }

        /// <summary>The id of local:MvxItemTemplate="@layout/name" from the app's Resource.Layout.</summary>
        internal static int TemplateId(IAttributeSet attrs)
        {
            var value = attrs.GetAttributeValue(ResAuto, "MvxItemTemplate");
            var layout = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(a.GetName().Name + ".Resource+Layout")).First(t => t != null);
            return (int)layout.GetField(value.Substring(value.IndexOf('/') + 1)).GetRawConstantValue();
        }

        /// <summary>Binds the owner's layout to the view model, then tells the owner.</summary>
        internal static void SetViewModel(this IMvxBindingContextOwner owner, IMvxViewModel viewModel, Action onViewModelSet)
        {
            owner.BindingContext.DataContext = viewModel;
            onViewModelSet();
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }
    }

    /// <summary>Text: one-way on a TextView, two-way on an EditText (its TextChanged goes to the source).</summary>
    public class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding
    {
        public MvxTextViewTextTargetBinding(TextView target) : base(target)
        {
            if (target is EditText)
                target.TextChanged += OnTextChanged;
        }

        public override MvxBindingMode DefaultMode => Target is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value) => ((TextView)target).Text = value?.ToString();

        void OnTextChanged(object sender, global::Android.Text.TextChangedEventArgs e) => FireValueChanged(((TextView)Target).Text);

        public override void Dispose() => ((TextView)Target).TextChanged -= OnTextChanged;
    }

    /// <summary>Click runs the command when it can execute; Enabled follows CanExecute.</summary>
    public class MvxViewClickBinding : MvxAndroidTargetBinding
    {
        ICommand _command;

        public MvxViewClickBinding(View target) : base(target)
        {
            target.Click += OnClick;
        }

        void OnClick(object sender, EventArgs e)
        {
            if (_command != null && _command.CanExecute(null))
                _command.Execute(null);
        }

        protected override void SetValueImpl(object target, object value)
        {
            _command = value as ICommand;
            ((View)target).Enabled = _command != null && _command.CanExecute(null);
        }

        public override void Dispose() => ((View)Target).Click -= OnClick;
    }

    /// <summary>Visible and Hidden: a bool (or, as MvvmCross reads it, any non-null value) set on the view.</summary>
    public class MvxViewBoolBinding : MvxAndroidTargetBinding
    {
        readonly Action<View, bool> _set;

        public MvxViewBoolBinding(View target, Action<View, bool> set) : base(target)
        {
            _set = set;
        }

        protected override void SetValueImpl(object target, object value) => _set((View)target, value is bool b ? b : value != null);
    }

    /// <summary>A property of an Mvx view (ItemsSource, ItemClick, SelectedObject); a NameChanged
    /// event, where the view has one, carries changes back.</summary>
    public class MvxPropertyTargetBinding : MvxAndroidTargetBinding
    {
        readonly PropertyInfo _property;
        readonly EventInfo _changed;
        readonly EventHandler _onChanged;
        readonly MvxBindingMode _defaultMode;

        public MvxPropertyTargetBinding(object target, string name, MvxBindingMode defaultMode = MvxBindingMode.OneWay) : base(target)
        {
            _property = target.GetType().GetProperty(name);
            _defaultMode = defaultMode;
            _changed = target.GetType().GetEvent(name + "Changed");
            _onChanged = (sender, e) => FireValueChanged(_property.GetValue(Target));
            _changed?.AddEventHandler(target, _onChanged);
        }

        public override MvxBindingMode DefaultMode => _defaultMode;

        protected override void SetValueImpl(object target, object value) => _property.SetValue(target, value);

        public override void Dispose() => _changed?.RemoveEventHandler(Target, _onChanged);
    }
}

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>Wraps a list item where Android wants a Java object; shows as the item's ToString().</summary>
    public class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object o)
        {
            Object = o;
        }

        public object Object { get; }

        public override string ToString() => Object?.ToString();
    }

    /// <summary>Rows from ItemsSource, each the item template bound to its item; a row handed back
    /// as convertView is bound to the new item. MvxRecyclerView keeps its items in one too.</summary>
    public class MvxAdapter : BaseAdapter
    {
        readonly Context _context;
        readonly IMvxBindingContext _parent = MvxBindingContextOwnerExtensions.Current;
        readonly Dictionary<View, IMvxBindingContext> _rows = new Dictionary<View, IMvxBindingContext>();
        List<object> _items = new List<object>();

        public MvxAdapter(Context context)
        {
            _context = context;
        }

        public int ItemTemplateId { get; set; }

        public IEnumerable ItemsSource
        {
            set
            {
                _items = value?.Cast<object>().ToList() ?? new List<object>();
                NotifyDataSetChanged();
            }
        }

        public override int Count => _items.Count;

        public object GetRawItem(int position) => _items[position];

        internal object ItemOf(View row) => _rows[row].DataContext;

        /// <summary>A row: the item template bound to its own context, which goes with the list's bindings.</summary>
        internal (View View, IMvxBindingContext Context) NewRow(object item)
        {
            var row = new MvxTaskBasedBindingContext(item);
            _parent?.RegisterBinding(row);
            return (row.BindingInflate(_context, ItemTemplateId, null), row);
        }

        public override Java.Lang.Object GetItem(int position) => new MvxJavaContainer(_items[position]);

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView != null && _rows.TryGetValue(convertView, out var bound))
            {
                bound.DataContext = _items[position];
                return convertView;
            }
            var row = NewRow(_items[position]);
            _rows[row.View] = row.Context;
            return row.View;
        }
    }

    public class MvxListView : ListView
    {
        readonly MvxAdapter _adapter;

        public MvxListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Rows.Adapter = _adapter = new MvxAdapter(context) { ItemTemplateId = MvxBindingContextOwnerExtensions.TemplateId(attrs) };
            base.ItemClick += (sender, e) =>
            {
                var item = _adapter.GetRawItem(e.Position);
                if (ItemClick != null && ItemClick.CanExecute(item))
                    ItemClick.Execute(item);
            };
        }

        public IEnumerable ItemsSource
        {
            set => _adapter.ItemsSource = value;
        }

        public new ICommand ItemClick { get; set; }
    }
}

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
    public class MvxRecyclerViewHolder : global::Android.Support.V7.Widget.RecyclerView.ViewHolder
    {
        public MvxRecyclerViewHolder(View itemView, IMvxBindingContext bindingContext) : base(itemView)
        {
            BindingContext = bindingContext;
        }

        public IMvxBindingContext BindingContext { get; }
    }

    /// <summary>A holder per row: the item template bound to its item, both from the MvxAdapter
    /// that holds the items.</summary>
    public class MvxRecyclerAdapter : global::Android.Support.V7.Widget.RecyclerView.Adapter
    {
        readonly MvxAdapter _items;

        internal MvxRecyclerAdapter(MvxAdapter items)
        {
            _items = items;
            items.DataSetChanged += NotifyDataSetChanged;
        }

        public override int ItemCount => _items.Count;

        public override global::Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var row = _items.NewRow(null);
            return new MvxRecyclerViewHolder(row.View, row.Context);
        }

        public override void OnBindViewHolder(global::Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position) =>
            ((MvxRecyclerViewHolder)holder).BindingContext.DataContext = _items.GetRawItem(position);
    }

    public class MvxRecyclerView : global::Android.Support.V7.Widget.RecyclerView
    {
        readonly MvxAdapter _items;

        public MvxRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _items = new MvxAdapter(context) { ItemTemplateId = MvxBindingContextOwnerExtensions.TemplateId(attrs) };
            SetAdapter(new MvxRecyclerAdapter(_items));
        }

        public IEnumerable ItemsSource
        {
            set => _items.ItemsSource = value;
        }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat.Widget
{
    /// <summary>The drop-down shows ItemsSource; picking a row sets SelectedObject to its item.</summary>
    public class MvxAppCompatAutoCompleteTextView : AppCompatAutoCompleteTextView
    {
        readonly MvxAdapter _adapter;
        object _selectedObject;

        public MvxAppCompatAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DropDown.Adapter = _adapter = new MvxAdapter(context) { ItemTemplateId = MvxBindingContextOwnerExtensions.TemplateId(attrs) };
            // The item of the row the user touched: the text it put in the field may already have changed ItemsSource.
            ItemClick += (sender, e) => SelectedObject = _adapter.ItemOf(e.View);
        }

        public IEnumerable ItemsSource
        {
            set => _adapter.ItemsSource = value;
        }

        public object SelectedObject
        {
            get => _selectedObject;
            private set
            {
                _selectedObject = value;
                SelectedObjectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedObjectChanged;
    }
}
