// Stand-in for Java.Lang.Throwable (Mono.Android): the root of Java exceptions.
namespace Java.Lang
{
    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception cause) : base(message, cause) { }
    }
}
