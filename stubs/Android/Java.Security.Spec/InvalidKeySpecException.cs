// Stand-in for Java.Security.Spec.InvalidKeySpecException (Mono.Android).
namespace Java.Security.Spec
{
    public class InvalidKeySpecException : Java.Security.GeneralSecurityException
    {
        public InvalidKeySpecException() { }
        public InvalidKeySpecException(string message) : base(message) { }
    }
}
