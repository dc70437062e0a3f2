// Stand-in for Android.Views.LayerType (Mono.Android): view layer types (real values).
namespace Android.Views
{
    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2,
    }
}
