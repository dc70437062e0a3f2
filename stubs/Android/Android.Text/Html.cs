// Stand-in for Android.Text.Html (Mono.Android): HTML to styled text. The stand-in keeps the text
// (tags dropped, entities decoded, <br> and </p> as line breaks); the styles are not kept.
using System.Text.RegularExpressions;

namespace Android.Text
{
    public static class Html
    {
        public static ISpanned FromHtml(string source)
        {
            string s = source ?? "";
            s = Regex.Replace(s, @"<\s*br\s*/?\s*>|<\s*/\s*p\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", "");
            return new Spanned(System.Net.WebUtility.HtmlDecode(s));
        }

        sealed class Spanned : Java.Lang.Object, ISpanned
        {
            readonly string text;
            public Spanned(string text) { this.text = text; }
            public int Length() => text.Length;
            public char CharAt(int index) => text[index];
            public override string ToString() => text;
        }
    }
}
