// Stand-in for Java.Util.Zip.ZipFile (Mono.Android): random access to a zip file's entries through System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Java.Util.Zip
{
    public class ZipFile : Java.Lang.Object, Java.IO.ICloseable
    {
        private ZipArchive archive;

        public ZipFile(string name)
        {
            if (!System.IO.File.Exists(name)) throw new Java.IO.FileNotFoundException(name);
            try { archive = ZipFile_Open(name); }
            catch (InvalidDataException e) { throw new ZipException(e.Message); }
        }

        private static ZipArchive ZipFile_Open(string name) =>
            new ZipArchive(new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.Read), ZipArchiveMode.Read, leaveOpen: false);

        // The archive's comment (java.util.zip.ZipFile.getComment), null when it has none.
        public string Comment => string.IsNullOrEmpty(Open().Comment) ? null : Open().Comment;

        // The entry of that name, or null.
        public ZipEntry GetEntry(string name)
        {
            var e = Open().GetEntry(name);
            return e == null ? null : ZipEntry.From(e);
        }

        public void Close()
        {
            archive?.Dispose();
            archive = null;
        }

        private ZipArchive Open() => archive ?? throw new Java.Lang.IllegalStateException("Zip file closed");
    }
}
