/*
 * Shows the privacy notice dialog and keeps the created AlertDialog in a field, so outside code
 * can reach it through GetPopup, for instance to close it. Layout, sizing and the close button
 * follow the info popup.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Base;
using System;

namespace DraveBex
{
    /// <summary>
    /// Mostra il popup della Privacy
    /// </summary>
    public class PrivacyPopup : ContextPopup
    {
        //popup da referenziare dall'esterno: utile per cancellarlo
        private AlertDialog popup;
        
        public PrivacyPopup(Android.Content.Context ctx) : base(ctx)
        {

        }

        /// <summary>
        /// Returns null until Show has run. After that it returns the dialog from the latest Show
        /// call, since each call replaces the field.
        /// </summary>
        public AlertDialog GetPopup()
        {
            return popup;
        }

        public override void Show()
        {
            LayoutInflater mInflater = LayoutInflater.From(ctx);
            View messageview = (View)mInflater.Inflate(Resource.Layout.privacyLayout, null);
            // Assigning the field rather than a local is what lets GetPopup see this dialog. The
            // close handler also reads the field at click time, so after a second Show it
            // dismisses the newest dialog.
            popup = new AlertDialog.Builder(ctx).Create();
            popup.Show();
            Window window1 = popup.Window;
            window1.SetContentView(messageview);
            TextView tw = (TextView)window1.FindViewById(Resource.Id.title);
            DialogUtils.InitializeHeadFont(tw, DialogUtils.dm.WidthPixels * 2);
            tw.Text = ctx.Resources.GetString(Resource.String.unorma);
            LinearLayout ll = (LinearLayout)window1.FindViewById(Resource.Id.lineGriglie);
            ScrollView scvv = (ScrollView)window1.FindViewById(Resource.Id.structs);
            // Uses the same fractions as the info popup: 70% by 60% for the outer area and 60% by
            // 55% for the scroll area.
            ll.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.7);
            ll.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.6);
            scvv.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.6);
            scvv.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.55);
            Button ok = (Button)window1.FindViewById(Resource.Id.btnclose);
            ok.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
            ok.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);
            ok.Click += delegate
            {
                popup.Dismiss();
            };
        }
    }
}
