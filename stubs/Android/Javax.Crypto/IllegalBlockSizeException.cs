// Stand-in for Javax.Crypto.IllegalBlockSizeException (Mono.Android).
namespace Javax.Crypto
{
    public class IllegalBlockSizeException : Java.Security.GeneralSecurityException
    {
        public IllegalBlockSizeException() { }
        public IllegalBlockSizeException(string message) : base(message) { }
    }
}
