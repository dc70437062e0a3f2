// Stand-in for Javax.Crypto.Spec.IvParameterSpec (Mono.Android): an initialisation vector.
namespace Javax.Crypto.Spec
{
    public class IvParameterSpec : Java.Lang.Object, Java.Security.Spec.IAlgorithmParameterSpec
    {
        private readonly byte[] iv;

        public IvParameterSpec(byte[] iv)
        {
            if (iv == null) throw new Java.Lang.NullPointerException("IV missing");
            this.iv = (byte[])iv.Clone();
        }

        public byte[] GetIV() => (byte[])iv.Clone();
    }
}
