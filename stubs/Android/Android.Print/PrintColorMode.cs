// Stand-in for Android.Print.PrintColorMode (Mono.Android): PrintAttributes.COLOR_MODE_* values.
namespace Android.Print
{
    public enum PrintColorMode
    {
        Monochrome = 1,
        Color = 2
    }
}
