// Stand-in for Java.Security.InvalidKeyException (Mono.Android).
namespace Java.Security
{
    public class InvalidKeyException : GeneralSecurityException
    {
        public InvalidKeyException() { }
        public InvalidKeyException(string message) : base(message) { }
    }
}
