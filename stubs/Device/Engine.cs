// The device's engine, loaded with the app in its own load context: runs the UI thread, starts
// the app's launcher activity, carries out commands and waits until the app is quiet.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;

namespace Device
{
    public static class Engine
    {
        const int DueSoonMs = 1500, SettleMs = 300, CapMs = 20000;
        static Looper _looper;

        /// <summary>Boots the app; returns send, screen, ended and stop as framework delegates.</summary>
        public static object[] Start(string home, string appPath)
        {
            // The app's data folder is its home; on Linux .NET finds SpecialFolder.Personal (where
            // Android apps keep their files) through XDG_DOCUMENTS_DIR.
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", home);
            // What the app writes to the console is its log (logcat), not the screen.
            Console.SetOut(Console.Error);
            _looper = new Looper();
            Looper.MainLooper = _looper;
            var context = new LooperSynchronizationContext(_looper);
            Application.SynchronizationContext = context;
            new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(context);
                _looper.Loop(Crash);
            }) { IsBackground = true, Name = "main" }.Start();
            OnUi(() =>
            {
                var app = AssemblyLoadContext.GetLoadContext(typeof(Engine).Assembly)
                    .LoadFromAssemblyName(new AssemblyName(Path.GetFileNameWithoutExtension(appPath)));
                Application.Install(app, Path.GetDirectoryName(appPath), home);
                var launcher = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                    ?? throw new Java.Lang.RuntimeException("no activity of the app is MainLauncher");
                Application.Context.StartActivity(new Intent(Application.Context, launcher));
            });
            // The user acts on the first screen only once it shows.
            WaitQuiet();
            return new object[]
            {
                (Func<string, string>)Send,
                (Func<string>)(() =>
                {
                    WaitQuiet();
                    return Screen.Render();
                }),
                (Func<bool>)(() => DeviceState.Ended != null),
                (Action)(() => _looper.Quit())
            };
        }

        static void Crash(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            DeviceState.End("app crashed: " + e);
        }

        /// <summary>Runs the action on the UI thread and waits for it, or for the app's end; a UI
        /// thread that does not get to it in time is an app not responding.</summary>
        internal static void OnUi(Action action)
        {
            var done = new ManualResetEventSlim();
            _looper.Post(() =>
            {
                try { action(); }
                finally { done.Set(); }
            });
            var start = Environment.TickCount64;
            while (!done.Wait(50) && DeviceState.Ended == null)
            {
                if (Environment.TickCount64 - start > CapMs)
                    DeviceState.End("app not responding");
            }
        }

        /// <summary>Waits until nothing runs or falls due soon on the UI thread, no AsyncTask and no
        /// pending work is in flight, and that has held for a short while; at most CapMs.</summary>
        static void WaitQuiet()
        {
            var start = Environment.TickCount64;
            var quietSince = start;
            var seen = -1L;
            while (DeviceState.Ended == null && Environment.TickCount64 - start < CapMs)
            {
                var now = Environment.TickCount64;
                var processed = Interlocked.Read(ref _looper.Processed);
                if (_looper.BusyWithin(DueSoonMs) || Volatile.Read(ref Busy.Tasks) > 0 || Volatile.Read(ref Busy.Work) > 0 || processed != seen)
                {
                    seen = processed;
                    quietSince = now;
                }
                else if (now - quietSince >= SettleMs)
                    break;
                Thread.Sleep(10);
            }
        }

        static string Send(string commandLine)
        {
            var words = Words(commandLine.Trim());
            var note = "";
            var verb = words.Count > 0 ? words[0] : "";
            if (DeviceState.Ended == null)
            {
                switch (verb)
                {
                    case "screen":
                        break;
                    case "quit":
                        _looper.Quit();
                        return "";
                    case "wait":
                        if (int.TryParse(Arg(words, 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out var ms))
                            Thread.Sleep(ms);
                        else
                            note = "wait takes milliseconds";
                        break;
                    case "network":
                        DeviceState.NetworkOn = Arg(words, 1) == "on";
                        break;
                    case "calendar":
                        WaitQuiet();
                        return Calendar();
                    case "tap":
                    case "type":
                    case "key":
                    case "clear":
                    case "pick":
                    case "menu":
                    case "nav":
                    case "back":
                        OnUi(() => note = Commands.Run(words, commandLine));
                        break;
                    default:
                        note = "unknown command: " + verb;
                        break;
                }
            }
            WaitQuiet();
            return (note.Length > 0 ? "note: " + note + "\n" : "") + Screen.Render();
        }

        static string Arg(List<string> words, int i) => i < words.Count ? words[i] : "";

        /// <summary>Splits a command line into words; "a quoted text" is one word, kept with its quotes.</summary>
        static List<string> Words(string line)
        {
            var words = new List<string>();
            for (var i = 0; i < line.Length;)
            {
                if (line[i] == ' ')
                {
                    i++;
                    continue;
                }
                var end = line[i] == '"' ? line.IndexOf('"', i + 1) + 1 : line.IndexOf(' ', i);
                if (end <= 0)
                    end = line.Length;
                words.Add(line.Substring(i, end - i));
                i = end;
            }
            return words;
        }

        static string Calendar()
        {
            var text = new StringBuilder();
            lock (DeviceState.Lock)
            {
                var events = DeviceState.Calendar.TryGetValue("events", out var e) ? e : new List<Dictionary<string, string>>();
                var reminders = DeviceState.Calendar.TryGetValue("reminders", out var r) ? r : new List<Dictionary<string, string>>();
                text.Append("calendar: ").Append(events.Count).Append(events.Count == 1 ? " event\n" : " events\n");
                foreach (var ev in events)
                {
                    string V(string key) => ev.TryGetValue(key, out var v) ? v : "";
                    var zone = TimeZoneInfo.FindSystemTimeZoneById(V("eventTimezone").Length > 0 ? V("eventTimezone") : TimeZoneInfo.Local.Id);
                    DateTime At(string key) => TimeZoneInfo.ConvertTimeFromUtc(DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(V(key), CultureInfo.InvariantCulture)).UtcDateTime, zone);
                    text.Append("event ").Append(V("_id")).Append(": \"").Append(V("title")).Append("\" ")
                        .Append(At("dtstart").ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)).Append(" to ")
                        .Append(At("dtend").ToString("HH:mm", CultureInfo.InvariantCulture)).Append(' ').Append(zone.Id)
                        .Append(" calendar ").Append(V("calendar_id")).Append('\n');
                    text.Append("  description: ").Append(V("description").Replace("\n", "\\n")).Append('\n');
                    foreach (var rem in reminders.Where(x => x.TryGetValue("event_id", out var id) && id == V("_id")))
                        text.Append("  reminder: ").Append(rem.TryGetValue("minutes", out var m) ? m : "?").Append(" minutes before\n");
                }
            }
            return text.ToString();
        }
    }
}
