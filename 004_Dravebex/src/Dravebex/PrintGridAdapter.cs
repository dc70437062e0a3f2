/*
 * Feeds the Android print framework a PDF made of one page per AnteprimaDiStampaView. OnLayout
 * records the attributes, switches the previews to grayscale when the color mode becomes
 * monochrome, creates a fresh PrintedPdfDocument and reports the page count. OnWrite draws each
 * requested preview onto a PDF page and copies the finished PDF through a temporary file into the
 * destination descriptor. It then reopens an empty document. OnFinish removes the temporary folder
 * and disposes the previews' bitmaps.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Print;
using Android.Print.Pdf;
using Android.Graphics.Pdf;
using Android.Views;
using Android.Widget;
using Base;

namespace DraveBex
{
	public class PrintGridAdapter : PrintDocumentAdapter
	{
		public Context ctx;

		public int pageCount;

		public string nomefile = "dialogodoc.pdf";

		public PrintedPdfDocument pdfDoc;

		public AnteprimaDiStampaView[] anteprimeDiStampa;

		public bool scaladigrigi = false;

		private PrintAttributes actualAttributes;

		public PrintGridAdapter(Context ctx, String nomeFile, AnteprimaDiStampaView[] anteprime)
		{
			this.ctx = ctx;
			anteprimeDiStampa = anteprime;
			pageCount = anteprime.Length;
			nomefile = nomeFile;
		}

		public override void OnLayout(PrintAttributes oldAttributes,
		                              PrintAttributes newAttributes,
		                              Android.OS.CancellationSignal cancellationSignal,
		                              LayoutResultCallback callback,
		                              Bundle extras)
		{
			// A handler is added on each call; cancelling closes the current document and reports
			// the cancellation.
			cancellationSignal.CancelEvent += new EventHandler((b, c) => {
				if (pdfDoc != null)
					pdfDoc.Close();
				callback.OnLayoutCancelled();
			});
			// Passed to OnLayoutFinished as its changed flag. It is true on the first layout, when
			// the attributes differ from the last ones, or when the color mode changed.
			bool dataSame = false;
			if (actualAttributes == null)
			{
				dataSame = true;
			}
			else
			{
				dataSame = !newAttributes.Equals(actualAttributes);
				// Grayscale is switched only when the color mode differs from the previous
				// layout's.
				if (newAttributes.ColorMode != actualAttributes.ColorMode)
				{
					dataSame = true;
					if (newAttributes.ColorMode == PrintColorMode.Monochrome)
					{
						scaladigrigi = true;
					}
					else
					{
						scaladigrigi = false;
					}
				}
			}
			actualAttributes = newAttributes;
			foreach (var general in anteprimeDiStampa)
				general.SetColorMode(scaladigrigi);
			pdfDoc = new PrintedPdfDocument(ctx, actualAttributes);  
			PrintDocumentInfo info = new PrintDocumentInfo.Builder(nomefile)  
				.SetContentType(PrintContentType.Document)  
				.SetPageCount(pageCount)  
				.Build();  
			callback.OnLayoutFinished(info, dataSame);  
		}

		public override void OnWrite(PageRange[] pages,
		                             ParcelFileDescriptor destination,
		                             Android.OS.CancellationSignal cancellationSignal,
		                             WriteResultCallback callback)
		{
			cancellationSignal.CancelEvent += new EventHandler((b, c) => {
				if (pdfDoc != null)
					pdfDoc.Close();
				callback.OnWriteCancelled();
			});
			// Page indices are zero-based. Pages outside the requested ranges are skipped, and a
			// page that throws is logged and left out.
			for (int i = 0; i < pageCount; ++i) {
				if (!PageRangeContainsPage(i, pages))
					continue;
				try {
					PdfDocument.Page page = pdfDoc.StartPage (i);
					Console.WriteLine ("Scala di grigi? " + scaladigrigi.ToString ());
					anteprimeDiStampa [i].SetColorMode (scaladigrigi);
					anteprimeDiStampa [i].Draw (page.Canvas);
					pdfDoc.FinishPage (page);
					Console.WriteLine ("Finished page n. " + i);
				} catch (Exception e) {
					Console.WriteLine (e.ToString ());
				}
			}
			try {
				using (var outputStream = new Java.IO.FileOutputStream(destination.FileDescriptor)) {
					string path = Android.OS.Environment.ExternalStorageDirectory.Path + "/TmpStamp";
					try {
						// The TmpStamp folder is emptied first because FileMode.CreateNew fails if
						// the file already exists.
						if (Directory.Exists(path))
							Directory.Delete(path, true);
						if (!Directory.Exists(path))
							Directory.CreateDirectory(path);
						FileStream newFile = new FileStream(path+"/"+nomefile, FileMode.CreateNew, FileAccess.ReadWrite);
						pdfDoc.WriteTo(newFile);
						newFile.Position = 0;
						Console.WriteLine("Lunghezza file: "+newFile.Length);
						// Copies in 8192-byte chunks, one read per step of j; a 20000-byte file
						// takes reads of 8192, 8192 and 3616 bytes.
						for(long j=0;j<newFile.Length;j+=8192){
							byte[] b = new byte[8192];
							int read = newFile.Read(b,0,8192);
							outputStream.Write(b,0,read);
						}
						newFile.Flush();
						newFile.Close();
						outputStream.Flush();

					} catch (Exception e) {
						Console.WriteLine (e.ToString ());
						throw;
					}
				}
				if (!cancellationSignal.IsCanceled)
					callback.OnWriteFinished(pages);  
			} catch (Exception e) {
				// Any failure while writing is reported with the exception text.
				callback.OnWriteFailed(e.ToString());  
			} finally {
				pdfDoc.Close();  
				// A closed document cannot take new pages, so a new one is created with the same
				// attributes for a later OnWrite.
				pdfDoc = new PrintedPdfDocument(ctx, actualAttributes);
			}
		}

		public override void OnFinish()
		{
			string path = Android.OS.Environment.ExternalStorageDirectory.Path + "/TmpStamp";
			if (Directory.Exists (path))
				Directory.Delete (path, true);
			foreach (AnteprimaDiStampaView bmp in anteprimeDiStampa)
				if (bmp.bitmap != null)
					bmp.bitmap.Dispose ();
			base.OnFinish();
		}

		private Boolean PageRangeContainsPage(int pageNumber, PageRange[] ranges)
		{
			foreach (var r in ranges)
			{
				// Range ends are inclusive.
				if (pageNumber >= r.Start && pageNumber <= r.End)
					return true;
			}
			return false;
		}

		public void DrawPage(int pageNumber, Canvas pageCanvas)
		{
			// Numbers past the last preview draw nothing.
			if (pageNumber < anteprimeDiStampa.Length)
			{
				Console.WriteLine ("drawing page");
				anteprimeDiStampa [pageNumber].SetColorMode (scaladigrigi);
				anteprimeDiStampa [pageNumber].Draw (pageCanvas);
			}
		}
	}
}
