// Stand-in for Android.Renderscripts.RenderScript (Mono.Android). The project imports Android.Renderscripts but calls none of
// its types; this class (no members) is here so that the namespace exists, as in Mono.Android.
namespace Android.Renderscripts
{
    public class RenderScript : Java.Lang.Object
    {
    }
}
