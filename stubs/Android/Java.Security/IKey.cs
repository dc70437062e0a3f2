// Stand-in for Java.Security.IKey (Mono.Android): java.security.Key.
namespace Java.Security
{
    public interface IKey
    {
        byte[] GetEncoded();
    }
}
