// Stand-in for Android.Content.PM.PackageManager (Mono.Android): the installed packages. The
// stand-in device has the app alone: its package (Android.App.StandIn.PackageName), installed from
// the package zip that the app's build makes (Android.App.StandIn.PackageFile, the *.apk in
// AppContext.BaseDirectory). What it reports comes from that install: the debuggable flag of the
// zip's AndroidManifest.xml (when the manifest does not say, a Debug build of the app is debuggable,
// as Xamarin makes it) and the certificates in the zip's META-INF signature blocks.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace Android.Content.PM
{
    public abstract class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager App = new Device();

        static string SourceDir(string packageName) => Android.App.StandIn.PackageFile ?? Path.Combine(AppContext.BaseDirectory, packageName + ".apk");

        public ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Android.App.StandIn.PackageName) throw new NameNotFoundException(packageName);
            return new ApplicationInfo
            {
                PackageName = packageName,
                SourceDir = SourceDir(packageName),
                Flags = IsDebuggable() ? ApplicationInfoFlags.Debuggable : 0,
            };
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Android.App.StandIn.PackageName) throw new NameNotFoundException(packageName);
            var info = new PackageInfo { PackageName = packageName };
            if ((flags & PackageInfoFlags.Signatures) != 0) info.Signatures = ReadSignatures(SourceDir(packageName));
            return info;
        }

        /// <summary>android:debuggable of the installed package's manifest; when the manifest does not say, a Debug build of the app is debuggable.</summary>
        static bool IsDebuggable()
        {
            var app = Android.App.StandIn.PackageManifest()?.Root?.Element("application");
            string v = app?.Attribute(System.Xml.Linq.XName.Get("debuggable", Android.Views.LayoutInflater.AndroidNs))?.Value;
            if (v != null) return v == "true";
            var asm = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "DialogoLite") ?? Assembly.GetEntryAssembly();
            var d = asm?.GetCustomAttribute<DebuggableAttribute>();
            return d != null && d.IsJITTrackingEnabled;
        }

        /// <summary>The certificates of the package's META-INF/*.RSA|DSA|EC signature blocks; none for an unsigned zip.</summary>
        static Signature[] ReadSignatures(string apk)
        {
            var result = new List<Signature>();
            if (!File.Exists(apk)) return result.ToArray();
            using (var zip = ZipFile.OpenRead(apk))
                foreach (var e in zip.Entries.Where(e => e.FullName.StartsWith("META-INF/") &&
                    (e.Name.EndsWith(".RSA") || e.Name.EndsWith(".DSA") || e.Name.EndsWith(".EC"))))
                {
                    using var s = e.Open();
                    using var ms = new MemoryStream();
                    s.CopyTo(ms);
                    var certs = new X509Certificate2Collection();
                    try
                    {
#pragma warning disable SYSLIB0057 // the signature block is PKCS#7, which the certificate loader does not read
                        certs.Import(ms.ToArray());
#pragma warning restore SYSLIB0057
                    }
                    catch (System.Security.Cryptography.CryptographicException) { continue; }
                    foreach (var c in certs) result.Add(new Signature(c.RawData));
                }
            return result.ToArray();
        }

        /// <summary>No other app is installed on the stand-in device, so no activity answers an intent.</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => new List<ResolveInfo>();

        /// <summary>The launcher intent of an installed package: none, as no other app is installed.</summary>
        public Intent GetLaunchIntentForPackage(string packageName) => null;

        sealed class Device : PackageManager { }

        public class NameNotFoundException : Android.Util.AndroidException
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}
