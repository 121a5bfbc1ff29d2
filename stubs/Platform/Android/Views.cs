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
        UnderlineText = 8
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Right;

        public int Width() => Right - Left;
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

        /// <summary>
        /// A fixed 48 for every drawable; Android gives the drawable's own size, or -1 when it has
        /// none.
        /// </summary>
        public int IntrinsicWidth => 48;

        public int IntrinsicHeight => 48;

        /// <summary>
        /// Top and bottom are ignored, since this Rect keeps only left and right.
        /// </summary>
        public void SetBounds(int left, int top, int right, int bottom)
        {
            Bounds.Left = left;
            Bounds.Right = right;
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        TextVariationVisiblePassword = 144,
        TextFlagCapCharacters = 4096
    }

    public class TextChangedEventArgs : EventArgs
    {
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Search = 3
    }
}

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Gone = 8
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1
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

        /// <summary>X within the view; views fill the screen from its left edge, so it is the screen X.</summary>
        public float GetX() => RawX;
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;
        /// <summary>The device's screen width in pixels; views fill it.</summary>
        internal const int ScreenWidth = 1080;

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
            var id = attrs.GetAttributeValue(ResourceTable.AndroidNs, "id");
            if (id != null)
                Id = ResourceTable.Id(id);
        }

        /// <summary>An android: attribute of the element, with @string references resolved.</summary>
        internal static string Attr(IAttributeSet attrs, string name) =>
            ResourceTable.Resolve(attrs.GetAttributeValue(ResourceTable.AndroidNs, name));

        /// <summary>Stand-in only: the attributes the view was inflated with (null when built in code).</summary>
        public IAttributeSet Attributes { get; }

        public Context Context { get; }

        public int Id { get; } = NoId;

        internal ViewGroup Parent { get; set; }

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Clickable { get; set; }

        public bool IsFocused => Context is Activity a && a.CurrentFocus == this;

        public string ContentDescription { get; set; }

        /// <summary>
        /// Fixed at the screen width for every view, where Android gives the laid-out position.
        /// </summary>
        public int Right => ScreenWidth;

        public int Width => ScreenWidth;

        /// <summary>
        /// Always returns true, even for a view that is not focusable, where Android returns false.
        /// </summary>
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

        public bool PerformClick()
        {
            if (_click == null && _clickListener == null)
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

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public void AddView(View child)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            _children.Add(child);
            child.Parent = this;
        }

        public void RemoveView(View view)
        {
            if (_children.Remove(view))
                view.Parent = null;
        }

        public void RemoveAllViews()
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
        static Dictionary<string, Type> _types;
        readonly Context _context;

        LayoutInflater(Context context)
        {
            _context = context;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        /// <summary>The layout's view tree, each element made by its view type's (Context, IAttributeSet)
        /// constructor; the app's layouts are inflated unattached.</summary>
        public View Inflate(int resource, ViewGroup root) => Inflate(XDocument.Load(ResourceTable.LayoutFile(resource)).Root);

        View Inflate(XElement element)
        {
            var view = Create(element);
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Inflate(child));
            return view;
        }

        View Create(XElement element)
        {
            var name = element.Name.LocalName;
            var type = FindType(name) ?? throw new Java.Lang.RuntimeException("Binary XML file: Error inflating class " + name);
            var constructor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) })
                ?? throw new Java.Lang.RuntimeException("Binary XML file: Error inflating class " + name + ": no (Context, IAttributeSet) constructor");
            try
            {
                return (View)constructor.Invoke(new object[] { _context, new AttributeSet(element) });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>The view type an element names, by its last dotted segment among the views of the
        /// platform and the app.</summary>
        static Type FindType(string name)
        {
            _types ??= new[] { typeof(View).Assembly, DeviceState.App }.Distinct()
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract)
                .ToDictionary(t => t.Name);
            // Only the simple name after the last dot is matched, so a wrong package prefix still
            // resolves, where Android requires the exact class name.
            return _types.TryGetValue(name.Substring(name.LastIndexOf('.') + 1), out var type) ? type : null;
        }
    }

    public interface IMenu
    {
        int Size();
        IMenuItem GetItem(int index);
        void Clear();
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetVisible(bool visible);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; internal set; }
        internal string Title;
        internal bool IsVisible = true;

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public int Size() => Items.Count;

        public IMenuItem GetItem(int index) => Items[index];

        public void Clear() => Items.Clear();

        /// <summary>Adds the items of the app's Resources/menu/NAME.xml; their icons must exist.</summary>
        internal void Inflate(int menuRes)
        {
            XNamespace android = ResourceTable.AndroidNs;
            // Items nested in groups or submenus all land in this one flat menu, where Android
            // puts submenu items into their own submenu.
            foreach (var e in XDocument.Load(ResourceTable.MenuFile(menuRes)).Root.Descendants().Where(e => e.Name.LocalName == "item"))
            {
                ResourceTable.Resolve((string)e.Attribute(android + "icon"));
                Items.Add(new MenuItem
                {
                    ItemId = ResourceTable.Id((string)e.Attribute(android + "id")),
                    Title = ResourceTable.Resolve((string)e.Attribute(android + "title"))
                });
            }
        }
    }
}
