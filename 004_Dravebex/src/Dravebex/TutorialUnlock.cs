/*
 * Shows a full-screen, transparent tutorial dialog and slides a hand image across it from a
 * background task until the sweep ends or the user taps. The constructor shows the dialog at once;
 * OnPostExecute then awaits RunInBackground and dismisses the dialog. The continua flag is the
 * only link between the two threads: the tap handler on the UI thread clears it, and the animation
 * loop checks it before each step.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Base;

namespace DraveBex
{

    internal class TutorialUnlock
    {

        private LatoUtente parent;
        private ImageView hand;
        private AlertDialog dialog;

        private Boolean continua = true;
        public TutorialUnlock(LatoUtente parent)
        {
            this.parent = parent;
            LayoutInflater inflater = LayoutInflater.From(parent);
            View v= inflater.Inflate(Resource.Layout.TutorialLayout, null);
            dialog = new AlertDialog.Builder(parent).Create();
            dialog.RequestWindowFeature(65);
            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));

            dialog.Show();

            Window window = dialog.Window;
            window.SetContentView(v);
            DialogUtils.HideSystemUI(dialog.Window);
            // The window is sized to the full display metrics, and the text size scales with the
            // width: a display 1080 pixels wide gives 60 px text.
            window.SetLayout(DialogUtils.dm.WidthPixels, DialogUtils.dm.HeightPixels);

            TextView tv = window.FindViewById<TextView>(Resource.Id.line_info);
            tv.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 18);

            v.Click += delegate (object sender, EventArgs e)
            {
                this.continua = false;
            };

            hand = window.FindViewById<ImageView>(Resource.Id.hand);

            
        }

        public async Task<int> RunInBackground()
        {
            await Task.Run(()=>
            {
                // Each step moves the hand 4 pixels and sleeps 20 ms. With a 1080-pixel width, i
                // runs from 0 to 976 in 245 steps, about 4.9 seconds per sweep, and the second
                // identical loop repeats the sweep from the left edge.
                for(int i = 0;i< DialogUtils.dm.WidthPixels-100;i+=4)
                {
                    if(!continua)
                        return;
                    // View changes must run on the UI thread, so each position is posted through
                    // the parent activity.
                    parent.RunOnUiThread(() =>
                    {
                        hand.SetX(i);
                    });
                    try
                    {
                        Thread.Sleep(20);
                    }
                    catch { }
                }

                for (int i = 0; i < DialogUtils.dm.WidthPixels - 100; i += 4)
                {
                    if (!continua)
                        return;
                    parent.RunOnUiThread(() =>
                    {
                        hand.SetX(i);
                    });
                    try
                    {
                        Thread.Sleep(20);
                    }
                    catch { }
                }
            });
            return 0;
        }

        public async Task<int> OnPostExecute()
        {

            await RunInBackground();

            dialog.Dismiss();

            return 0;
        }

    }
}
