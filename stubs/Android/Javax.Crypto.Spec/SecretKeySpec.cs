// Stand-in for Javax.Crypto.Spec.SecretKeySpec (Mono.Android): raw key bytes for an algorithm.
namespace Javax.Crypto.Spec
{
    public class SecretKeySpec : Java.Lang.Object, Java.Security.Spec.IKeySpec, ISecretKey
    {
        private readonly byte[] key;

        public SecretKeySpec(byte[] key, string algorithm)
        {
            if (key == null || algorithm == null) throw new Java.Lang.IllegalArgumentException("Missing argument");
            if (key.Length == 0) throw new Java.Lang.IllegalArgumentException("Empty key");
            // The algorithm is checked but not kept; Java's SecretKeySpec stores it.
            this.key = (byte[])key.Clone();
        }

        public byte[] GetEncoded() => (byte[])key.Clone();
    }
}
