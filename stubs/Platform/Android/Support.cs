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

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public Resources Resources => Activity?.Resources ?? throw NotAttached();

        public FragmentManager FragmentManager { get; internal set; }

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        public int Id => ContainerId;

        public bool HasOptionsMenu { get; set; }

        public bool RetainInstance { get; set; }

        Java.Lang.IllegalStateException NotAttached() => new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to Activity");

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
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

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => (Activity ?? throw NotAttached()).StartActivity(intent);

        /// <summary>The result comes back to this fragment's OnActivityResult.</summary>
        public void StartActivityForResult(Intent intent, int requestCode) =>
            ActivityManager.Start(intent, Activity ?? throw NotAttached(), requestCode, this);
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
    {
        internal bool Dismissed;

        public Dialog Dialog { get; internal set; }

        public bool Cancelable { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        public virtual void Dismiss()
        {
            if (Dismissed)
                return;
            Dismissed = true;
            Dialog?.Dismiss();
            FragmentManager?.BeginTransaction().Remove(this).Commit();
        }

        public virtual void OnDismiss(IDialogInterface dialog) => Dismiss();

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager _manager;
        internal readonly List<(bool Add, int ContainerId, Fragment Fragment, string Tag, bool Replace)> Ops = new List<(bool, int, Fragment, string, bool)>();
        internal bool ToBackStack;
        internal string Name;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op(true, containerViewId, fragment, tag, false);

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Op(true, containerViewId, fragment, null, false);

        public FragmentTransaction Add(Fragment fragment, string tag) => Op(true, 0, fragment, tag, false);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op(true, containerViewId, fragment, tag, true);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op(true, containerViewId, fragment, null, true);

        public FragmentTransaction Remove(Fragment fragment) => Op(false, 0, fragment, null, false);

        FragmentTransaction Op(bool add, int containerId, Fragment fragment, string tag, bool replace)
        {
            Ops.Add((add, containerId, fragment, tag, replace));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            ToBackStack = true;
            Name = name;
            return this;
        }

        /// <summary>Runs the transaction on the next UI-thread turn, as Android does, so that a fragment
        /// that fails to build crashes the app there.</summary>
        public int Commit()
        {
            Looper.MainLooper.Post(() => _manager.Execute(this));
            return -1;
        }

        public int CommitAllowingStateLoss() => Commit();
    }

    /// <summary>Moves fragments through their lifecycle with the activity, puts their views into
    /// their containers and keeps the back stack.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4;

        readonly FragmentActivity _activity;
        internal readonly List<Fragment> Added = new List<Fragment>();
        readonly List<List<(Fragment Added, List<Fragment> Removed)>> _backStack = new List<List<(Fragment, List<Fragment>)>>();
        int _state;

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public IList<Fragment> Fragments => Added.ToList();

        public Fragment FindFragmentById(int id) => Added.LastOrDefault(f => f.ContainerId == id);

        internal int Execute(FragmentTransaction transaction)
        {
            var record = new List<(Fragment, List<Fragment>)>();
            foreach (var op in transaction.Ops)
            {
                if (!op.Add)
                {
                    Added.Remove(op.Fragment);
                    MoveTo(op.Fragment, transaction.ToBackStack ? Created : Initializing);
                    record.Add((null, new List<Fragment> { op.Fragment }));
                    continue;
                }
                var removed = op.Replace ? Added.Where(f => f.ContainerId == op.ContainerId).ToList() : new List<Fragment>();
                op.Fragment.ContainerId = op.ContainerId;
                op.Fragment.Tag = op.Tag;
                Added.Add(op.Fragment);
                foreach (var f in removed)
                {
                    Added.Remove(f);
                    MoveTo(f, transaction.ToBackStack ? Created : Initializing);
                }
                MoveTo(op.Fragment, _state);
                record.Add((op.Fragment, removed));
            }
            if (transaction.ToBackStack)
                _backStack.Add(record);
            return transaction.ToBackStack ? _backStack.Count - 1 : -1;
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
                if (added != null)
                {
                    Added.Remove(added);
                    MoveTo(added, Initializing);
                }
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

        void MoveTo(Fragment f, int target)
        {
            while (f.State < target)
            {
                switch (f.State)
                {
                    case Initializing:
                        f.Activity = _activity;
                        f.FragmentManager = this;
                        f.OnCreate(null);
                        break;
                    case Created:
                        CreateView(f);
                        f.OnActivityCreated(null);
                        break;
                    case ActivityCreated:
                        f.OnStart();
                        (f as DialogFragment)?.Dialog?.Show();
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
                    case ActivityCreated:
                        f.OnStop();
                        break;
                    case Created:
                        f.OnDestroyView();
                        (f.View?.Parent as ViewGroup)?.RemoveView(f.View);
                        f.View = null;
                        if (f is DialogFragment d && d.Dialog != null)
                        {
                            d.Dismissed = true;
                            d.Dialog.Dismiss();
                        }
                        break;
                    case Initializing:
                        f.OnDestroy();
                        f.Activity = null;
                        break;
                }
            }
        }

        void CreateView(Fragment f)
        {
            var dialogFragment = f as DialogFragment;
            if (dialogFragment != null)
                dialogFragment.Dialog = dialogFragment.OnCreateDialog(null);
            ViewGroup container = null;
            if (f.ContainerId != 0)
                container = _activity.FindViewById(f.ContainerId) as ViewGroup
                    ?? throw new Java.Lang.RuntimeException("No view found for id 0x" + f.ContainerId.ToString("x") + " for fragment " + f.GetType().Name);
            f.View = f.OnCreateView(_activity.LayoutInflater, container, null);
            if (f.View != null)
            {
                if (dialogFragment != null)
                    dialogFragment.Dialog.SetContentView(f.View);
                else
                    container?.AddView(f.View);
                f.OnViewCreated(f.View, null);
            }
            if (dialogFragment != null)
            {
                dialogFragment.Dialog.SetCancelable(dialogFragment.Cancelable);
                dialogFragment.Dialog.SetOnDismissListener(dialogFragment);
                dialogFragment.Dialog.SetOnCancelListener(dialogFragment);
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
            SupportFragmentManager.Dispatch(V4.App.FragmentManager.ActivityCreated);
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

        protected override void OnStop()
        {
            base.OnStop();
            SupportFragmentManager.Dispatch(V4.App.FragmentManager.ActivityCreated);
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
            OnOptionsItemSelected(item) || SupportFragmentManager.Fragments.Any(f => f.HasOptionsMenu && f.OnOptionsItemSelected(item));

        internal override void DeliverResult(int requestCode, Result resultCode, Intent data, Java.Lang.Object fragment)
        {
            if (fragment is Fragment f)
            {
                if (f.Activity == this)
                    f.OnActivityResult(requestCode, (int)resultCode, data);
                return;
            }
            base.DeliverResult(requestCode, resultCode, data, fragment);
        }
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
            activity.GetString(openDrawerContentDescRes);
            activity.GetString(closeDrawerContentDescRes);
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        public virtual void OnDrawerOpened(View drawerView)
        {
        }

        public virtual void OnDrawerClosed(View drawerView)
        {
        }

        public virtual void OnDrawerSlide(View drawerView, float slideOffset)
        {
        }

        public virtual void OnDrawerStateChanged(int newState)
        {
        }

        public void SyncState()
        {
        }

        public void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != HomeId || !DrawerIndicatorEnabled)
                return false;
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
        readonly List<IDrawerListener> _listeners = new List<IDrawerListener>();

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public interface IDrawerListener
        {
            void OnDrawerClosed(View drawerView);
            void OnDrawerOpened(View drawerView);
            void OnDrawerSlide(View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }

        /// <summary>The children laid out as drawers (those with a layout_gravity).</summary>
        internal IEnumerable<View> Drawers =>
            Enumerable.Range(0, ChildCount).Select(GetChildAt).Where(c => c.Attributes?.GetAttributeValue(Android.Content.Res.ResourceTable.AndroidNs, "layout_gravity") != null);

        public void SetDrawerListener(IDrawerListener listener)
        {
            _listeners.Clear();
            if (listener != null)
                _listeners.Add(listener);
        }

        public void AddDrawerListener(IDrawerListener listener) => _listeners.Add(listener);

        public void RemoveDrawerListener(IDrawerListener listener) => _listeners.Remove(listener);

        public bool IsDrawerOpen(View drawer) => _open.Contains(drawer);

        public void OpenDrawer(View drawerView)
        {
            if (!Drawers.Contains(drawerView))
                throw new Java.Lang.RuntimeException("View " + drawerView + " is not a sliding drawer");
            if (!_open.Add(drawerView))
                return;
            foreach (var l in _listeners.ToList())
            {
                l.OnDrawerSlide(drawerView, 1);
                l.OnDrawerOpened(drawerView);
                l.OnDrawerStateChanged(0);
            }
        }

        public void CloseDrawer(View drawerView)
        {
            if (!Drawers.Contains(drawerView))
                throw new Java.Lang.RuntimeException("View " + drawerView + " is not a sliding drawer");
            if (!_open.Remove(drawerView))
                return;
            foreach (var l in _listeners.ToList())
            {
                l.OnDrawerSlide(drawerView, 0);
                l.OnDrawerClosed(drawerView);
                l.OnDrawerStateChanged(0);
            }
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
        IOnMenuItemClickListener _menuListener;

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Title = ResourceTable.Resolve(attrs?.GetAttributeValue("http://schemas.android.com/apk/res-auto", "title")) ?? Attr(attrs, "title");
        }

        public string Title { get; set; }

        public IMenu Menu { get; } = new Android.Views.Menu();

        /// <summary>The navigation icon's drawable name, if one is set.</summary>
        internal string NavigationIcon { get; private set; }

        internal IOnMenuItemClickListener MenuItemClickListener => _menuListener;

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public void InflateMenu(int resId) => new MenuInflater(Context).Inflate(resId, Menu);

        public void SetOnMenuItemClickListener(IOnMenuItemClickListener listener) => _menuListener = listener;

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

        public virtual void SetAdapter(Adapter adapter)
        {
            if (_adapter != null)
                _adapter.DataSetChanged -= Changed;
            _adapter = adapter;
            if (adapter != null)
                adapter.DataSetChanged += Changed;
            _dirty = true;
        }

        public Adapter GetAdapter() => _adapter;

        void Changed() => _dirty = true;

        /// <summary>Row holders, one per position, kept until the data changes, then bound again.</summary>
        internal IReadOnlyList<ViewHolder> Holders => _holders;

        internal override void Layout()
        {
            var count = _adapter?.ItemCount ?? 0;
            if (_dirty || count != _holders.Count)
            {
                _dirty = false;
                var old = _holders.ToList();
                _holders.Clear();
                RemoveAllViews();
                for (var i = 0; i < count; i++)
                {
                    var type = _adapter.GetItemViewType(i);
                    var holder = i < old.Count && old[i].ItemViewType == type ? old[i] : _adapter.OnCreateViewHolder(this, type);
                    holder.ItemViewType = type;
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

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => -1;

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

            internal int ItemViewType;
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

    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Hint = Attr(attrs, "hint");
        }

        public string Hint { get; set; }
    }

    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
