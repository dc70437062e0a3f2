// Stand-in for Java.IO.File (Mono.Android): a file-system path, handed on to System.IO.
using System;
using System.Linq;
using SysFile = System.IO.File;
using SysDir = System.IO.Directory;
using SysPath = System.IO.Path;

namespace Java.IO
{
    public class File : Java.Lang.Object, ISerializable
    {

        public File(string pathname)
        {
            if (pathname == null) throw new Java.Lang.NullPointerException();
            Path = Normalize(pathname);
        }

        public File(string parent, string child) : this(parent == null ? child : Join(parent, child)) { }
        public File(File parent, string child) : this(parent == null ? child : Join(parent.Path, child)) { }

        private static string Join(string parent, string child) =>
            parent.Length == 0 ? "/" + child : parent.TrimEnd('/') + "/" + child;

        // java.io.File drops duplicate and trailing separators.
        private static string Normalize(string p)
        {
            if (p.Length == 0) return p;
            var sb = new System.Text.StringBuilder(p.Length);
            char prev = '\0';
            foreach (char c in p)
            {
                if (c == '/' && prev == '/') continue;
                sb.Append(c);
                prev = c;
            }
            if (sb.Length > 1 && sb[sb.Length - 1] == '/') sb.Length--;
            return sb.ToString();
        }

        public string Path { get; }
        /// <summary>
        /// GetFullPath also collapses . and .. segments, unlike java.io.File's getAbsolutePath,
        /// which only prefixes the working directory and keeps them.
        /// </summary>
        public string AbsolutePath => SysPath.IsPathRooted(Path) ? Path : SysPath.GetFullPath(Path);
        public string Name { get { int i = Path.LastIndexOf('/'); return i < 0 ? Path : Path.Substring(i + 1); } }
        public string Parent
        {
            get
            {
                int i = Path.LastIndexOf('/');
                if (i < 0) return null;
                if (i == 0) return Path.Length > 1 ? "/" : null;
                return Path.Substring(0, i);
            }
        }
        public File ParentFile => Parent == null ? null : new File(Parent);

        public bool IsDirectory => SysDir.Exists(Path);

        public bool Exists() => SysFile.Exists(Path) || SysDir.Exists(Path);

        public bool Mkdirs()
        {
            if (Exists()) return false;
            try { SysDir.CreateDirectory(Path); return true; } catch (Exception) { return false; }
        }

        public bool CreateNewFile()
        {
            if (Exists()) return false;
            string parent = Parent;
            if (parent != null && !SysDir.Exists(parent)) throw new IOException("No such file or directory");
            try { using (SysFile.Create(Path)) { } return true; }
            catch (Exception e) { throw new IOException(e.Message, e); }
        }

        // Deletes a file or an EMPTY directory, as java.io.File does.
        public bool Delete()
        {
            try
            {
                if (SysFile.Exists(Path)) { SysFile.Delete(Path); return true; }
                if (SysDir.Exists(Path))
                {
                    if (SysDir.EnumerateFileSystemEntries(Path).Any()) return false;
                    SysDir.Delete(Path);
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        public File[] ListFiles()
        {
            if (!SysDir.Exists(Path)) return null;
            return SysDir.EnumerateFileSystemEntries(Path).Select(e => new File(this, SysPath.GetFileName(e))).ToArray();
        }

        public override string ToString() => Path;
    }
}
