// Stand-in for the AndHUD, Plugin.CurrentActivity and Plugin.Permissions libraries.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace AndroidHUD
{
    public enum MaskType
    {
        None = 1,
        Clear = 2,
        Black = 3
    }

    /// <summary>One HUD at a time, as AndHUD: each Show replaces the last; it stays until
    /// dismissed or its timeout passes.</summary>
    public class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();

        /// <summary>
        /// The progress and mask type are dropped in this stub. AndHUD draws a progress ring for a
        /// progress of zero or more and dims the screen behind the HUD for MaskType.Black.
        /// </summary>
        public void Show(Context context, string status, int progress, MaskType maskType, TimeSpan timeout) =>
            DeviceState.ShowHud("hud", status, timeout);

        public void ShowToast(Context context, string status, MaskType maskType, TimeSpan timeout, bool centered = true) =>
            DeviceState.ShowHud("toast", status, timeout);

        /// <summary>The device has no touch on the HUD itself, so neither callback runs.</summary>
        public void ShowErrorWithStatus(Context context, string status, MaskType maskType, TimeSpan timeout, Action clickCallback, Action cancelCallback = null) =>
            DeviceState.ShowHud("error", status, timeout);

        public void Dismiss(Context context = null) => DeviceState.DismissHud();
    }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        sealed class CurrentActivityImplementation : ICurrentActivity
        {
            /// <summary>
            /// Holds only what was last assigned. The plugin also follows the current activity
            /// through lifecycle callbacks once it is initialised, which this stub does not do.
            /// </summary>
            public Activity Activity { get; set; }
        }
    }
}

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Calendar
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);
        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);
        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
    }
}

namespace Plugin.Permissions
{
    using Plugin.CurrentActivity;
    using Plugin.Permissions.Abstractions;

    public static class CrossPermissions
    {
        public static IPermissions Current => PermissionsImplementation.Current;
    }

    /// <summary>Asks through the current activity's RequestPermissions; the activity's
    /// OnRequestPermissionsResult must hand the answer to OnRequestPermissionsResult here.</summary>
    public class PermissionsImplementation : IPermissions
    {
        const int RequestCode = 25;
        TaskCompletionSource<Dictionary<Permission, PermissionStatus>> _pending;
        Permission[] _asked;

        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        /// <summary>The Android permissions of a group; Calendar is the one group the app asks for.</summary>
        static string[] Names(Permission permission) => new[] { "android.permission.READ_CALENDAR", "android.permission.WRITE_CALENDAR" };

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            var names = Names(permission).Where(DeviceState.Declares).ToList();
            if (names.Count == 0)
                return Task.FromResult(PermissionStatus.Unknown);
            return Task.FromResult(names.All(DeviceState.IsGranted) ? PermissionStatus.Granted : PermissionStatus.Denied);
        }

        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
        {
            var activity = CrossCurrentActivity.Current.Activity;
            return Task.FromResult(activity != null && Names(permission).Any(activity.ShouldShowRequestPermissionRationale));
        }

        public async Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            if (_pending != null)
                return await _pending.Task;
            var activity = CrossCurrentActivity.Current.Activity;
            var results = new Dictionary<Permission, PermissionStatus>();
            if (activity == null)
            {
                foreach (var p in permissions)
                    results[p] = PermissionStatus.Unknown;
                return results;
            }
            var ask = new List<Permission>();
            foreach (var p in permissions)
            {
                if (await CheckPermissionStatusAsync(p) == PermissionStatus.Granted)
                    results[p] = PermissionStatus.Granted;
                else
                    ask.Add(p);
            }
            if (ask.Count == 0)
                return results;
            _pending = new TaskCompletionSource<Dictionary<Permission, PermissionStatus>>();
            _asked = ask.ToArray();
            activity.RequestPermissions(ask.SelectMany(Names).ToArray(), RequestCode);
            foreach (var r in await _pending.Task)
                results[r.Key] = r.Value;
            return results;
        }

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode != RequestCode || _pending == null)
                return;
            var results = new Dictionary<Permission, PermissionStatus>();
            foreach (var p in _asked)
            {
                var names = Names(p);
                var granted = Enumerable.Range(0, permissions.Length).Where(i => names.Contains(permissions[i])).ToList();
                results[p] = granted.Count > 0 && granted.All(i => grantResults[i] == Android.Content.PM.Permission.Granted)
                    ? PermissionStatus.Granted : PermissionStatus.Denied;
            }
            var pending = _pending;
            _pending = null;
            pending.TrySetResult(results);
        }
    }
}
