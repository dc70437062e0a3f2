using Android.App;
using Android.Content.PM;

using DraveBex;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Schermata principale del costruttore: il menu delle strutture di DraveBex con le voci dell'editor
    /// (visualizza strutture e griglie, impostazioni).
    /// </summary>
    [Activity(Label = "Dialogo AAC", ScreenOrientation = ScreenOrientation.SensorLandscape)]
    public class BuilderMainActivity : MainActivity
    {
        protected override void VisualizzaStruttura()
        {
            ShowStruttura(true);
        }

        protected override void VisualizzaGriglia()
        {
            ShowStruttura(false);
        }

        protected override void Impostazioni()
        {
            new SettingsPopup(this).Show();
        }
    }
}
