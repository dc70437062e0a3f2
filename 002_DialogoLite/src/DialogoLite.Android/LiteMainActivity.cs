/*
 * This activity is the main screen of the limited edition, built on BuilderMainActivity. It
 * overrides the base's hooks for creating, importing, editing, running and showing structures, and
 * sends the backup, cloud and buy actions to store prompts. On creation it may load an
 * interstitial ad: a background thread polls the load state and the ad is shown on the UI thread.
 * Structure creation is capped at five existing structures. Import reads the archive comment as a
 * version, may warn first, and settles name clashes before an ImportaStrutturaTask runs.
 */
using System;
using System.Linq;
using System.Text;

using Java.Util.Zip;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Threading;
//using Dialogo;
using System.IO;
//using DialogoWeb;
using DraveBex;
using DialogoBuilderLib;

using Android.Content.PM;
using Android.Preferences;
using Android.Net;
//using DraveBex.Dialogo_R;
using Android.Gms.Ads;
using Base;
using GrigliaUtils = Base.GrigliaUtils; // Base e DialogoBuilderLib hanno entrambi un GrigliaUtils: lo stato dell'editor è quello di Base
using Android.Graphics;

namespace DialogoLite
{
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Landscape)]
	public class LiteMainActivity : BuilderMainActivity
	{
        /// <summary>
        /// Created anew on each Advertise call; the polling thread reads it only through
        /// RunOnUiThread callbacks.
        /// </summary>
        private InterstitialAd interstitialAd;
	    protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

            // Next(0, 10) yields 0 to 9, so only 0 to 3 pass, meaning about four launches in ten
            // try to show an ad.
            Random ran = new Random();
            if (ran.Next(0, 10) < 4)
            {
                Console.WriteLine("Ads ok");
                // The ad is requested only when lastAd plus one minute is already past. For
                // example, with lastAd at 10:00:00 a launch at 10:00:30 is skipped, while one at
                // 10:01:05 proceeds.
                if (VersionSettingManager.lastAd.AddMinutes(1).CompareTo(DateTime.Now) < 0)
                    Advertise();
                else
                    Console.WriteLine("Ads jump for minutes...");
            }
            else
            {
                Console.WriteLine("Ads jump");
            }

            // Only the text turns grey here; the button's click handling is left to the base
            // activity.
            Button b = FindViewById<Button>(Resource.Id.compra_online);
            b.SetTextColor(Android.Graphics.Color.Gray);
        }

        /// <summary>
        /// Offers the cloud-enabled edition. Ok opens its store page, and FirstUser opens a video;
        /// any other result does nothing.
        /// </summary>
        public void DCloudBuyNewVersion()
        {
            DialogUtils.AlertStoreDCloud (Resources.GetString (Resource.String.AppName), Resources.GetString (Resource.String.DCloudBuyNewVersion_Msg), (res) => 
                {
                    if (res == Android.App.Result.Ok) 
                    {
                        // The market: scheme needs a store app. If no activity can handle it,
                        // StartActivity throws, and the catch opens the same listing as a web page
                        // instead.
                        Android.Net.Uri uri = Android.Net.Uri.Parse ("market:///details?id=com.example.dialogoweb");
                        Intent intent = new Intent (Intent.ActionView, uri);

                        try 
                        {
                            StartActivity (intent);
                        } 
                        catch 
                        {
                            StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse ("http://play.google.com/store/apps/details?id=com.example.dialogoweb")));
                        }
                    }

                    if(res == Android.App.Result.FirstUser)
                    {
                        Android.Net.Uri uri = Android.Net.Uri.Parse("vnd.youtube://watch?v=PGvFzjo-EeE");
                        Intent intent = new Intent (Intent.ActionView, uri);

                        try 
                        {
                            StartActivity (intent);
                        } 
                        catch 
                        {
                            // If the second attempt also fails, the exception is swallowed and
                            // nothing opens.
                            try
                            {
                                StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse ("vnd.youtube://watch?v=PGvFzjo-EeE")));
                            }
                            catch { }
                        }
                    }
                }, (Context)this);
        }

        /// <summary>
        /// Same store prompt as the Ok branch of DCloudBuyNewVersion, with no video choice.
        /// </summary>
        public void BuyNewVersion()
		{
            DialogUtils.AlertStoreLite (Resources.GetString (Resource.String.AppName), Resources.GetString (Resource.String.BuyNewVersion_Msg), (res) => 
                {
                    if (res == Android.App.Result.Ok) 
                    {
                        Android.Net.Uri uri = Android.Net.Uri.Parse ("market:///details?id=com.example.dialogoweb");
                        Intent intent = new Intent (Intent.ActionView, uri);

                        try 
                        {
                            StartActivity (intent);
                        } 
                        catch 
                        {
                            StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse ("http://play.google.com/store/apps/details?id=com.example.dialogoweb")));
                        }
                    }
                }, (Context)this);
		}

        /// <summary>
        /// Clickable = false stops Click events but not Touch, so lifting a finger on the greyed
        /// button still shows the purchase prompt. Each call adds another Touch handler, so calling
        /// this twice on one button shows the prompt twice.
        /// </summary>
        public void DisableButton(Button btn) {
            btn.Clickable = false;
            btn.SetBackgroundResource (Resource.Drawable.orange_button_disabled);
            btn.SetTextColor(Android.Graphics.Color.Gray);
            btn.Touch += (_, e) =>
            {
                switch (e.Event.Action)
                {
                    case Android.Views.MotionEventActions.Up:
                        BuyNewVersion();
                        break;
                }
            };
        }

        /// <summary>
        /// In this edition the cloud, backup and info entries do not perform their normal actions:
        /// cloud and backup show purchase prompts, and info shows a popup.
        /// </summary>
        public override void GoToDCloud()
        {
            DCloudBuyNewVersion();
        }

        protected override void Backup()
        {
            BuyNewVersion();
        }

        protected override void Info()
        {
            new InfoPopup(this).Show();
        }

		/// <summary>
		/// Creation is limited by the count of saved names. With five names (or more) the quota
		/// prompt appears, and Ok opens the purchase page in a browser. With four names the user
		/// goes on to choose a name.
		/// </summary>
		protected override void CreaStruttura ()
        {
            if (antStruct.structureNames.Count >= 5){
                DialogUtils.AlertStoreLite (Resources.GetString (Resource.String.AppName), Resources.GetString (Resource.String.QuoteReached), (res) => 
                    {
                        if (res == Android.App.Result.Ok) {
                            this.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse ("http://www.vendor.example/acquista-dialogo-full-android.html")));
                        }
                    }, this);
			} else {
				ShowNomeStruttura ();
			}

		}

        protected override void ImportaStruttura()
        {
            // The explorer starts at external storage root. Its callback receives the chosen file,
            // its folder and the popup. An empty path means nothing was picked, which triggers the
            // no-grid alert.
            new StructsExplorerPopup(this, Resources.GetString(Resource.String.SceltaStruttura), Resources.GetString(Resource.String.Indietro), Android.OS.Environment.ExternalStorageDirectory.Path, StructExplorerOperation.Import, (pathStruttura, pathCartella, popup) =>
                {
                    if (pathStruttura != ""){
                        ZipFile zip = new ZipFile(pathStruttura);
                        try{
                            // Used as the archive version when the zip has no comment.
                            string[] versionDLGS = new string[] { "1", "0", "0" };
                            bool alertImport = false;
                            string[] versionThis = Resources.GetString(Resource.String.appVersion).Split(new char[] { '.' });
                            try
                            {
                                if (zip.Comment != null)
                                    versionDLGS = zip.Comment.Split(new char[] { '.' });
                                Console.WriteLine("Comment taked succesfully:" + versionDLGS.ToString());
                                // Warns only when the archive's second part sorts after the app's
                                // and its first part does not sort before the app's. With archive
                                // "2.3" and app "2.1", "3" follows "1" and "2" is not below "2",
                                // so the alert shows. With archive "1.5" and app "2.1" there is no
                                // alert. A comment with fewer than two parts throws here; that is
                                // swallowed, alertImport stays false, and the import proceeds.
                                if (versionDLGS[1].CompareTo(versionThis[1]) > 0)
                                {
                                    if (!(versionDLGS[0].CompareTo(versionThis[0]) < 0))
                                        alertImport = true;
                                }
                                Console.WriteLine("Parse succesfully: dlgs is " + versionDLGS[0] + "." + versionDLGS[1] + ", this is " + versionThis[0] + "." + versionThis[1]);
                            }
                            catch
                            {
                            }
                            if (alertImport)
                            {
                                // Ok continues the import; any other answer abandons it.
                                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.AppName), Resources.GetString(Resource.String.AletVersioneImportDLS), true, (_res) =>
                                {
                                    if (_res == Android.App.Result.Ok)
                                        ImportaStruttura(pathStruttura, pathCartella, popup);
                                }, this);
                            }
                            else
                            {
                                ImportaStruttura(pathStruttura, pathCartella, popup);
                            }
                        }
                        catch
                        {
                            // The zip is closed and disposed only on this exception path.
                            zip.Close();
                            zip.Dispose();
                        }
                    } else {
                        DialogUtils.UndismissableAlert (Resources.GetString (Resource.String.AppName), Resources.GetString (Resource.String.AletNoGrid), false, (_res) => {

                        }, this);
                    }
                }).Show();
        }

        /// <summary>
        /// Derives the structure name by removing the folder prefix and the extension. For example,
        /// folder "/s/x" and file "/s/x/Casa.&lt;ext&gt;" give "Casa". Replace removes every
        /// occurrence of each piece, not just the first.
        /// </summary>
        private void ImportaStruttura(string pathStruttura, string pathCartella, AlertDialog popup)
        {
            string name = pathStruttura.Replace(pathCartella + "/", "").Replace("." + SupportedMediaTypes.DIALOGO_STRUCT, "");
            // On a name clash the user chooses. Ok overwrites the existing folder under the same
            // name; any other result asks for a new name.
            if (DialogUtils.nomiStrutture.Contains(name))
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.AppName), Resources.GetString(Resource.String.AletImportStruttura), true, (res) =>
                {
                    try{
                        if (res == Android.App.Result.Ok){
                            Java.IO.File file = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/");
                            try{
                                // Errors while deleting the old folder are ignored, and the task
                                // still runs with the old contents possibly left in place.
                                if (System.IO.Directory.Exists(file.Path + "/" + name))
                                {
                                    System.IO.Directory.Delete(file.Path + "/" + name, true);
                                }
                            }
                            catch { }
                            // The task receives the archive path, the source name and the target
                            // name, which is the same as the source when overwriting.
                            new ImportaStrutturaTask(pathStruttura, name, name, this).Execute();
                            // Closes the file explorer once the import has started.
                            popup.Cancel();
                            popup.Dismiss();
                        }else{
                            // The new name must be non-empty, unused and accepted by
                            // IsValidGridNameString before the task runs. Both the name popup and
                            // the explorer popup are then closed.
                            new NamePopup (this, Resources.GetString (Resource.String.SceltaNomeStruttura), Resources.GetString (Resource.String.Indietro), true, (nuovoNome, popup2) => {
                                if (!string.IsNullOrEmpty (nuovoNome) && !DialogUtils.nomiStrutture.Contains (nuovoNome)) {
                                    if(!RegularExpressionUtils.IsValidGridNameString(nuovoNome))
                                        DialogUtils.UndismissableAlert (Resources.GetString (Resource.String.AppName), Resources.GetString (Resource.String.AletCharactersNameGrid), false, (_res) => {}, this);
                                    else{
                                        new ImportaStrutturaTask (pathStruttura, name, nuovoNome, this).Execute ();
                                        popup2.Cancel ();
                                        popup2.Dismiss ();
                                        popup.Cancel ();
                                        popup.Dismiss ();
                                    }
                                }else{ 
                                    // Covers both failure cases from the check above: an existing
                                    // name gets its own message, and an empty or null name gets
                                    // the bad-name message.
                                    if (DialogUtils.nomiStrutture.Contains (nuovoNome))
                                        DialogUtils.UndismissableAlert (Resources.GetString (Resource.String.AppName), Resources.GetString (Resource.String.AletNomeStrutturaEsistente), false, (_res) => {}, this);
                                    else
                                        DialogUtils.UndismissableAlert (Resources.GetString (Resource.String.AppName), Resources.GetString (Resource.String.AletBadNameStruttura), false, (_res) => {}, this);
                                } 
                            }).Show();
                        }
                    }catch{
                    }
                }, this);
            }
            else
                new ImportaStrutturaTask(pathStruttura, name, name, this).Execute();
        }

        protected override void ModificaStruttura()
        {
            // Requires Attuale to be a valid index into structureNames and at least one known
            // structure name; otherwise the no-grid alert is shown.
            if (antStruct.Attuale > -1 && antStruct.Attuale < antStruct.structureNames.Count && DialogUtils.nomiStrutture.Count > 0)
            {
                string nomeStruttura = antStruct.structureNames[antStruct.Attuale];
                // Sets the shared static structure path in Base.GrigliaUtils before the editor
                // starts.
                GrigliaUtils.pathStrutture = GrigliaUtils.pathBase + "/Strutture/" + nomeStruttura;
                Java.IO.File file = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/" + nomeStruttura + "/" + nomeStruttura + ".dsrt");
                file.Mkdirs();
                Intent viewDialogoIntent = new Intent(this, typeof(LiteCreaStrutturaActivity));
                viewDialogoIntent.PutExtra("PathXML", file.Path);
                // Mode 1 opens an existing structure by its PathXML, while ShowNomeStruttura
                // passes Mode 0 with a NomeStruttura instead. This activity finishes after
                // starting the editor.
                viewDialogoIntent.PutExtra("Mode", 1);
                this.StartActivity(viewDialogoIntent);
                this.Finish();
            }
            else
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.ModificaStrutturaTitle), Resources.GetString(Resource.String.AletNoGrid), false, (res) =>
                {
                }, this);
            }
        }

        protected override void AvviaStruttura ()
		{
            // Only the name list is checked here, not whether Attuale is within range. The
            // structure folder is created if missing, and the player activity starts with no
            // extras. A failure to start is ignored, and this activity stays open.
            if (DialogUtils.nomiStrutture.Count > 0)
            {
                string nomeStruttura = antStruct.structureNames[antStruct.Attuale];
                Java.IO.File file = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/" + nomeStruttura);
                file.Mkdirs();
                try
                {
                    Intent viewDialogoIntent = new Intent (this, typeof(LiteLatoUtente));
                    StartActivity (viewDialogoIntent);
                }
                catch { }
            } else {
                DialogUtils.UndismissableAlert (Resources.GetString (Resource.String.AvviaStrutturaTitle), Resources.GetString (Resource.String.AletNoGrid2), false, (res) => {
                }, this);
            }
		}

		/// <summary>
		/// The struttura flag picks titles for a structure or a grid. The popup receives the
		/// negation of the flag, and an Ok result makes the base recompute its flipper.
		/// </summary>
		public override void ShowStruttura (bool struttura)
        {
			string title = Resources.GetString (Resource.String.ShowStrutturaTitle);
			string indietro = Resources.GetString (Resource.String.ShowStrutturaIndietro);
			if (!struttura) {
				title = Resources.GetString (Resource.String.ShowGrigliaTitle);
				indietro = Resources.GetString (Resource.String.ShowGrigliaIndietro);
			}

			new LiteViewStructPopup(this, title, indietro, !struttura, (res) => {
				if(res == Android.App.Result.Ok)
					base.RicalcolaFlipper();
			}).Show();
		}
        
        public void ShowNomeStruttura()
        {
            // Uses the same name checks as renaming on import. On success the popup is dismissed,
            // the editor starts in Mode 0 with the chosen name, and this activity finishes.
            new NamePopup(this, Resources.GetString(Resource.String.ScegliNomeStruttura), Resources.GetString(Resource.String.Annulla), true, (res, popup)  =>
            {
                if (!string.IsNullOrEmpty(res) && !DialogUtils.nomiStrutture.Contains(res)){
                    if(!RegularExpressionUtils.IsValidGridNameString(res))
                        DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.AppName), Resources.GetString(Resource.String.AletCharactersNameGrid), false, (result) => { }, this);
                    else{
                        Intent viewDialogoIntent = new Intent(this, typeof(LiteCreaStrutturaActivity));
                        viewDialogoIntent.PutExtra("NomeStruttura", res);
                        viewDialogoIntent.PutExtra("Mode", 0);
                        popup.Dismiss();
                        this.StartActivity(viewDialogoIntent);
                        this.Finish();
                    }
                }else{ 
                    if (DialogUtils.nomiStrutture.Contains(res))
                        DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.AppName), Resources.GetString(Resource.String.AletNomeStrutturaEsistente), false, (result) => { }, this);
                    else
                        DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.AppName), Resources.GetString(Resource.String.AletBadNameStruttura), false, (result) => { }, this);
                } 
            }).Show();
        }

		/// <summary>
		/// Left empty so this edition runs no licence prompt and no background verification.
		/// </summary>
		protected override void AskForLic () {
		}

        protected override void StartVerificationBackground(int s)
        {
            
        }

        protected override void Advertise()
        {
            interstitialAd = new Android.Gms.Ads.InterstitialAd (this);
            // Chooses between two ad unit ids depending on whether the device is connected over
            // Wi-Fi.
            if (WebUtils.WiFiConnected ((Context)this))
                interstitialAd.AdUnitId = "ca-app-pub-0000000000000000/1111111111";
            else
                interstitialAd.AdUnitId = "ca-app-pub-0000000000000000/2222222222";
            // The listener receives AskBored as its callback.
            interstitialAd.AdListener = new DialogoLiteAdListener (new Action(AskBored));

            Android.Gms.Ads.AdRequest adRequest = new Android.Gms.Ads.AdRequest.Builder().Build();

            interstitialAd.LoadAd(adRequest);

            // The thread sleeps 50 ms, then posts a read of IsLoaded and IsLoading to the UI
            // thread. Because the post runs later, each check sees values from an earlier pass.
            // The loop ends when the ad is loaded, when it is neither loaded nor loading (a failed
            // load), or when the activity is finishing.
            Thread waitThread = new Thread(() => 
                {
                    bool loaded = false;
                    bool stop = false;
                    while (!loaded && !stop && !IsFinishing)
                    {
                        try
                        {
                            Thread.Sleep(50);
                        }
                        catch { }
                        RunOnUiThread(() =>
                            {
                                loaded = interstitialAd.IsLoaded;
                                stop = !loaded && !interstitialAd.IsLoading;
                            });
                    }
                    // Only a shown ad updates lastAd, so a failed or abandoned load does not start
                    // the one-minute gap checked in OnCreate.
                    if (!loaded)
                        return;
                    RunOnUiThread(() =>
                        {
                            VersionSettingManager.lastAd = DateTime.Now;
                            interstitialAd.Show();
                        });
                });
            waitThread.Start();
        }

        private void AskBored()
        {
            Random ran = new Random();
            // Only 9 out of 0 to 9 passes, so the purchase prompt appears about once in ten calls.
            if (ran.Next(0, 10) > 8)
            {
                Console.WriteLine("Ask bored: ok!");
                DialogUtils.AlertStoreLite (Resources.GetString (Resource.String.AskBored_Title), Resources.GetString (Resource.String.AskBored_Msg),
                    (res) =>
                    {
                        if (res == Android.App.Result.Ok)
                        {
                            this.StartActivity(new Intent (Intent.ActionView, Android.Net.Uri.Parse ("http://www.vendor.example/acquista-dialogo-full-android.html")));
                        }
                    }, this);
            }
            else
                Console.WriteLine("Ask bored: jumped!");
        }
    }
}
