/*
 * Shows the name dialog with an existing name already filled in.
 */
using System;
using Android.Content;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Graphics.Drawables;
//using Dorvevel.ScreenManagers.PrefsManager;
using Base; 

namespace DraveBex
{
    public class RenamePopup : NamePopup
    {
        protected string oldName;

        public RenamePopup(Context ctx, string title, string btn_msg, bool maxChar, string oldName, Action<string, AlertDialog> callback)
            : base(ctx, title, btn_msg, maxChar, callback)
        {
            this.oldName = oldName; 
        }

        public override void Show()
        {
            base.Show(); 
            // base.Show must run first because it inflates the layout into popupLayout. With the
            // limit on, a 60-character oldName is cut to 50 and triggers the alert.
            EditText textEdit = this.popupLayout.FindViewById<EditText>(Resource.Id.txtnome);
            textEdit.Text = oldName; 
        }

    }
}
