// Stand-in for Com.Eyetechds.Quicklink.QLColor (EyeTech QuickLink SDK binding): the colour of a device indicator.
namespace Com.Eyetechds.Quicklink
{
    public class QLColor : Java.Lang.Object
    {
        public QLColor() { }

        public QLColor(int red, int green, int blue, int alpha) { Red = red; Green = green; Blue = blue; Alpha = alpha; }

        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        public int Alpha { get; set; }
    }
}
