// Stand-in for the Android system around the app: package manager (manifest, permissions),
// window manager (dialogs, HUD, permission prompts), the calendar provider's store, the network
// switch and the process' end. The device program (stubs/Device) reads and drives it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml.Linq;
using Android.Content.Res;
using Android.OS;

namespace Android.App
{
    internal sealed class HudEntry
    {
        internal string Kind, Text;
        internal DateTime Expires;
        internal bool Dismissed, Printed;
    }

    internal sealed class PermissionPrompt
    {
        internal Activity Activity;
        internal string[] Permissions, Asked;
        internal int RequestCode;
        internal string Text;
    }

    internal static class DeviceState
    {
        internal static readonly object Lock = new object();
        internal static Assembly App;
        internal static string Home, Label;
        internal static bool NetworkOn = true;
        internal static string Ended;
        internal static readonly List<HudEntry> Hud = new List<HudEntry>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        internal static readonly List<PermissionPrompt> Prompts = new List<PermissionPrompt>();
        internal static readonly List<string> Sent = new List<string>();
        internal static Dictionary<string, List<Dictionary<string, string>>> Calendar = new Dictionary<string, List<Dictionary<string, string>>>();
        static readonly HashSet<string> Declared = new HashSet<string>();
        static Dictionary<string, bool> _grants = new Dictionary<string, bool>();

        static string DataFile(string name) => Path.Combine(Home, ".device", name);

        /// <summary>Installs the app: reads its resources and manifest and this device's stored state.</summary>
        internal static void Install(Assembly app, string appFolder, string home)
        {
            App = app;
            Home = home;
            ResourceTable.Load(app, appFolder);
            var manifest = Path.Combine(appFolder, "Properties", "AndroidManifest.xml");
            if (!File.Exists(manifest))
                throw new Resources.NotFoundException("missing resource: AndroidManifest.xml");
            var root = XDocument.Load(manifest).Root;
            XNamespace android = ResourceTable.AndroidNs;
            var application = root.Element("application");
            Label = ResourceTable.Resolve((string)application?.Attribute(android + "label"));
            ResourceTable.Resolve((string)application?.Attribute(android + "icon"));
            foreach (var p in root.Elements("uses-permission"))
                Declared.Add((string)p.Attribute(android + "name"));
            Directory.CreateDirectory(Path.Combine(home, ".device"));
            if (File.Exists(DataFile("permissions.json")))
                _grants = JsonSerializer.Deserialize<Dictionary<string, bool>>(File.ReadAllText(DataFile("permissions.json")));
            if (File.Exists(DataFile("calendar.json")))
                Calendar = JsonSerializer.Deserialize<Dictionary<string, List<Dictionary<string, string>>>>(File.ReadAllText(DataFile("calendar.json")));
        }

        internal static void End(string reason)
        {
            lock (Lock)
                Ended ??= reason;
            Looper.MainLooper?.Quit();
        }

        internal static bool Declares(string permission) => Declared.Contains(permission);

        internal static bool IsGranted(string permission)
        {
            lock (Lock)
                return _grants.TryGetValue(permission, out var g) && g;
        }

        internal static bool WasDenied(string permission)
        {
            lock (Lock)
                return _grants.TryGetValue(permission, out var g) && !g;
        }

        /// <summary>Asks the user for what is declared and not yet granted; undeclared ones are denied
        /// without a prompt. The answer goes to the activity's OnRequestPermissionsResult.</summary>
        internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            var ask = permissions.Where(p => Declares(p) && !IsGranted(p)).ToArray();
            var prompt = new PermissionPrompt { Activity = activity, Permissions = permissions, Asked = ask, RequestCode = requestCode };
            if (ask.Length == 0)
            {
                Answer(prompt, false);
                return;
            }
            var what = string.Join(" and ", ask.Select(p => p.Substring(p.LastIndexOf('_') + 1).ToLowerInvariant()).Distinct());
            prompt.Text = "Allow " + Label + " to access your " + what + "?";
            lock (Lock)
                Prompts.Add(prompt);
        }

        internal static void Answer(PermissionPrompt prompt, bool allow)
        {
            lock (Lock)
            {
                Prompts.Remove(prompt);
                foreach (var p in prompt.Asked)
                    _grants[p] = allow;
                File.WriteAllText(DataFile("permissions.json"), JsonSerializer.Serialize(_grants));
            }
            var results = prompt.Permissions.Select(p => IsGranted(p) ? Content.PM.Permission.Granted : Content.PM.Permission.Denied).ToArray();
            Looper.MainLooper.Post(() => prompt.Activity.OnRequestPermissionsResult(prompt.RequestCode, prompt.Permissions, results));
        }

        internal static void SendOutside(Content.Intent intent)
        {
            lock (Lock)
                Sent.Add((intent.Action + " " + intent.Data).Trim());
        }

        internal static void ShowHud(string kind, string text, TimeSpan timeout)
        {
            lock (Lock)
            {
                DismissHud();
                Hud.Add(new HudEntry { Kind = kind, Text = text, Expires = DateTime.UtcNow + timeout });
            }
        }

        internal static void DismissHud()
        {
            lock (Lock)
                foreach (var h in Hud)
                    h.Dismissed = true;
        }

        internal static long CalendarInsert(string table, Dictionary<string, object> values)
        {
            lock (Lock)
            {
                if (!Calendar.TryGetValue(table, out var rows))
                    Calendar[table] = rows = new List<Dictionary<string, string>>();
                // Every value is kept as invariant-culture text, whereas the calendar provider
                // stores each column in its declared type.
                var row = values.ToDictionary(v => v.Key, v => Convert.ToString(v.Value, CultureInfo.InvariantCulture));
                row["_id"] = (rows.Count + 1).ToString(CultureInfo.InvariantCulture);
                rows.Add(row);
                File.WriteAllText(DataFile("calendar.json"), JsonSerializer.Serialize(Calendar));
                return rows.Count;
            }
        }
    }
}
