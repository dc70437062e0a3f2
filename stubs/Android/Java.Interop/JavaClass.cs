// Stand-in for the Java VM's classes (java.lang.Class, behind JNIEnv and JniPeerMembers): the "Java side"
// that the JNI stand-in routes binding calls to. Each Java class names the C# type whose objects stand for
// its instances (methods are found on it by their Java names, see JniCalls) and its constructors by JNI
// signature. The built-in classes are here; the jeval jar's classes are in stubs/Android/Jeval/JevalClasses.cs.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    internal sealed class JavaClass
    {
        static readonly object gate = new object();
        static readonly Dictionary<string, JavaClass> byName = new Dictionary<string, JavaClass>();
        static readonly Dictionary<Type, JavaClass> byType = new Dictionary<Type, JavaClass>();

        readonly string superName;
        readonly string[] interfaceNames;
        readonly Dictionary<string, Func<object[], object>> constructors = new Dictionary<string, Func<object[], object>>();

        JavaClass(string name, string superName, Type type, bool isInterface, string[] interfaceNames)
        {
            Name = name;
            this.superName = superName;
            Type = type;
            IsInterface = isInterface;
            this.interfaceNames = interfaceNames ?? new string[0];
        }

        static JavaClass()
        {
            Define("java/lang/Object", null, typeof(object)).Constructor("()V", a => new object());
            Define("java/lang/Class", "java/lang/Object", typeof(JavaClass));
            Define("java/lang/String", "java/lang/Object", typeof(string));
            Define("java/lang/Number", "java/lang/Object", null);
            Define("java/lang/Double", "java/lang/Number", typeof(double));
            Define("java/lang/Integer", "java/lang/Number", typeof(int));
            Define("java/lang/Boolean", "java/lang/Object", typeof(bool));
            Define("java/lang/Character", "java/lang/Object", typeof(char));
            DefineInterface("java/util/List", typeof(System.Collections.IList));
            // Only the no-argument constructor is registered, so new ArrayList(int) or
            // ArrayList(Collection) fails with NoSuchMethodError here, unlike Java.
            Define("java/util/ArrayList", "java/lang/Object", typeof(List<object>), "java/util/List").Constructor("()V", a => new List<object>());
            Define("java/lang/Throwable", "java/lang/Object", typeof(System.Exception));
            Define("java/lang/Exception", "java/lang/Throwable", null);
            Define("java/lang/RuntimeException", "java/lang/Exception", null);
            Define("java/lang/IllegalArgumentException", "java/lang/RuntimeException", typeof(ArgumentException));
            Define("java/lang/NumberFormatException", "java/lang/IllegalArgumentException", typeof(FormatException));
            Define("java/lang/NullPointerException", "java/lang/RuntimeException", typeof(NullReferenceException));
            Jeval.JevalClasses.Register();
        }

        public string Name { get; }
        public Type Type { get; }
        public bool IsInterface { get; }

        public JavaClass Super => superName == null ? null : ForName(superName);

        public static JavaClass Define(string name, string superName, Type type, params string[] interfaces)
        {
            var c = new JavaClass(name, superName, type, false, interfaces);
            lock (gate) {
                byName[name] = c;
                if (type != null && !byType.ContainsKey(type))
                    byType[type] = c;
            }
            return c;
        }

        public static JavaClass DefineInterface(string name, Type type, params string[] superInterfaces)
        {
            var c = new JavaClass(name, null, type, true, superInterfaces);
            lock (gate)
                byName[name] = c;
            return c;
        }

        public JavaClass Constructor(string signature, Func<object[], object> create)
        {
            constructors[signature] = create;
            return this;
        }

        public static JavaClass ForName(string name)
        {
            lock (gate) {
                if (byName.TryGetValue(name, out JavaClass c))
                    return c;
            }
            throw new Java.Lang.Exception("java.lang.NoClassDefFoundError: " + name);
        }

        // The Java class of a Java-side object.
        public static JavaClass Of(object target)
        {
            if (target is IJavaSideObject named)
                return ForName(named.JavaClassName);
            lock (gate) {
                for (Type t = target.GetType(); t != null; t = t.BaseType)
                    if (byType.TryGetValue(t, out JavaClass c))
                        return c;
            }
            // A long, float, short or byte has no registered type, so it counts as
            // java/lang/Object here, unlike Java, where Long, Float, Short and Byte are Numbers.
            return ForName("java/lang/Object");
        }

        // This class, its superclasses, then every interface they implement.
        public IEnumerable<JavaClass> Hierarchy()
        {
            var interfaces = new List<JavaClass>();
            for (JavaClass c = this; c != null; c = c.Super) {
                yield return c;
                interfaces.Add(c);
            }
            var seen = new HashSet<string>();
            for (int i = 0; i < interfaces.Count; i++) {
                foreach (string n in interfaces[i].interfaceNames) {
                    if (!seen.Add(n))
                        continue;
                    JavaClass ic = ForName(n);
                    interfaces.Add(ic);
                    yield return ic;
                }
            }
        }

        public bool IsInstance(object target)
        {
            if (target == null)
                return false;
            foreach (JavaClass c in Of(target).Hierarchy())
                if (c == this)
                    return true;
            return false;
        }

        // new <class>(args) by the constructor's JNI signature.
        public object NewInstance(string signature, object[] args)
        {
            // An interface fails with NoSuchMethodError here, unlike JNI, where NewObject on an
            // interface throws InstantiationException.
            if (IsInterface || !constructors.TryGetValue(signature, out Func<object[], object> create))
                throw new Java.Lang.Exception("java.lang.NoSuchMethodError: no constructor " + signature + " in class " + Name);
            return create(args);
        }

        /// <summary>
        /// Interfaces also print with the class prefix, unlike Java's Class.toString, which writes
        /// interface for them.
        /// </summary>
        public override string ToString() => "class " + Name.Replace('/', '.');
    }
}
