/*
 * Builds and shows an AlertDialog placed near the top of the screen that asks for one line of text
 * and passes it to a callback supplied by the caller. The constructor only stores settings. Show
 * inflates the layout and sizes the views from the screen metrics in DialogUtils.dm. It then wires
 * an optional 50-character limit and the button handlers, and displays the dialog. The inflated
 * layout is kept in a protected field so subclasses can reach its views after calling Show.
 */
using Android.Content.Res;
using Android.Views;
using System;
using System.Text;
using Android.App;
using Android.Content;
using Java.Lang;
using Android.Text; 
using Android.Graphics.Drawables; 
//using Dorvevel.ScreenManagers.PrefsManager; 
using Base;
using Android.Widget;

namespace DraveBex
{
    public class NamePopup : ITextEditPopup
    {
        /// <summary>
        /// The limit is enforced only when MaxCharOn is true; longer input is cut back to exactly
        /// this many characters.
        /// </summary>
        const int MAXCHAR = 50;
        protected Context ctx;
        protected Action<string, AlertDialog> callback;
        protected string title;
        protected string btn_msg;
        /// <summary>
        /// Show assigns this, so it stays null until Show has run.
        /// </summary>
        protected View popupLayout;
        protected bool MaxCharOn = true;
        public NamePopup(Context ctx, string title, string btn_msg, bool maxChar, Action<string, AlertDialog> callback)
        {
            this.ctx = ctx;
            MaxCharOn = maxChar;
            this.title = title;
            this.btn_msg = btn_msg;
            this.callback = callback;
        }// CTOR

        public virtual void Show()
        {
            AlertDialog.Builder builder;
            builder = new AlertDialog.Builder(ctx, 2);
            LayoutInflater inflater = LayoutInflater.From(ctx);
            popupLayout = inflater.Inflate(Resource.Layout.NomeLayout, null);
            builder.SetView(popupLayout);
            AlertDialog popup = builder.Create();

            WindowManagerLayoutParams lay = popup.Window.Attributes;
            lay.Gravity = GravityFlags.Top;
            // Moves the dialog down from the top by a tenth of the screen height, e.g. 192 px on a
            // display 1920 px tall.
            lay.Y = (int)(DialogUtils.dm.HeightPixels * 0.1);

            TextView titleTV = (TextView)popupLayout.FindViewById(Resource.Id.title); titleTV.Text = this.title;

            EditText editTextNome = popupLayout.FindViewById<EditText>(Resource.Id.txtnome);
            Button start = popupLayout.FindViewById<Button>(Resource.Id.btnsalva);
            Button cancel = popupLayout.FindViewById<Button>(Resource.Id.btnannulla);

            start.Text = btn_msg;

            // The cancel button becomes a square whose side is 3% of the screen width, e.g.
            // (int)32.4 = 32 px on a display 1080 px wide.
            cancel.LayoutParameters.Width = (int)((double)DialogUtils.dm.WidthPixels * 0.03);
            cancel.LayoutParameters.Height = (int)((double)DialogUtils.dm.WidthPixels * 0.03);

            DialogUtils.InitializeHeadFont(titleTV, DialogUtils.dm.WidthPixels * 2);
            editTextNome.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.4);
            // The field is 40% of the screen width (432 px at 1080), and its maximum width is 20
            // px less (412).
            editTextNome.SetMaxWidth(editTextNome.LayoutParameters.Width - 20);
            editTextNome.SetMaxHeight(DialogUtils.dm.HeightPixels / 4);
            if (MaxCharOn)
            {
                // Setting Text inside this handler raises the event again, but the text is then
                // exactly MAXCHAR long, so the check fails and it goes no deeper. Pasting 60
                // characters shows the alert once and keeps the first 50.
                editTextNome.AfterTextChanged += ((object sender, AfterTextChangedEventArgs e) =>
                {
                    if (editTextNome.Text.Length > MAXCHAR)
                    {
                        DialogUtils.Alert(ctx.Resources.GetString(Resource.String.alertGenericTitle),
                          ctx.Resources.GetString(Resource.String.tMsgMaxChar),
                          false,
                          res => { },
                          ctx
                          );

                        editTextNome.Text = editTextNome.Text.Substring(0, MAXCHAR);
                        // Puts the cursor at the end of the shortened text.
                        editTextNome.SetSelection(MAXCHAR);
                    }
                });
            }

            DialogUtils.initializeButtonFont(start, DialogUtils.dm.WidthPixels);
            popup.Show();

            // When a physical keyboard is present, an alert is shown whose callback opens the
            // system input method picker.
            if (ctx.Resources.Configuration.HardKeyboardHidden == HardKeyboardHidden.No)
            {
                DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle),
                    ctx.Resources.GetString(Resource.String.alertMsgKeyboard),
                    false,
                    res => {
                        Android.Views.InputMethods.InputMethodManager inputMethodManager = Android.Views.InputMethods.InputMethodManager.FromContext(ctx);
                        inputMethodManager.ShowInputMethodPicker();
                    },
                    ctx);
            }


            // Trims the text, writes it back into the field and passes it with the dialog to the
            // callback. The dialog is not dismissed here, so closing it is left to the callback.
            start.Click += ((object b, EventArgs c) =>
            {
                editTextNome.Text = editTextNome.Text.Trim();
                callback(editTextNome.Text, popup);
            });

            cancel.Click += ((object b, EventArgs c) =>
            {
                popup.Cancel();
                popup.Dismiss();
            });

        }//Show
    }//Class
}
