using System.Threading.Tasks;
using Android.Graphics;

namespace Base
{
	/// <summary>
	/// Caricamento di immagini grandi ridotte alla dimensione richiesta.
	/// </summary>
	public static class BitmapHelpers
	{
		/// <summary>
		/// Legge le dimensioni dell'immagine, sceglie il fattore di campionamento e la decodifica ridotta.
		/// </summary>
		/// <returns>L'immagine ridotta, null se il file manca o non è un'immagine.</returns>
		public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
		{
			if (string.IsNullOrEmpty(fileName) || !System.IO.File.Exists(fileName))
				return null;

			// The first pass reads only the image size; no pixel memory is allocated for it.
			BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
			BitmapFactory.DecodeFile(fileName, options);

			int outHeight = options.OutHeight;
			int outWidth = options.OutWidth;
			int inSampleSize = 1;

			// A zero or negative target size skips reduction and decodes at full size.
			if (width > 0 && height > 0 && (outHeight > height || outWidth > width))
			{
				// Example: a 4000x3000 file into 800x600 gives 3000 / 600 = 5. Integer division,
				// so the result never drops below 1.
				inSampleSize = outWidth > outHeight
					? outHeight / height
					: outWidth / width;
				if (inSampleSize < 1)
					inSampleSize = 1;
			}

			options.InSampleSize = inSampleSize;
			options.InJustDecodeBounds = false;
			return BitmapFactory.DecodeFile(fileName, options);
		}

		public static Task<Bitmap> LoadAndResizeBitmapAsync(this string fileName, int width, int height)
		{
			return Task.Run(() => LoadAndResizeBitmap(fileName, width, height));
		}
	}
}
