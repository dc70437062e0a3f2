// Stand-in for Java.Security.NoSuchAlgorithmException (Mono.Android).
namespace Java.Security
{
    public class NoSuchAlgorithmException : GeneralSecurityException
    {
        public NoSuchAlgorithmException() { }
        public NoSuchAlgorithmException(string message) : base(message) { }
    }
}
