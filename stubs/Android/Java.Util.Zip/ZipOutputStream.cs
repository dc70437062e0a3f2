// Stand-in for Java.Util.Zip.ZipOutputStream (Mono.Android): writes a zip archive through
// System.IO.Compression. Xamarin binds its target as a System.IO.Stream.
using System;
using System.IO;
using System.IO.Compression;

namespace Java.Util.Zip
{
    public class ZipOutputStream : Java.IO.OutputStream
    {
        private readonly Stream target;
        private ZipArchive archive;
        private Stream entryStream;

        public ZipOutputStream(Stream @out)
        {
            target = @out;
            archive = new ZipArchive(@out, ZipArchiveMode.Create, leaveOpen: true);
        }

        internal override Stream BaseStream => entryStream;

        public void SetComment(string comment) { Open().Comment = comment ?? ""; }

        public void PutNextEntry(ZipEntry e)
        {
            CloseEntry();
            // Unlike Java, a repeated entry name is not rejected with ZipException, and the
            // entry's Size and Crc are ignored.
            var entry = Open().CreateEntry(e.Name, CompressionLevel.Optimal);
            if (e.Time > 0) entry.LastWriteTime = DateTimeOffset.FromUnixTimeMilliseconds(e.Time);
            if (e.Comment != null) entry.Comment = e.Comment;
            entryStream = entry.Open();
        }

        public void CloseEntry()
        {
            entryStream?.Dispose();
            entryStream = null;
        }

        public override void Write(byte[] b, int off, int len)
        {
            if (entryStream == null) throw new Java.Util.Zip.ZipException("no current ZIP entry");
            entryStream.Write(b, off, len);
        }

        public override void Flush() { entryStream?.Flush(); }

        // Closing writes the central directory and closes the target stream, as java.util.zip does.
        public override void Close()
        {
            if (archive == null) return;
            CloseEntry();
            archive.Dispose();
            archive = null;
            target.Flush();
            target.Dispose();
        }

        private ZipArchive Open() => archive ?? throw new Java.IO.IOException("Stream closed");
    }
}
