/*
 * Registers an empty set of Java package mappings with the type manager, and resolves a Java type
 * name to a managed type through supplied mappings.
 */
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[]{ }, new System.Converter<string, System.Type>[]{ });
		}

		static System.Type Lookup (string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			return t == null ? null : System.Type.GetType (t);
		}
	}
}
