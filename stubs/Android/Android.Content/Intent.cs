// Stand-in for Android.Content.Intent (Mono.Android): names the activity to start (by class)
// or an action for another app, and carries the extras.
using System;
using System.Collections.Generic;

namespace Android.Content
{
    public class Intent : Java.Lang.Object, Android.OS.IParcelable
    {
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";
        public const string ActionSearch = "android.intent.action.SEARCH";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        readonly Android.OS.Bundle extras = new Android.OS.Bundle();
        readonly List<string> categories = new List<string>();

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        public Intent(Context packageContext, Type type) { Component = type; }

        public Intent(Intent o)
        {
            Action = o.Action; Data = o.Data; Type = o.Type; Component = o.Component; Flags = o.Flags;
            extras.PutAll(o.extras);
            categories.AddRange(o.categories);
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }

        /// <summary>The activity class that this intent names, when given by type.</summary>
        internal Type Component { get; set; }

        public ICollection<string> Categories => categories;

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddCategory(string category) { categories.Add(category); return this; }

        public Intent PutExtra(string name, string value) { extras.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { extras.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { extras.PutLong(name, value); return this; }
        public Intent PutExtra(string name, float value) { extras.PutFloat(name, value); return this; }
        public Intent PutExtra(string name, double value) { extras.PutDouble(name, value); return this; }
        public Intent PutExtra(string name, bool value) { extras.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { extras.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, Android.OS.IParcelable value) { extras.Map[name] = value; return this; }

        public string GetStringExtra(string name) => extras.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => extras.GetInt(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.GetBoolean(name, defaultValue);
        public System.Collections.Generic.IList<string> GetStringArrayListExtra(string name) => extras.GetStringArrayList(name);
        public Java.Lang.Object GetParcelableExtra(string name) => extras.GetValue(name) as Java.Lang.Object;

        public static Intent CreateChooser(Intent target, string title) =>
            new Intent("android.intent.action.CHOOSER").PutExtra("android.intent.extra.INTENT", target).PutExtra("android.intent.extra.TITLE", title);

        /// <summary>
        /// Only act, dat and cmp appear, and cmp is the .NET type's full name. Android's ToString
        /// also lists categories, type and flags, notes extras, and gives cmp as package/class.
        /// </summary>
        public override string ToString() =>
            "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "")
            + (Component != null ? "cmp=" + Component.FullName + " " : "") + "}";

        public sealed class ShortcutIconResource : Java.Lang.Object, Android.OS.IParcelable
        {
            /// <summary>
            /// The context and resourceId are ignored, and the result names no resource. Android's
            /// FromContext records the package name and the resource's name.
            /// </summary>
            public static ShortcutIconResource FromContext(Context context, int resourceId) => new ShortcutIconResource();
        }
    }
}
