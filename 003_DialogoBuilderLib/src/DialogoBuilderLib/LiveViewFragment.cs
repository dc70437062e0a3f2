/*
 * Shows the eye tracker's live camera image in a tab. OnCreateView builds a full-size
 * CameraSurfaceView inside a FrameLayout, and OnResume and OnPause pass the fragment lifecycle on
 * to it. Both calls are skipped while the shared qlDevice is still null, which is the case until
 * device enumeration sets it.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Scheda con l'immagine dal vivo dell'eye tracker (CameraSurfaceView).
    /// </summary>
    public class LiveViewFragment : QLFragment
    {
        CameraSurfaceView cameraSurfaceView;

        public LiveViewFragment()
        {
            objectName = "LiveView";
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            FrameLayout layout = new FrameLayout(Activity);
            cameraSurfaceView = new CameraSurfaceView(Activity, qlDevice);
            layout.AddView(cameraSurfaceView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            // Each call replaces the shared reference, so it always points at the most recently
            // created view.
            GrigliaUtils.attualeCSV = cameraSurfaceView;
            return layout;
        }

        public override void OnResume()
        {
            base.OnResume();
            if (cameraSurfaceView != null && qlDevice != null)
                cameraSurfaceView.OnResumeSurfaceView();
        }

        public override void OnPause()
        {
            if (cameraSurfaceView != null && qlDevice != null)
                cameraSurfaceView.OnPauseSurfaceView();
            base.OnPause();
        }
    }
}
