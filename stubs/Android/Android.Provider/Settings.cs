// Stand-in for Android.Provider.Settings (Mono.Android): system settings. Secure.AndroidId is the
// device's id: 16 hex digits made at the stand-in device's first start and kept under the data root.
using System.IO;

namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        public sealed class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            public static string GetString(Android.Content.ContentResolver resolver, string name)
            {
                if (name != AndroidId) return null;
                string path = System.IO.Path.Combine(Android.App.StandIn.DataRoot, "device", "android_id");
                lock (typeof(Secure))
                {
                    if (!File.Exists(path))
                    {
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                        var bytes = new byte[8];
                        System.Security.Cryptography.RandomNumberGenerator.Fill(bytes);
                        File.WriteAllText(path, System.Convert.ToHexString(bytes).ToLowerInvariant());
                    }
                    return File.ReadAllText(path).Trim();
                }
            }
        }
    }
}
