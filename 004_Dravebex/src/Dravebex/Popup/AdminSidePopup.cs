/*
 * Offers one or two navigation choices in a small dialog for admin mode, with the system bars
 * hidden. The constructor used decides the layout: with a second callback, Show presents two
 * buttons; otherwise it shows a single close button. Each button dismisses the dialog and then
 * runs its own callback. hideSystemUI is applied to the dialog's window after it is shown.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Android.Content.Res;
using Base;

namespace DraveBex {

    /// <summary>
    /// Pop up to select options in the admin mode,
    /// to be used when you are in the admin mode (Application context)
    /// </summary>
    public class AdminSidePupup : ContextPopup
    {
        private Action callback;
        /// <summary>
        /// Null when the single-callback constructor is used; Show then leaves the second button
        /// out of the row, so this callback cannot be reached.
        /// </summary>
        private Action callback2;

        /// <summary>
        /// Constructor to be used when option 1 and 2 are available
        /// </summary>
        /// <param name="ctx"></param>
        /// <param name="callback"></param>
        /// <param name="callback2"></param>
        public AdminSidePupup(Context ctx, Action callback, Action callback2) : base(ctx)
        {
            this.callback = callback;
            this.callback2 = callback2;
        }

        /// <summary>
        /// Constructor to be used when option 1 is the only availale option
        /// </summary>
        /// <param name="ctx"></param>
        /// <param name="callback"></param>
        public AdminSidePupup(Context ctx, Action callback) :  base(ctx)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Reads the decor view's current flags and changes only the bits below, so any other flags
        /// already set stay in place. LowProfile and plain Immersive are cleared; Fullscreen,
        /// HideNavigation and ImmersiveSticky are set, so bars revealed by a swipe hide again by
        /// themselves.
        /// </summary>
        public void hideSystemUI(Window window) {
            // Set the IMMERSIVE flag.
            View DecorView = window.DecorView;
            int uiOptions = (int)DecorView.SystemUiVisibility;
            
            int newUiOptions = uiOptions;
            newUiOptions &= ~((int)SystemUiFlags.LowProfile);
                        
            newUiOptions |= (int)SystemUiFlags.Fullscreen;
            newUiOptions |= (int)SystemUiFlags.HideNavigation;
            newUiOptions &= ~((int)SystemUiFlags.Immersive);

            newUiOptions |= (int)SystemUiFlags.ImmersiveSticky;

            DecorView.SystemUiVisibility = (StatusBarVisibility)newUiOptions;
        }

        public override void Show()
        {
            LayoutInflater factory = LayoutInflater.From(ctx);
            View newView = factory.Inflate(Resource.Layout.AdminSideLayout, null);

            Android.App.AlertDialog popup = new Android.App.AlertDialog.Builder(ctx).Create();
            // The dialog is shown before SetContentView because AlertDialog installs its own
            // layout the first time it is shown, which would otherwise replace newView.
            popup.Show();
            Window window = popup.Window;
            window.SetContentView(newView);
            
            // Fixed size of three button widths by two button heights, both taken from
            // DialogUtils.
            window.SetLayout(DialogUtils.ButtonDimW *3, DialogUtils.ButtonDimH*2);

            var btncrea = newView.FindViewById<Button>(Resource.Id.btnsalva);
            LinearLayout lineBottom = newView.FindViewById<LinearLayout>(Resource.Id.line_b);
            // The second button is built in code and copies the layout button's parameters so both
            // buttons have the same size.
            var btncrea2 = new Button(ctx);
            btncrea2.LayoutParameters = new ViewGroup.LayoutParams(btncrea.LayoutParameters);
            btncrea2.SetBackgroundResource(Resource.Drawable.buttondialog);
            btncrea2.Text = ctx.Resources.GetString(Resource.String.popupBtnGoToEditGrid);

            btncrea.Text = ctx.Resources.GetString(Resource.String.lblClose);
            DialogUtils.initializeButtonFont(btncrea, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(btncrea2, DialogUtils.dm.WidthPixels);
            // The bottom row is emptied and refilled. With callback2, the code-made button comes
            // first and the layout button is relabelled for the main menu; otherwise only the
            // layout button remains, labelled as close.
            lineBottom.RemoveAllViews();
            if (callback2 != null)
            {
                btncrea.Text = ctx.Resources.GetString(Resource.String.popupBtnGoToMainMenu);
                lineBottom.AddView(btncrea2);
            }
            lineBottom.AddView(btncrea);

            popup.Show();
            hideSystemUI(popup.Window);

            btncrea.Click += delegate (object b, EventArgs c)
            {

                // The dialog is closed before the callback runs, so the callback always sees it
                // dismissed.
                popup.Cancel();
                popup.Dismiss();
                callback();

            };


            btncrea2.Click += delegate (object b, EventArgs c)
            {

                popup.Cancel();
                popup.Dismiss();
                callback2();

            };

        }
    }
}
