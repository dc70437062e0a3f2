/*
 * Backs a list of apps shown inside an AlertDialog. Three parallel arrays (names, icons and
 * package names) share one index, and GetView builds one row per index with the name and icon.
 * Tapping a row passes that index's name and package name to the callback, then closes the dialog.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Java.Lang;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.App;
using Android.Util;

namespace DraveBex
{
    public class AppAdapter : BaseAdapter
    {
        /// <summary>
        /// Parallel to images and pkgnNames. Count reads only this array's length, so the other two
        /// must be at least as long.
        /// </summary>
        public string[] appNames;
        public Drawable[] images;
        public string[] pkgnNames;
        int mViewResourceId;
        private LayoutInflater mInflater;
        Action<string, string> callback;
        AlertDialog popup;
        public AppAdapter(Context ctx, AlertDialog popup, string[] appNames, Drawable[] imgs, string[] pkgNames, Action<string, string> callback)
        {
            this.popup = popup;
            this.callback = callback;
            mInflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);
            this.appNames = appNames;
            images = imgs;
            pkgnNames = pkgNames;
            mViewResourceId = Resource.Layout.FileLayout;
        }
        public override int Count
        {
            get
            {
                return appNames.Length;
            }
        }
        public override Java.Lang.Object GetItem(int position)
        {
            return appNames[position];
        }
        public override long GetItemId(int position)
        {
            // Every row reports id 0, so rows are told apart only by position.
            return 0;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            // A fresh row is inflated on every call and convertView is not reused, so the click
            // handler below is attached once to each new view.
            convertView = mInflater.Inflate(mViewResourceId, null);
            if (position < 0)
            {
                return convertView;
            }

            var lineFile = (LinearLayout)convertView.FindViewById(Resource.Id.lineFile);
            var nomeFile = (TextView)convertView.FindViewById(Resource.Id.nomeFile);
            // Names over 15 characters become their first 12 plus "...", which is 15 characters.
            // The shortened text is written back into appNames, so a later call sees exactly 15
            // characters and leaves it alone, and the click callback receives the shortened name.
            if (appNames[position].Length > 15)
                appNames[position] = appNames[position].Substring(0, 12) + "...";
            nomeFile.Text = appNames[position];
            nomeFile.SetTextColor(Color.White);
            Base.DialogUtils.InitializeHeadFont(nomeFile, Base.DialogUtils.dm.WidthPixels);
            var imgFile = (ImageView)convertView.FindViewById(Resource.Id.imgFile);
            // Sizes are 48 scaled by the usual density factors 1.5, 2 and 3. Low, medium and any
            // other density fall to the default of 48 pixels.
            switch (Base.DialogUtils.dm.DensityDpi)
            {
                case DisplayMetricsDensity.High:
                    imgFile.LayoutParameters.Width = 72;
                    imgFile.LayoutParameters.Height = 72;
                    break;
                case DisplayMetricsDensity.Xhigh:
                    imgFile.LayoutParameters.Width = 96;
                    imgFile.LayoutParameters.Height = 96;
                    break;
                case DisplayMetricsDensity.Xxhigh:
                    imgFile.LayoutParameters.Width = 144;
                    imgFile.LayoutParameters.Height = 144;
                    break;
                default:
                    imgFile.LayoutParameters.Width = 48;
                    imgFile.LayoutParameters.Height = 48;
                    break;
            }          
            imgFile.SetImageDrawable(images[position]);
            // The callback runs first and the dialog is then cancelled and dismissed. The lambda
            // captures position, so each row reports its own entry.
            lineFile.Click += (b, c) =>
            {
                callback(appNames[position], pkgnNames[position]);
                popup.Cancel();
                popup.Dismiss();
            };
            return convertView;
        }
    }
}
