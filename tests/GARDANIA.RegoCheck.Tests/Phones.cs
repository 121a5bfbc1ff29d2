using Device;
using Xunit;

namespace GARDANIA.RegoCheck.Tests
{
    /// <summary>
    /// Boots the app on the device stand-in with a fresh data folder, as a user starts it from the launcher.
    /// </summary>
    public static class Phones
    {
        public static string NewHome()
        {
            var home = Path.Combine(Path.GetTempPath(), "regocheck-phone-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        public static Phone Boot(string home = null) => Phone.Boot(home ?? NewHome());

        /// <summary>Boots, closes the server message and accepts the terms, ending on the Search section.</summary>
        public static Phone Ready(string home = null)
        {
            var phone = Boot(home);
            if (phone.Screen().Contains("buttons: [OK]"))
                phone.Send("tap \"OK\"");
            phone.Send("tap regoCheckButton");
            phone.Send("tap acceptTermsButton");
            Assert.Contains("[toolbar] Toolbar \"Search\"", phone.Screen());
            return phone;
        }

        /// <summary>Types a plate into the Search section and searches it; returns the screen that follows.</summary>
        public static string Search(Phone phone, string plate)
        {
            phone.Send("type edtPlateSearch " + plate);
            return phone.Send("tap searchButton");
        }

        /// <summary>Puts a file into the data folder that the running stand-in service serves (null content:
        /// takes it away), for one test.</summary>
        public static IDisposable Serve(string fileName, string content)
        {
            var path = Path.Combine(Environment.GetEnvironmentVariable("REGISTRY_DATA"), fileName);
            var before = File.Exists(path) ? File.ReadAllText(path) : null;
            if (content == null) File.Delete(path); else File.WriteAllText(path, content);
            return new Restore(() => { if (before == null) File.Delete(path); else File.WriteAllText(path, before); });
        }

        sealed class Restore(Action action) : IDisposable
        {
            public void Dispose() => action();
        }
    }
}
