// Stand-in for Java.Lang.StringBuilder (Mono.Android): a mutable character sequence.
namespace Java.Lang
{
    public sealed class StringBuilder : Object
    {
        private readonly System.Text.StringBuilder sb = new System.Text.StringBuilder();

        public StringBuilder() { }

        public int Length() => sb.Length;
        public void SetLength(int newLength)
        {
            // Java throws StringIndexOutOfBoundsException, a subclass; this stub throws the base.
            if (newLength < 0) throw new IndexOutOfBoundsException("length " + newLength);
            if (newLength <= sb.Length) sb.Length = newLength; else sb.Append('\0', newLength - sb.Length);
        }
        public StringBuilder Append(string str) { sb.Append(str ?? "null"); return this; }

        public override string ToString() => sb.ToString();
    }
}
