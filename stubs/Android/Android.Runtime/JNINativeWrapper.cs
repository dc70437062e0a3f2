// Stand-in for Android.Runtime.JNINativeWrapper (Mono.Android): wraps a binding's callback for Java.
// There is no Java VM to register it with, so the callback is handed back as it is.
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            if (dlg == null)
                throw new ArgumentNullException(nameof(dlg));
            return dlg;
        }
    }
}
