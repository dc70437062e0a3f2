/*
 * Adds the lite edition's behaviour to SfondoGrigliaActivity: after creation it may show an
 * interstitial ad, and web search actions lead to a prompt to buy the full version. Advertise
 * starts loading the ad, and a background thread polls its state through RunOnUiThread. Only an ad
 * that finishes loading is shown. The shared VersionSettingManager.lastAd timestamp throttles
 * later ads, and AskBored is given to the ad listener as a callback.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.OS;
using System.Threading;
using Android.Widget;
using Android.Graphics;
using Base;
using DraveBex;
using System.IO;
using Android.Webkit;
using Android;
using Android.Graphics.Drawables;
using Android.Gms.Ads;
using Android.Net;
using DialogoBuilderLib;

namespace DialogoLite
{
	[Activity (Label = "@string/app_name",ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait)]
	[IntentFilter(new[]{Android.Content.Intent.ActionSearch})]
	[MetaData("android.app.searchable", Resource = "@xml/searchable")]

	public class LiteSfondoGrigliaActivity : SfondoGrigliaActivity
	{
		protected override void OnCreate (Bundle bundle){
		

			base.OnCreate (bundle);
			//advert version only





			System.Random r = new System.Random();
			// Next(0, 10) returns 0 to 9, so values 4 to 9 pass and about six launches in ten try
			// an ad.
			if (r.Next (0, 10) >= 4) {
				System.Console.WriteLine ("Ads ok");
				// An ad is requested only once a minute has passed since lastAd: with a last ad at
				// 10:00:30, a launch at 10:01:20 skips and one at 10:01:40 proceeds.
				if (VersionSettingManager.lastAd.AddMinutes (1).CompareTo (DateTime.Now) < 0) {
					Advertise ();
							
				}else
					System.Console.WriteLine("Ads jump for minutes...");

			} else {
				System.Console.WriteLine ("Ads jump");
			}
		}

		#region Advertise
		private InterstitialAd interstitialAd;
		#endregion

		// A search click never opens the URL and only shows the purchase prompt.
		public override void WebSearchClick(String url){
			BuyNewVersion();
		}

		//User press search
		public override void WebSearchComplete(String pathResult){

			// Errors while deleting are swallowed so that the prompt and the interface restore
			// still run.
			try{
				if(System.IO.File.Exists(pathResult)){
					System.IO.File.Delete(pathResult);
				}
			}catch{}
			BuyNewVersion ();
			RestorePreviewInterface ();
		}


		public void BuyNewVersion(){
			DialogUtils.AlertStoreLite (Resources.GetString (Resource.String.dialoguniversal_nuova_versione),Resources.GetString (Resource.String.dialoguniversal_nuova_versione_completa),delegate(Result res ) {
				if ( res == Result.Ok ){
					this.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(@"http://www.shop.example/acquista-full-android.html")));
				}}	,this);			
		}

		//Creation of the admob and request
		protected void Advertise(){
			interstitialAd = new InterstitialAd (this);
			if(DraveBex.WebUtils.WiFiConnected(this)){
				interstitialAd.AdUnitId = "YOUR_WIFI_AD_UNIT_ID";
			}else
				interstitialAd.AdUnitId = "YOUR_MOBILE_AD_UNIT_ID";

			AdListener newlistadmob = new DialogoLiteAdListener (AskBored);

			interstitialAd.AdListener = newlistadmob;
			AdRequest.Builder builder = new AdRequest.Builder ();
			AdRequest adRequest = builder.Build ();
			interstitialAd.LoadAd (adRequest);



			//goint to background!
			new Thread (new ThreadStart (delegate {

				bool loaded = false;
				bool stop = false;
				// Flags are written by delegates posted to the UI thread and read here through
				// Volatile, so this thread sees each update. The loop ends when the ad is loaded,
				// when it is neither loaded nor loading, or when the activity is finishing.
				while(!Volatile.Read(ref loaded) && !Volatile.Read(ref stop) && !this.IsFinishing){
					try{Thread.Sleep(50);}catch{}
					this.RunOnUiThread(delegate {
						Volatile.Write(ref loaded, interstitialAd.IsLoaded);
						Volatile.Write(ref stop, !interstitialAd.IsLoaded && !interstitialAd.IsLoading);
					});
					
				}
				// If the loop ended for any reason other than a loaded ad, nothing is shown and
				// lastAd stays unchanged.
				if(!Volatile.Read(ref loaded))
					return;
				this.RunOnUiThread(delegate {
					VersionSettingManager.lastAd = DateTime.Now;
					interstitialAd.Show ();
				});

			})).Start ();



		}
		private void AskBored ()
		{
			System.Random r = new System.Random ();
			// Only a result of 9 passes, so the review prompt appears about one time in ten.
			if (r.Next (0, 10) > 8) {
				Console.WriteLine ("Ask bored: ok!");
				DialogUtils.AlertStoreLite(Resources.GetString (Resource.String.dialoguniversal_chiedi_recensione_software_titolo),Resources.GetString (Resource.String.dialoguniversal_chiedi_recensione_software_detail),delegate(Result res ) {
					if ( res == Result.Ok ){
						this.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(@"http://www.shop.example/acquista-full-android.html")));
					}},this);
			} else
				Console.WriteLine ("Ask bored: jumped!");
		}
	}
}
