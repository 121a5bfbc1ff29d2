// Stand-in for Android's resource table (aapt/resources.arsc): names and ids from the app's
// Resource class, values and files from the app's Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    internal static class ResourceTable
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

        static readonly Dictionary<string, Dictionary<string, int>> ByKind = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<int, (string Kind, string Name)> ById = new Dictionary<int, (string, string)>();
        static readonly Dictionary<string, string> Strings = new Dictionary<string, string>();
        static readonly HashSet<string> Styles = new HashSet<string>();
        static string _folder;
        static int _nextId = 0x7f3f0000;

        internal static void Load(Assembly app, string appFolder)
        {
            _folder = Path.Combine(appFolder, "Resources");
            var resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            foreach (var kind in resource.GetNestedTypes())
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                    Add(kind.Name.ToLowerInvariant(), f.Name, (int)f.GetRawConstantValue());
            // Only the unqualified values folder is read, so strings and styles in qualified
            // folders such as values-fr are never used, whereas Android picks the folder that best
            // matches the device configuration.
            var values = Path.Combine(_folder, "values");
            if (!Directory.Exists(values))
                return;
            foreach (var file in Directory.GetFiles(values, "*.xml"))
                foreach (var e in XDocument.Load(file).Root.Elements())
                {
                    if (e.Name.LocalName == "string")
                        Strings[(string)e.Attribute("name")] = e.Value.Trim().Trim('"').Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");
                    else if (e.Name.LocalName == "style")
                        Styles.Add((string)e.Attribute("name"));
                }
        }

        static void Add(string kind, string name, int id)
        {
            if (!ByKind.TryGetValue(kind, out var names))
                ByKind[kind] = names = new Dictionary<string, int>();
            names[name] = id;
            ById[id] = (kind, name);
        }

        static Resources.NotFoundException Missing(string kind, string name) =>
            new Resources.NotFoundException("missing resource: " + kind + "/" + name);

        static string NameOf(int id, params string[] kinds)
        {
            if (ById.TryGetValue(id, out var n) && kinds.Contains(n.Kind))
                return n.Name;
            throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        /// <summary>The id of @+id/name; aapt gives every new name an id, and so does this.</summary>
        internal static int Id(string reference)
        {
            var name = reference.Substring(reference.IndexOf('/') + 1);
            if (ByKind.TryGetValue("id", out var ids) && ids.TryGetValue(name, out var id))
                return id;
            Add("id", name, ++_nextId);
            return _nextId;
        }

        internal static string IdName(int id) => ById.TryGetValue(id, out var n) && n.Kind == "id" ? n.Name : null;

        internal static string GetString(int id) => String(NameOf(id, "string"));

        static string String(string name) => Strings.TryGetValue(name, out var s) ? s : throw Missing("string", name);

        static string File(string kind, string name)
        {
            // Any folder whose name before the first dash is the kind qualifies, and the first
            // matching file wins whatever its qualifiers, where Android chooses by device
            // configuration.
            var dirs = Directory.Exists(_folder) ? Directory.GetDirectories(_folder).Where(d => Path.GetFileName(d).Split('-')[0] == kind) : Enumerable.Empty<string>();
            return dirs.SelectMany(Directory.GetFiles)
                .FirstOrDefault(f => string.Equals(Path.GetFileName(f).Split('.')[0], name, StringComparison.OrdinalIgnoreCase))
                ?? throw Missing(kind, name);
        }

        internal static string LayoutFile(int id) => File("layout", NameOf(id, "layout"));

        internal static string MenuFile(int id) => File("menu", NameOf(id, "menu"));

        /// <summary>The name of a drawable or mipmap that the app ships; throws as Android for one it does not.</summary>
        internal static string DrawableName(int id)
        {
            var name = NameOf(id, "drawable", "mipmap");
            File(ById[id].Kind, name);
            return name;
        }

        /// <summary>Resolves an attribute value: @string/x to its text; @drawable, @mipmap and @style
        /// references are checked to exist and returned as they are.</summary>
        internal static string Resolve(string value)
        {
            if (value == null || !value.StartsWith("@"))
                return value;
            var kind = value.Substring(1, value.IndexOf('/') - 1);
            var name = value.Substring(value.IndexOf('/') + 1);
            if (kind == "string")
                return String(name);
            if (kind == "style")
            {
                if (!Styles.Contains(name))
                    throw Missing(kind, name);
            }
            else if (kind == "drawable" || kind == "mipmap")
                File(kind, name);
            return value;
        }
    }
}
