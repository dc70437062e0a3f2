// Stand-in for Java.Lang.Exception (Mono.Android): a Java exception surfaced in .NET.
namespace Java.Lang
{
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception cause) : base(message, cause) { }
    }
}
