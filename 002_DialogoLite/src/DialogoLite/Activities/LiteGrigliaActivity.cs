/*
 * Lite variant of the grid editor: it opens the Lite content, prediction-text and background
 * activities, leaves the license hooks empty, and may show an interstitial ad on creation. The ad
 * logic mirrors LiteCreaStrutturaActivity and shares VersionSettingManager.lastAd for the
 * one-minute spacing. Its polling loop also stops when the ad is neither loaded nor still loading.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.OS;
using Android.Runtime;
using DraveBex;
using System;
using DialogoBuilderLib;
using Android.Views;
using Android.Widget;
using System.Threading;
using Android.Media;
using Base;
using GrigliaUtils = Base.GrigliaUtils; // Base e DialogoBuilderLib hanno entrambi un GrigliaUtils: lo stato dell'editor è quello di Base

namespace DialogoLite
{
	/// <summary>
	/// Versione della Griglia dell' editor
	/// </summary>
	[Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Landscape)]
	public class LiteGrigliaActivity : GrigliaActivity
    {
		InterstitialAd interstitialAd;
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			Random r = new Random();
			// Values 4 to 9 pass, so an ad is attempted on 6 out of 10 openings.
			if (r.Next(0, 10) >= 4)
			{
				Console.WriteLine("Ads ok");
				if (VersionSettingManager.lastAd.AddMinutes(1).CompareTo(DateTime.Now) < 0)
					Advertise();
				else
					Console.WriteLine("Ads jump for minutes...");
			}
			else
			{
				Console.WriteLine("Ads jump");
			}
		}

		protected override void ToModificaContenuti()
		{
			// Launched from GrigliaUtils.parent, so the result returns to that activity with
			// ContentId as the request code. A selected cell must exist, since primoDisegno is set
			// on it right after.
			Intent intent = new Intent((Context)GrigliaUtils.parent, typeof(LiteModificaContenutiActivity));
			((Activity)GrigliaUtils.parent).StartActivityForResult(intent, ContentId);
			GrigliaUtils.cellaSelezionata.primoDisegno = true;
		}

		protected override void ToModificaTestoPredizione()
		{
			Intent intent = new Intent((Context)GrigliaUtils.parent, typeof(LiteTestoActivity));
			// Same flow as the contents editor, but the text activity is flagged for prediction.
			intent.PutExtra("Prediction", true);
			((Activity)GrigliaUtils.parent).StartActivityForResult(intent, ContentId);
			GrigliaUtils.cellaSelezionata.primoDisegno = true;
		}

		protected override void ToSfondo()
        {
            Intent intent = new Intent(this, typeof(LiteSfondoGrigliaActivity));
            StartActivityForResult(intent, SfondoId);
        }

	
		

		/// <summary>
		/// The license hooks are no-ops, so this editor requests no license and starts no
		/// verification.
		/// </summary>
		protected override void AskForLic() { return; }

		protected override void StartVerificationBackground(int s) { return; }

		protected override void Advertise()
		{
			interstitialAd = new InterstitialAd(this);
			if (WebUtils.WiFiConnected(this))
				interstitialAd.AdUnitId = "<ADMOB_WIFI_AD_UNIT_ID>";
			else
				interstitialAd.AdUnitId = "<ADMOB_MOBILE_AD_UNIT_ID>";
			
			interstitialAd.AdListener = new DialogoLiteAdListener(AskBored);

			AdRequest request = new AdRequest.Builder()
				.Build();

			interstitialAd.LoadAd(request);

			new Thread(new ThreadStart(() =>
			{
				bool loaded = false;
				bool stop = false;
				while (!loaded && !stop)
				{
					try
					{
						Thread.Sleep(50);
					}
					catch { }
					this.RunOnUiThread(() =>
					{
						// Stops when the activity is finishing, or when the ad is neither loaded
						// nor still loading. loaded is true only when not stopping and the ad is
						// loaded.
						stop = IsFinishing || (!interstitialAd.IsLoaded && !interstitialAd.IsLoading);
						loaded = !stop && interstitialAd.IsLoaded;
					});
				}
				// Only a loaded ad is shown, and its lastAd stamp starts the next one-minute wait.
				if (loaded)
				this.RunOnUiThread(() =>
				{
					VersionSettingManager.lastAd = DateTime.Now;
					interstitialAd.Show();
				});
			})).Start();

		}

		private void AskBored()
		{
			Random r = new Random();
			// Only the value 9 passes, so about one callback in 10 shows the store prompt.
			if (r.Next(0, 10) > 8)
			{
				Console.WriteLine("Ask bored: ok!");
				DialogUtils.AlertStoreLite(this.Resources.GetString(Resource.String.versioneLite), this.Resources.GetString(Resource.String.etichettaBored), (res) =>
				{
					if (res == Result.Ok)
					{
						StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.vendor-aids.example")));
					}
				}, this);
			}
			else
				Console.WriteLine("Ask bored: jumped!");
		}

		
	}
}
