// Stand-in for Mono.Android's Android.Views (views as plain objects, the layout inflater, menus,
// touch events), Android.Util, Android.Graphics and Android.Text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string namespaceURI, string name);
    }

    /// <summary>The attributes of one layout element, as written.</summary>
    internal sealed class AttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly List<XAttribute> _attributes;

        internal AttributeSet(XElement element)
        {
            _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        public string GetAttributeValue(string namespaceURI, string name) =>
            _attributes.FirstOrDefault(a => a.Name.LocalName == name && a.Name.NamespaceName == (namespaceURI ?? ""))?.Value;
    }
}

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        UnderlineText = 8,
        StrikeThruText = 16
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(string name)
        {
            Name = name;
        }

        /// <summary>The drawable's resource name, which the device shows.</summary>
        internal string Name { get; }

        public Rect Bounds { get; } = new Rect();

        public virtual int IntrinsicWidth => 48;

        public virtual int IntrinsicHeight => 48;

        public void SetBounds(int left, int top, int right, int bottom)
        {
            Bounds.Left = left;
            Bounds.Top = top;
            Bounds.Right = right;
            Bounds.Bottom = bottom;
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6
    }
}

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        internal MotionEvent(MotionEventActions action, float rawX)
        {
            Action = action;
            RawX = rawX;
        }

        public MotionEventActions Action { get; }
        public float RawX { get; }
    }

    public class KeyEvent : Java.Lang.Object
    {
    }

    public interface IViewParent
    {
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;
        /// <summary>The device's screen width in pixels; views fill it.</summary>
        internal const int ScreenWidth = 1080;

        ViewStates _visibility;
        bool _enabled = true;
        EventHandler _click;
        IOnClickListener _clickListener;
        IOnTouchListener _touchListener;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            Attributes = attrs;
            if (attrs == null)
                return;
            var id = attrs.GetAttributeValue(ResourceTable.AndroidNs, "id");
            if (id != null)
                Id = ResourceTable.Id(id.Substring(id.IndexOf('/') + 1));
            var visibility = Attr(attrs, "visibility");
            _visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            _enabled = Attr(attrs, "enabled") != "false";
            Clickable = Attr(attrs, "clickable") == "true";
        }

        /// <summary>An android: attribute of the element, with @string references resolved.</summary>
        internal static string Attr(IAttributeSet attrs, string name) =>
            ResourceTable.Resolve(attrs?.GetAttributeValue(ResourceTable.AndroidNs, name));

        /// <summary>Stand-in only: the attributes the view was inflated with (null when built in code).</summary>
        public IAttributeSet Attributes { get; }

        public Context Context { get; }

        public int Id { get; set; } = NoId;

        public IViewParent Parent { get; internal set; }

        public virtual ViewStates Visibility
        {
            get => _visibility;
            set
            {
                CheckThread();
                _visibility = value;
            }
        }

        public virtual bool Enabled
        {
            get => _enabled;
            set
            {
                CheckThread();
                _enabled = value;
            }
        }

        public bool Clickable { get; set; }

        public bool IsFocused => Context is Activity a && a.CurrentFocus == this;

        public string ContentDescription { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public int Left => 0;

        public int Width => ScreenWidth;

        public int Right => Left + Width;

        public bool RequestFocus()
        {
            if (Context is Activity a && a.CurrentFocus != this)
            {
                var previous = a.CurrentFocus;
                a.CurrentFocus = this;
                previous?.OnFocusLost();
            }
            return true;
        }

        internal virtual void OnFocusLost()
        {
        }

        public event EventHandler Click
        {
            add
            {
                _click += value;
                Clickable = true;
            }
            remove => _click -= value;
        }

        public void SetOnClickListener(IOnClickListener l)
        {
            _clickListener = l;
            if (l != null)
                Clickable = true;
        }

        public void SetOnTouchListener(IOnTouchListener l) => _touchListener = l;

        internal bool HandlesClick => _click != null || _clickListener != null;

        public bool PerformClick()
        {
            if (!HandlesClick)
                return false;
            _clickListener?.OnClick(this);
            _click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>A touch goes to the touch listener first, as on Android.</summary>
        internal bool DispatchTouch(MotionEvent e) => _touchListener != null && _touchListener.OnTouch(this, e);

        public View FindViewById(int id) => id == NoId ? null : Find(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        /// <summary>The layout pass: lists make their rows here.</summary>
        internal virtual void Layout()
        {
        }

        /// <summary>Views on screen belong to the UI thread; touching them from another thread throws.</summary>
        internal void CheckThread()
        {
            var looper = Looper.MainLooper;
            if (looper?.Thread != null && !looper.IsCurrentThread && IsAttached)
                throw new Java.Lang.RuntimeException("Only the original thread that created a view hierarchy can touch its views.");
        }

        internal bool IsAttached
        {
            get
            {
                View v = this;
                while (v.Parent is View p)
                    v = p;
                return v is ViewGroup g && g.IsWindowRoot;
            }
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    public class ViewGroup : View, IViewParent
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The root of a window (an activity's content frame or a dialog's).</summary>
        internal bool IsWindowRoot;

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            _children.Insert(index < 0 ? _children.Count : index, child);
            child.Parent = this;
        }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view))
                view.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var c in _children)
                c.Parent = null;
            _children.Clear();
        }

        internal override View Find(int id) =>
            base.Find(id) ?? _children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

        internal override void Layout()
        {
            foreach (var c in _children.ToList().Where(c => c.Visibility != ViewStates.Gone))
                c.Layout();
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static Dictionary<string, List<Type>> _types;

        LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot) =>
            Inflate(XDocument.Load(ResourceTable.LayoutFile(resource)).Root, root, attachToRoot);

        View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new Java.Lang.RuntimeException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(element, root);
                return root;
            }
            var view = Create(element);
            InflateChildren(element, view as ViewGroup);
            if (root == null || !attachToRoot)
                return view;
            root.AddView(view);
            return root;
        }

        void InflateChildren(XElement element, ViewGroup parent)
        {
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName == "requestFocus")
                    continue;
                if (child.Name.LocalName != "include")
                {
                    parent.AddView(Inflate(child, parent, false));
                    continue;
                }
                var layout = ResourceTable.Resolve((string)child.Attribute("layout"));
                var included = XDocument.Load(ResourceTable.File("layout", layout.Substring(layout.IndexOf('/') + 1))).Root;
                if (included.Name.LocalName == "merge")
                {
                    InflateChildren(included, parent);
                    continue;
                }
                var view = Inflate(included, parent, false);
                var attrs = new AttributeSet(child);
                var id = attrs.GetAttributeValue(ResourceTable.AndroidNs, "id");
                if (id != null)
                    view.Id = ResourceTable.Id(id.Substring(id.IndexOf('/') + 1));
                var visibility = View.Attr(attrs, "visibility");
                if (visibility != null)
                    view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                parent.AddView(view);
            }
        }

        View Create(XElement element)
        {
            var name = element.Name.LocalName;
            var type = FindType(name) ?? throw new Java.Lang.RuntimeException("Binary XML file: Error inflating class " + name);
            var constructor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) })
                ?? throw new Java.Lang.RuntimeException("Binary XML file: Error inflating class " + name + ": no (Context, IAttributeSet) constructor");
            try
            {
                return (View)constructor.Invoke(new object[] { Context, new AttributeSet(element) });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>The view type an element names: by its last dotted segment among the views of the
        /// platform and the app, the dotted name choosing between equals; a bare name prefers android.widget.</summary>
        static Type FindType(string name)
        {
            if (_types == null)
                _types = new[] { typeof(View).Assembly, DeviceState.App }.Where(a => a != null).Distinct()
                    .SelectMany(a => a.GetTypes())
                    .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                    .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.ToList());
            if (!_types.TryGetValue(name.Substring(name.LastIndexOf('.') + 1), out var candidates))
                return null;
            return candidates.FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                ?? candidates.FirstOrDefault(t => t.Namespace == "Android.Widget" || t.Namespace == "Android.Views")
                ?? candidates[0];
        }
    }

    public interface IMenu
    {
        int Size();
        IMenuItem GetItem(int index);
        IMenuItem FindItem(int id);
        void Clear();
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetTitle(string title);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal string Icon, ShowAsAction;

        public int ItemId { get; internal set; }
        public string Title { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }

        public IMenuItem SetTitle(string title)
        {
            Title = title;
            return this;
        }
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public int Size() => Items.Count;

        public IMenuItem GetItem(int index) => Items[index];

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

        public void Clear() => Items.Clear();
    }

    /// <summary>Reads the app's Resources/menu/NAME.xml.</summary>
    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context)
        {
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            XNamespace android = ResourceTable.AndroidNs;
            foreach (var e in XDocument.Load(ResourceTable.MenuFile(menuRes)).Root.Descendants().Where(e => e.Name.LocalName == "item"))
            {
                var id = (string)e.Attribute(android + "id");
                var item = new MenuItem
                {
                    ItemId = id == null ? 0 : ResourceTable.Id(id.Substring(id.IndexOf('/') + 1)),
                    Icon = ResourceTable.Resolve((string)e.Attribute(android + "icon")),
                    ShowAsAction = e.Attributes().FirstOrDefault(a => a.Name.LocalName == "showAsAction")?.Value
                };
                item.SetTitle(ResourceTable.Resolve((string)e.Attribute(android + "title")));
                item.SetVisible((string)e.Attribute(android + "visible") != "false");
                ((Menu)menu).Items.Add(item);
            }
        }
    }
}
