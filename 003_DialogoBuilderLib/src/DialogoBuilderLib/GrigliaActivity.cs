/*
 * Backs a landscape activity that edits a Grid shown through a GrigliaView and holds the toolbar
 * controls and row and column counters used to resize it. The Back key asks for confirmation
 * before closing, finishing disposes the view and the grid, and saving instance state writes the
 * grid to temporary storage and records its name in the bundle.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Base;
using System;
using Android.Content.PM;
using LicenseVerificationLibrary;

namespace DialogoBuilderLib
{
    [Activity(Label = "Dialogo AAC", ScreenOrientation = ScreenOrientation.Landscape)]
    public partial class GrigliaActivity : IGrigliaActivity, global::Android.Views.View.IOnTouchListener, ILicenseCheckerCallback
    {
        public string nomeGriglia = null;
        /// <summary>
        /// The grid starts at 16 columns by 10 rows; dimx and dimy take these as their first
        /// values.
        /// </summary>
        public const int colonneIniziali = 16;
        public const int righeIniziali = 10;
        public int dimy = righeIniziali;
        public int dimx = colonneIniziali;
        public Grid griglia;
        public GrigliaView grigliaView;
        RelativeLayout head;
        LinearLayout line_btn, line_righe_colonne;
        Button colp, colm, rowp, rowm, creaCella, creaCellaAut, caricaSfondo, comandi, tipo, stile, modifica, elimina, modCont, opzioni;
        LinearLayout lineSelTutto, lineSelMultipla, copia, taglia;
        ImageView imgtutto;
        TextView lbltutto;
        LinearLayout appunti;
        Button backAppunti;
        HorizontalScrollView celleAppunti;
        RelativeLayout contAppunti;
        Button fwAppunti;
        LinearLayout incollaCella;
        LinearLayout incollaContenuti;
        TextView lblreset;
        LinearLayout line_reset, line_rinomina, line_indietro, line_salva, line_chiudi;
        Button btn1x1, btn2x1, btn2x2, btn3x2, btn4x3, btn8x4, btn8x5;
        public TextView colonne;
        public TextView righe;

        public int offsetx = 0;
        public int offsety = 0;
        public float scostx = 0;
        public float scosty = 0;
        public string nomeStruttura = null;
        public string nome = null;

        public override Grid Griglia()
        {
            return griglia;
        }
        public override Boolean OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            // Back only shows the confirmation and returns false; the app closes through
            // DActivityManager.close only when the user answers Ok.
            if (keyCode == Keycode.Back)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), true, (res) =>
                {
                    if(res==Result.Ok)
                        DActivityManager.close();
                }, this);
                return false;
            }
            return true;
        }
        protected override void OnResume()
        {
            base.OnResume();
        }
        public override void Finish()
        {
            // The view and the grid are both released before base.Finish, so neither can be used
            // once the activity has finished.
            grigliaView.Dispose();
            griglia.Dispose();
            base.Finish();
        }
        protected override void OnSaveInstanceState(Bundle outState) {
            // The current view's background colour and the shared info are copied into the grid
            // first, so the temporary save holds them.
            griglia.backColor = GrigliaUtils.grigliaViewAttuale.backColor1.ToArgb();
            griglia.ShareInfo = GrigliaUtils.shareInfoOfGrid;
            // The flag and name go into the bundle only when the temporary save succeeds, giving
            // the restore step the name of the saved grid.
            if (griglia.SalvataggioTemporaneo())
            {
                outState.PutBoolean("GrigliaTmp", true);
                outState.PutString("GrigliaTmpName", griglia.name);
            }
            base.OnSaveInstanceState(outState);
        }
    }
}
