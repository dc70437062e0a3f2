using Android.App;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Base astratta della schermata principale dell'amministratore (menu delle strutture):
    /// le voci del menu sono implementate dalle versioni (MainActivity, Lite).
    /// </summary>
    public abstract class IMainActivity : Activity
    {
        public abstract void GoToDCloud();
        protected abstract void Backup();
        protected abstract void CreaStruttura();
        protected abstract void VisualizzaStruttura();
        protected abstract void VisualizzaGriglia();
        protected abstract void ImportaStruttura();
        protected abstract void OpzioniInput();
        protected abstract void Impostazioni();
        protected abstract void AttivaStruttura();
        protected abstract void AvviaStruttura();
        protected abstract void ModificaStruttura();
        protected abstract void Info();
        protected abstract void GoToLatoUtente();
        protected abstract void GoToCreaStruttura();

        /// <summary>
        /// Mostra l'elenco delle strutture (true) o delle griglie (false)
        /// </summary>
        public virtual void ShowStruttura(bool struttura) { }

        /// <summary>
        /// Richiesta della licenza (versione completa)
        /// </summary>
        protected virtual void AskForLic() { }

        /// <summary>
        /// Verifica della licenza in background
        /// </summary>
        protected virtual void StartVerificationBackground(int s) { }

        /// <summary>
        /// Pubblicità (versione Lite)
        /// </summary>
        protected virtual void Advertise() { }

        /// <summary>
        /// Verifiche all'apertura del menu: licenza e verifica in background
        /// (la pubblicità la decidono le activity Lite)
        /// </summary>
        protected void Verify()
        {
            AskForLic();
            StartVerificationBackground(0);
        }

        /// <summary>
        /// Pulsante "chiudi": chiude tutte le activity aperte dell'applicazione
        /// </summary>
        protected void Close()
        {
            DActivityManager.close();
            if (!IsFinishing)
                Finish();
        }
    }
}
