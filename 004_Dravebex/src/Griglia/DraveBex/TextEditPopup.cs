using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
//using Android.Support.V7.App;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Base;
using Java.Lang;

namespace DraveBex
{
    /// <summary>
    /// Interfaccia per spalmare un oggetto di show
    /// </summary>
    public interface ITextEditPopup
    {
        /// <summary>
        /// Mostra l'oggetto
        /// </summary>
        void Show();
    }
}
