using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Scheda della calibrazione rapida: mostra i punti (5, 9 o 16 secondo calibrationType) da guardare
    /// e, finiti i punti, torna indietro. Senza eye tracker torna subito indietro.
    /// </summary>
    public class QuickCalFragment : QLFragment
    {
        protected CalibrazioneView vista;

        public QuickCalFragment()
        {
            objectName = "QuickCal";
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            vista = new CalibrazioneView(Activity, PuntiDaCalibrare(), Conclusa);
            return vista;
        }

        public override void OnResume()
        {
            base.OnResume();
            if (qlDevice == null || !isStarted)
            {
                Toast.MakeText(Activity, Resource.String.tMsgCannotCalibrateWithoutET, ToastLength.Short).Show();
                FragmentManager.PopBackStack();
                return;
            }
            vista.Avvia();
        }

        protected virtual int PuntiDaCalibrare()
        {
            switch (calibrationType.Get())
            {
                case 0: return 5;
                case 1: return 9;
                default: return 16;
            }
        }

        //nessuna chiamata al dispositivo dà qui un risultato della calibrazione: finiti i punti non si segnano
        //né la calibrazione fatta (isCalibrated) né il suo riepilogo (scoresBitmap)
        protected virtual void Conclusa()
        {
            FragmentManager.PopBackStack();
        }
    }
}
