// Stand-in for Com.Eyetechds.Quicklink.QLApi (EyeTech QuickLink SDK binding): the library itself.
namespace Com.Eyetechds.Quicklink
{
    public static class QLApi
    {
        public static string Version => "2.0.0";
    }
}
