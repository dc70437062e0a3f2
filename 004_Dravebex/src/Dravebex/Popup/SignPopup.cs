/*
 * Shows a registration dialog whose register button opens SignInDialogPopup. On a successful
 * sign-in it reports "True" through the callback and closes itself. A second button opens the
 * privacy popup over it.
 */
using Android.Widget;
using Android.Views;
using Android.App;
using Base;
using System;

namespace DraveBex
{
    public class SignPopup : ActivityPopup
    {
        private Action<String> callback;
        //popup da referenziare dall'esterno: utile per chiuderlo automaticamente
        private AlertDialogo popup;
        /// <summary>
        /// The same object as parent, kept with its MainLoadActivity type because SignInDialogPopup
        /// takes that type.
        /// </summary>
        private MainLoadActivity mainParent;

        public SignPopup(MainLoadActivity ctx, Action<String> callback) : base(ctx)
        {
            this.callback = callback;
            mainParent = ctx;
        }

        public override void Show()
        {
            LayoutInflater mInflater = LayoutInflater.From(parent);
            View messageview = (View)mInflater.Inflate(Resource.Layout.RegistrationLayout, null);
            // The dialog is kept in the field, and the sign-in handler later sets its Completed
            // flag before closing it.
            popup = new AlertDialogo(parent);
            popup.Show();
            Window window1 = popup.Window;
            window1.SetContentView(messageview);
            TextView tw = (TextView)window1.FindViewById(Resource.Id.title);
            DialogUtils.InitializeHeadFont(tw, DialogUtils.dm.WidthPixels * 2);
            TextView msg = (TextView)window1.FindViewById(Resource.Id.lblMessage);
            DialogUtils.InitializeHeadFont(msg, DialogUtils.dm.WidthPixels * 1);
            LinearLayout bodyr = (LinearLayout)window1.FindViewById(Resource.Id.lineGooglePlus);
            Button registversion = (Button)window1.FindViewById(Resource.Id.btnRegistra);
            Button btnnorma = (Button)window1.FindViewById(Resource.Id.btnNorma);
            registversion.Click += delegate
            {
                new SignInDialogPopup(mainParent, res =>
                {
                    // Only Result.Ok reports back, and any other result leaves this dialog open
                    // with the callback uncalled. The callback runs before Completed is set and
                    // the dialog closes.
                    if (res == Result.Ok)
                    {
                        callback("True");
                        popup.Completed = true;
                        popup.Cancel();
                        popup.Dismiss();
                    }
                }).Show();
            };
            btnnorma.Click += delegate
            {
                // The privacy popup opens on top of this one, which stays open.
                new PrivacyPopup(parent).Show();
            };
        }
    }
}
