// Stand-in for Android.App.ActivityAttribute (Mono.Android): declares an activity in the manifest.
// The stand-in's host starts the one with MainLauncher = true.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.UiOptions UiOptions { get; set; }
    }
}
