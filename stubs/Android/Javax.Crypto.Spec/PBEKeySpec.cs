// Stand-in for Javax.Crypto.Spec.PBEKeySpec (Mono.Android): a password, salt, iteration count and key length.
namespace Javax.Crypto.Spec
{
    public class PBEKeySpec : Java.Lang.Object, Java.Security.Spec.IKeySpec
    {
        private readonly char[] password;
        private readonly byte[] salt;

        public PBEKeySpec(char[] password, byte[] salt, int iterationCount, int keyLength)
        {
            if (salt == null) throw new Java.Lang.NullPointerException("the salt parameter must be non-null");
            if (salt.Length == 0) throw new Java.Lang.IllegalArgumentException("the salt parameter must be non-empty");
            if (iterationCount <= 0) throw new Java.Lang.IllegalArgumentException("invalid iterationCount value");
            if (keyLength <= 0) throw new Java.Lang.IllegalArgumentException("invalid keyLength value");
            this.password = password == null ? new char[0] : (char[])password.Clone();
            this.salt = (byte[])salt.Clone();
            IterationCount = iterationCount;
            KeyLength = keyLength;
        }

        public int IterationCount { get; }
        public int KeyLength { get; }
        public char[] GetPassword() => (char[])password.Clone();
        public byte[] GetSalt() => (byte[])salt.Clone();
    }
}
