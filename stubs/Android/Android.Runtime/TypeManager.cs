// Stand-in for Android.Runtime.TypeManager (Mono.Android): the Java-to-.NET type map that generated
// __TypeRegistrations code adds packages to.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public static class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> packageLookups = new Dictionary<string, Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            if (packages == null || lookups == null || packages.Length != lookups.Length)
                throw new ArgumentException("packages and lookups must have the same length");
            lock (packageLookups)
                for (int i = 0; i < packages.Length; i++)
                    packageLookups[packages[i]] = lookups[i];
        }

        // mappings: sorted "java/type:Managed.Type, Assembly" entries; returns the managed type name or null.
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            if (mappings == null || javaType == null)
                return null;
            string prefix = javaType + ":";
            foreach (string m in mappings)
                if (m.StartsWith(prefix, StringComparison.Ordinal))
                    return m.Substring(prefix.Length);
            return null;
        }

        // Used by the JNI bridge: the managed type a registered package maps the Java type to, or null.
        internal static Type LookupRegisteredPackage(string javaType)
        {
            int slash = javaType.LastIndexOf('/');
            string package = slash < 0 ? "" : javaType.Substring(0, slash);
            Converter<string, Type> lookup;
            lock (packageLookups)
                if (!packageLookups.TryGetValue(package, out lookup))
                    return null;
            return lookup(javaType);
        }
    }
}
