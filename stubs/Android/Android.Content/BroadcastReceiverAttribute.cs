// Stand-in for Android.Content.BroadcastReceiverAttribute (Mono.Android): declares a receiver in the manifest.
using System;

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
    }
}
