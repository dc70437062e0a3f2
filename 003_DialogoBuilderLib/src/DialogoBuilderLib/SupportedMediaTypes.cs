/*
 * Maps file extensions to media types, media types back to the extension lists that filter the
 * file explorers, and media types to their drawable icons. Extensions are compared in lower case
 * and without a leading dot.
 */
using DraveBex;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Estensioni dei file che l'editor sa aprire e le icone con cui li mostra.
    /// </summary>
    public static class SupportedMediaTypes
    {
        public const string DIALOGO_STRUCT = "dlgs";
        public const string DIALOGO_BACKUP = "dlgb";

        public static readonly string[] AUDIO = { "mp3", "wav", "ogg", "3gp", "m4a", "aac", "amr", "mid", "flac" };
        public static readonly string[] VIDEO = { "mp4", "avi", "3gp", "mkv", "webm", "mov", "wmv", "m4v" };
        public static readonly string[] FLASH = { "swf" };
        public static readonly string[] IMAGE = { "jpg", "jpeg", "png", "gif", "bmp", "webp" };

        public static MultimediaType GetMediaTypeByExtension(string estensione)
        {
            if (estensione == null)
                return MultimediaType.NoMedia;
            // Input such as ".MP3" becomes "mp3" before lookup. A null extension gives NoMedia.
            estensione = estensione.ToLower().TrimStart('.');
            if (estensione == DIALOGO_STRUCT)
                return MultimediaType.DialogoStruct;
            // The checks run in order, so an extension found in two lists takes the first match:
            // "3gp" is in both AUDIO and VIDEO and is reported as Audio.
            if (System.Array.IndexOf(AUDIO, estensione) != -1)
                return MultimediaType.Audio;
            if (System.Array.IndexOf(VIDEO, estensione) != -1)
                return MultimediaType.Video;
            if (System.Array.IndexOf(FLASH, estensione) != -1)
                return MultimediaType.Flash;
            if (System.Array.IndexOf(IMAGE, estensione) != -1)
                return MultimediaType.Image;
            return MultimediaType.NoMedia;
        }

        public static string[] GetExtensionsForMediaType(MultimediaType tipo)
        {
            switch (tipo)
            {
                // The shared arrays themselves are returned, so a change to an element made
                // through the result also changes the table.
                case MultimediaType.Audio: return AUDIO;
                case MultimediaType.Video: return VIDEO;
                case MultimediaType.Flash: return FLASH;
                case MultimediaType.Image: return IMAGE;
                case MultimediaType.DialogoStruct: return new string[] { DIALOGO_STRUCT };
                // Types without extensions, such as NoMedia, get an empty array rather than null.
                default: return new string[0];
            }
        }

        public static int GetResourceIconForMediaType(MultimediaType tipo)
        {
            switch (tipo)
            {
                case MultimediaType.Audio: return Resource.Drawable.iconAudio;
                case MultimediaType.Video: return Resource.Drawable.iconVideo;
                case MultimediaType.Flash: return Resource.Drawable.iconSwf;
                case MultimediaType.Image: return Resource.Drawable.img_icon;
                case MultimediaType.DialogoStruct: return Resource.Drawable.dlgfile;
                // Any type without its own case falls back to the uf_icon drawable.
                default: return Resource.Drawable.uf_icon;
            }
        }
    }
}
