// Stand-in for Java.Lang.IllegalStateException (Mono.Android).
namespace Java.Lang
{
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }
}
