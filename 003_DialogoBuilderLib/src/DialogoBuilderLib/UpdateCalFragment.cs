using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Scheda dell'aggiornamento della calibrazione: ripete solo il punto centrale di una calibrazione già fatta.
    /// </summary>
    public class UpdateCalFragment : QuickCalFragment
    {
        public UpdateCalFragment()
        {
            objectName = "UpdateCal";
        }

        public override void OnResume()
        {
            if (!isCalibrated)
            {
                Toast.MakeText(Activity, Resource.String.tMsgCalibrationFail, ToastLength.Short).Show();
                FragmentManager.PopBackStack();
                return;
            }
            base.OnResume();
        }

        protected override int PuntiDaCalibrare()
        {
            return 1;
        }
    }
}
