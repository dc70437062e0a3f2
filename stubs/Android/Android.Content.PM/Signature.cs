// Stand-in for Android.Content.PM.Signature (Mono.Android): a package's signing certificate (DER bytes).
namespace Android.Content.PM
{
    public class Signature : Java.Lang.Object
    {
        readonly byte[] signature;

        public Signature(byte[] signature) { this.signature = (byte[])signature.Clone(); }

        public byte[] ToByteArray() => (byte[])signature.Clone();
    }
}
