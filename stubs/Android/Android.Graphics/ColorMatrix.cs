// Stand-in for Android.Graphics.ColorMatrix (Mono.Android): a 4x5 colour transform, row-major
// (translation column in 0..255), as android.graphics.ColorMatrix.
namespace Android.Graphics
{
    public class ColorMatrix : Java.Lang.Object
    {
        internal readonly float[] Array = new float[20];

        public ColorMatrix() { Reset(); }

        public void Reset()
        {
            System.Array.Clear(Array, 0, 20);
            Array[0] = Array[6] = Array[12] = Array[18] = 1;
        }

        // 0 maps colours to grey, 1 keeps them (android.graphics.ColorMatrix.setSaturation).
        public void SetSaturation(float sat)
        {
            Reset();
            float invSat = 1 - sat;
            float R = 0.213f * invSat, G = 0.715f * invSat, B = 0.072f * invSat;
            Array[0] = R + sat; Array[1] = G; Array[2] = B;
            Array[5] = R; Array[6] = G + sat; Array[7] = B;
            Array[10] = R; Array[11] = G; Array[12] = B + sat;
        }
    }
}
