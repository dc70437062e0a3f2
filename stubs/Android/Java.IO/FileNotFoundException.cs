// Stand-in for Java.IO.FileNotFoundException (Mono.Android).
namespace Java.IO
{
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }
}
