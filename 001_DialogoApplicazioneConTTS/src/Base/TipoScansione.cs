namespace Base
{
    /// <summary>
    /// Metodo di accesso / scansione (ScanParameters.tipo): libero, sequenziale, righe-colonne, oculare.
    /// </summary>
    public enum TipoScansione
    {
        /// <summary>
        /// Aliases share one value; persist and compare the number, not the name.
        /// </summary>
        NONE = 0,
        Disabilitata = NONE,
        SingleTouch = NONE,
        TOUCH = 1,
        MetodoGrafico = TOUCH,
        SEQUENTIAL = 2,
        Sequenziale = SEQUENTIAL,
        RIGACOLONNA = 3,
        RigaColonna = RIGACOLONNA,
        EYETRACKER = 4,
        EyeTracking = EYETRACKER,
        Oculare = EYETRACKER
    }
}
