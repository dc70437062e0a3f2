using Android.Content;

namespace DraveBex
{
    /// <summary>
    /// Consente di creare popup legati ad un contesto
    /// </summary>
    public abstract class ContextPopup
    {
        protected Context ctx;

        public ContextPopup(Context ctx)
        {
            this.ctx = ctx;
        }

        /// <summary>
        /// Crea e mostra il popup, implementata in ogni figlio
        /// </summary>
        public abstract void Show();
    }
}
