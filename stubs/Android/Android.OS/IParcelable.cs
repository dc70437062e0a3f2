// Stand-in for Android.OS.IParcelable (Mono.Android): objects passed in a Bundle.
namespace Android.OS
{
    public interface IParcelable
    {
    }
}
