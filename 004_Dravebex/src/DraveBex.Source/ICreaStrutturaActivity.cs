using Android.App;

namespace DraveBex
{
    /// <summary>
    /// Base astratta dell'editor delle strutture (DialogoBuilderLib.CreaStrutturaActivity): l'albero delle griglie
    /// collegate di una struttura. Come IMainActivity e IGrigliaActivity, è un'Activity.
    /// </summary>
    public abstract class ICreaStrutturaActivity : Activity
    {
    }
}
