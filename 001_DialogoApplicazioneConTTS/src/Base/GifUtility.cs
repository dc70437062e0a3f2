using Android.Graphics;
using System.Threading.Tasks;

namespace Base
{
	public static class GifUtility
	{
		// method to get Movie object of Gif immage using the image Path
		public static Movie getMovieGif(string pathImmagine)
		{
			Movie movieGif = null;
			// Any failure, such as a missing file or data that cannot be decoded, yields null. The
			// stream is closed in every case.
			try
			{
				var fis = new Java.IO.FileInputStream(pathImmagine);
				try
				{
					var array = DialogUtils.StreamToBytes(fis);
					movieGif = Movie.DecodeByteArray(array, 0, array.Length);
				}
				finally
				{
					fis.Close();
				}
			}
			catch { return null; }
			return movieGif;
		}

		// returns first frame of gif(as Bitmap) from provided Movie object 
		public static Bitmap GetGifFrame(Movie gif)
		{
			if (gif != null)
			{
				// The bitmap matches the gif's size, and only the frame at time 0 is drawn.
				// Argb4444 uses two bytes per pixel.
				var movieBitmap = Bitmap.CreateBitmap(gif.Width(), gif.Height(), Bitmap.Config.Argb4444);
				var movieCanvas = new Canvas(movieBitmap);
				gif.Draw(movieCanvas, 0, 0);
				return movieBitmap;
			}
			else
				return null;
		}

		/// <summary>
		/// Create an image asynchronously with the first frame of the gif
		/// </summary>
		/// <param name="gif"></param>
		/// <returns></returns>
		public static async Task<Bitmap> GetGifFrameAsync(Movie gif)
		{
			if (gif != null)
			{
				var movieBitmap = Bitmap.CreateBitmap(gif.Width(), gif.Height(), Bitmap.Config.Argb4444);
				var movieCanvas = new Canvas(movieBitmap);
				gif.Draw(movieCanvas, 0, 0);
				return movieBitmap;
			}
			return null;
		}
	}
}
