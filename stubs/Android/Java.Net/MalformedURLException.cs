// Stand-in for Java.Net.MalformedURLException (Mono.Android). Part 001 and 004 import Java.Net and use none of
// its types; this one type keeps the namespace present.
namespace Java.Net
{
    public class MalformedURLException : Java.IO.IOException
    {
    }
}
