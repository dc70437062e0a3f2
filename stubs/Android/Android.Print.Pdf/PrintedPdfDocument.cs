// Stand-in for Android.Print.Pdf.PrintedPdfDocument (Mono.Android): a PDF document sized for the print attributes (A4).
using Android.Content;

namespace Android.Print.Pdf
{
    public class PrintedPdfDocument : Android.Graphics.Pdf.PdfDocument
    {
        public PrintedPdfDocument(Context context, PrintAttributes attributes)
        {
        }

        public Android.Graphics.Pdf.PdfDocument.Page StartPage(int pageNumber)
        {
            return StartPage(new Android.Graphics.Pdf.PdfDocument.PageInfo.Builder(595, 842, pageNumber).Create());
        }
    }
}
