// Stand-in for Android.Net.Uri (Mono.Android): an immutable URI reference.
namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;

        Uri(string text) { this.text = text; }

        public string Scheme { get { int i = text.IndexOf(':'); return i > 0 ? text.Substring(0, i) : null; } }

        /// <summary>The decoded path: for "file:///a/b c" it is "/a/b c".</summary>
        public string Path => System.Uri.TryCreate(text, System.UriKind.Absolute, out var u) ? System.Uri.UnescapeDataString(u.AbsolutePath) : null;

        public static Uri Parse(string uriString) => new StringUri(uriString);

        /// <summary>
        /// Android percent-encodes ssp and fragment; this stub joins them raw.
        /// </summary>
        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new StringUri(scheme + ":" + ssp + (fragment != null ? "#" + fragment : ""));

        /// <summary>
        /// Android encodes the path, a space becoming %20; this stub keeps it raw.
        /// </summary>
        public static Uri FromFile(Java.IO.File file) => new StringUri("file://" + file.AbsolutePath);

        public Builder BuildUpon() => new Builder(text);

        public override string ToString() => text;

        public sealed class Builder : Java.Lang.Object
        {
            string text;

            internal Builder(string text) { this.text = text; }

            public Builder AppendPath(string newSegment)
            {
                text = text.TrimEnd('/') + "/" + System.Uri.EscapeDataString(newSegment);
                return this;
            }

            public Uri Build() => new StringUri(text);
        }

        sealed class StringUri : Uri
        {
            public StringUri(string text) : base(text) { }
        }
    }
}
