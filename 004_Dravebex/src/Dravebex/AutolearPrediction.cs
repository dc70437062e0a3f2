namespace DraveBex
{
    /// <summary>
    /// Gestisce le impostazioni di apprendimento automatico del dizionario
    /// </summary>
    public enum AutolearPrediction
    {
        Unknow = -1,
        /// <summary>
        /// Apprendimento disattivato
        /// </summary>
        Off = 0,
        /// <summary>
        /// Apprendimento del software attivo
        /// </summary>
        On = 1
    }

    /// <summary>
    /// Indica la maniera in cui mostrare le predizioni
    /// </summary>
    public enum PredictionOrder
    {
        Unknow = -1,
        /// <summary>
        /// Mostra la predizioni in ordine alfabeteico
        /// </summary>
        Alphabetical = 0,
        /// <summary>
        /// Mostra le predizioni più utilizzare prima di quelle a seguire
        /// </summary>
        MoreUsed = 1
    }
}
