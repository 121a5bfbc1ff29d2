// Stand-in for Mono.Android's Android.Content, Android.Content.Res, Android.Net and
// Android.Provider: contexts, intents, resources, the calendar provider and connectivity.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics.Drawables;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";

        public virtual Res.Resources Resources => Res.Resources.App;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        /// <summary>
        /// Only the connectivity service is known to this stub, and any other name gives null.
        /// Android returns the matching system service for its other names, such as the alarm or
        /// window service.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) =>
            name == ConnectivityService ? new Net.ConnectivityManager() : null;

        /// <summary>Starts the activity on top of the current stack, or sends the intent outside the app.</summary>
        public virtual void StartActivity(Intent intent) => ActivityManager.Start(intent, null, -1, null);
    }

    [Flags]
    public enum ActivityFlags
    {
        None = 0,
        NewTask = 0x10000000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        readonly Dictionary<string, string> _extras = new Dictionary<string, string>();

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        /// <summary>Stand-in only: the activity class the intent names, if any.</summary>
        public Type ComponentType { get; set; }

        public string Action { get; }

        public Android.Net.Uri Data { get; private set; }

        public ActivityFlags Flags { get; set; }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => _extras.TryGetValue(name, out var value) ? value : null;
    }

    public class ContentValues : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void Put(string key, string value) => Values[key] = value;

        /// <summary>
        /// This stub widens an int to long before storing it. Android's ContentValues keeps it as
        /// an Integer.
        /// </summary>
        public void Put(string key, int value) => Values[key] = (long)value;

        public void Put(string key, long value) => Values[key] = value;
    }

    /// <summary>Knows the one provider the app writes to: the calendar (events and reminders).</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
        {
            // Only the calendar events and reminders URIs are accepted, and any other URI throws
            // here. Android passes an insert to whichever provider owns the URI's authority.
            var table = url.ToString() == Android.Provider.CalendarContract.Events.ContentUri.ToString() ? "events"
                : url.ToString() == Android.Provider.CalendarContract.Reminders.ContentUri.ToString() ? "reminders"
                : throw new Java.Lang.RuntimeException("Unknown URL " + url);
            if (!DeviceState.IsGranted("android.permission.WRITE_CALENDAR"))
                throw new Java.Lang.SecurityException("Permission Denial: writing com.android.providers.calendar.CalendarProvider2 uri " + url + " requires android.permission.WRITE_CALENDAR");
            return Android.Net.Uri.Parse(url + "/" + DeviceState.CalendarInsert(table, values.Values));
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
    }

    /// <summary>The app's resources: strings from Resources/values, drawables and mipmaps by file.</summary>
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources App = new Resources();

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string name) : base(name)
            {
            }
        }

        public string GetString(int id) => ResourceTable.GetString(id);

        public Drawable GetDrawable(int id) => new Drawable(ResourceTable.DrawableName(id));
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string _text;

        Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string LastPathSegment
        {
            get
            {
                // This stub reads the text as an absolute System.Uri, so a relative string such as
                // "a/b" throws UriFormatException. Android's getLastPathSegment would give "b".
                var path = new System.Uri(_text).AbsolutePath.TrimEnd('/');
                return path.Length == 0 ? null : System.Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1));
            }
        }

        public override string ToString() => _text;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// Always true in this stub, and the manager gives null when the network is off. Android's
        /// NetworkInfo can report a network that exists but is not connected.
        /// </summary>
        public bool IsConnected => true;
    }

    /// <summary>Follows the device's network switch.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo
        {
            get
            {
                if (!DeviceState.Declares("android.permission.ACCESS_NETWORK_STATE"))
                    throw new Java.Lang.SecurityException("ConnectivityService: Neither user nor current process has android.permission.ACCESS_NETWORK_STATE.");
                return DeviceState.NetworkOn ? new NetworkInfo() : null;
            }
        }
    }
}

namespace Android.Provider
{
    public static class CalendarContract
    {
        public static class Events
        {
            public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse("content://com.android.calendar/events");
        }

        public static class Reminders
        {
            public static Android.Net.Uri ContentUri => Android.Net.Uri.Parse("content://com.android.calendar/reminders");
        }
    }
}
