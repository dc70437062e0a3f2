// Stand-in for Android.Print.PrintManager (Mono.Android): the device has no printer; a print request is reported and goes no further.
namespace Android.Print
{
    public sealed class PrintManager : Java.Lang.Object
    {
        public void Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes attributes)
        {
            Android.App.StandIn.Report("PRINT: " + printJobName + " (no printer)");
        }
    }
}
