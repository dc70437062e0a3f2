// Stand-in for Android.Views.LayoutInflater (Mono.Android): reads the app's layout file
// (<Resources>/layout/<name>.xml, the name coming from the Resource classes) and creates the views it
// names: framework views by simple name (Android.Widget, Android.Views, Android.Webkit), custom views
// by full type name from the loaded assemblies, with the (Context, IAttributeSet) constructor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

        LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            string path = Android.Content.Res.Resources.FilePath(resource, "layout")
                ?? throw new Android.Content.Res.Resources.NotFoundException("Layout resource ID #0x" + resource.ToString("x"));
            return Inflate(XDocument.Load(path).Root, root, attachToRoot);
        }

        View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(element, root);
                return root;
            }
            var view = CreateView(element);
            var attrs = new XmlAttributeSet(element);
            if (root != null)
            {
                var lp = root.GenerateLayoutParams(attrs);
                if (attachToRoot) root.AddView(view, lp); else view.LayoutParameters = lp;
            }
            if (view is ViewGroup g) InflateChildren(element, g);
            view.OnFinishInflate();
            return attachToRoot && root != null ? root : view;
        }

        void InflateChildren(XElement element, ViewGroup parent)
        {
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName == "include")
                {
                    // The include tag's own layout_width, layout_height and other layout
                    // attributes are ignored here, and an included layout whose root is merge
                    // throws because attachToRoot is false; Android applies those attributes and
                    // adds a merge's children to the parent.
                    var included = Inflate(Android.Runtime.ResourceIdManager.IdOfReference((string)child.Attribute("layout"), "layout"), parent, false);
                    string incId = child.Attribute(XName.Get("id", AndroidNs))?.Value;
                    if (incId != null) included.Id = ResolveId(incId);
                    parent.AddView(included, included.LayoutParameters);
                    continue;
                }
                if (child.Name.LocalName == "requestFocus") { parent.RequestFocus(); continue; }
                var view = CreateView(child);
                parent.AddView(view, parent.GenerateLayoutParams(new XmlAttributeSet(child)));
                if (view is ViewGroup g) InflateChildren(child, g);
                view.OnFinishInflate();
            }
        }

        static readonly string[] frameworkNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };

        View CreateView(XElement element)
        {
            string name = element.Name.LocalName;
            if (name == "view") name = (string)element.Attribute("class");
            Type type = FindViewType(name);
            if (type == null) throw new InflateException("Binary XML file: Error inflating class " + name);
            var attrs = new XmlAttributeSet(element);
            var withAttrs = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            try
            {
                if (withAttrs != null) return (View)withAttrs.Invoke(new object[] { Context, attrs });
                var plain = type.GetConstructor(new[] { typeof(Context) });
                if (plain == null) throw new InflateException("Binary XML file: Error inflating class " + name + ": no (Context, IAttributeSet) constructor");
                return (View)plain.Invoke(new object[] { Context });
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException("Binary XML file: Error inflating class " + name, e.InnerException);
            }
        }

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        static Type FindViewType(string name)
        {
            if (name == null) return null;
            lock (typeCache)
            {
                if (typeCache.TryGetValue(name, out var cached)) return cached;
                Type found = null;
                if (!name.Contains('.'))
                    found = frameworkNamespaces.Select(ns => typeof(View).Assembly.GetType(ns + name)).FirstOrDefault(t => t != null);
                else
                    foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        if (asm.IsDynamic) continue;
                        // A case-insensitive match is also tried here, whereas Android's class
                        // loading is case-sensitive.
                        found = asm.GetType(name) ?? asm.GetType(name, false, true);
                        if (found != null) break;
                    }
                if (found != null && !typeof(View).IsAssignableFrom(found)) found = null;
                return typeCache[name] = found;
            }
        }

        // ------------------------------------------------------------ attribute values (stand-in helpers)

        /// <summary>The id that "@+id/name", "@id/name" or "@android:id/name" stands for.</summary>
        internal static int ResolveId(string value)
        {
            // Only @android:id/content maps to an id here; any other framework id gives 0, where
            // Android gives the framework's own id.
            if (value.StartsWith("@android:id/")) return value == "@android:id/content" ? Window.IdAndroidContent : 0;
            int slash = value.IndexOf('/');
            string name = slash >= 0 ? value.Substring(slash + 1) : value;
            int id = Android.Runtime.ResourceIdManager.IdOf("id", name);
            return id != 0 ? id : Android.Runtime.ResourceIdManager.NewId(name);
        }

        /// <summary>layout_width / layout_height: match_parent, fill_parent, wrap_content or a dimension.</summary>
        internal static int LayoutSize(IAttributeSet attrs, string name)
        {
            string v = attrs?.GetAttributeValue(AndroidNs, name);
            switch (v)
            {
                case null: case "wrap_content": return ViewGroup.LayoutParams.WrapContent;
                case "match_parent": case "fill_parent": return ViewGroup.LayoutParams.MatchParent;
                default: return ParseDimension(v);
            }
        }

        /// <summary>A dimension attribute in pixels ("12dp", "12sp", "12px"; density 1), or defaultValue when absent.</summary>
        internal static int Dimension(IAttributeSet attrs, string name, int defaultValue)
        {
            string v = attrs?.GetAttributeValue(AndroidNs, name);
            return v == null ? defaultValue : ParseDimension(v);
        }

        internal static int ParseDimension(string v)
        {
            // Any unit is dropped and the number scaled by Density as dp, so "12px", "12sp" and
            // "12in" all give 12 × Density, and a reference such as "@dimen/x" gives 0; Android
            // converts each unit differently and resolves references.
            string number = new string(v.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            float dp = float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0f;
            return (int)Math.Round(dp * DisplayMetrics.Device.Density);
        }

        /// <summary>The attributes of one layout element.</summary>
        sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
        {
            readonly List<XAttribute> attributes;

            public XmlAttributeSet(XElement e) { attributes = e.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList(); }

            public string GetAttributeValue(string @namespace, string name) =>
                attributes.FirstOrDefault(a => a.Name.LocalName == name && (@namespace == null || a.Name.NamespaceName == @namespace || a.Name.NamespaceName == ""))?.Value;

            public int GetAttributeIntValue(string @namespace, string attribute, int defaultValue) =>
                int.TryParse(GetAttributeValue(@namespace, attribute), out int v) ? v : defaultValue;
        }
    }
}
