// Stand-in for the small plug-ins: Xam.Plugins.Settings (Plugin.Settings), ModernHttpClient and
// Microsoft.AppCenter (Analytics, Crashes, Distribute).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        int GetValueOrDefault(string key, int defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
        bool AddOrUpdateValue(string key, int value);
        bool AddOrUpdateValue(string key, bool value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> Implementation = new Lazy<ISettings>(() => new SettingsImplementation());

        public static ISettings Current => Implementation.Value;
    }

    /// <summary>The app's preferences: a JSON file in the app's data folder, read on first use and written on each change.</summary>
    class SettingsImplementation : ISettings
    {
        static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "settings.json");
        readonly Dictionary<string, JsonElement> _values = File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
            : new Dictionary<string, JsonElement>();

        public int GetValueOrDefault(string key, int defaultValue) => Get(key, defaultValue);

        public bool GetValueOrDefault(string key, bool defaultValue) => Get(key, defaultValue);

        public bool AddOrUpdateValue(string key, int value) => Set(key, value);

        public bool AddOrUpdateValue(string key, bool value) => Set(key, value);

        T Get<T>(string key, T defaultValue)
        {
            lock (_values)
                return _values.TryGetValue(key, out var value) ? value.Deserialize<T>() : defaultValue;
        }

        bool Set<T>(string key, T value)
        {
            lock (_values)
            {
                _values[key] = JsonSerializer.SerializeToElement(value);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(_values));
            }
            return true;
        }
    }
}

namespace ModernHttpClient
{
    /// <summary>An HttpClientHandler whose requests the device waits for before it takes the app to be quiet.</summary>
    public class NativeMessageHandler : HttpClientHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The app's await goes on only once the body has come, so the work lasts until then.
            // Off the UI thread, as a native client is: a handler ending on the UI thread would
            // send HttpClient's own continuation to the thread pool, out of the device's sight.
            using (Android.OS.PendingWork.Begin())
            {
                var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                await response.Content.LoadIntoBufferAsync().ConfigureAwait(false);
                return response;
            }
        }
    }
}

namespace Microsoft.AppCenter
{
    /// <summary>No telemetry service here: starting App Center does nothing.</summary>
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
    }
}

namespace Microsoft.AppCenter.Distribute
{
    public class Distribute
    {
    }
}
