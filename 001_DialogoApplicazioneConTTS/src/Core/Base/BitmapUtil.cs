using System.IO;
using Android.Content;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Lettura e salvataggio di immagini su file.
    /// </summary>
    public static class BitmapUtil
    {
        /// <summary>
        /// Salva l'immagine in PNG nella cartella indicata.
        /// </summary>
        /// <returns>Il percorso del file salvato, "" in caso di errore.</returns>
        public static string SaveScreen(Bitmap bmp, string folder, string fileName)
        {
            return Salva(bmp, folder, fileName, Bitmap.CompressFormat.Png);
        }

        /// <summary>
        /// Salva l'immagine nella cartella indicata (JPEG se il nome finisce in .jpg/.jpeg, altrimenti PNG).
        /// </summary>
        /// <returns>Il percorso del file salvato, "" in caso di errore.</returns>
        public static string SaveBitmap(Bitmap bmp, string folder, string fileName, Context ctx)
        {
            string estensione = DialogUtils.GetEstensione(fileName).ToLower();
            return Salva(bmp, folder, fileName, estensione == "jpg" || estensione == "jpeg" ? Bitmap.CompressFormat.Jpeg : Bitmap.CompressFormat.Png);
        }

        /// <summary>
        /// Legge l'immagine dal file; null se manca o non è valida.
        /// </summary>
        public static Bitmap getimgBitmap(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            return BitmapFactory.DecodeFile(path);
        }

        private static string Salva(Bitmap bmp, string folder, string fileName, Bitmap.CompressFormat formato)
        {
            if (bmp == null)
                return "";
            try
            {
                Directory.CreateDirectory(folder);
                string path = System.IO.Path.Combine(folder, fileName);
                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    bmp.Compress(formato, 100, stream);
                }
                return path;
            }
            catch
            {
                return "";
            }
        }
    }
}
