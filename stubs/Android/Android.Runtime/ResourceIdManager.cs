// Stand-in for Android.Runtime.ResourceIdManager (Mono.Android): gives the libraries' Resource
// classes the app's resource ids, by name, as the app's generated designer does. It also resolves
// resource names to ids and back, for the stand-in's layout inflater and Resources.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        static readonly object gate = new object();
        static Type appResource;
        // kind ("id", "layout", "string"...) -> name -> id, and id -> (kind, name), from the app's Resource class.
        static Dictionary<string, Dictionary<string, int>> byName;
        static Dictionary<int, (string Kind, string Name)> byId;

        /// <summary>Copies the app's values into the other loaded Resource classes, by name (each library's
        /// once, as soon as both it and the app are loaded; no-op without the app).</summary>
        public static void UpdateIdValues()
        {
            lock (gate)
            {
                var app = FindAppResource();
                if (app == null) return;
                appValues ??= Values(app);
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic || !updatedAssemblies.Add(asm)) continue;
                    foreach (var lib in ResourceClasses(asm).Where(t => t != app))
                        foreach (var nested in lib.GetNestedTypes())
                        {
                            if (!appValues.TryGetValue(KindOf(nested), out var names)) continue;
                            foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                                if (!f.IsLiteral && !f.IsInitOnly && f.FieldType == typeof(int) && names.TryGetValue(f.Name, out int v))
                                    f.SetValue(null, v);
                        }
                }
            }
        }

        static readonly HashSet<Assembly> updatedAssemblies = new HashSet<Assembly>();
        static Dictionary<string, Dictionary<string, int>> appValues;

        static string KindOf(Type nested) => nested.Name.ToLowerInvariant() == "attribute" ? "attr" : nested.Name.ToLowerInvariant();

        static IEnumerable<Type> ResourceClasses() =>
            AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(ResourceClasses);

        static IEnumerable<Type> ResourceClasses(Assembly asm)
        {
            Type[] types;
            try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            return types.Where(t => t.Name == "Resource" && !t.IsNested && t.GetNestedTypes().Length > 0).ToList();
        }

        /// <summary>The app's Resource class: DialogoLite.Resource. On Android the app's assembly is always
        /// loaded first; here it is loaded by name when the process has it (the host, tests that reference the
        /// app), so that a library's Resource class is never left with its own values. Null without the app.</summary>
        static Type FindAppResource()
        {
            if (appResource != null) return appResource;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.IsDynamic ? null : asm.GetType("DialogoLite.Resource");
                if (t != null) return appResource = t;
            }
            try { return appResource = Assembly.Load(new AssemblyName("DialogoLite")).GetType("DialogoLite.Resource"); }
            catch (System.IO.FileNotFoundException) { return null; }
        }

        static Dictionary<string, Dictionary<string, int>> Values(Type resource)
        {
            var result = new Dictionary<string, Dictionary<string, int>>();
            foreach (var nested in resource.GetNestedTypes())
            {
                var names = new Dictionary<string, int>();
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (f.FieldType == typeof(int)) names[f.Name] = (int)f.GetValue(null);
                result[KindOf(nested)] = names;
            }
            return result;
        }

        static void EnsureMaps()
        {
            lock (gate)
            {
                var app = FindAppResource();
                if (byName != null && (app == null || byNameFromApp)) return;
                byName = new Dictionary<string, Dictionary<string, int>>();
                byId = new Dictionary<int, (string, string)>();
                // The app's class when present (its values are the ones in use), else every loaded Resource class.
                var sources = app != null ? new[] { app } : ResourceClasses().ToArray();
                byNameFromApp = app != null;
                foreach (var src in sources)
                    foreach (var kv in Values(src))
                    {
                        if (!byName.TryGetValue(kv.Key, out var names)) byName[kv.Key] = names = new Dictionary<string, int>();
                        foreach (var n in kv.Value)
                        {
                            if (!names.ContainsKey(n.Key)) names[n.Key] = n.Value;
                            if (kv.Key != "styleable" && !byId.ContainsKey(n.Value)) byId[n.Value] = (kv.Key, n.Key);
                        }
                    }
            }
        }

        static bool byNameFromApp;

        /// <summary>Stand-in: the id of a resource given its kind ("id", "layout", "string"...) and name; 0 when unknown.</summary>
        internal static int IdOf(string kind, string name)
        {
            EnsureMaps();
            return byName.TryGetValue(kind, out var names) && names.TryGetValue(name, out int id) ? id : 0;
        }

        /// <summary>Stand-in: the id that a reference "@kind/name" in a resource file stands for; 0 when the value is
        /// no such reference or names nothing.</summary>
        internal static int IdOfReference(string value, string kind) =>
            value != null && value.StartsWith("@" + kind + "/") ? IdOf(kind, value.Substring(kind.Length + 2)) : 0;

        /// <summary>Stand-in: the kind and name of a resource id, or null.</summary>
        internal static (string Kind, string Name)? Lookup(int id)
        {
            EnsureMaps();
            return byId.TryGetValue(id, out var r) ? r : null;
        }

        /// <summary>Stand-in: "kind/name" of a resource id, or its hex value when unknown.</summary>
        internal static string NameOf(int id)
        {
            var r = Lookup(id);
            return r != null ? r.Value.Kind + "/" + r.Value.Name : "0x" + id.ToString("x8");
        }

        /// <summary>Stand-in: a new id for "@+id/name" that no Resource class names (as aapt would give one).</summary>
        internal static int NewId(string name)
        {
            EnsureMaps();
            lock (gate)
            {
                if (!byName.TryGetValue("id", out var ids)) byName["id"] = ids = new Dictionary<string, int>();
                if (ids.TryGetValue(name, out int id)) return id;
                id = 0x7f0f0000 + ids.Count + 0x8000;
                while (byId.ContainsKey(id)) id++;
                ids[name] = id;
                byId[id] = ("id", name);
                return id;
            }
        }
    }
}
