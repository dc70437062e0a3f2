/*
 * Shows a dialog that lists the launcher activities on the device in a grid, and hands the user's
 * choice to a caller-supplied callback. Show sizes the layout from the screen metrics in
 * DialogUtils.dm and puts up a loading label. A background thread then asks the PackageManager for
 * MAIN/LAUNCHER activities and collects an icon, a label and a package name for each one. Back on
 * the UI thread it builds an AppAdapter from those arrays, the popup and the callback, and then
 * removes the label.
 */
using Android.App;
using Android.Content;
using Android.Views;
using System;
using Android.Widget;
using DraveBex;
using System.Threading;
using System.Collections.Generic;
using Base;

namespace DialogoBuilderLib
{
	public class AppChoosePopup:ActivityPopup
	{

		/// <summary>
		/// Passed unchanged to AppAdapter together with the popup; this class never invokes it
		/// itself.
		/// </summary>
		Action<String, String> callback;

		public AppChoosePopup (Activity parent, Action<String, String> callback):base(parent)
		{
			this.callback = callback;

		}
		override public void Show()
		{
			LayoutInflater inflater=LayoutInflater.From(parent);
			View dialog_layout=inflater.Inflate(Resource.Layout.ApplicazioniLayout, null);
			AlertDialog popup = new AlertDialog.Builder (parent).Create ();
			popup.Show ();
			Window window = popup.Window;
			window.SetContentView (dialog_layout);

			// The views are found through the window, so these lookups must come after
			// SetContentView.
			TextView titolo = (TextView)window.FindViewById (Resource.Id.title);
			DialogUtils.InitializeHeadFont (titolo, DialogUtils.dm.WidthPixels*2);
			LinearLayout lineApp = (LinearLayout)window.FindViewById (Resource.Id.lineApp);
			GridView apps = (GridView)window.FindViewById (Resource.Id.apps);
			// Sizes are fractions of the screen; on a 1280x800 screen, lineApp is 896 by 600 and
			// the grid is 832 by 520.
			lineApp.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.7);
			lineApp.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.75);
			apps.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.65);
			apps.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.65);
			Button btn = (Button)window.FindViewById (Resource.Id.btnclose);
			btn.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
			btn.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);
			apps.SetVerticalSpacing (25);
			apps.SetColumnWidth (200);
			apps.SetHorizontalSpacing (25);

			// A placeholder added to lineApp while the app list loads; it is removed once the
			// adapter is set.
			TextView carica = new TextView(parent);
			carica.Gravity = GravityFlags.Center;
			carica.SetTextColor (Android.Graphics.Color.White);
			carica.Text = parent.Resources.GetString (Resource.String.loadingApps);
			DialogUtils.InitializeHeadFont (carica, DialogUtils.dm.WidthPixels);
			lineApp.AddView (carica);
				
			// Loading labels and icons can be slow, so it runs off the UI thread; the three lists
			// are touched only by this thread until it hands them over.
			new Thread (new ThreadStart (() => {
				Android.Content.PM.PackageManager packageManager = parent.PackageManager;
				List<Android.Graphics.Drawables.Drawable> icone = new List<Android.Graphics.Drawables.Drawable>();
				List<String> lbls = new List<string>();
				List<String> pkgName = new List<string>();

				Intent mainIntent = new Intent(Intent.ActionMain, null);
				mainIntent.AddCategory (Intent.CategoryLauncher);
				IList<Android.Content.PM.ResolveInfo> pkgAppsList = parent.PackageManager.QueryIntentActivities (mainIntent, 0);
				// The lists stay index-aligned: entry i of each describes the same activity.
				foreach (Android.Content.PM.ResolveInfo resolveInfo in pkgAppsList) {
					icone.Add (resolveInfo.LoadIcon (packageManager));
					lbls.Add (resolveInfo.LoadLabel (packageManager));
					pkgName.Add (resolveInfo.ActivityInfo.ApplicationInfo.PackageName);
				}

				// Views may only be changed on the UI thread, so the adapter is attached here.
				parent.RunOnUiThread (() => {
					AppAdapter apAd = new AppAdapter (parent, popup, lbls.ToArray (), icone.ToArray (), pkgName.ToArray(), callback);
					apps.Adapter = apAd;
					lineApp.RemoveView(carica);
				});
			})).Start ();

			btn.Click += (object sender, EventArgs e) => {
				popup.Cancel ();
				popup.Dismiss ();
			};
		}
	}
}
