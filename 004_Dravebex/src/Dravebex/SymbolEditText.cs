using Android.Content;
using Android.Widget;

namespace DraveBex
{
    /// <summary>
    /// Casella di testo della didascalia di un simbolo del banco simboli
    /// </summary>
    public class SymbolEditText : EditText
    {
        public SymbolEditText(Context context) : base(context)
        {
        }
    }
}
