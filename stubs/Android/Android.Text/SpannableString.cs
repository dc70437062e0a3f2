// Stand-in for Android.Text.SpannableString (Mono.Android): text with style spans over ranges.
using System.Collections.Generic;

namespace Android.Text
{
    public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        readonly string text;
        readonly List<(Java.Lang.Object What, int Start, int End, SpanTypes Flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)>();

        public SpannableString(string source) { text = source ?? ""; }

        public SpannableString(Java.Lang.ICharSequence source) : this(source?.ToString()) { }

        /// <summary>
        /// Ranges are not checked here; Android throws IndexOutOfBoundsException for spans outside
        /// the text.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { spans.Add((what, start, end, flags)); }

        public int Length() => text.Length;
        public char CharAt(int index) => text[index];
        public override string ToString() => text;
    }
}
