// Stand-in for Javax.Crypto.ISecretKey (Mono.Android): javax.crypto.SecretKey.
namespace Javax.Crypto
{
    public interface ISecretKey : Java.Security.IKey
    {
    }
}
