using System.Collections.Generic;

namespace DraveBex
{
    /// <summary>
    /// File multimediale in coda nel banco multimediale, con le informazioni ID3 (0 = artista, 1 = album, 2 = titolo)
    /// </summary>
    public class MediaFileLoaded
    {
        public string FilePath { get; private set; }
        public MultimediaType FileType { get; private set; }
        public List<string> AdditionalInfo { get; private set; }

        public MediaFileLoaded(string path, MultimediaType type, List<string> additionalInfo)
        {
            FilePath = path;
            FileType = type;
            AdditionalInfo = additionalInfo;
        }
    }
}
