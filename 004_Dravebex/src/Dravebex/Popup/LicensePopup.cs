/*
 * Shows the dialog listing the libraries' licenses, sized from DialogUtils.dm. It has a close
 * button and a jeval entry that opens a web page through a view intent.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Widget;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Mostra le licenze delle bibbiloteche usate nel software
    /// </summary>
    public class LicensePopup : ContextPopup
    {
        public LicensePopup(Android.Content.Context ctx) : 
			base(ctx)
		{

		}

        public override void Show()
        {
            LayoutInflater mInflater = LayoutInflater.From(ctx);
            View messageview = (View)mInflater.Inflate(Resource.Layout.licenceLayout, null);
            AlertDialog popup = new AlertDialog.Builder(ctx).Create();
            // As in the other popups, the dialog is shown first and SetContentView then swaps in
            // licenceLayout, so every lookup goes through window1.
            popup.Show();
            Window window1 = popup.Window;
            window1.SetContentView(messageview);
            TextView tw = (TextView)window1.FindViewById(Resource.Id.title);
            DialogUtils.InitializeHeadFont(tw, DialogUtils.dm.WidthPixels * 2);
            tw.Text = ctx.Resources.GetString(Resource.String.licenze);
            LinearLayout ll = (LinearLayout)window1.FindViewById(Resource.Id.lineGriglie);
            // The area is 70% of the width by 60% of the height, e.g. 700 × 1200 at 1000 × 2000
            // pixels.
            ll.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.7);
            ll.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.6);
            Button ok = (Button)window1.FindViewById(Resource.Id.btnclose);
            ok.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
            ok.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);
            // Closes the dialog through both Cancel and Dismiss, and no result is passed anywhere.
            ok.Click += delegate
            {
                popup.Cancel();
                popup.Dismiss();
            };
            TextView jeval = window1.FindViewById<TextView>(Resource.Id.jeval);
            jeval.Click += delegate
            {
                // Opens the page in whatever app handles view intents; StartActivity throws
                // ActivityNotFoundException if none is installed.
                ctx.StartActivity(new Intent(Intent.ActionView, Uri.Parse("http://jeval.sourceforge.net")));
            };
        }
    }
}
