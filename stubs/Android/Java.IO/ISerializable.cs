// Stand-in for Java.IO.ISerializable (Mono.Android): the java.io.Serializable marker interface.
namespace Java.IO
{
    public interface ISerializable
    {
    }
}
