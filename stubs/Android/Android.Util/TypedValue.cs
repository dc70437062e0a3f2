// Stand-in for Android.Util.TypedValue (Mono.Android): converts dimensions to pixels.
namespace Android.Util
{
    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            float density = metrics.Density, dpi = (float)metrics.DensityDpi;
            switch (unit)
            {
                case ComplexUnitType.Px: return value;
                // Sp is scaled by Density alone here; Android also applies the font scale.
                case ComplexUnitType.Dip: case ComplexUnitType.Sp: return value * density;
                case ComplexUnitType.Pt: return value * dpi / 72f;
                case ComplexUnitType.In: return value * dpi;
                case ComplexUnitType.Mm: return value * dpi / 25.4f;
                default: return 0f;
            }
        }
    }
}
