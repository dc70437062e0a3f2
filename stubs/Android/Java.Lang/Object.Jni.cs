// Stand-in for Java.Lang.Object's JNI members (Mono.Android): the peer's handle (an entry of the bridge's
// handle table, Java.Interop.JniHandles), the peer table, and GetObject<T>, which finds or creates the .NET
// peer of a Java object: the bound type [Register]ed for its Java class (or a superclass or interface) that
// fits T, an interface's or abstract class's *Invoker for a bare T.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public partial class Object : IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        static readonly Dictionary<IntPtr, WeakReference<Object>> peers = new Dictionary<IntPtr, WeakReference<Object>>();
        static readonly Dictionary<string, List<Type>> boundTypes = new Dictionary<string, List<Type>>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

        IntPtr handle;

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        public JniObjectReference PeerReference => new JniObjectReference(handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => _members.ManagedPeerType;

        // Makes this object the peer of the Java object 'value' names. DoNotTransfer: the peer takes a reference
        // of its own; TransferLocalRef/TransferGlobalRef: it takes over the one it is given.
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (value != IntPtr.Zero && (transfer & (JniHandleOwnership.TransferLocalRef | JniHandleOwnership.TransferGlobalRef)) == 0)
                value = JniHandles.NewRef(value);
            handle = value;
            if (value != IntPtr.Zero && (transfer & JniHandleOwnership.DoNotRegister) == 0)
                lock (peers)
                    peers[value] = new WeakReference<Object>(this);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            Object existing = null;
            lock (peers)
                if (peers.TryGetValue(handle, out WeakReference<Object> weak))
                    weak.TryGetTarget(out existing);
            if (existing is T peer) {
                if ((transfer & (JniHandleOwnership.TransferLocalRef | JniHandleOwnership.TransferGlobalRef)) != 0)
                    JniHandles.DeleteRef(handle);
                return peer;
            }
            Type type = PeerType(JavaClass.Of(JniHandles.Get(handle)), typeof(T));
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            if (ctor == null)
                throw new NotSupportedException(string.Format("Unable to activate instance of type {0} from native handle 0x{1:x}", type, handle.ToInt64()));
            return (T) ctor.Invoke(new object[] { handle, transfer });
        }

        // The most derived bound type for the Java class that fits 'target'.
        static Type PeerType(JavaClass javaClass, Type target)
        {
            foreach (JavaClass c in javaClass.Hierarchy()) {
                Type registered = TypeManager.LookupRegisteredPackage(c.Name);
                if (registered != null && target.IsAssignableFrom(registered))
                    return Activatable(registered);
                foreach (Type t in BoundTypes(c.Name))
                    if (target.IsAssignableFrom(t) && Activatable(t) != null)
                        return Activatable(t);
            }
            return Activatable(target) ?? throw new NotSupportedException("No .NET type to wrap " + javaClass + " as " + target);
        }

        // A class that can be created: the type itself, or the *Invoker of an interface or abstract class.
        static Type Activatable(Type t)
        {
            if (t.IsInterface) {
                string connector = t.GetCustomAttribute<RegisterAttribute>()?.Connector;
                return string.IsNullOrEmpty(connector) ? null : t.Assembly.GetType(connector);
            }
            if (t.IsAbstract)
                return t.Assembly.GetType(t.FullName + "Invoker");
            return t;
        }

        // The types of the loaded binding assemblies [Register]ed with a Java class name; classes before interfaces.
        static IEnumerable<Type> BoundTypes(string javaName)
        {
            lock (boundTypes) {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
                    if (!scanned.Add(a))
                        continue;
                    if (a != typeof(Object).Assembly && !a.GetReferencedAssemblies().Any(n => n.Name == typeof(Object).Assembly.GetName().Name))
                        continue;
                    Type[] types;
                    try {
                        types = a.GetTypes();
                    } catch (ReflectionTypeLoadException e) {
                        types = e.Types.Where(t => t != null).ToArray();
                    }
                    foreach (Type t in types) {
                        string name = t.GetCustomAttribute<RegisterAttribute>(false)?.Name;
                        if (name == null || !name.Contains('/') && !name.Contains('.') || name.StartsWith(".ctor"))
                            continue;
                        if (!boundTypes.TryGetValue(name, out List<Type> list))
                            boundTypes.Add(name, list = new List<Type>());
                        list.Add(t);
                        list.Sort((x, y) => x.IsInterface.CompareTo(y.IsInterface));
                    }
                }
                return boundTypes.TryGetValue(javaName, out List<Type> found) ? found.ToArray() : new Type[0];
            }
        }
    }
}
