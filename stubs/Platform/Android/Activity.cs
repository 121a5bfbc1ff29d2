// Stand-in for Mono.Android's Android.App.Application and Activity, and for the activity
// manager that runs the app's activity stack on the UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Application : Context
    {
        public static Android.Content.Context Context { get; internal set; }

        /// <summary>Stand-in only: the UI thread's context, set by the device.</summary>
        public static System.Threading.SynchronizationContext SynchronizationContext { get; set; }

        /// <summary>Stand-in only: installs the app from its folder, with home as its data folder, and
        /// makes the application context, as the device does at boot (tests run app code this way).</summary>
        public static void Install(Assembly app, string appFolder, string home)
        {
            DeviceState.Install(app, appFolder, home);
            Context = new Application();
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class Activity : Context
    {
        FrameLayout _content;
        FragmentManager _fragmentManager;
        internal Result ResultCode = Result.Canceled;
        internal (Activity Caller, int RequestCode, Support.V4.App.Fragment Fragment) ResultTo;
        internal bool Started, Resumed, Destroyed;
        internal readonly Menu OptionsMenu = new Menu();

        public Intent Intent { get; set; }

        public string Title { get; set; }

        public bool IsFinishing { get; internal set; }

        public View CurrentFocus { get; internal set; }

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public FragmentManager FragmentManager => _fragmentManager ??= new FragmentManager(this);

        /// <summary>The window's content frame, which holds the content view.</summary>
        internal FrameLayout Content => _content ??= new FrameLayout(this);

        /// <summary>
        /// The base body is empty in this stub, while Android's base onCreate does work of its own
        /// and must be called by every override.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnBackPressed() => Finish();

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));

        public void SetContentView(View view)
        {
            Content.RemoveAllViews();
            Content.AddView(view);
        }

        public View FindViewById(int id) => Content.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void SetResult(Result resultCode) => ResultCode = resultCode;

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Looper.MainLooper.Post(() => ActivityManager.Finished(this));
        }

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
                action();
            else
                Looper.MainLooper.Post(action);
        }

        public void RequestPermissions(string[] permissions, int requestCode) => DeviceState.RequestPermissions(this, permissions, requestCode);

        public bool ShouldShowRequestPermissionRationale(string permission) => DeviceState.WasDenied(permission);

        public void InvalidateOptionsMenu() => Looper.MainLooper.Post(CreateOptionsMenu);

        internal void CreateOptionsMenu()
        {
            if (Destroyed)
                return;
            OptionsMenu.Clear();
            if (OnCreateOptionsMenu(OptionsMenu))
                OnPrepareOptionsMenu(OptionsMenu);
        }

        /// <summary>An options item was picked: the activity first, then (FragmentActivity) its fragments.</summary>
        internal virtual bool PerformOptionsItemSelected(IMenuItem item) => OnOptionsItemSelected(item);

        internal void PerformCreate()
        {
            // The saved state passed here is always null, so an activity is never recreated from a
            // Bundle; Android passes the saved Bundle when it recreates an activity.
            OnCreate(null);
            PerformStart();
            OnPostCreate(null);
            PerformResume();
            Looper.MainLooper.Post(CreateOptionsMenu);
        }

        internal void PerformStart()
        {
            OnStart();
            Started = true;
        }

        internal void PerformResume()
        {
            OnResume();
            OnPostResume();
            Resumed = true;
        }

        internal void PerformPause()
        {
            Resumed = false;
            OnPause();
        }

        /// <summary>
        /// Stopping only clears the flag in this stub and calls no OnStop, unlike Android, which
        /// calls the activity's onStop.
        /// </summary>
        internal void PerformStop() => Started = false;

        internal void PerformDestroy()
        {
            Destroyed = true;
            OnDestroy();
        }
    }

    /// <summary>The app's activity stack: starts, finishes and hands back results, each step posted
    /// to the UI thread as Android does.</summary>
    internal static class ActivityManager
    {
        internal static readonly List<Activity> Stack = new List<Activity>();

        internal static Activity Top => Stack.LastOrDefault();

        /// <summary>Starts the intent's activity; a request code asks for its result, which goes back
        /// to the fragment that asked.</summary>
        internal static void Start(Intent intent, Activity caller, int requestCode, Support.V4.App.Fragment fragment)
        {
            if (intent.ComponentType == null || !typeof(Activity).IsAssignableFrom(intent.ComponentType))
            {
                DeviceState.SendOutside(intent);
                if (requestCode >= 0)
                    Looper.MainLooper.Post(() => Deliver(caller, requestCode, Result.Canceled, fragment));
                return;
            }
            if (requestCode >= 0 && intent.Flags.HasFlag(ActivityFlags.NewTask))
            {
                // A result cannot cross into a new task: Android cancels it at once.
                Looper.MainLooper.Post(() => Deliver(caller, requestCode, Result.Canceled, fragment));
                requestCode = -1;
            }
            Looper.MainLooper.Post(() => Launch(intent, caller, requestCode, fragment));
        }

        static void Deliver(Activity caller, int requestCode, Result resultCode, Support.V4.App.Fragment fragment)
        {
            if (fragment.Activity == caller)
                fragment.OnActivityResult(requestCode, (int)resultCode, null);
        }

        static void Launch(Intent intent, Activity caller, int requestCode, Support.V4.App.Fragment fragment)
        {
            var attribute = intent.ComponentType.GetCustomAttribute<ActivityAttribute>() ?? new ActivityAttribute();
            ResourceTable.Resolve(attribute.Theme);
            ResourceTable.Resolve(attribute.Icon);
            var top = Top;
            // A singleTop relaunch here only pauses and resumes the top activity, while Android
            // also hands that activity the new intent through onNewIntent.
            if (top != null && top.GetType() == intent.ComponentType && !top.IsFinishing && attribute.LaunchMode == LaunchMode.SingleTop)
            {
                top.PerformPause();
                top.PerformResume();
                return;
            }
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            activity.Title = ResourceTable.Resolve(attribute.Label) ?? DeviceState.Label;
            activity.ResultTo = (caller, requestCode, fragment);
            if (top != null && top.Resumed)
                top.PerformPause();
            Stack.Add(activity);
            activity.PerformCreate();
            if (top != null && !top.Destroyed)
            {
                if (top.Started)
                    top.PerformStop();
                var topAttribute = top.GetType().GetCustomAttribute<ActivityAttribute>();
                if (topAttribute != null && topAttribute.NoHistory && !top.IsFinishing)
                {
                    top.IsFinishing = true;
                    Stack.Remove(top);
                    top.PerformDestroy();
                }
            }
        }

        internal static void Finished(Activity activity)
        {
            if (activity.Destroyed)
                return;
            var wasTop = Top == activity;
            if (activity.Resumed)
                activity.PerformPause();
            Stack.Remove(activity);
            var (caller, requestCode, fragment) = activity.ResultTo;
            if (caller != null && requestCode >= 0 && !caller.Destroyed)
                Deliver(caller, requestCode, activity.ResultCode, fragment);
            var next = Top;
            if (wasTop && next != null)
            {
                if (!next.Started)
                    next.PerformStart();
                if (!next.Resumed)
                    next.PerformResume();
            }
            if (activity.Started)
                activity.PerformStop();
            activity.PerformDestroy();
            if (Stack.Count == 0)
                DeviceState.End("app ended");
        }
    }
}
