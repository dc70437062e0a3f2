/*
 * Shows a dialog near the top of the screen where the user types a language activation code, then
 * checks the code and reports success through the callback. Show builds and sizes the views,
 * limits the length of the text field, and asks the user to pick an input method when a hardware
 * keyboard is exposed. It then wires the two buttons. The confirm button awaits AttivaLingua while
 * a progress dialog is visible. Only an "OK" result reaches the callback, which gets both the
 * entered text and the open dialog, so the caller decides when to close it.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Util;
using Android.Provider;
using Base;
using Android.Content.Res;


namespace DraveBex{

    public class ActiveLanguagePopup : NamePopup {

        /// <summary>
        /// This dialog is used to insert the code that activates a language
        /// The title and the button text are set into this constructor
        /// </summary>
        /// <param name="ctx"> 
        /// Context of the activity that originate this dialog </param> 
        public ActiveLanguagePopup(Context ctx, string title, string btn_msg, Action<string, AlertDialog> callback):
            base(ctx, title, btn_msg, false, callback ) 
        {
        }

        public override void Show()
        {
            AlertDialog.Builder miabuilder = new AlertDialog.Builder(ctx, AlertDialog.ThemeHoloDark);
            LayoutInflater factory = LayoutInflater.From(ctx);
            View newView = factory.Inflate(Resource.Layout.NomeLayout, null);
            miabuilder.SetView(newView);
            AlertDialog popup = miabuilder.Create();

            Android.Views.WindowManagerLayoutParams layout = popup.Window.Attributes;

            // With Top gravity, Y is an offset from the top edge: a 1080-pixel-high display puts
            // the dialog 108 pixels down.
            layout.Gravity = GravityFlags.Top;
            layout.Y = (int)(DialogUtils.dm.HeightPixels * 0.1);

            TextView title = newView.FindViewById<TextView>(Resource.Id.title);
            title.Text = this.title;
            var editText = newView.FindViewById<EditText>(Resource.Id.txtnome);

            var saveBtn = newView.FindViewById<Button>(Resource.Id.btnsalva);
            var cancelBtn = newView.FindViewById<Button>(Resource.Id.btnannulla);
            LinearLayout lineBottom = newView.FindViewById<LinearLayout>(Resource.Id.line_b);
            saveBtn.Text = btn_msg;
            // The close button is a square whose side is 3% of the screen width, e.g. 32 pixels on
            // a 1080-pixel-wide display (1080 * 0.03 = 32.4, truncated).
            cancelBtn.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
            cancelBtn.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);


            DialogUtils.InitializeHeadFont(title, (int)DialogUtils.dm.WidthPixels * 2);
            // The field takes 40% of the screen width and may grow to 20 pixels less than that, so
            // a 1080-pixel-wide screen gives width 432 and maximum 412. Its height is capped at a
            // quarter of the screen height.
            editText.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.40);
            editText.SetMaxWidth(editText.LayoutParameters.Width - 20);
            editText.SetMaxHeight((int)DialogUtils.dm.HeightPixels/ 4);
            DialogUtils.initializeButtonFont(saveBtn, DialogUtils.dm.WidthPixels);



            popup.Show();

            // Input is capped at 19 characters: a longer text, such as a pasted 25-character code,
            // is cut to its first 19 and the caret moves to the end. Assigning Text raises
            // TextChanged again, but the length is then 19, so the handler goes no further.
            editText.TextChanged += delegate {
                editText.Text.Trim();
                if (editText.Text.Length > 19)
                {
                    editText.Text = editText.Text.Substring(0, 19);
                    editText.SetSelection(editText.Text.Length);
                }
            };


            // HardKeyboardHidden.No means a hardware keyboard is exposed; the alert's callback
            // ignores its argument and opens the system input-method picker.
            if (ctx.Resources.Configuration.HardKeyboardHidden == HardKeyboardHidden.No)
            {
                DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle),
                    ctx.Resources.GetString(Resource.String.alertMsgKeyboard), false, (a) =>
                    {
                        InputMethodManager imeManager = (InputMethodManager)InputMethodManager.FromContext(this.ctx);
                        imeManager.ShowInputMethodPicker();

                    }, ctx);
            }

            // The progress dialog stays up only while AttivaLingua is awaited and is closed before
            // the result is examined.
            saveBtn.Click += async delegate(object b, EventArgs c)
            {
                DialogProgress progressDialog = new DialogProgress(this.ctx);
                progressDialog.Indeterminate = true;
                progressDialog.SetTitle(Resource.String.pdSigningInTitle);
                progressDialog.SetMessage(this.ctx.Resources.GetString(Resource.String.pdMsgWaitSignInfo));
                progressDialog.Show();
                string result = await AttivaLingua(editText.Text); 

                Console.WriteLine(result);

                progressDialog.Completed = true;
                progressDialog.Dismiss();

                // Only "OK" hands the typed text and this dialog to the callback; "FALSE",
                // "INVALID", "NOSERIAL" and any other string leave the dialog open with nothing
                // else done.
                switch (result)
                {
                    case "OK":
                        callback(editText.Text,popup);
                        break;
                    case "FALSE":
                        break;
                    case "INVALID":
                        break;
                    case "NOSERIAL":
                        break;
                }
            };

            // Closes the dialog without calling the callback.
            cancelBtn.Click += delegate(object b, EventArgs c)
            {
                popup.Cancel();
                popup.Dismiss();
            };


        }

        /// <summary>
        /// Sleeps the calling thread for one second, then returns "OK". With no await inside, the
        /// async method finishes synchronously on the caller's thread, so the returned task is
        /// already complete.
        /// </summary>
        protected async Task<string> AttivaLingua(string code)
        {
            System.Threading.Thread.Sleep(1000);

            return "OK";
        }
    }
}
