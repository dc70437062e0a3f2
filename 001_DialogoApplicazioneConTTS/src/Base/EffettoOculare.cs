namespace Base
{
    /// <summary>
    /// Effetto visivo mentre il puntatore oculare resta su una cella (ScanParameters.oculare).
    /// L'ordine segue le etichette della schermata di scansione: bordo, torta, ingrandimento, restringimento.
    /// </summary>
    public enum EffettoOculare
    {
        CompletamentoBordo = 0,
        /// <summary>
        /// The upper-case names are aliases with the same values, so ToString or serialization may
        /// yield either name.
        /// </summary>
        SCANSIONE = CompletamentoBordo,
        Orologio = 1,
        TORTA = Orologio,
        IngrandimentoPunto = 2,
        SELECTING = IngrandimentoPunto,
        RestringimentoPunto = 3,
        SELECTED = RestringimentoPunto,
        /// <summary>
        /// Value 4 is what Oculare.DwellTime maps to, meaning no pointer animation.
        /// </summary>
        Nessuno = 4
    }

    /// <summary>
    /// Selezione oculare a tempo di permanenza.
    /// </summary>
    public static class Oculare
    {
        /// <summary>Selezione a tempo di permanenza senza animazione del puntatore.</summary>
        public const EffettoOculare DwellTime = EffettoOculare.Nessuno;
    }
}
