// Stand-in for Javax.Crypto.BadPaddingException (Mono.Android).
namespace Javax.Crypto
{
    public class BadPaddingException : Java.Security.GeneralSecurityException
    {
        public BadPaddingException() { }
        public BadPaddingException(string message) : base(message) { }
    }
}
