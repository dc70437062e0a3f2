// Stand-in for Java.Security.GeneralSecurityException (Mono.Android).
namespace Java.Security
{
    public class GeneralSecurityException : Java.Lang.Exception
    {
        public GeneralSecurityException() { }
        public GeneralSecurityException(string message) : base(message) { }
    }
}
