// Stand-in machinery (not an Android type): the file behind ISharedPreferences, kept as Android
// keeps it, <data root>/data/<package>/shared_prefs/<name>.xml (<map><string name="k">v</string></map>).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    internal sealed class SharedPreferencesFile : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferencesFile> open = new Dictionary<string, SharedPreferencesFile>();

        readonly string path;
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        SharedPreferencesFile(string path)
        {
            this.path = path;
            // Only <string> entries are read, so int, long, float, boolean or set entries in an
            // Android-written file are dropped and lost at the next Save.
            if (File.Exists(path))
                foreach (var e in XDocument.Load(path).Root.Elements("string"))
                    values[(string)e.Attribute("name")] = e.Value;
        }

        internal static ISharedPreferences Open(Context context, string name)
        {
            string dir = Path.Combine(Android.App.StandIn.DataRoot, "data", context.PackageName, "shared_prefs");
            string path = Path.Combine(dir, name + ".xml");
            lock (open)
            {
                if (!open.TryGetValue(path, out var prefs))
                {
                    Directory.CreateDirectory(dir);
                    open[path] = prefs = new SharedPreferencesFile(path);
                }
                return prefs;
            }
        }

        public string GetString(string key, string defValue)
        {
            lock (values) return values.TryGetValue(key, out var v) ? v : defValue;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

        public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
        {
            // Listeners are held strongly here; Android holds them weakly.
            lock (listeners) if (!listeners.Contains(listener)) listeners.Add(listener);
        }

        void Save()
        {
            var doc = new XDocument(new XElement("map", values.Select(kv => new XElement("string", new XAttribute("name", kv.Key), kv.Value))));
            doc.Save(path);
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferencesFile owner;
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            public Editor(SharedPreferencesFile owner) { this.owner = owner; }

            public ISharedPreferencesEditor PutString(string key, string value) { changes[key] = value; return this; }

            public bool Commit()
            {
                lock (owner.values)
                {
                    foreach (var kv in changes)
                        if (kv.Value == null) owner.values.Remove(kv.Key); else owner.values[kv.Key] = kv.Value;
                    owner.Save();
                }
                ISharedPreferencesOnSharedPreferenceChangeListener[] toTell;
                lock (owner.listeners) toTell = owner.listeners.ToArray();
                // Every key put is reported, even one whose value did not change; Android skips
                // unchanged values.
                foreach (var key in changes.Keys)
                    foreach (var l in toTell) l.OnSharedPreferenceChanged(owner, key);
                return true;
            }
        }
    }
}
