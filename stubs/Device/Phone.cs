// The device's public face: boots the app in a fresh load context, so that every boot starts
// with fresh static state, and talks to the engine inside it through delegates only.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace Device
{
    public sealed class Phone : IDisposable
    {
        static int _boots;
        readonly Func<string, string> _send;
        readonly Func<string> _screen;
        readonly Func<bool> _ended;
        readonly Action _stop;

        Phone(object[] engine)
        {
            _send = (Func<string, string>)engine[0];
            _screen = (Func<string>)engine[1];
            _ended = (Func<bool>)engine[2];
            _stop = (Action)engine[3];
        }

        /// <summary>Installs and starts the app with <paramref name="home"/> as its data folder.
        /// The app is the assembly named by this program's "App" metadata, next to it.</summary>
        public static Phone Boot(string home)
        {
            var device = typeof(Phone).Assembly;
            var appName = device.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "App").Value;
            var appPath = Path.Combine(Path.GetDirectoryName(device.Location), appName + ".dll");
            var context = new PhoneLoadContext("phone" + ++_boots, appPath, device.Location);
            var engine = context.LoadFromAssemblyName(device.GetName()).GetType("Device.Engine");
            return new Phone((object[])engine.GetMethod("Start").Invoke(null, new object[] { Path.GetFullPath(home), appPath }));
        }

        /// <summary>Runs one command line, waits until the app is quiet and returns the screen.</summary>
        public string Send(string commandLine) => _send(commandLine);

        public string Screen() => _screen();

        public bool Ended => _ended();

        public void Dispose() => _stop();

        sealed class PhoneLoadContext : AssemblyLoadContext
        {
            readonly string _appPath, _devicePath;
            readonly AssemblyDependencyResolver _app, _device;

            internal PhoneLoadContext(string name, string appPath, string devicePath) : base(name)
            {
                _appPath = appPath;
                _devicePath = devicePath;
                _app = new AssemblyDependencyResolver(appPath);
                _device = new AssemblyDependencyResolver(devicePath);
            }

            protected override Assembly Load(AssemblyName name)
            {
                if (name.Name == Path.GetFileNameWithoutExtension(_devicePath))
                    return LoadFromAssemblyPath(_devicePath);
                if (name.Name == Path.GetFileNameWithoutExtension(_appPath))
                    return LoadFromAssemblyPath(_appPath);
                var path = _app.ResolveAssemblyToPath(name) ?? _device.ResolveAssemblyToPath(name);
                var local = Path.Combine(Path.GetDirectoryName(_appPath), name.Name + ".dll");
                if (path == null && File.Exists(local))
                    path = local;
                return path == null ? null : LoadFromAssemblyPath(path);
            }

            protected override IntPtr LoadUnmanagedDll(string name)
            {
                var path = _app.ResolveUnmanagedDllToPath(name) ?? _device.ResolveUnmanagedDllToPath(name);
                return path == null ? IntPtr.Zero : LoadUnmanagedDllFromPath(path);
            }
        }
    }
}
