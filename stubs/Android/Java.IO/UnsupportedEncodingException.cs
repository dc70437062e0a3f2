// Stand-in for Java.IO.UnsupportedEncodingException (Mono.Android).
namespace Java.IO
{
    public class UnsupportedEncodingException : IOException
    {
        public UnsupportedEncodingException() { }
    }
}
