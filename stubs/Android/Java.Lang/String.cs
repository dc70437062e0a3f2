// Stand-in for Java.Lang.String (Mono.Android): a Java string object wrapping a .NET string.
namespace Java.Lang
{
    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value) { this.value = value ?? ""; }

        // java.lang.String.format: printf-style, with the default locale (see Java.Util.Formatter).
        public static string Format(string format, params object[] args) => Java.Util.Formatter.FormatJava(Java.Util.Locale.Default, format, args);

        public int Length() => value.Length;
        public char CharAt(int index) => value[index];
        public override string ToString() => value;
        public override bool Equals(object obj) => obj is String s && s.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }
}
