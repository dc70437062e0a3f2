// Stand-in for Android.Print.PrintContentType (Mono.Android): PrintDocumentInfo.CONTENT_TYPE_* values.
namespace Android.Print
{
    public enum PrintContentType
    {
        Document = 0
    }
}
