/*
 * Shows the program's info dialog: a title, a scrolling body, a version line built from string
 * resources, and tappable entries. These entries hand off to other apps through intents or open
 * the license and privacy popups. The dialog is shown before its content is set, and every view
 * lookup then goes through its Window.
 */
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Widget;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Crea il popup di info sul programma
    /// </summary>
    public class InfoPopup : ContextPopup
    {
		public InfoPopup(Context ctx) : 
			base(ctx)
		{ 

		}

        public override void Show()
        {
            LayoutInflater mInflater = LayoutInflater.From(ctx);
            View messageview = (View)mInflater.Inflate(Resource.Layout.InfoLayout, null);
            Android.App.AlertDialog popup = new Android.App.AlertDialog.Builder(ctx).Create();
            // SetContentView on the next line replaces the dialog's own content, so the lookups
            // that follow find views from InfoLayout.
            popup.Show();
            Window window1 = popup.Window;
            window1.SetContentView(messageview);
            TextView tw = (TextView)window1.FindViewById(Resource.Id.title);
            // The title font is set from twice the width value, the same factor the license and
            // privacy popups use.
            DialogUtils.InitializeHeadFont(tw, DialogUtils.dm.WidthPixels * 2);
            tw.Text = ctx.Resources.GetString(Resource.String.appInfoTitle);
            LinearLayout ll = (LinearLayout)window1.FindViewById(Resource.Id.lineGriglie);
            ScrollView scvv = (ScrollView)window1.FindViewById(Resource.Id.structs);
            // The outer area takes 70% by 60% and the scroll view 60% by 55% of width by height.
            // At 1000 × 2000 pixels that gives 700 × 1200 and 600 × 1100.
            ll.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.7);
            ll.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.6);
            scvv.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.6);
            scvv.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.55);
            TextView txtversion = (TextView)window1.FindViewById(Resource.Id.versionInfo);
            // Produces two lines: the app name, then the version label, a space and the version
            // value.
            txtversion.Text = ctx.Resources.GetString(Resource.String.app_name) + "\n" + ctx.Resources.GetString(Resource.String.version) + " " + ctx.Resources.GetString(Resource.String.versionvalue);
            Button ok = (Button)window1.FindViewById(Resource.Id.btnclose);
            ok.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
            ok.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);
            // Closing only dismisses this dialog, and popups opened from it stay up.
            ok.Click += delegate
            {
                popup.Dismiss();
            };
            TextView valutation = window1.FindViewById<TextView>(Resource.Id.valutation);
            TextView manual = window1.FindViewById<TextView>(Resource.Id.manual);
            TextView website = window1.FindViewById<TextView>(Resource.Id.website);
            TextView mail = window1.FindViewById<TextView>(Resource.Id.mail);
            TextView number = window1.FindViewById<TextView>(Resource.Id.number);
            TextView licenze = window1.FindViewById<TextView>(Resource.Id.licenze);
            TextView privacy = window1.FindViewById<TextView>(Resource.Id.privacy);
            // Gone removes the rating entry from the layout entirely, leaving no gap.
            valutation.Visibility = ViewStates.Gone;
            manual.Click += delegate
            {
                // Each link, mail and phone entry starts an outside activity, and StartActivity
                // throws ActivityNotFoundException when no installed app handles the intent.
                // ActionDial only fills in the dialer and places no call.
                ctx.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.vendor.example/manuali/manualedialogoaacandroid.pdf")));
            };
            website.Click += delegate
            {
                ctx.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.vendor.example")));
            };
            mail.Click += delegate
            {
                Intent emailIntent = new Intent(Intent.ActionSendto, Android.Net.Uri.FromParts("mailto", "info@vendor.example", null));
                ctx.StartActivity(emailIntent);
            };
            number.Click += delegate
            {
                Intent callIntent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:+39 0123456789"));
                ctx.StartActivity(callIntent);
            };
            licenze.Click += delegate
            {
                // The license and privacy popups open on top of this one, which stays open beneath
                // them.
                new LicensePopup(ctx).Show();
            };
            privacy.Click += delegate
            {
                new PrivacyPopup(ctx).Show();
            };
        }
    }
}
