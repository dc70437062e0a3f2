// Stand-in for Android.Content.Res.Resources (Mono.Android): the app's resources, read from its
// Resources folder (values/*.xml, values-<lang>/*.xml, drawable/), by the names that the
// Resource classes give the ids.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Android.Content.Res
{
    /// <summary>
    /// Reads strings and arrays lazily from XML under the resources root and resolves file
    /// resources by directory name, with simpler qualifier matching than Android.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources App = new Resources();

        Dictionary<string, string> strings;
        Dictionary<string, string[]> arrays;

        public Configuration Configuration { get; private set; } = new Configuration();

        public Android.Util.DisplayMetrics DisplayMetrics => Android.Util.DisplayMetrics.Device;

        /// <summary>
        /// This stub ignores the metrics argument: DisplayMetrics always reports the device's.
        /// </summary>
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics dm)
        {
            Configuration = config;
            lock (this) { strings = null; arrays = null; }
        }

        void Load()
        {
            lock (this)
            {
                if (strings != null) return;
                var s = new Dictionary<string, string>();
                var a = new Dictionary<string, string[]>();
                string root = Android.App.StandIn.ResourcesRoot;
                var dirs = new List<string> { Path.Combine(root, "values") };
                string lang = Configuration.Locale?.Language;
                // Only a plain language folder such as values-fr is read; region and other
                // qualifiers, which Android matches, are not.
                if (!string.IsNullOrEmpty(lang)) dirs.Add(Path.Combine(root, "values-" + lang));
                foreach (var dir in dirs.Where(Directory.Exists))
                    foreach (var file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                        foreach (var e in XDocument.Load(file).Root.Elements())
                        {
                            string name = (string)e.Attribute("name");
                            if (name == null) continue;
                            if (e.Name.LocalName == "string") s[name] = Unescape(e.Value);
                            else if (e.Name.LocalName.EndsWith("array")) a[name] = e.Elements("item").Select(i => Unescape(i.Value)).ToArray();
                        }
                strings = s;
                arrays = a;
            }
        }

        /// <summary>Android's reading of a string resource: quotes keep spaces, backslash escapes, runs of white space collapse.</summary>
        static string Unescape(string raw)
        {
            var sb = new StringBuilder();
            bool quoted = false;
            int kept = 0; // length up to the last character that is not unquoted white space
            for (int i = 0; i < raw.Length; i++)
            {
                char c = raw[i];
                if (c == '\\' && i + 1 < raw.Length)
                {
                    char n = raw[++i];
                    sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
                }
                else if (c == '"') quoted = !quoted;
                else if (!quoted && char.IsWhiteSpace(c))
                {
                    if (sb.Length > 0 && sb[sb.Length - 1] != ' ') sb.Append(' ');
                    continue;
                }
                else sb.Append(c);
                kept = sb.Length;
            }
            return sb.ToString(0, kept);
        }

        string NameOf(int id, string kind)
        {
            var r = Android.Runtime.ResourceIdManager.Lookup(id);
            if (r == null || r.Value.Kind != kind)
                throw new NotFoundException(kind + " resource ID #0x" + id.ToString("x"));
            return r.Value.Name;
        }

        public string GetString(int id)
        {
            Load();
            string name = NameOf(id, "string");
            if (strings.TryGetValue(name, out var v)) return v;
            throw new NotFoundException("String resource ID #0x" + id.ToString("x") + " (" + name + ")");
        }

        public string[] GetStringArray(int id)
        {
            Load();
            string name = NameOf(id, "array");
            if (arrays.TryGetValue(name, out var v)) return (string[])v.Clone();
            throw new NotFoundException("String array resource ID #0x" + id.ToString("x") + " (" + name + ")");
        }

        /// <summary>The file of a file resource (kind*/name.*: layout, xml, drawable, mipmap, raw), when its kind
        /// is one of kinds (any kind if none is given); null when the app has no such file.</summary>
        internal static string FilePath(int id, params string[] kinds)
        {
            var r = Android.Runtime.ResourceIdManager.Lookup(id);
            string root = Android.App.StandIn.ResourcesRoot;
            if (r == null || (kinds.Length > 0 && !kinds.Contains(r.Value.Kind)) || !Directory.Exists(root)) return null;
            // This stub takes the first matching folder in ordinal order; Android picks the best
            // match for density and configuration.
            foreach (var dir in Directory.GetDirectories(root, r.Value.Kind + "*").OrderBy(d => d, StringComparer.Ordinal))
                foreach (var f in Directory.GetFiles(dir, r.Value.Name + ".*"))
                    return f;
            return null;
        }

        /// <summary>The content of a drawable or raw resource file.</summary>
        public Stream OpenRawResource(int id) =>
            File.OpenRead(FilePath(id) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x")));

        public Android.Graphics.Drawables.Drawable GetDrawable(int id) =>
            LoadDrawable(id) ?? throw new NotFoundException("Drawable resource ID #0x" + id.ToString("x"));

        /// <summary>A drawable resource: an image file as a BitmapDrawable, an &lt;animation-list&gt; XML file as an
        /// AnimationDrawable of its frames; null when the app has no such drawable.</summary>
        internal Android.Graphics.Drawables.Drawable LoadDrawable(int id)
        {
            string path = FilePath(id, "drawable", "mipmap");
            if (path == null) return null;
            if (!path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                return new Android.Graphics.Drawables.BitmapDrawable(this, Android.Graphics.BitmapFactory.DecodeFile(path));
            var root = XDocument.Load(path).Root;
            // Only image files and animation lists load in this stub; Android also inflates other
            // XML drawables.
            if (root.Name.LocalName != "animation-list")
                throw new NotFoundException("Drawable " + Path.GetFileName(path) + ": <" + root.Name.LocalName + "> drawables are not supported");
            var animation = new Android.Graphics.Drawables.AnimationDrawable();
            var ns = Android.Views.LayoutInflater.AndroidNs;
            animation.OneShot = (string)root.Attribute(XName.Get("oneshot", ns)) == "true";
            foreach (var item in root.Elements("item"))
            {
                int frame = Android.Runtime.ResourceIdManager.IdOfReference((string)item.Attribute(XName.Get("drawable", ns)), "drawable");
                animation.AddFrame(GetDrawable(frame), (int?)item.Attribute(XName.Get("duration", ns)) ?? 0);
            }
            return animation;
        }

        /// <summary>The id of "type/name" or "package:type/name"; 0 when the app has no such resource.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            string pkg = defPackage, type = defType, n = name;
            int colon = n.IndexOf(':');
            if (colon >= 0) { pkg = n.Substring(0, colon); n = n.Substring(colon + 1); }
            int slash = n.IndexOf('/');
            if (slash >= 0) { type = n.Substring(0, slash); n = n.Substring(slash + 1); }
            // For the android package, this stub knows only the search text id; Android resolves
            // all of its framework resources.
            if (pkg == "android") return type == "id" && n == "search_src_text" ? Android.Widget.SearchView.SearchSrcTextId : 0;
            if (type == null) return 0;
            return Android.Runtime.ResourceIdManager.IdOf(type, n);
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException() { }
            public NotFoundException(string message) : base(message) { }
        }
    }
}
