// Stand-in for Java.Util.Zip.ZipException (Mono.Android).
namespace Java.Util.Zip
{
    public class ZipException : Java.IO.IOException
    {
        public ZipException() { }
        public ZipException(string message) : base(message) { }
    }
}
