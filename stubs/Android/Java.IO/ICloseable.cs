// Stand-in for Java.IO.ICloseable (Mono.Android): java.io.Closeable.
namespace Java.IO
{
    public interface ICloseable
    {
        void Close();
    }
}
