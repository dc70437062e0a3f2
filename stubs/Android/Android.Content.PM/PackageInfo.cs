// Stand-in for Android.Content.PM.PackageInfo (Mono.Android): an installed package's manifest facts and signatures.
namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        /// <summary>The package's signing certificates (filled when asked with PackageInfoFlags.Signatures).</summary>
        public Signature[] Signatures { get; set; }
    }
}
