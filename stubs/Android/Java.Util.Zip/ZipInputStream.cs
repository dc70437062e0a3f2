// Stand-in for Java.Util.Zip.ZipInputStream (Mono.Android): reads a zip archive entry by entry through
// System.IO.Compression. Xamarin binds its source as a System.IO.Stream.
using System.IO;
using System.IO.Compression;

namespace Java.Util.Zip
{
    public class ZipInputStream : Java.IO.InputStream
    {
        private readonly Stream source;
        private ZipArchive archive;
        private int next;
        private Stream entryStream;

        public ZipInputStream(Stream @in)
        {
            source = @in;
        }

        internal override Stream BaseStream => entryStream;

        private ZipArchive Archive()
        {
            if (archive == null)
            {
                Stream s = source;
                // Unlike java.util.zip, which reads local headers as it goes, an unseekable source
                // is copied whole into memory and entries come from the central directory, so an
                // archive without one throws ZipException.
                if (!s.CanSeek)
                {
                    var ms = new MemoryStream();
                    s.CopyTo(ms);
                    ms.Position = 0;
                    s = ms;
                }
                try { archive = new ZipArchive(s, ZipArchiveMode.Read, leaveOpen: true); }
                catch (InvalidDataException e) { throw new ZipException(e.Message); }
            }
            return archive;
        }

        // The next entry, positioned at its data; null after the last one.
        public ZipEntry NextEntry
        {
            get
            {
                CloseEntry();
                var a = Archive();
                if (next >= a.Entries.Count) return null;
                var e = a.Entries[next++];
                entryStream = e.Open();
                return ZipEntry.From(e);
            }
        }

        public void CloseEntry()
        {
            entryStream?.Dispose();
            entryStream = null;
        }

        public override int Read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            if (entryStream == null) return -1;
            int n = entryStream.Read(b, off, len);
            return n <= 0 ? -1 : n;
        }

        public override void Close()
        {
            CloseEntry();
            archive?.Dispose();
            archive = null;
            source.Dispose();
        }
    }
}
