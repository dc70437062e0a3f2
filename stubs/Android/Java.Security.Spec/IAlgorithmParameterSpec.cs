// Stand-in for Java.Security.Spec.IAlgorithmParameterSpec (Mono.Android): java.security.spec.AlgorithmParameterSpec (a marker).
namespace Java.Security.Spec
{
    public interface IAlgorithmParameterSpec
    {
    }
}
