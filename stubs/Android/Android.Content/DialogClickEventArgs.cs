// Stand-in for Android.Content.DialogClickEventArgs (Mono.Android): which dialog button or item was pressed.
using System;

namespace Android.Content
{
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        public int Which { get; }
    }
}
