// Stand-in for Android.OS.Build (Mono.Android): facts about the device. The stand-in device is a
// generic x86-64 tablet running Android 9 (API 28), a production build.
namespace Android.OS
{
    public class Build : Java.Lang.Object
    {
        public static readonly string Board = "standin";
        public static readonly string Brand = "generic";
        public static readonly string CpuAbi = "x86_64";
        public static readonly string CpuAbi2 = "";
        public static readonly string Device = "standin";
        public static readonly string Display = "standin-user 9 PSTANDIN release-keys";
        public static readonly string Host = "standin";
        public static readonly string Id = "PSTANDIN";
        public static readonly string Manufacturer = "generic";
        public static readonly string Model = "Dialogo stand-in tablet";
        public static readonly string Tags = "release-keys";
        public static readonly string User = "android-build";

        public class VERSION : Java.Lang.Object
        {
            public static readonly BuildVersionCodes SdkInt = BuildVersionCodes.P;
        }
    }
}
