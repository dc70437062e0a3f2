// Stand-in for Java.Security.Spec.IKeySpec (Mono.Android): java.security.spec.KeySpec (a marker).
namespace Java.Security.Spec
{
    public interface IKeySpec
    {
    }
}
