namespace Base
{
    /// <summary>
    /// Cella copiata negli appunti dell'editor.
    /// </summary>
    public class Appunto
    {
        public int id;
        public CellaView cellaView;
    }
}
