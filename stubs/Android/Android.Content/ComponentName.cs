// Stand-in for Android.Content.ComponentName (Mono.Android): a package and a class name.
namespace Android.Content
{
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }

        public ComponentName(Context pkg, System.Type cls) : this(pkg.PackageName, cls.FullName) { }

        public string PackageName { get; }

        public string ClassName { get; }
    }
}
