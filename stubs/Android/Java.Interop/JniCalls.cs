// Stand-in for the Java VM's method calls (behind JniPeerMembers and JNIEnv): reads the arguments by the
// JNI signature, finds the Java-side method by its Java name and parameter types and calls it. A Java-side
// exception comes back as a Java.Lang.Exception, as Xamarin.Android raises an unbound Java exception.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Java.Interop
{
    internal static unsafe class JniCalls
    {
        static readonly Dictionary<(Type, string, string, bool), MethodInfo> methods = new Dictionary<(Type, string, string, bool), MethodInfo>();

        // "(Ljava/lang/String;C)Ljava/util/ArrayList;" gives ["Ljava/lang/String;", "C"] and "Ljava/util/ArrayList;".
        public static string[] ParameterTypes(string signature, out string returnType)
        {
            var types = new List<string>();
            int i = signature.IndexOf('(') + 1;
            while (signature[i] != ')') {
                int start = i;
                i = SkipType(signature, i);
                types.Add(signature.Substring(start, i - start));
            }
            returnType = signature.Substring(i + 1);
            return types.ToArray();
        }

        static int SkipType(string s, int i)
        {
            while (s[i] == '[')
                i++;
            return s[i] == 'L' ? s.IndexOf(';', i) + 1 : i + 1;
        }

        public static object[] ReadArguments(string signature, JniArgumentValue* args)
        {
            string[] types = ParameterTypes(signature, out _);
            var values = new object[types.Length];
            for (int i = 0; i < types.Length; i++) {
                JniArgumentValue a = args[i];
                switch (types[i][0]) {
                case 'Z': values[i] = a.z; break;
                case 'B': values[i] = a.b; break;
                case 'C': values[i] = a.c; break;
                case 'S': values[i] = a.s; break;
                case 'I': values[i] = a.i; break;
                case 'J': values[i] = a.j; break;
                case 'F': values[i] = a.f; break;
                case 'D': values[i] = a.d; break;
                default: values[i] = JniHandles.Get(a.l); break;
                }
            }
            return values;
        }

        // "name.(sig)ret" as the generated bindings write their members.
        public static void SplitMember(string encodedMember, out string name, out string signature)
        {
            int dot = encodedMember.IndexOf('.');
            name = encodedMember.Substring(0, dot);
            signature = encodedMember.Substring(dot + 1);
        }

        public static object NewObject(string className, string signature, object[] args)
        {
            JavaClass c = JavaClass.ForName(className);
            return Call(() => c.NewInstance(signature, args));
        }

        public static object CallMethod(object target, string name, string signature, object[] args)
        {
            if (target == null)
                throw new Java.Lang.NullPointerException("Attempt to invoke method '" + name + signature + "' on a null object reference");
            MethodInfo m = Find(target.GetType(), name, signature, false);
            return Call(() => m.Invoke(target, args));
        }

        public static object CallStaticMethod(string className, string name, string signature, object[] args)
        {
            JavaClass c = JavaClass.ForName(className);
            MethodInfo m = c.Type == null ? null : Find(c.Type, name, signature, true);
            if (m == null)
                throw new Java.Lang.Exception("java.lang.NoSuchMethodError: no static method " + name + signature + " in class " + className);
            return Call(() => m.Invoke(null, args));
        }

        static MethodInfo Find(Type type, string name, string signature, bool isStatic)
        {
            var key = (type, name, signature, isStatic);
            lock (methods) {
                if (methods.TryGetValue(key, out MethodInfo found))
                    return found;
            }
            // Methods are matched by name and parameter types only; the return type in the
            // signature is not checked, unlike JNI, where it is part of the method's identity.
            string[] parameters = ParameterTypes(signature, out _);
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            foreach (MethodInfo m in type.GetMethods(flags)) {
                if (m.Name != name)
                    continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length != parameters.Length)
                    continue;
                bool match = true;
                for (int i = 0; i < ps.Length && match; i++)
                    match = Matches(parameters[i], ps[i].ParameterType);
                if (!match)
                    continue;
                lock (methods)
                    methods[key] = m;
                return m;
            }
            if (isStatic)
                return null;
            throw new Java.Lang.Exception("java.lang.NoSuchMethodError: no method " + name + signature + " in " + type.FullName);
        }

        static bool Matches(string jniType, Type type)
        {
            switch (jniType) {
            case "Z": return type == typeof(bool);
            case "B": return type == typeof(sbyte);
            case "C": return type == typeof(char);
            case "S": return type == typeof(short);
            case "I": return type == typeof(int);
            case "J": return type == typeof(long);
            case "F": return type == typeof(float);
            case "D": return type == typeof(double);
            case "Ljava/lang/String;": return type == typeof(string);
            }
            if (type.IsValueType || type == typeof(string))
                return false;
            JavaClass c = JavaClass.ForName(jniType.StartsWith("L") ? jniType.Substring(1, jniType.Length - 2) : "java/lang/Object");
            // An object parameter matches when either type is assignable to the other, or when the
            // named class has no type, which is looser than JNI, where the signature must name the
            // exact class.
            return c.Type == null || type.IsAssignableFrom(c.Type) || c.Type.IsAssignableFrom(type);
        }

        // Runs Java-side code; what it throws reaches .NET as a Java.Lang.Exception (Java.Lang.Throwable
        // subclasses raised by the bridge itself pass unchanged).
        static object Call(Func<object> javaCode)
        {
            try {
                return javaCode();
            } catch (TargetInvocationException e) when (e.InnerException != null) {
                throw Translate(e.InnerException);
            } catch (Java.Lang.Throwable) {
                throw;
            } catch (System.Exception e) {
                throw Translate(e);
            }
        }

        static System.Exception Translate(System.Exception javaException)
        {
            if (javaException is Java.Lang.Throwable) {
                ExceptionDispatchInfo.Capture(javaException).Throw();
            }
            if (javaException is NullReferenceException)
                return new Java.Lang.NullPointerException(javaException.Message);
            // Any other exception arrives as a plain Java.Lang.Exception, even one whose Java
            // class has a binding, such as IllegalArgumentException; Xamarin.Android raises the
            // bound type instead.
            return new Java.Lang.Exception(javaException.Message, javaException);
        }
    }
}
