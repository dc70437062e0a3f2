// Stand-in for Java.Lang.ICharSequence (Mono.Android): readable text.
using System.Collections.Generic;
using System.Linq;

namespace Java.Lang
{
    // As in Mono.Android, a char sequence enumerates its chars (text.Count(), foreach).
    public interface ICharSequence : IEnumerable<char>
    {
        int Length();
        char CharAt(int index);
        string ToString();

        IEnumerator<char> IEnumerable<char>.GetEnumerator() => Enumerable.Range(0, Length()).Select(CharAt).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => ((IEnumerable<char>)this).GetEnumerator();
    }
}
