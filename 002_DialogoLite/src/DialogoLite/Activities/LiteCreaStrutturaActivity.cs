/*
 * Specializes the structure editor activity for the Lite edition: it blocks new grids once a
 * structure reaches the grid cap, routes navigation to the Lite activities, turns off license
 * checks and shows interstitial ads. OnCreate may call Advertise, which loads an ad and polls it
 * from a background thread, marshalling each check onto the UI thread. The ad listener is given
 * AskBored, which now and then offers the full version in the store. VersionSettingManager.lastAd
 * is the shared timestamp that spaces ads at least one minute apart.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Gms.Ads;
using System;

using System.Text;
using System.Threading;
using DraveBex;
using DialogoBuilderLib;
using Android.Views.InputMethods;
using Base;
using GrigliaUtils = Base.GrigliaUtils; // Base e DialogoBuilderLib hanno entrambi un GrigliaUtils: lo stato dell'editor è quello di Base

namespace DialogoLite
{
	/// <summary>
	/// Attivit della versione Lite, che supporta solo 5 Strutture e 15 griglie per Struttura.
	/// Differisce da CreaStrutturaActivity per l'aggiunta ai dialog delle informazioni specifiche della versione target. 
	/// </summary>
	[Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Landscape)]
	public class LiteCreaStrutturaActivity : CreaStrutturaActivity
	{

		public const int MAXSTRUCTS = 5;
		/// <summary>
		/// ShowNomeGriglia compares the grid count to this value for equality, so the store prompt
		/// appears exactly when the structure holds 15 grids.
		/// </summary>
		public const int MAXGRIDS = 15;

		/// <summary>
		/// Replaced by each Advertise call and read from the polling thread only through
		/// RunOnUiThread.
		/// </summary>
		InterstitialAd interstitialAd;
	
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			Random r = new Random();
			// Next(0, 10) returns 0 to 9, so the values 0 to 8 pass: about nine creations in ten
			// consider showing an ad.
			if (r.Next(0, 10) < 9)
			{
				Console.WriteLine("Ads ok");
				// Example: lastAd 10:00:00 and now 10:00:30 gives 10:01:00, which is later than
				// now, so CompareTo is positive and the ad is skipped.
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

		public override void ShowStruttura(Context ctx, bool struttura, bool figlio)
		{
			String text = ctx.Resources.GetString(Resource.String.nuova_struttura);
			String text2 = ctx.Resources.GetString(Resource.String.informationStruttura) + " ";
			if (!struttura)
			{
				text = ctx.Resources.GetString(Resource.String.nuova_griglia);
				text2 = ctx.Resources.GetString(Resource.String.informationgriglia);
			}

			// The popup gets !struttura to know it is in grid mode; its jump type selects one of
			// three save-and-jump methods, each receiving figlio unchanged.
			ActivityPopup strutturaDialog = new LiteJumpStructPopup(this, text, text2, (!struttura), (res) =>
			{
				if (res == Result.Ok)
				{

				}
			}, (nome, path, griglia, typeOfJump) =>
			{
				switch (typeOfJump)
				{
					case TypeOfJump.JumpToStruct: SalvaSaltaAStruttura(nome, path, griglia, figlio); break;
					case TypeOfJump.JumpToGridLinked: SalvaSaltaAGrigliaConLink(nome, path, griglia, figlio); break;
					case TypeOfJump.JumpToGridNoLinked: SalvaSaltaAGrigliaSenzaLink(nome, path, griglia, figlio); break;
				}
			}, attuale);

            strutturaDialog.Show();
		}

		protected override void ShowNomeGriglia(Context ctx, int cellaLink)
		{
			// At the cap, the name dialog is replaced by the store alert, and Ok opens the store
			// page with ActionView.
			if (attuale.GetListOfGrids().Count == MAXGRIDS)
			{
				DialogUtils.AlertStoreLite(this.Resources.GetString(Resource.String.versioneLite), this.Resources.GetString(Resource.String.etichetta_limitiLite), (res) =>
				{
					if (res == Result.Ok)
					{
						this.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.vendor-aids.example/")));
					}
				}, this);
			}
			else
				base.ShowNomeGriglia(ctx, cellaLink);
		}

		protected override void GoToGrigliaActivity(int id, String nomegriglia, int mode)
		{
			//Naviga verso l'editor di la griglia dove  presente il cursore, salvando informazioni.
			

			Intent intent = new Intent(this, typeof(LiteGrigliaActivity));
			intent.PutExtra("NomeStruttura", attuale.Name);
			intent.PutExtra("Padre", id);
			intent.PutExtra("NomeGriglia", nomegriglia);
			intent.PutExtra("Mode", mode);
            // Clears the selected cell in Base's GrigliaUtils before the editor opens; id is
            // passed both as "Padre" and as the request code.
            GrigliaUtils.cellaSelezionata = null;
			StartActivityForResult(intent, id);
		}

		protected override void GoToMainActivity()
		{
			Intent intent = new Intent(this, typeof(LiteMainActivity));
			this.StartActivity(intent);
			DActivityManager.removeActivity();
			Finish();
		}

		protected override void Reload(string name)
		{
			Intent intent = new Intent(this, typeof(LiteCreaStrutturaActivity));
			// Reopens this activity on the file pathBase/Strutture/name/name.dsrt in mode 1, then
			// finishes the current instance.
			intent.PutExtra("PathXML", GrigliaUtils.pathBase + "/Strutture/" + name + "/" + name + ".dsrt");
			intent.PutExtra("Mode", 1);
			this.StartActivity(intent); 
			this.Finish();
		}

		/// <summary>
		/// The Lite edition performs neither a license request nor background verification.
		/// </summary>
		protected override void AskForLic() { }

		protected override void StartVerificationBackground(int s) { return; }

		protected override void Advertise()
		{
			interstitialAd = new InterstitialAd(this);
			// The ad unit is chosen by connection type: one for Wi-Fi, another otherwise.
			if (WebUtils.WiFiConnected(this))
				interstitialAd.AdUnitId = "<ADMOB_WIFI_AD_UNIT_ID>";
			else
				interstitialAd.AdUnitId = "<ADMOB_MOBILE_AD_UNIT_ID>";
			interstitialAd.AdListener = new DialogoLiteAdListener(AskBored);

			AdRequest request = new AdRequest.Builder()
				.Build();

			interstitialAd.LoadAd(request);

			// Every 50 ms the loop reads IsLoaded and IsLoading on the UI thread; it ends when the
			// ad is loaded, when loading stops without success, or when the activity is finishing,
			// and lastAd is updated only when the ad is actually shown.
			new Thread(new ThreadStart(() =>
			{
				bool loaded = false;
				bool stop = false;
				while (!loaded && !stop && !this.IsFinishing)
				{
					try
					{
						Thread.Sleep(50);
					}
					catch { }
					this.RunOnUiThread(() => { loaded = interstitialAd.IsLoaded; stop = !loaded && !interstitialAd.IsLoading; });
				}
				if (!loaded)
					return;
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
			// Only a draw of 9 passes, so the store offer appears about once in ten calls.
			if(r.Next(0, 10) > 8)
			{
				Console.WriteLine("Ask bored: ok!");
				DialogUtils.AlertStoreLite(this.Resources.GetString(Resource.String.versioneLite), this.Resources.GetString(Resource.String.etichettaBored), (res) =>
				{
					if (res == Result.Ok)
					{
						this.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.vendor-aids.example")));
					}
				}, this);
			} else
				Console.WriteLine("Ask bored: jumped!");
		}

		
	}
}
