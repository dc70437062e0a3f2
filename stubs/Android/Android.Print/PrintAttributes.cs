// Stand-in for Android.Print.PrintAttributes (Mono.Android): the print job's attributes (colour mode).
namespace Android.Print
{
    public sealed class PrintAttributes : Java.Lang.Object
    {
        public PrintColorMode ColorMode { get; set; } = PrintColorMode.Color;
    }
}
