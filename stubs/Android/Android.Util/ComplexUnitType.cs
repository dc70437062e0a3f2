// Stand-in for Android.Util.ComplexUnitType (Mono.Android): dimension units (real values).
namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }
}
