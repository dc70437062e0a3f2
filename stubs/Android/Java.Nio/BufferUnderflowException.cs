// Stand-in for Java.Nio.BufferUnderflowException (Mono.Android).
namespace Java.Nio
{
    public class BufferUnderflowException : Java.Lang.RuntimeException
    {
        public BufferUnderflowException() { }
    }
}
