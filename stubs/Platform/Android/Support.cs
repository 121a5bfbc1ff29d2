// Stand-in for the Xamarin Android support libraries (v4 fragments and drawer, v7 AppCompat,
// RecyclerView, Toolbar, CardView, design widgets).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        internal int State, ContainerId;
        internal View View;

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public Resources Resources => Activity?.Resources ?? throw NotAttached();

        public bool HasOptionsMenu { get; set; }

        /// <summary>
        /// Only stored: the fragment manager here never reads it, so a retained fragment is
        /// destroyed with its activity like any other.
        /// </summary>
        public bool RetainInstance { get; set; }

        Java.Lang.IllegalStateException NotAttached() => new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to Activity");

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public void StartActivity(Intent intent) => (Activity ?? throw NotAttached()).StartActivity(intent);

        /// <summary>The result comes back to this fragment's OnActivityResult.</summary>
        public void StartActivityForResult(Intent intent, int requestCode) =>
            ActivityManager.Start(intent, Activity ?? throw NotAttached(), requestCode, this);
    }

    public class DialogFragment : Fragment
    {
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager _manager;
        internal readonly List<(int ContainerId, Fragment Fragment)> Replacements = new List<(int, Fragment)>();
        internal bool ToBackStack;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// The tag argument is ignored, where Android records it on the fragment for lookup by tag.
        /// </summary>
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            Replacements.Add((containerViewId, fragment));
            return this;
        }

        /// <summary>
        /// The name argument is ignored; Android stores it on the back-stack entry.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name)
        {
            ToBackStack = true;
            return this;
        }

        /// <summary>Runs the transaction on the next UI-thread turn, as Android does, so that a fragment
        /// that fails to build crashes the app there.</summary>
        public int Commit()
        {
            Looper.MainLooper.Post(() => _manager.Execute(this));
            // Always returns -1, whereas Android returns the back-stack entry id when
            // AddToBackStack was called.
            return -1;
        }
    }

    /// <summary>Moves fragments through their lifecycle with the activity, puts their views into
    /// their containers and keeps the back stack.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        /// <summary>A fragment is made (Created), then has its view (Started), then runs (Resumed).</summary>
        internal const int Initializing = 0, Created = 1, Started = 2, Resumed = 3;

        readonly FragmentActivity _activity;
        internal readonly List<Fragment> Added = new List<Fragment>();
        readonly List<List<(Fragment Added, List<Fragment> Removed)>> _backStack = new List<List<(Fragment, List<Fragment>)>>();
        int _state;

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) => Added.LastOrDefault(f => f.ContainerId == id);

        internal void Execute(FragmentTransaction transaction)
        {
            var record = new List<(Fragment, List<Fragment>)>();
            foreach (var (containerId, fragment) in transaction.Replacements)
            {
                var removed = Added.Where(f => f.ContainerId == containerId).ToList();
                fragment.ContainerId = containerId;
                Added.Add(fragment);
                foreach (var f in removed)
                {
                    Added.Remove(f);
                    MoveTo(f, transaction.ToBackStack ? Created : Initializing);
                }
                MoveTo(fragment, _state);
                record.Add((fragment, removed));
            }
            if (transaction.ToBackStack)
                _backStack.Add(record);
        }

        /// <summary>Undoes the newest back-stack transaction: its fragments go, the ones it replaced come back.</summary>
        public bool PopBackStackImmediate()
        {
            if (_backStack.Count == 0)
                return false;
            var record = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            foreach (var (added, removed) in Enumerable.Reverse(record))
            {
                Added.Remove(added);
                MoveTo(added, Initializing);
                foreach (var f in removed)
                {
                    Added.Add(f);
                    MoveTo(f, _state);
                }
            }
            return true;
        }

        internal void Dispatch(int state)
        {
            _state = state;
            foreach (var f in Added.ToList())
                MoveTo(f, state);
            if (state == Initializing)
                foreach (var f in _backStack.SelectMany(r => r).SelectMany(r => r.Removed).Distinct().ToList())
                    MoveTo(f, Initializing);
        }

        /// <summary>
        /// Fragments only get OnCreate, OnCreateView, OnResume, OnPause, OnDestroyView and
        /// OnDestroy here, always with a null bundle; Android also calls attach, view-created,
        /// start and stop callbacks.
        /// </summary>
        void MoveTo(Fragment f, int target)
        {
            while (f.State < target)
            {
                switch (f.State)
                {
                    case Initializing:
                        f.Activity = _activity;
                        f.OnCreate(null);
                        break;
                    case Created:
                        var container = _activity.FindViewById(f.ContainerId) as ViewGroup
                            ?? throw new Java.Lang.RuntimeException("No view found for id 0x" + f.ContainerId.ToString("x") + " for fragment " + f.GetType().Name);
                        f.View = f.OnCreateView(_activity.LayoutInflater, container, null);
                        if (f.View != null)
                            container.AddView(f.View);
                        break;
                    case Started:
                        f.OnResume();
                        break;
                }
                f.State++;
            }
            while (f.State > target)
            {
                f.State--;
                switch (f.State)
                {
                    case Started:
                        f.OnPause();
                        break;
                    case Created:
                        f.OnDestroyView();
                        (f.View?.Parent as ViewGroup)?.RemoveView(f.View);
                        f.View = null;
                        break;
                    case Initializing:
                        f.OnDestroy();
                        f.Activity = null;
                        break;
                }
            }
        }
    }

    public class FragmentActivity : Activity
    {
        FragmentManager _fragments;

        public FragmentManager SupportFragmentManager => _fragments ??= new FragmentManager(this);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportFragmentManager.Dispatch(V4.App.FragmentManager.Created);
        }

        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.Dispatch(V4.App.FragmentManager.Started);
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            SupportFragmentManager.Dispatch(V4.App.FragmentManager.Resumed);
        }

        protected override void OnPause()
        {
            base.OnPause();
            SupportFragmentManager.Dispatch(V4.App.FragmentManager.Started);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            SupportFragmentManager.Dispatch(V4.App.FragmentManager.Initializing);
        }

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
                base.OnBackPressed();
        }

        internal override bool PerformOptionsItemSelected(IMenuItem item) =>
            OnOptionsItemSelected(item) || SupportFragmentManager.Added.ToList().Any(f => f.HasOptionsMenu && f.OnOptionsItemSelected(item));
    }

    public class ActionBarDrawerToggle : Java.Lang.Object, Widget.DrawerLayout.IDrawerListener
    {
        /// <summary>android.R.id.home, the id of the action bar's home item.</summary>
        const int HomeId = 16908332;
        readonly Widget.DrawerLayout _drawer;

        public ActionBarDrawerToggle(Activity activity, Widget.DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            _drawer = drawerLayout;
            activity.Resources.GetDrawable(drawerImageRes);
            activity.Resources.GetString(openDrawerContentDescRes);
            activity.Resources.GetString(closeDrawerContentDescRes);
        }

        public virtual void OnDrawerOpened(View drawerView)
        {
        }

        public virtual void OnDrawerClosed(View drawerView)
        {
        }

        /// <summary>
        /// Does nothing here; the support library updates the drawer indicator to match the
        /// drawer's state.
        /// </summary>
        public void SyncState()
        {
        }

        public void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != HomeId)
                return false;
            // Toggles the first drawer child, whereas the support library toggles the drawer at
            // the start edge.
            var drawer = _drawer.Drawers.First();
            if (_drawer.IsDrawerOpen(drawer))
                _drawer.CloseDrawer(drawer);
            else
                _drawer.OpenDrawer(drawer);
            return true;
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        readonly HashSet<View> _open = new HashSet<View>();
        IDrawerListener _listener;

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public interface IDrawerListener
        {
            void OnDrawerClosed(View drawerView);
            void OnDrawerOpened(View drawerView);
        }

        /// <summary>The children laid out as drawers (those with a layout_gravity).</summary>
        internal IEnumerable<View> Drawers =>
            Enumerable.Range(0, ChildCount).Select(GetChildAt).Where(c => c.Attributes?.GetAttributeValue(Android.Content.Res.ResourceTable.AndroidNs, "layout_gravity") != null);

        public void SetDrawerListener(IDrawerListener listener) => _listener = listener;

        public bool IsDrawerOpen(View drawer) => _open.Contains(drawer);

        public void OpenDrawer(View drawerView)
        {
            // Throws RuntimeException where the support library throws IllegalArgumentException,
            // so a catch for the latter will not catch this.
            if (!Drawers.Contains(drawerView))
                throw new Java.Lang.RuntimeException("View " + drawerView + " is not a sliding drawer");
            // Opening is immediate and the listener runs at once; on Android the callback comes
            // after the slide animation ends.
            if (_open.Add(drawerView))
                _listener?.OnDrawerOpened(drawerView);
        }

        public void CloseDrawer(View drawerView)
        {
            if (!Drawers.Contains(drawerView))
                throw new Java.Lang.RuntimeException("View " + drawerView + " is not a sliding drawer");
            if (_open.Remove(drawerView))
                _listener?.OnDrawerClosed(drawerView);
        }

        public void CloseDrawers()
        {
            foreach (var d in _open.ToList())
                CloseDrawer(d);
        }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
    }
}

namespace Android.Support.V7.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class AppCompatAutoCompleteTextView : AutoCompleteTextView
    {
        public AppCompatAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Title { get; set; }

        public IMenu Menu { get; } = new Android.Views.Menu();

        /// <summary>The navigation icon's drawable name, if one is set.</summary>
        internal string NavigationIcon { get; private set; }

        internal IOnMenuItemClickListener MenuItemClickListener { get; private set; }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public void InflateMenu(int resId) => ((Android.Views.Menu)Menu).Inflate(resId);

        public void SetOnMenuItemClickListener(IOnMenuItemClickListener listener) => MenuItemClickListener = listener;

        public void SetNavigationIcon(int resId) => NavigationIcon = ResourceTable.DrawableName(resId);

        internal void PerformNavigationClick() => NavigationClick?.Invoke(this, new NavigationClickEventArgs());

        public interface IOnMenuItemClickListener
        {
            bool OnMenuItemClick(IMenuItem item);
        }

        public class NavigationClickEventArgs : EventArgs
        {
        }
    }

    public class RecyclerView : ViewGroup
    {
        Adapter _adapter;
        readonly List<ViewHolder> _holders = new List<ViewHolder>();
        bool _dirty = true;

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetAdapter(Adapter adapter)
        {
            _adapter = adapter;
            // A null adapter throws here, whereas RecyclerView accepts null to clear its adapter.
            adapter.DataSetChanged += () => _dirty = true;
        }

        /// <summary>Row holders, one per position, kept until the data changes, then bound again.</summary>
        internal IReadOnlyList<ViewHolder> Holders => _holders;

        internal override void Layout()
        {
            var count = _adapter.ItemCount;
            if (_dirty || count != _holders.Count)
            {
                _dirty = false;
                var old = _holders.ToList();
                _holders.Clear();
                RemoveAllViews();
                // Every position is created and bound in one pass, with no layout manager;
                // RecyclerView binds only the rows that fit on screen and needs a layout manager
                // to show any.
                for (var i = 0; i < count; i++)
                {
                    // The view type is always 0, since the stub adapter has no GetItemViewType.
                    var holder = i < old.Count ? old[i] : _adapter.OnCreateViewHolder(this, 0);
                    _adapter.OnBindViewHolder(holder, i);
                    _holders.Add(holder);
                    AddView(holder.ItemView);
                }
            }
            base.Layout();
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal event Action DataSetChanged;

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged() => DataSetChanged?.Invoke();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }
        }
    }
}

namespace Android.Support.Design.Widget
{
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
