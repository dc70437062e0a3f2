/*
 * Collects name, surname, email, city and serial in a dialog and sends them, with the device's
 * Android ID, as a form to a registration server. Checks run when confirm is clicked. The request
 * runs on a background task, and its reply comes back to the UI thread through RunOnUiThread. Only
 * a trimmed reply equal to "TRUE" saves the data in the "DATA" settings, closes the dialog and
 * calls the callback. Any other reply shows an alert and leaves the dialog open, so the user can
 * try again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Registrazione al primo avvio (versione completa): i dati dell'utente sono inviati al server di registrazione;
    /// solo se il server accetta vengono salvati e il chiamante riceve Result.Ok.
    /// </summary>
    public class SignInDialogPopup : ActivityPopup
    {
        /// <summary>
        /// This is called only with Result.Ok, after the server accepts. The code here never calls
        /// it on failure.
        /// </summary>
        private Action<Result> callback;
        private AlertDialogo popup;

        public SignInDialogPopup(MainLoadActivity ctx, Action<Result> callback) : base(ctx)
        {
            this.callback = callback;
        }

        public override void Show()
        {
            LayoutInflater mInflater = LayoutInflater.From(parent);
            View messageview = mInflater.Inflate(Resource.Layout.SignInLayout, null);
            // The dialog is shown first and its content view is set on its window afterwards. The
            // fields are then found through that same window.
            popup = new AlertDialogo(parent);
            popup.Show();
            Window window1 = popup.Window;
            window1.SetContentView(messageview);
            EditText nome = (EditText)window1.FindViewById(Resource.Id.etName);
            EditText cognome = (EditText)window1.FindViewById(Resource.Id.etSurname);
            EditText email = (EditText)window1.FindViewById(Resource.Id.etEmail);
            EditText citta = (EditText)window1.FindViewById(Resource.Id.etCity);
            EditText seriale = (EditText)window1.FindViewById(Resource.Id.etSerial);
            Button conferma = (Button)window1.FindViewById(Resource.Id.btnConfirm);
            conferma.Click += delegate
            {
                // Name and surname must not be blank, and the untrimmed email must contain "@".
                // City and serial may be empty.
                if (nome.Text.Trim() == "" || cognome.Text.Trim() == "" || !email.Text.Contains("@"))
                {
                    DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertErrorTitle), parent.Resources.GetString(Resource.String.alertMsgSignInError), false, res => { }, parent);
                    return;
                }
                // The settings object is built here, on the UI thread, and is written later inside
                // the UI-thread reply handler.
                Settings sett = new Settings(parent, "DATA", new SettingsOb(SecurityController.Salt, parent.PackageName, Android.Provider.Settings.Secure.GetString(parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
                Dictionary<string, string> dati = new Dictionary<string, string>();
                dati.Add("name", nome.Text.Trim());
                dati.Add("surname", cognome.Text.Trim());
                dati.Add("email", email.Text.Trim());
                dati.Add("city", citta.Text.Trim());
                dati.Add("serial", seriale.Text.Trim());
                dati.Add("iddevice", Android.Provider.Settings.Secure.GetString(parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId));
                // Disabling the button blocks a second request while one is running. It is enabled
                // again on the UI thread whatever the reply is.
                conferma.Enabled = false;
                Task.Run(() =>
                {
                    // GetServerResponse returns "" on an exception, on a timeout or on a
                    // non-success status. The call blocks only this background task.
                    string risposta = WebUtils.GetServerResponse(dati, "https://sysreg.example/signin_dialogoandroid.php");
                    parent.RunOnUiThread(() =>
                    {
                        conferma.Enabled = true;
                        // The check is exact and case-sensitive after trimming, so a reply such as
                        // "true" is treated as a rejection.
                        if (risposta.Trim() == "TRUE")
                        {
                            sett.PutString("name", nome.Text.Trim());
                            sett.PutString("surname", cognome.Text.Trim());
                            sett.PutString("email", email.Text.Trim());
                            sett.PutString("serial", seriale.Text.Trim());
                            sett.PutValue<bool>("ftr", true);
                            // The four user fields and the "ftr" flag are written together in one
                            // commit.
                            sett.Commit();
                            popup.Completed = true;
                            popup.Dismiss();
                            callback(Result.Ok);
                        }
                        else
                        {
                            string titolo = parent.Resources.GetString(Resource.String.alertErrorTitle);
                            // An empty reply means the server could not be reached, so it gets the
                            // no-connection message. Any other reply gets the sign-in error
                            // message.
                            string messaggio = risposta == "" ? parent.Resources.GetString(Resource.String.alertMsgNoConnection) : parent.Resources.GetString(Resource.String.alertMsgSignInError);
                            DialogUtils.UndismissableAlert(titolo, messaggio, false, res => { }, parent);
                        }
                    });
                });
            };
        }
    }
}
