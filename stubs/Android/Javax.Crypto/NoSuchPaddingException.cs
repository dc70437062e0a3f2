// Stand-in for Javax.Crypto.NoSuchPaddingException (Mono.Android).
namespace Javax.Crypto
{
    public class NoSuchPaddingException : Java.Security.GeneralSecurityException
    {
        public NoSuchPaddingException() { }
        public NoSuchPaddingException(string message) : base(message) { }
    }
}
