/*
 * Shows a password version of the text dialog. It reuses the same layout but masks input, hides
 * the system bars and can offer a second confirm button with its own callback. Show is rebuilt in
 * full instead of calling the base, so the character limit never applies. The inherited
 * popupLayout field also stays unset, because a local variable shadows it. Both confirm buttons
 * pass the untrimmed text and the dialog to their callbacks without closing it.
 */
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
//using Dorvevel.ScreenManagers.PrefsManager;
using System;
using Base;
using All = Base.DialogUtils;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace DraveBex
{
    public class PassPopup :  NamePopup
    {
        string btn_msg2 = "";
        /// <summary>
        /// Stays null when the four-argument constructor is used, which keeps the second button out
        /// of the dialog.
        /// </summary>
        Action<string, AlertDialog> callback2 = null;


        public PassPopup(Context ctx, string title, string btn_msg, string btn_msg2, Action<string, AlertDialog> callback, Action<string, AlertDialog> callback2)
            : base(ctx, title, btn_msg, false, callback)
        {
            this.btn_msg2 = btn_msg2;
            this.callback2 = callback2;
        }

        /// <summary>
        /// NOVO POPUP PW
        /// </summary>
        public PassPopup(Context ctx, string title, string btn_msg, Action<string, AlertDialog> callback)
            : base(ctx, title, btn_msg, false, callback)
        { }

        /// <summary>
        /// Edits the decor view's visibility flags bit by bit and keeps every unrelated bit. It
        /// clears LowProfile and Immersive and sets Fullscreen, HideNavigation and ImmersiveSticky,
        /// so the status and navigation bars are hidden and bars revealed by a swipe hide again on
        /// their own.
        /// </summary>
        public void hideSystemUI(Window window)
        {
            View v = window.DecorView;
            int uiVis = (int)v.SystemUiVisibility;

            int newUiVis = uiVis;
            newUiVis &= ~(int)SystemUiFlags.LowProfile;
            // Status bar hiding
            newUiVis |= (int)SystemUiFlags.Fullscreen;
            // Navigation bar hiding
            newUiVis |= (int)SystemUiFlags.HideNavigation;

            newUiVis &= ~(int)SystemUiFlags.Immersive;
            newUiVis |= (int)SystemUiFlags.ImmersiveSticky;

            v.SystemUiVisibility = (StatusBarVisibility)newUiVis;
            
        }

        public override void Show()
        {
            AlertDialog.Builder builder;
            builder = new AlertDialog.Builder(ctx, 2);
            LayoutInflater inflater = LayoutInflater.From(ctx);
            View popupLayout = inflater.Inflate(Resource.Layout.NomeLayout, null);
            builder.SetView(popupLayout);
            AlertDialog popup = builder.Create();

            WindowManagerLayoutParams lay = popup.Window.Attributes;
            lay.Gravity = GravityFlags.Top;
            lay.Y = (int)(All.dm.HeightPixels * 0.1);

            TextView titleTV = (TextView)popupLayout.FindViewById(Resource.Id.title); titleTV.Text = this.title;

            EditText editTextPass = popupLayout.FindViewById<EditText>(Resource.Id.txtnome);
            // The password variation masks the characters as they are typed.
            editTextPass.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
            Button start = popupLayout.FindViewById<Button>(Resource.Id.btnsalva);
            Button cancel = popupLayout.FindViewById<Button>(Resource.Id.btnannulla);
            LinearLayout ll = popupLayout.FindViewById<LinearLayout>(Resource.Id.line_b);

            //Create button2
            Button start2 = new Button(ctx);
            // Copies the existing confirm button's layout params so the new button gets the same
            // size.
            start2.LayoutParameters = new ViewGroup.LayoutParams(start.LayoutParameters);
            start2.SetBackgroundResource(Resource.Drawable.buttondialog);
            start2.Text = btn_msg2;
            start.Text = btn_msg;

            cancel.LayoutParameters.Width = (int)((double)DialogUtils.dm.WidthPixels * 0.03);
            cancel.LayoutParameters.Height = (int)((double)DialogUtils.dm.WidthPixels * 0.03);

            DialogUtils.InitializeHeadFont(titleTV, DialogUtils.dm.WidthPixels * 2);
            editTextPass.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.4);
            editTextPass.SetMaxWidth(editTextPass.LayoutParameters.Width - 20);
            editTextPass.SetMaxHeight(DialogUtils.dm.HeightPixels / 4);
            
            DialogUtils.initializeButtonFont(start, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(start2, DialogUtils.dm.WidthPixels);
            // Empties the button row and adds the buttons back, so start2, when present, sits
            // before start.
            ll.RemoveAllViews();

            if (callback2 != null)
                ll.AddView(start2);
            ll.AddView(start);

            popup.Show();
            // Applied to the dialog's own window once it has been shown.
            hideSystemUI(popup.Window);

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

            
            // Focuses the field so typing goes straight into it.
            editTextPass.RequestFocusFromTouch();
            start.Click += ((object b, EventArgs c) =>
            {
                callback(editTextPass.Text, popup);
            });
            start2.Click += ((object b, EventArgs c) =>
            {
                // Reachable only when callback2 is set, because otherwise start2 is never added to
                // the layout.
                callback2(editTextPass.Text, popup);
            });
            cancel.Click += ((object b, EventArgs c) =>
            {
                popup.Cancel();
                popup.Dismiss();
            });
    }//Show
}//Class
}
