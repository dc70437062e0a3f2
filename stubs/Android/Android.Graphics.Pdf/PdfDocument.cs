// Stand-in for Android.Graphics.Pdf.PdfDocument (Mono.Android): pages drawn on a Canvas, written as PDF through SkiaSharp.
using System.Collections.Generic;
using SkiaSharp;

namespace Android.Graphics.Pdf
{
    public class PdfDocument : Java.Lang.Object
    {
        readonly List<Page> finished = new List<Page>();

        /// <summary>
        /// No check that the previous page was finished; Android throws IllegalStateException when
        /// a page is started while another is still open.
        /// </summary>
        public Page StartPage(PageInfo pageInfo)
        {
            return new Page(pageInfo);
        }

        public void FinishPage(Page page)
        {
            finished.Add(page);
        }

        /// <summary>Writes the finished pages as a PDF (one page each, its drawing as an image).</summary>
        public void WriteTo(System.IO.Stream output)
        {
            using (var wstream = new SKManagedWStream(output, false))
            using (var document = SKDocument.CreatePdf(wstream))
            {
                foreach (Page page in finished)
                {
                    SKCanvas canvas = document.BeginPage(page.Info.PageWidth, page.Info.PageHeight);
                    using (SKImage image = SKImage.FromBitmap(page.Bitmap.SK))
                        canvas.DrawImage(image, 0, 0);
                    document.EndPage();
                }
                document.Close();
            }
        }

        /// <summary>
        /// Close only drops the pages, so a later WriteTo gives an empty PDF here, where Android
        /// throws IllegalStateException for a closed document.
        /// </summary>
        public void Close()
        {
            finished.Clear();
        }

        public sealed class Page : Java.Lang.Object
        {
            internal Page(PageInfo info)
            {
                Info = info;
                Bitmap = Bitmap.CreateBitmap(info.PageWidth, info.PageHeight, Bitmap.Config.Argb8888);
                Canvas = new Canvas(Bitmap);
            }

            internal Bitmap Bitmap { get; }

            public PageInfo Info { get; }

            public Canvas Canvas { get; }
        }

        public sealed class PageInfo : Java.Lang.Object
        {
            public int PageWidth { get; private set; }
            public int PageHeight { get; private set; }
            public int PageNumber { get; private set; }

            public sealed class Builder : Java.Lang.Object
            {
                readonly PageInfo info = new PageInfo();

                public Builder(int pageWidth, int pageHeight, int pageNumber)
                {
                    info.PageWidth = pageWidth;
                    info.PageHeight = pageHeight;
                    info.PageNumber = pageNumber;
                }

                public PageInfo Create() => info;
            }
        }
    }
}
