// Stand-in for Android.Print.PrintDocumentAdapter (Mono.Android): lays out and writes a document for the print framework.
using Android.OS;

namespace Android.Print
{
    public abstract class PrintDocumentAdapter : Java.Lang.Object
    {
        public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras);

        public abstract void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback);

        public virtual void OnFinish() { }
    }
}
