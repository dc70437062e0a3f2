// Stand-in for Java.Nio.BufferOverflowException (Mono.Android).
namespace Java.Nio
{
    public class BufferOverflowException : Java.Lang.RuntimeException
    {
        public BufferOverflowException() { }
    }
}
