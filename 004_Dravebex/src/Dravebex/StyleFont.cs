namespace DraveBex
{
    /// <summary>
    /// Stile del carattere di un simbolo (per il futuro cambio del font, vedi Simbolo)
    /// </summary>
    public enum StyleFont
    {
        Normal = 0
    }
}
