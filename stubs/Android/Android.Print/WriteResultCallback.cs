// Stand-in for Android.Print.PrintDocumentAdapter.WriteResultCallback (Mono.Android: Android.Print.WriteResultCallback).
namespace Android.Print
{
    public class WriteResultCallback : Java.Lang.Object
    {
        public virtual void OnWriteFinished(PageRange[] pages) { }
        public virtual void OnWriteFailed(string error) { }
        public virtual void OnWriteCancelled() { }
    }
}
