// Stand-in for Android.Support.V4.Content.FileProvider (Xamarin.Android.Support.Compat): hands a file of the
// app to other apps as a content:// URI. As on a device, the roots come from the installed package: the
// <provider> of the manifest with that authority names its paths file (meta-data FILE_PROVIDER_PATHS,
// "@xml/name", read from res/xml/name.xml); this stand-in knows the external-path roots only.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace Android.Support.V4.Content
{
    public class FileProvider : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            var provider = StandIn.PackageManifest()?.Descendants("provider")
                .FirstOrDefault(p => (string)p.Attribute(android + "authorities") == authority)
                ?? throw new Java.Lang.IllegalArgumentException("Couldn't find meta-data for provider with authority " + authority);
            string paths = ((string)provider.Element("meta-data")?.Attribute(android + "resource"))?.Replace("@xml/", "res/xml/") + ".xml";
            XDocument roots = StandIn.PackageXml(paths);
            string full = Path.GetFullPath(file.AbsolutePath);
            foreach (var root in roots.Root.Elements("external-path"))
            {
                string dir = Path.GetFullPath(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, (string)root.Attribute("path") ?? ""));
                string rel = Path.GetRelativePath(dir, full);
                if (!rel.StartsWith("..") && !Path.IsPathRooted(rel))
                    return Android.Net.Uri.Parse("content://" + authority + "/" + (string)root.Attribute("name") + "/" + rel.Replace('\\', '/'));
            }
            throw new Java.Lang.IllegalArgumentException("Failed to find configured root that contains " + full);
        }
    }
}
