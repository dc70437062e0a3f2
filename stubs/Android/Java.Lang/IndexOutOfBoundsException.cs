// Stand-in for Java.Lang.IndexOutOfBoundsException (Mono.Android).
namespace Java.Lang
{
    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
    }
}
