// Stand-in for Java.Util.Zip.ZipEntry (Mono.Android): one entry of a zip archive.
namespace Java.Util.Zip
{
    public class ZipEntry : Java.Lang.Object
    {
        /// <summary>
        /// Unlike Java, names longer than 65535 bytes are not rejected with
        /// IllegalArgumentException.
        /// </summary>
        public ZipEntry(string name)
        {
            if (name == null) throw new Java.Lang.NullPointerException("name");
            Name = name;
        }

        public string Name { get; }
        public bool IsDirectory => Name.EndsWith("/");
        public long Size { get; set; } = -1;
        public long CompressedSize { get; set; } = -1;
        public long Time { get; set; } = -1;
        public string Comment { get; set; }
        public long Crc { get; set; } = -1;

        internal static ZipEntry From(System.IO.Compression.ZipArchiveEntry e) => new ZipEntry(e.FullName)
        {
            Size = e.Length,
            CompressedSize = e.CompressedLength,
            Time = e.LastWriteTime.ToUnixTimeMilliseconds(),
            Comment = e.Comment,
            Crc = e.Crc32,
        };
    }
}
