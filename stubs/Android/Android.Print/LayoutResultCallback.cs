// Stand-in for Android.Print.PrintDocumentAdapter.LayoutResultCallback (Mono.Android: Android.Print.LayoutResultCallback).
namespace Android.Print
{
    /// <summary>
    /// Lacks Android's OnLayoutFailed. As on Android, the base methods do nothing.
    /// </summary>
    public class LayoutResultCallback : Java.Lang.Object
    {
        public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed) { }
        public virtual void OnLayoutCancelled() { }
    }
}
