// Stand-in for Java.Lang.RuntimeException (Mono.Android).
namespace Java.Lang
{
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, System.Exception cause) : base(message, cause) { }
    }
}
