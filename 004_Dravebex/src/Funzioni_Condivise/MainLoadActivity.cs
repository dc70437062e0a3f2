/*
 * Runs the app's startup screen. It handles shortcut launches, stores first-run device and
 * language settings, shows a fading logo, and then uses connectivity and stored flags to choose
 * between the licence agreement with registration and continuing the load. FirstLoaderTask makes
 * that first choice and calls StartLoader, which subclasses can override. SecondLoaderTask, an
 * AsyncTask, runs integrity and licence checks, prepares data folders and default structures, and
 * maps its integer result in OnPostExecute to an alert, a resource download, an update prompt, or
 * a move to LatoUtente or MainActivity. The activity and the running SecondLoaderTask share the
 * checking flag and the slt field, which the licence callbacks use to stop a load in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Graphics;
using Android.Media;
using Android.Graphics.Drawables;
using Android.Widget;
using LicenseVerificationLibrary;
using LicenseVerificationLibrary.Policy;
using Android.Util;
using Android.Support.V4.App;

using Java.Util;
using Console = System.Console;
using Environment = Android.OS.Environment;
using System.IO;
using System.Threading;
using Android.Net.Wifi;
using Base;

namespace DraveBex
{
	/// <summary>
	/// SingleTask keeps one instance of this activity in its task, and SensorLandscape lets the
	/// screen turn between the two landscape orientations but never to portrait.
	/// </summary>
	[Activity (Label = "Dialogo AAC", LaunchMode=Android.Content.PM.LaunchMode.SingleTask,ScreenOrientation=Android.Content.PM.ScreenOrientation.SensorLandscape)]			
	public class MainLoadActivity : IMainLoadActivity,ILicenseCheckerCallback
	{
		/// <summary>
		/// Stays true until Allow, ApplicationError, DontAllow or SecondLoaderTask.Interrompi
		/// clears it. GetUserId keeps polling only while it is true.
		/// </summary>
		public bool checking=true;
		/// <summary>
		/// Created only on the non-shortcut path that shows the loader UI. OnActivityResult
		/// dismisses it for request 9000.
		/// </summary>
		public DialogProgress progressDialog;
		/// <summary>
		/// Set only when the launch intent carries IgnoraCaricamento. The three-argument ToUserSide
		/// forwards it as the "AsShortcut" extra.
		/// </summary>
		protected bool AsShortuct = false;
		protected LinearLayout bodyCharger;
		ImageView loader;
		TextView lblLoad;
		ProgressBar pb;
		/// <summary>
		/// Assigned by SecondLoaderTask.OnPreExecute. While it is null, the licence callbacks clear
		/// checking themselves instead of calling Interrompi.
		/// </summary>
		public SecondLoaderTask slt;

		/// <summary>
		/// Two paths: a shortcut launch goes straight to LatoUtente, and every other launch builds
		/// the loader screen and starts FirstLoaderTask. The setup that follows depends on the
		/// order of calls: settings, then language, then data path, then the UI.
		/// </summary>
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			// The permission request is not awaited; startup goes on at once, and the result
			// arrives later under request code 1.
			if ((int)Build.VERSION.SdkInt >= 22) {
				ActivityCompat.RequestPermissions(this, new String[] {
					Android.Manifest.Permission.ReadExternalStorage,
					Android.Manifest.Permission.WriteExternalStorage,
					Android.Manifest.Permission.Camera,
					Android.Manifest.Permission.RecordAudio
				}, 1);
			}
			// Called before either branch, so both the shortcut path and the loader path start
			// from what DActivityManager.close leaves behind.
			DActivityManager.close ();
			var auto = Intent.GetBooleanExtra ("Auto", false);
			var byPass = Intent.GetBooleanExtra ("IgnoraCaricamento", false);

			// Shortcut launch: the load is skipped and the "Path" and "Nome" extras are passed on.
			// AsShortuct is set first so the three-argument ToUserSide can forward it.
			if (byPass) {
				AsShortuct = true;
				DActivityManager.CloseToStartUserSide ();
				this.ToUserSide (false, Intent.GetStringExtra ("Path"), Intent.GetStringExtra ("Nome"));
				this.Finish ();
			} else {
				// Each build value is stored only the first time. Later, LoginAndValidate and
				// ReleaseAvaiable read these stored copies, so the device key keeps using the
				// values from the first run.
				Settings sett = new Settings (this, "DATA", new SettingsOb (SecurityController.Salt, PackageName, Android.Provider.Settings.Secure.GetString (this.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
				if (sett.GetString ("BuildDisplay", "") == "")
					sett.PutString ("BuildDisplay", Build.Display);
				if (sett.GetString ("BuildId", "") == "")
					sett.PutString ("BuildId", Build.Id);
				if (sett.GetString ("BuildHost", "") == "")
					sett.PutString ("BuildHost", Build.Host);
				if (sett.GetString ("BuildTags", "") == "")
					sett.PutString ("BuildTags", Build.Tags);
				
				// ActualLang is empty only when no language has been chosen yet. In that case the
				// system locale is reduced to it, fr, de or zh, and any other locale becomes "en",
				// so a Spanish device stores "en".
				var ActualLang = sett.GetString ("ActualLang", "");
				var conf = this.Resources.Configuration;
				DialogSpeechText.language = conf.Locale.Language;
				if(ActualLang == ""){
					switch (conf.Locale.Language) {
					case "it":
						ActualLang = "it";
						break;
					case "fr":
						ActualLang = "fr";
						break;
					case "de":
						ActualLang = "de";
						break;
					case "zh":
						ActualLang = "zh";
						break;
					default:
						ActualLang = "en";
						break;
					}
					// ActivedLangs is written only together with the first ActualLang, so a list
					// saved later is never overwritten here.
					sett.PutString ("ActivedLangs", ActualLang);
					sett.PutString ("ActualLang", ActualLang);
				}
				sett.Commit ();
				// Switches the activity language when the stored choice differs from the system
				// locale. For example, a stored "en" on an Italian device forces English.
				if (conf.Locale.Language != ActualLang)
					DialogUtils.ChangeActivityLanguage (this, ActualLang);

				// Static base folder under the app's private "Dialog" directory. SecondLoaderTask
				// sets the same value again before creating its subfolders.
				GrigliaUtils.pathBase = this.GetDir ("Dialog", FileCreationMode.Private).Path + "/Dialog";
				DialogUtils.principale.Carica ();
				// Only an "Auto" launch can end here: it finishes without UI when autoEsecuzione
				// is off, and every other launch builds the loader screen.
				if (DialogUtils.principale.autoEsecuzione || !auto) {
					DialogUtils.HideSystemUI (Window);
					DialogUtils.dm = new DisplayMetrics ();
					WindowManager.DefaultDisplay.GetMetrics (DialogUtils.dm);
					Window.AddFlags (WindowManagerFlags.KeepScreenOn);
					Window.AddFlags (WindowManagerFlags.DismissKeyguard);
					Window.AddFlags (WindowManagerFlags.TurnScreenOn);
					progressDialog = new DialogProgress (this);
					progressDialog.SetMessage (Resources.GetString (Resource.String.pdSigningInTitle));
					// The layout is inflated first so that FindViewById can resolve the views.
					// After they are sized, bodyCharger itself is set as the content view.
					SetContentView (Resource.Layout.MainLoaderLayout);
					bodyCharger = FindViewById<LinearLayout> (Resource.Id.body);
					loader = FindViewById<ImageView> (Resource.Id.loader);
					lblLoad = FindViewById<TextView> (Resource.Id.progressText);
					pb = FindViewById<ProgressBar> (Resource.Id.progressBar);
					// Sizes are fractions of the screen. On a 1920x1080 display the font is based
					// on 2400 px, and the bar becomes 1440 px wide and 43 px high.
					DialogUtils.InitializeHeadFont (lblLoad, (int)(DialogUtils.dm.WidthPixels * 1.25));

					pb.Progress = 0;
					pb.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.75);
					pb.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.04);

					bodyCharger.SetBackgroundColor (Color.Black);


					loader.SetImageResource (Resource.Drawable.logo_dialog);
					// The logo height is a quarter of the screen height, for example 270 px on a
					// 1080 px tall display, and its width wraps the image.
					loader.LayoutParameters = new Android.Widget.LinearLayout.LayoutParams (Android.Widget.LinearLayout.LayoutParams.WrapContent, (int)(DialogUtils.dm.HeightPixels / 4));

					Window.AddFlags (WindowManagerFlags.WatchOutsideTouch | WindowManagerFlags.NotTouchModal);
					SetContentView (bodyCharger);
					// The constructor hides the label and bar, sets the logo alpha to 0 and calls
					// CallFirstCheck. OnPostExecute is not awaited, so OnCreate returns while the
					// fade runs.
					FirstLoaderTask first = new FirstLoaderTask (loader, lblLoad, pb, bodyCharger, this);
					first.OnPostExecute ();
				} else {
					this.Finish ();
				}
			}
		}

		/// <summary>
		/// FirstLoaderTask and SecondLoaderTask test this name: a name containing "lite" in any
		/// case skips the fade and the server login, and the exact value "LiteWeb" prefixes the
		/// device id with "Lite-".
		/// </summary>
		public virtual string GetVersionName(){
			return "No Version Name";
		}
		/// <summary>
		/// No-op here. OnPostExecute calls it only for result 0, just before the first ToUserSide.
		/// </summary>
		public override void AddShortCut ()
		{
			;
		}
		/// <summary>
		/// This is the continuation point reached from FirstLoaderTask and from successful
		/// registration. Here it only swaps the background.
		/// </summary>
		public override void StartLoader (ImageView loader, TextView lblLoad, ProgressBar pb, MainLoadActivity parent)		
		{
			bodyCharger.SetBackgroundResource (Resource.Drawable.sfondoadmin);
		}
		/// <summary>
		/// Sends empty path and name and no AsShortcut extra. This activity then finishes, so Back
		/// does not return to the loader.
		/// </summary>
		public override void ToUserSide (bool firstLoad)
		{
			Intent launch = new Intent (this, typeof(LatoUtente));
			launch.PutExtra ("Loaded", firstLoad);
			launch.PutExtra ("Path", "");
			launch.PutExtra ("Nome", "");
			this.StartActivity (launch);
			this.Finish ();
		}
		/// <summary>
		/// Used by the shortcut path. It passes the given path and name through and also forwards
		/// AsShortuct.
		/// </summary>
		public override void ToUserSide (bool firstLoad, string path, string name)
		{
			Intent launch = new Intent (this, typeof(LatoUtente));
			launch.PutExtra ("AsShortcut", AsShortuct);
			launch.PutExtra ("Loaded", firstLoad);
			launch.PutExtra ("Path", path);
			launch.PutExtra ("Nome", name);
			this.StartActivity (launch);
			this.Finish ();
		}

		public override void ToMain ()
		{
			Intent launch = new Intent (this, typeof(MainActivity));
			this.StartActivity (launch);
			this.Finish ();
		}
		/// <summary>
		/// Returning false leaves every touch unhandled by this activity. Together with the
		/// NotTouchModal flag set in OnCreate, the loader screen does not consume touch input.
		/// </summary>
		public override bool OnTouchEvent (MotionEvent e)
		{
			return false;
		}
		/// <summary>
		/// Reacts only to request 9000. Any result other than Ok marks the progress dialog
		/// Completed and closes it.
		/// </summary>
		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			if (requestCode != 9000)
				return;
			if (resultCode != Result.Ok) {
				progressDialog.Completed = true;
				progressDialog.Dismiss ();
			}
		}



		/// <summary>
		/// Polls the stored "uid" every 100 ms. The loop ends when uid is non-empty, when a licence
		/// callback or Interrompi clears checking, or when the elapsed-ticks test trips. It returns
		/// whatever uid was last read, which may be empty.
		/// </summary>
		public virtual string GetUserId(){
			Settings sett = new Settings (this, "DATA", new SettingsOb (SecurityController.Salt, PackageName, Android.Provider.Settings.Secure.GetString (ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
			string result = sett.GetString ("uid", "");
			var time = System.DateTime.Now.Ticks;
			bool timeout = false; 

			while (result == "" && checking && !timeout) {
				Console.WriteLine ("Enter loop, result=" + result+" checking="+checking+" timout="+timeout);
				result = sett.GetString ("uid", "");
				Thread.Sleep (100);
				timeout = System.DateTime.Now.Ticks - time > 15000L;
			}

			Console.WriteLine ("Exit from loop, result=" + result);

			return result;
		}

		/// <summary>
		/// Shows the agreement. Accept leads to registration and Decline finishes the activity;
		/// both buttons set Completed before acting.
		/// </summary>
		public void FirstAccessConnect(){
			var popupEula = new AlertDialogo (this);
			popupEula.SetTitle (Resources.GetString (Resource.String.alertEulaTitle));
			popupEula.SetIcon (new BitmapDrawable ());
			popupEula.SetMessage (Resources.GetString (Resource.String.eula));
			popupEula.SetButton (Resources.GetString (Resource.String.alertBtnAccept), (s, ev) => {
				popupEula.Completed = true;
				Registrazione();
			});
			popupEula.SetButton2 (Resources.GetString (Resource.String.alertBtnDecline), (s, ev) => {
				popupEula.Completed = true;
				this.Finish ();
			});
			popupEula.Show ();
		}

		/// <summary>
		/// The sign-up popup reports its outcome as a string. Only "True" continues to StartLoader,
		/// and any other result leaves the screen as it is.
		/// </summary>
		public void Registrazione(){
			new SignPopup (this, (Res) => {
				if (Res == "True") {
					StartLoader (loader, lblLoad, pb, this);
				}
			}).Show();
		}

		/// <summary>
		/// Hook for subclasses, called from the FirstLoaderTask constructor before the fade starts.
		/// </summary>
		public virtual void CallFirstCheck(){

		}


		void DisplayResult (String result)
		{
			Console.WriteLine("Result: "+result);
		}

		/// <summary>
		/// Clearing checking releases the GetUserId polling loop.
		/// </summary>
		public void Allow (PolicyServerResponse reason)
		{
			if (IsFinishing) {
				// Don't update UI if Activity is finishing.
				return;
			}
			// Should allow user access.
			checking = false;
			DisplayResult (GetString (Resource.String.allow));
		}

		/// <summary>
		/// Only the "uidnotmatch" code stops the load: the running SecondLoaderTask is interrupted,
		/// or checking is cleared if none exists. If stopping throws, the activity finishes.
		/// </summary>
		public void ApplicationError (string errorCode)
		{
			if (IsFinishing) {
				// Don't update UI if Activity is finishing.
				return;
			}


			DisplayResult (GetString (Resource.String.application_error)+errorCode);
			try{
				if ("uidnotmatch"==errorCode)
				{
					if (slt != null)
						slt.Interrompi ();
					else
						checking = false;
				}
			}
			catch{
				Finish ();
			}
		}

		/// <summary>
		/// NumberOfUserReached is handled as an allow. Every other refusal stops the load in the
		/// same way as ApplicationError.
		/// </summary>
		public void DontAllow (PolicyServerResponse reason)
		{
			if (IsFinishing) {
				// Don't update UI if Activity is finishing.
				return;
			}

			if (PolicyServerResponse.NumberOfUserReached == reason)
				Allow (PolicyServerResponse.NumberOfUserReached);
			else {
				// Should not allow access.
				DisplayResult (GetString (Resource.String.dont_allow) + reason);
				if (slt!=null)
					slt.Interrompi ();
				else
					checking = false;
			}
		}







		/// <summary>
		/// A plain helper class, not an AsyncTask. Its async RunInBackground runs the logo fade on
		/// a pool thread and returns a code, which OnPostExecute turns into the next step.
		/// </summary>
		private class FirstLoaderTask {
			ImageView loader;
			TextView lblLoad;
			ProgressBar pb;
			MainLoadActivity parent;
			LinearLayout bodyCharger;

			public FirstLoaderTask (ImageView loader, TextView lblLoad, ProgressBar pb, LinearLayout bodyCharger, MainLoadActivity parent) {
				this.loader = loader;
				this.lblLoad = lblLoad;
				this.pb= pb;
				this.parent = parent;
				this.bodyCharger = bodyCharger;
				this.lblLoad.Visibility = ViewStates.Gone;
				this.pb.Visibility = ViewStates.Gone;
				loader.Alpha = 0;
				parent.CallFirstCheck ();
			}

			/// <summary>
			/// Returns -20 when offline and either on first run ("ft" true) or temporarily banned
			/// ("status" "tmpban"). Otherwise it returns 0 on first run, 13 when connected and 12
			/// when offline. For example, an offline device that has run before and is not banned
			/// gets 12.
			/// </summary>
			public async Task<int> RunInBackground () {
				await Task.Run (()=>{
					// Fade timing: for i 1 to 49 the alpha rises by 0.02 every 15 ms up to 0.98,
					// at i 50 the alpha is 1 for 1000 ms, and for i 51 to 99 it falls from 0.98 to
					// 0.02. Alpha changes are posted to the UI thread.
					for (int i = 1; i < 100; i++) {
						if (i < 50) {
							parent.RunOnUiThread(()=>loader.Alpha = (i*0.02f));
							try{
								Thread.Sleep (15);
							}
							catch {

							}
						}
						if (i == 50) {
							parent.RunOnUiThread(()=>loader.Alpha = 1);
							try{
								Thread.Sleep (1000);
							}
							catch {
							}
						}
						if (i > 50) {
							parent.RunOnUiThread(()=>loader.Alpha = ((100 - i) * 0.02f));
							try{
								Thread.Sleep (15);
							}
							catch {
							}
						}
					}
				});
				SecurityController sc = new SecurityController ();
				Settings sett = new Settings (parent, "DATA", new SettingsOb (SecurityController.Salt, parent.PackageName, Android.Provider.Settings.Secure.GetString (parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
				bool first = sett.GetValue<bool> ("ft", true);
				var tmp = sett.GetString ("status", "none");
				string s = sett.GetString ("serial", "");
				// The connection check is repeated only for the log lines. The return value
				// depends on the first check.
				if (!WebUtils.IsConnected (parent) && (first || tmp == "tmpban")) {
					System.Console.WriteLine ("NotConnected? = " + (!WebUtils.IsConnected (parent)).ToString ());
					System.Console.WriteLine ("first? = " + first.ToString ());
					System.Console.WriteLine ("tmpban? = " + tmp.ToString ());
					return -20;
				} else {
					if (first)
						return 0;
					else {
						if(WebUtils.IsConnected (parent))
							return 13;
						else
							return 12;
					}
				}

			}

			/// <summary>
			/// Chooses the next step from the version name and the RunInBackground code. It returns
			/// 13 for lite builds without running the fade, and otherwise returns the code it used.
			/// </summary>
			public async Task<int> OnPostExecute () {
				string type = parent.GetVersionName ();
				// For a lite build the fade and the connectivity rules are skipped and loading
				// continues at once.
				if (parent.GetVersionName ().ToLower ().Contains ("lite")) {
					parent.StartLoader (loader, lblLoad, pb, parent);
					return 13;
				} else {
					int result = await RunInBackground ();
					if (result >= 0) {
						// Codes 12 and 13 continue loading. Code 11 stops here without any action,
						// and FirstLoaderTask never returns it.
						if (result > 10) {
							if (result != 11)
								parent.StartLoader (loader, lblLoad, pb, parent);
						} else {
							SecurityController secc = new SecurityController ();

							Settings sett = new Settings (parent, "DATA", new SettingsOb (SecurityController.Salt, parent.PackageName, Android.Provider.Settings.Secure.GetString (parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));

							// "ftr" marks a finished registration. A stored "name" without "ftr"
							// counts as registered, and the flag is written so the check passes
							// directly next time.
							bool reg = sett.GetValue<bool>("ftr",false);
							if (!reg) {
								if (sett.GetValue<string> ("name", "") != "") {
									reg = true;
									//Chiave incorrettamente creata, applico il fix
									sett.PutValue<bool> ("ftr", true);
									sett.Commit ();
								}
							}
							var tmp = sett.GetString ("status", "none");
							string serial=sett.GetValue<string> ("serial", "");
							// Unregistered first-run users must accept the agreement and sign up
							// before loading. Registered users continue to StartLoader.
							if (!reg) {
								parent.FirstAccessConnect ();
							} else {
								parent.StartLoader (loader, lblLoad, pb, parent);
							}
						}
					} else {

						// Only -20 reaches this branch in practice. It shows a non-dismissable
						// no-connection alert whose button closes the activity.
						if (result < -10) {
							DialogUtils.UndismissableAlert (parent.Resources.GetString (Resource.String.alertNoConnectionTitle), parent.Resources.GetString (Resource.String.alertMsgNoConnection), false, (res) => {
								parent.Finish ();
							}, parent);
						} else {
							Toast.MakeText (parent, Resource.String.tMsgUnknownError, ToastLength.Short).Show ();
							parent.Finish (); 
						}
					}
					return result;
				} 

			}
		}
		/// <summary>
		/// Second loading stage. OnPreExecute and OnPostExecute run on the UI thread, and
		/// RunInBackground runs on a worker thread and publishes progress values that drive the
		/// label and the bar. Its integer result is handled by the code chain in OnPostExecute, and
		/// Reload starts a fresh instance.
		/// </summary>
		public class SecondLoaderTask : AsyncTask<int, int, int>
		{
			/// <summary>
			/// Cleared by Interrompi.
			/// </summary>
			protected bool validate = true;
			protected ImageView loader;
			protected TextView lblLoad;
			protected ProgressBar pb;
			protected MainLoadActivity parent;
			protected AnimationDrawable spin;
			/// <summary>
			/// Holds the server reply from ReleaseAvaiable. OnPostExecute passes it to
			/// UpdateDownloadTask when the result is -100.
			/// </summary>
			private string updateurl;

			public SecondLoaderTask (ImageView loader, TextView lblLoad, ProgressBar pb, MainLoadActivity parent) {
				this.loader = loader;
				this.lblLoad = lblLoad;
				this.pb= pb;
				this.parent = parent;
			}

			/// <summary>
			/// Also clears the activity's checking flag, so a GetUserId loop waiting on it ends.
			/// </summary>
			public virtual void Interrompi () {
				validate = false;
				parent.checking = false;
			}

			/// <summary>
			/// Registers this task as parent.slt so the licence callbacks can reach it. It also
			/// replaces the logo with the animated loading drawable before the background work
			/// starts.
			/// </summary>
			protected override void OnPreExecute ()
			{
				base.OnPreExecute ();
				parent.slt = this;
				lblLoad.Visibility = ViewStates.Visible;
				pb.Visibility= ViewStates.Visible;
				loader.SetImageBitmap (null);
				// Height is a third of the screen height, with integer division, and width is 1.3
				// times that. On a 1080 px tall screen this gives 360x468.
				loader.LayoutParameters.Width = (int)(DialogUtils.dm.HeightPixels / 3 * 1.3);
				loader.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels / 3);
				loader.SetBackgroundResource (Resource.Drawable.logoloading);
				loader.Alpha = 1;
				// The cast requires the logoloading drawable to be an AnimationDrawable. The
				// animation is started from RunInBackground.
				spin = (AnimationDrawable)loader.Background;

				CallLicenceChecker ();

			}

			/// <summary>
			/// Sets the bar and then chooses a label from the exact bar value. Values without a
			/// case, such as 5, 19, 50 or 98, keep the previous label. OnPostExecute calls this
			/// method directly with 100 to show the completion text.
			/// </summary>
			protected override void OnProgressUpdate (params int[] values)
			{
				base.OnProgressUpdate (values);
				pb.Progress = values [0];
				parent.RunOnUiThread (() => {
					switch (pb.Progress) {
					case 0:
						lblLoad.Text = parent.Resources.GetString(Resource.String.vCheckingFile);
						break;
					case 37:
						lblLoad.Text = parent.Resources.GetString (Resource.String.vCheckingUpdates);
						break;
					case 40:
						lblLoad.Text = parent.Resources.GetString (Resource.String.vInitializingFonts);
						break;
					case 48:
						lblLoad.Text = parent.Resources.GetString (Resource.String.vPreparingScan);
						break;
					case 55:
						lblLoad.Text = parent.Resources.GetString (Resource.String.vCheckingPackages);
						break;
					case 60:
						lblLoad.Text = parent.Resources.GetString (Resource.String.vInitializingStrings);
						break;
					case 65:
						lblLoad.Text = parent.Resources.GetString (Resource.String.vLoadingStructs);
						break;
					case 81:
						lblLoad.Text = parent.Resources.GetString (Resource.String.vInstallingDefaultStruct);
						break;
					case 99:
						lblLoad.Text = parent.Resources.GetString (Resource.String.vApplyingPatch);
						break;
					case 100:
						lblLoad.Text = parent.Resources.GetString (Resource.String.vCompleted);
						break;
					}
				});
			}



			/// <summary>
			/// Returns 1 only when the app is not debuggable, the CRC check passes and the
			/// signature check passes, publishing 5, 19 and 25 as each check succeeds. Any failure
			/// returns -1. RunInBackground calls it with 0 for both values.
			/// </summary>
			protected virtual int SomeProblemOffline (long crc, long sign){
				SecurityController sc = new SecurityController ();
				if (sc.DebController.isNotDebuggable (parent)) {
					Console.WriteLine ("Dialogo is not Debuggable");
					base.PublishProgress (5);
					if (sc.CrcController.isVerified (parent, crc)) {
						Console.WriteLine ("Dialogo CrcCode Matches");
						base.PublishProgress (19);
						if (sc.SignController.isSign (parent, sign)) {
							Console.WriteLine ("Dialogo Signature Matches");
							base.PublishProgress (25);
							return 1;
						}
					}
				} else {
					Console.WriteLine ("Dialogo is Debuggable!");
				}

				return -1;
			}
			/// <summary>
			/// Builds a device id from the Wi-Fi MAC, build fields and Android id, picks the
			/// authentication code "_k", and posts it with the serial or email and the device id.
			/// It returns the raw server reply, which RunInBackground accepts only when it equals
			/// "TRUE".
			/// </summary>
			protected string LoginAndValidate(string scode, Settings sett){
				//codice dispositivo e android_id
				var androidId = Android.Provider.Settings.Secure.GetString (parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
				//codice dispositivo
				var deviceKey = Build.Board + Build.Brand + Build.CpuAbi +Build.CpuAbi2 + sett.GetString("BuildDisplay", Build.Display) + sett.GetString ("BuildHost", Build.Host)
					+ sett.GetString ("BuildId", Build.Id) + Build.Manufacturer + Build.Manufacturer + Build.Model + sett.GetString ("BuildTags", Build.Tags) + Build.User;
				//inserendo i dati supplementari
				WifiManager wifiMan = parent.GetSystemService (Context.WifiService) as WifiManager;
				var Mac = wifiMan.ConnectionInfo.MacAddress;
				// When "wms" is set, the stored "wm" value replaces the live MAC. Otherwise a null
				// MAC becomes empty so the concatenation below does not fail.
				if (sett.GetValue<bool> ("wms", false))
					Mac = sett.GetString ("wm", "");
				else {
					if (Mac == null)
						Mac = "";
				}
				// Colons are removed from the MAC before it is joined to the device key and the
				// Android id.
				var completeDeviceId = Mac.Replace (":", "") + deviceKey + androidId;
				// The id becomes a key: spaces turn into '+', several separators are removed,
				// anything over 100 characters is cut to 98, and '=' pads the length to a multiple
				// of 4. Lengths 98 and 97 both become 100.
				var postData = completeDeviceId.Replace (" ", "+").Replace ("-", "").Replace ("_", "").Replace (".", "").Replace (":", "").Replace ("(", "").Replace (")", "");
				if (postData.Length > 100)
					postData = postData.Substring (0, 98);
				while (postData.Length % 4 > 0)
					postData = postData.PadRight (postData.Length + 4 - postData.Length % 4, '=');
				SettingsOb obf = new SettingsOb (SecurityController.Salt, "com.calvitro.dialogo", postData);

				var serialExists = sett.GetString ("serial", "") != "";
				var  currentVersion = parent.Resources.GetString (Resource.String.versionvalue);
				// LiteWeb builds mark the id with "Lite-" and always post a serial, even when none
				// is stored.
				if (parent.GetVersionName() == "LiteWeb") {
					completeDeviceId = "Lite-" + completeDeviceId;
					serialExists = true;
				}

				Dictionary<string, string> toPost = new Dictionary<string, string> ();

				if (string.IsNullOrEmpty(scode) || string.IsNullOrEmpty(obf.Unobfuscate(scode, "s"))){
					if (serialExists)
						toPost.Add("_k",SecurityController.GetAuthenticationCode(completeDeviceId, sett.GetString("serial","")));
					else
						toPost.Add("_k",SecurityController.GetAuthenticationCode(completeDeviceId, sett.GetString("uid","")));
				}else {
					System.Console.WriteLine ("K obf: <hidden>");
					toPost.Add("_k", obf.Unobfuscate (scode, "s"));
				}

				System.Console.WriteLine ("UID " + sett.GetString ("uid", ""));
				// The server receives exactly one of "serial" or "email", depending on whether a
				// serial is stored.
				if (serialExists)
					toPost.Add ("serial", sett.GetString ("serial", ""));
				else
					toPost.Add ("email", sett.GetString ("email", ""));
				toPost.Add ("iddevice", completeDeviceId);

				string url = "http://sysreg.example/checklogin2_dialogoandroid.php";
				var server = WebUtils.GetServerResponse (toPost, url);
				return server;
			}

			/// <summary>
			/// Empty hooks for subclasses. OnPreExecute calls CallLicenceChecker before the
			/// background work begins.
			/// </summary>
			protected virtual void CallLicenceChecker(){
			}
			protected virtual void WaitLicenceResponse(){
			}

			/// <summary>
			/// Uses the same device-id derivation as LoginAndValidate and posts the serial, device
			/// id, version string and version name. It stores the reply in updateurl and reports an
			/// update when the reply contains "http:".
			/// </summary>
			protected virtual bool ReleaseAvaiable(){
				Settings sett = new Settings (parent, "DATA", new SettingsOb (SecurityController.Salt, parent.PackageName, Android.Provider.Settings.Secure.GetString (parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));

				//codice dispositivo e android_id
				var androidId = Android.Provider.Settings.Secure.GetString (parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
				//codice dispositivo
				var deviceKey = Build.Board + Build.Brand + Build.CpuAbi +Build.CpuAbi2 + sett.GetString("BuildDisplay", Build.Display) + sett.GetString ("BuildHost", Build.Host)
					+ sett.GetString ("BuildId", Build.Id) + Build.Manufacturer + Build.Manufacturer + Build.Model + sett.GetString ("BuildTags", Build.Tags) + Build.User;
				//inserendo i dati supplementari
				WifiManager wifiMan = parent.GetSystemService (Context.WifiService) as WifiManager;
				var Mac = wifiMan.ConnectionInfo.MacAddress;
				if (sett.GetValue<bool> ("wms", false))
					Mac = sett.GetString ("wm", "");
				else {
					if (Mac == null)
						Mac = "";
				}

				var completeDeviceId = Mac.Replace (":", "") + deviceKey + androidId;
				var postData = completeDeviceId.Replace (" ", "+").Replace ("-", "").Replace ("_", "").Replace (".", "").Replace (":", "").Replace ("(", "").Replace (")", "");
				if (postData.Length > 100)
					postData = postData.Substring (0, 98);
				while (postData.Length % 4 > 0)
					postData = postData.PadRight (postData.Length + 4 - postData.Length % 4, '=');
				SettingsOb obf = new SettingsOb (SecurityController.Salt, "com.calvitro.dialogo", postData);
				Dictionary<string, string> datasent = new Dictionary<string, string> ();

				var serialExists = sett.GetString ("serial", "") != "";
				if (parent.GetVersionName() == "LiteWeb") {
					completeDeviceId = "Lite-" + completeDeviceId;
					serialExists = true;
				}

				if (serialExists)
					datasent.Add ("serial", sett.GetString ("serial", ""));
				else
					datasent.Add ("serial", obf.Unobfuscate (DialogUtils.verificaFile(parent), "s"));
				datasent.Add ("iddevice", completeDeviceId);

				var  currentVersion = parent.Resources.GetString (Resource.String.versionvalue);
				datasent.Add ("version", currentVersion);
				datasent.Add ("type", parent.GetVersionName ());

				string url = "http://sysreg.example/checkupdate_dialogoandroid.php";
				var server = WebUtils.GetServerResponse (datasent, url);

				updateurl = server;
				Console.WriteLine ("updateUrl:" + updateurl);
				if (server.Contains ("http:")) {
					return true;
				} else {
					return false;
				}

			}

			/// <summary>
			/// Copies a bundled structure file from the app's obb folder into an external Dialog
			/// folder, imports it under the same name, and deletes the copy. Nothing is imported
			/// when the source file is absent.
			/// </summary>
			protected virtual void InstallDefaultStruct(string name){
				Console.WriteLine ("Entered on InstallDefaultStruct");
				var pathToObbDir = Android.OS.Environment.ExternalStorageDirectory.Path + "/Android/obb/" + parent.PackageName;
				var name2 = name+ ".dlgs";
				var outputdir = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.Path + "/Dialog/");
				outputdir.Mkdirs();
				var out2 = new Java.IO.File(outputdir.Path + "/"+ name+".dlgs");
				out2.CreateNewFile ();
				if (System.IO.File.Exists(pathToObbDir + "/"+name2)) 
				{
					System.IO.File.Copy (pathToObbDir + "/"+name2, out2.Path, true);
					DialogUtils.importaStruttura (out2.Path, name,name);
					System.GC.Collect ();
					if(System.IO.File.Exists(out2.Path))
						System.IO.File.Delete (out2.Path);
				}
			}

			/// <summary>
			/// Runs on a worker thread. A first argument of 1, passed by Reload(true), skips the
			/// checks and jumps to the structure install. Results: 11 on a failed integrity check,
			/// -2 when the licence file is missing, -3 when a login is required, -100 when an
			/// update exists, -200 to -202 when resources must be downloaded, 0 after a fresh
			/// install, 1 after a normal load, and -1 on an exception.
			/// </summary>
			protected override int RunInBackground (params int[] pparams)
			{
				Settings sett = new Settings (parent, "DATA", new SettingsOb (SecurityController.Salt, parent.PackageName, Android.Provider.Settings.Secure.GetString (parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
				if(pparams.Length != 0 && pparams[0] == 1){
					
				}else{

					// The spinner is started on the UI thread because it animates a view.
					parent.RunOnUiThread (()=>{
						if (spin != null)
							spin.Start();
					});
					base.PublishProgress (0);
					bool update = false;
					// Writes default prediction settings only where none exist, and commits once
					// if any default was added.
					if (sett.GetValue<int> ("TextLenghtToPredict", -1) == -1){
						sett.PutValue<int> ("TextLenghtToPredict", 3);
						update = true;
					}
					if (sett.GetValue<AutolearPrediction> ("AutolearnPrediction", AutolearPrediction.Unknow) == AutolearPrediction.Unknow){
						sett.PutValue<AutolearPrediction> ("AutolearnPrediction", AutolearPrediction.Off);
						update = true;
					}
					if (sett.GetValue<PredictionOrder> ("OrderResult", PredictionOrder.Unknow) == PredictionOrder.Unknow){
						sett.PutValue<PredictionOrder> ("OrderResult", PredictionOrder.MoreUsed);
						update = true;
					}
					if (update)
						sett.Commit ();
					var androidId = "";
					androidId = Android.Provider.Settings.Secure.GetString (parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
					// The integrity check comes first, so a debuggable or altered package returns
					// 11 before any licence or network work.
					var bytescrc = SomeProblemOffline (0, 0);
					if (bytescrc != 1) {
						return 11;
					} else {

						base.PublishProgress (20);
						base.PublishProgress (30);
						// verificaFile returns "filemiss" when there is no licence file, and that
						// ends the load with -2.
						var serial = DialogUtils.verificaFile (parent);
						if (serial != "filemiss") {
							if (WebUtils.IsConnected (parent)) {
								Console.Out.WriteLine ("Is Connected");
								string sresult = "";
								// Lite versions skip the server login and are treated as
								// validated.
								if (parent.GetVersionName().ToLower().Contains ("lite"))
									sresult = "TRUE";
								else
									sresult = LoginAndValidate (serial, sett);

								Console.Out.WriteLine ("Response Body: \r\n {0}", sresult.ToString ());

								// On a validated login the time in milliseconds is stored in
								// "tid", which is the start of the offline grace period checked
								// below.
								if (sresult == "TRUE") {
									sett.PutValue<long> ("tid", PolicyExtensions.GetCurrentMilliseconds ());
									sett.Commit ();
									Console.WriteLine ("License file verified.");
									base.PublishProgress (37);
									// An available update stops the load. PreviousVersion records
									// the current version string before OnPostExecute offers the
									// update.
									if (ReleaseAvaiable ()) {
										sett.PutValue<string> ("PreviousVersion", parent.Resources.GetString (Resource.String.versionvalue));
										sett.Commit ();
										return -100;
									}
								}
							} else {
								Console.Out.WriteLine ("Isn't Connected");
								// Offline: a temporarily banned device must log in. Otherwise the
								// last login is valid for 2,592,000,000 ms, which is 30 days. A
								// device last validated 31 days ago gets -3.
								if (sett.GetString ("status", "none") == "tmpban") {
									return -3;
								} else {
									var lastLoginTicks = sett.GetValue<long> ("tid",0);
									Console.WriteLine ("Last login:"+lastLoginTicks+" Expiration Time:"+(lastLoginTicks + 2592000000L)+" Now:"+PolicyExtensions.GetCurrentMilliseconds ());
									if (lastLoginTicks + 2592000000L < PolicyExtensions.GetCurrentMilliseconds ())
										return -3;
								}
							}
						} else {
							Console.WriteLine ("File miss");
							return -2;
						}
						// The same path OnCreate computes. It is set again here before any
						// subfolder is created under it.
						GrigliaUtils.pathBase = parent.GetDir ("Dialog", FileCreationMode.Private).Path + "/Dialog";

						try {
							Java.IO.File f = new Java.IO.File (GrigliaUtils.pathBase);
							f.Mkdirs ();
						} catch {
							parent.RunOnUiThread (() => {
								Toast.MakeText (parent, Resource.String.tMsgDataDirCreationFail, ToastLength.Short).Show ();
							});
						}

						base.PublishProgress (40);
						Fonts.initializefonts (parent);
						base.PublishProgress (48);
						// Uses the saved scan settings when they exist, and fresh defaults
						// otherwise.
						if (ScanParameters.caricaScansione () != null)
							Scansione.scansioneAttiva = ScanParameters.caricaScansione ();
						else
							Scansione.scansioneAttiva = new ScanParameters ();
						base.PublishProgress (50);
						DialogUtils.InitializeCellTypes(parent);
						base.PublishProgress (55);
						base.PublishProgress (60);
						try {
							Java.IO.File f = new Java.IO.File (GrigliaUtils.pathBase + "/Strutture/");
							f.Mkdirs ();
							Java.IO.File f1 = new Java.IO.File (parent.GetDir ("Dialog", FileCreationMode.Private).Path + "/PACS/");
							f1.Mkdirs ();

							// While "ftis" is true (the default), an empty Strutture folder
							// returns -200, which triggers the full download. A successful
							// download clears "ftis".
							if(sett.GetValue<bool>("ftis",true)){
								if(System.IO.Directory.GetDirectories (GrigliaUtils.pathBase + "/Strutture/").Length == 0)
									return -200;
							}

							// Each check below returns its own code, so OnPostExecute can ask for
							// just the missing piece: -201 for PACS and -202 for the prediction
							// dictionary.
							if (CheckPACSifNeeded())
								return -201;
							if (CheckAlfabeticaPrediction (sett))
								return -202;
							
							// Exceptions from this block are swallowed, so a failure here still
							// continues to the structure step.
							PACSIntegrityCheck (parent, sett);
							
							base.PublishProgress (65);
						} catch {
						}
					}
				}
				// Both the full run and the skipped run reach this point, so a reload after a
				// download goes straight to installing structures.
				base.PublishProgress (65);
				try {
					// "is" is set only after TryToDownloadResouces has fetched the main
					// structures, so this branch installs what was downloaded into the obb folder.
					if (sett.GetValue<bool> ("is", false)) {
						// The name follows the default locale: Italian keeps the Italian name,
						// French uses the French one, and every other language uses the English
						// one.
						var funck = "Bisogni";
						if(Java.Util.Locale.Default.Language != "it"){
							funck = "Besoins";
							if(Java.Util.Locale.Default.Language != "fr")
								funck = "Needs";
						}
						InstallDefaultStruct (funck);
						// The first installed structure becomes the active one when a main
						// configuration is loaded.
						if (DialogUtils.principale != null)
							DialogUtils.principale.strutturaAttiva = funck;
						base.PublishProgress (75);
						funck = "Tastiera";
						if(Java.Util.Locale.Default.Language != "it"){
							funck = "Clavier";
							if(Java.Util.Locale.Default.Language != "fr")
								funck = "Keyboard";
						}
						InstallDefaultStruct (funck);
						base.PublishProgress (82);
						funck = "Alfabetica con predizione";
						if(Java.Util.Locale.Default.Language != "it"){
							funck = "Alphabetique avec prediction";
							if(Java.Util.Locale.Default.Language != "fr")
							funck = "Alphabetical with prediction";
						}
						InstallDefaultStruct (funck);
						InstallDefaultStruct ("ComunicArasaac");
						InstallDefaultStruct ("Ascuola");
						InstallDefaultStruct ("Affollamentopercettivo");
						InstallDefaultStruct ("AnimalMemo");
						InstallDefaultStruct ("Bagno");
						InstallDefaultStruct ("Completaleparole");
						InstallDefaultStruct ("Frasarioadulti");
						InstallDefaultStruct ("Matematica");
						InstallDefaultStruct ("Testspaziotempo");

						// Clearing both flags stops a later start from reinstalling everything
						// here and from reinstalling the prediction structure in
						// UpdateWithAlphabetical.
						sett.PutValue<bool> ("is1.2.2", false);
						sett.PutValue<bool> ("is", false);
						sett.Commit ();
						base.PublishProgress (98);
						ShareUtils.Initialize (parent);
						// Porting runs only while the "1.0.0" flag is false. Its progress events
						// set the bar directly, bypassing the labels in OnProgressUpdate.
						if (!sett.GetValue<bool> ("1.0.0", false)) {
							base.PublishProgress (99);
							Porting port = new Porting (GrigliaUtils.pathBase + "/Strutture/", "1.0.0", parent);
							port.PortingProgress += (object sender, PortingProgressEventArgs e) => parent.RunOnUiThread (() => {
								pb.Progress = e.Progress;
							});
							port.PortingAllStructures ();
						}
						base.PublishProgress (100);
						// 0 leads OnPostExecute to AddShortCut and the first ToUserSide.
						return 0;
					} else {
						// Normal start: only the prediction structure may still need installing.
						UpdateWithAlphabetical (sett);
						base.PublishProgress (98);
						ShareUtils.Initialize (parent);
						if (!sett.GetValue<bool> ("1.0.0", false)) {
							base.PublishProgress (99);
							Porting port = new Porting (GrigliaUtils.pathBase + "/Strutture/", "1.0.0", parent);
							port.PortingProgress += (object sender, PortingProgressEventArgs e) => parent.RunOnUiThread (() => {
								pb.Progress = e.Progress;
							});
							port.PortingAllStructures ();
						}
						base.PublishProgress (100);

						// 1 leads OnPostExecute to a plain ToUserSide(false).
						return 1;
					}
				} catch {

					base.PublishProgress (100);
					return -1;
				}
			}


			/// <summary>
			/// Stays true until "1.2.2" is stored true, which happens only after both the
			/// dictionary and the prediction structure have downloaded.
			/// </summary>
			protected virtual bool CheckAlfabeticaPrediction(Settings sett){
				return !sett.GetValue<bool> ("1.2.2", false);
			}
			/// <summary>
			/// "is1.2.2" defaults to true, so the prediction structure is installed once and the
			/// flag is then cleared.
			/// </summary>
			protected virtual void UpdateWithAlphabetical(Settings sett){
				if (sett.GetValue<bool>("is1.2.2",true)){

					string funck = "Alfabetica con predizione";
					if(Java.Util.Locale.Default.Language != "it"){
						funck = "Alphabetique avec prediction";
						if(Java.Util.Locale.Default.Language != "fr")
							funck = "Alphabetical with prediction";
					}
					InstallDefaultStruct (funck);
					sett.PutValue<bool> ("is1.2.2", false);
					sett.Commit ();
				}
			}

			/// <summary>
			/// Hook for subclasses. Returning true makes RunInBackground return -201.
			/// </summary>
			protected virtual bool CheckPACSifNeeded(){

				return false;
			}
			/// <summary>
			/// True when the Dictionaries folder or the locale's file is missing. Locales map to
			/// It, Es, Fr, De or En, so a Japanese locale looks for Dictionary-En.sqlite.
			/// </summary>
			protected virtual bool CheckDictionaryifNeeded(){
				if (!Directory.Exists (GrigliaUtils.pathBase + "/Dictionaries/"))
					return true;
				var res = parent.Resources;
				var conf = res.Configuration;
				string dicName = "Dictionary-";
				switch (conf.Locale.Language) {
				case "it":
					dicName += "It";
					break;
				case "es":
					dicName += "Es";
					break;
				case "fr":
					dicName += "Fr";
					break;
				case "de":
					dicName += "De";
					break;
				default:
					dicName += "En";
					break;
				}
				if (!System.IO.File.Exists (GrigliaUtils.pathBase + "/Dictionaries/" + dicName + ".sqlite"))
					return true;
				return false;
			}

			/// <summary>
			/// Shows the download label and then updates the bar from progress events on the UI
			/// thread. It saves the blob named dictName under the Dictionaries folder and returns
			/// the downloader's success flag.
			/// </summary>
			private async Task<bool> DownloadDictionary(string dictName){
				DateTime refreshtime = System.DateTime.Now;
				parent.RunOnUiThread(()=>{
					pb.Progress = 0;
					lblLoad.Text = parent.Resources.GetString (Resource.String.vDownloadingDictionary);
				});
				AzureBlobManager.BlobDownloader blobUploader = new AzureBlobManager.BlobDownloader("https://blobstorage.example/dictionaries?YOUR_SAS_TOKEN");

				string speed = "0 kb/s";
				blobUploader.DownloadProgressChanged += new EventHandler<AzureBlobManager.DownloadProgressChangedEventArgs>((sender, e) => parent.RunOnUiThread(() =>
					{
						// The speed text is refreshed at most every half second so it stays
						// readable, while the percentage updates on every event.
						if (refreshtime.AddSeconds(0.5).CompareTo(System.DateTime.Now) < 0){
							speed = e.DownloadSpeedInKbytes + " kb/s";
							refreshtime = System.DateTime.Now;
						}
						pb.Progress = e.ProgressPercentage;
						lblLoad.Text = parent.Resources.GetString(Resource.String.vDownloadingDictionary)  + " ... " + speed;
					}));

				Java.IO.File outputdir = new Java.IO.File(GrigliaUtils.pathBase + "/Dictionaries/");
				outputdir.Mkdirs();
				string filename = dictName;
				string expansionFileDir = GrigliaUtils.pathBase + "/Dictionaries/";
				return await blobUploader.DownloadAsync (expansionFileDir + "/" + filename,  dictName);
			}

			/// <summary>
			/// Downloads into the obb folder, the same place InstallDefaultStruct copies from. A
			/// successful download followed by Reload(true) is therefore enough to install the
			/// structure.
			/// </summary>
			private async Task<bool> DownloadStructures(string structName){
				DateTime refreshtime = System.DateTime.Now;
				parent.RunOnUiThread(()=>{
					pb.Progress = 0;
					lblLoad.Text = parent.Resources.GetString (Resource.String.vDownloadingDefaultStruct);
				});
				AzureBlobManager.BlobDownloader blobUploader = new AzureBlobManager.BlobDownloader("https://blobstorage.example/defaultstructures?YOUR_SAS_TOKEN");

				string speed = "0 kb/s";
				blobUploader.DownloadProgressChanged += new EventHandler<AzureBlobManager.DownloadProgressChangedEventArgs>((sender, e) => parent.RunOnUiThread(() =>
					{
						if (refreshtime.AddSeconds(0.5).CompareTo(System.DateTime.Now) < 0){
							speed = e.DownloadSpeedInKbytes + " kb/s";
							refreshtime = System.DateTime.Now;
						}
						pb.Progress = e.ProgressPercentage;
						lblLoad.Text = parent.Resources.GetString(Resource.String.vDownloadingDefaultStruct)  + structName.Replace(".dlgs","") + " ... " + speed;
					}));

				Java.IO.File outputdir = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.Path + "/Android/obb/" + parent.PackageName);
				outputdir.Mkdirs();
				string filename = structName;
				string expansionFileDir = Android.OS.Environment.ExternalStorageDirectory.Path + "/Android/obb/" + parent.PackageName;
				return await blobUploader.DownloadAsync (expansionFileDir + "/" + filename,  structName);
			}

			/// <summary>
			/// Downloads the PACS archive into the private PACS folder, unzips it only if the
			/// download succeeded, and then deletes the archive. It returns the download result,
			/// not the unzip result.
			/// </summary>
			protected virtual async Task<bool> DownloadPACS(){
				DateTime refreshtime = System.DateTime.Now;
				parent.RunOnUiThread(()=>{
					pb.Progress = 0;
					lblLoad.Text = parent.Resources.GetString (Resource.String.vDownloadingPACS);
				});
				AzureBlobManager.BlobDownloader blobDownloader = new AzureBlobManager.BlobDownloader("https://blobstorage.example/pacs?YOUR_SAS_TOKEN");

				string speed = "0 kb/s";
				blobDownloader.DownloadProgressChanged += new EventHandler<AzureBlobManager.DownloadProgressChangedEventArgs>((sender, e) => parent.RunOnUiThread(() =>
					{
						if (refreshtime.AddSeconds(0.5).CompareTo(System.DateTime.Now) < 0){
							speed = e.DownloadSpeedInKbytes + " kb/s";
							refreshtime = System.DateTime.Now;
						}
						pb.Progress = e.ProgressPercentage;
						lblLoad.Text = parent.Resources.GetString(Resource.String.vDownloadingPACS) + " " + speed;
					}));

				Java.IO.File outputdir = new Java.IO.File(parent.GetDir ("Dialog", FileCreationMode.Private).Path + "/PACS/");
				outputdir.Mkdirs();
				string filename = "PACS.zip";
				string expansionFileDir = parent.GetDir ("Dialog", FileCreationMode.Private).Path + "/PACS/";
				// The remote name is fixed, whatever the locale. Locally it is saved as PACS.zip,
				// the name ScompattaIn opens.
				string pacsName = "PACS-It.zip";
				var success = await blobDownloader.DownloadAsync (expansionFileDir + "/" + filename, pacsName);
				if (success)
					await ScompattaIn (expansionFileDir);
				// Errors while deleting the archive are ignored so they cannot change the returned
				// result.
				try{
					if(System.IO.File.Exists(expansionFileDir + "/" + filename))
						System.IO.File.Delete (expansionFileDir + "/" + filename);
				}
				catch{
					;
				}
				return success;
			}

			/// <summary>
			/// Returns the next zip entry, or null at the end of the archive. If reading an entry
			/// throws, it closes that entry and tries the next one recursively.
			/// </summary>
			public Java.Util.Zip.ZipEntry NextFile(Java.Util.Zip.ZipInputStream zis){
				Java.Util.Zip.ZipEntry ze = null;
				try{
					ze = zis.NextEntry;
					return ze;
				}
				catch{
					zis.CloseEntry ();
					return NextFile (zis);

				}
			}

			/// <summary>
			/// Extracts PACS.zip into the same folder it was downloaded to. It returns 0 when every
			/// entry has been read and -1 on the first exception.
			/// </summary>
			async Task<int> ScompattaIn(string path){
				byte[] data = new byte[16384];
				parent.RunOnUiThread(() => {
					pb.Progress = 0;
					lblLoad.Text = parent.Resources.GetString (Resource.String.vUnzippingPACS);
				});
				FileStream fis = new FileStream (path +"/PACS.zip", FileMode.Open, FileAccess.ReadWrite);

				Java.Util.Zip.ZipInputStream zis = new Java.Util.Zip.ZipInputStream (fis);
				// Progress compares the compressed sizes written so far with the size of the
				// archive. Entries totalling 2 MB compressed in a 4 MB zip show 50.
				long bytesNumber = fis.Length, writedBytes = 0; 
				bool exit = false;
				while(!exit){
					try{
						
						using (Java.Util.Zip.ZipEntry entry = NextFile(zis)) {
							// Entries named "READERROR" are skipped. A null entry marks the end of
							// the archive.
							if (entry != null && entry.Name != "READERROR") {
								String fileName = entry.Name;
								String mainpath = path;
								long entryBytes = entry.CompressedSize;
								
								Java.IO.File file = new Java.IO.File (mainpath + "/");
								file.Mkdirs ();
								mainpath = file.Path;

								// An existing file is deleted first, so its contents are replaced
								// rather than partly overwritten.
								if (System.IO.File.Exists(mainpath + "/"+fileName))
									System.IO.File.Delete (mainpath + "/" + fileName);
								else
									file = new Java.IO.File (mainpath + "/" + fileName);

								if(entry.IsDirectory)
									file.Mkdirs ();
								else{
									FileStream outStream = new FileStream (mainpath + "/" + fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
									int count = -1, tryTime = 0;
									// Copies in 16 KB chunks until Read returns -1 at the end of
									// the entry or the read count reaches 16384.
									while ((count = zis.Read (data)) != -1 && tryTime < 16384) {
										outStream.Write (data, 0, count);
										tryTime++;
									}

									outStream.Flush ();
									outStream.Close (); 
								}
								writedBytes += entryBytes;

								parent.RunOnUiThread(() => {
									pb.Progress = (int)((float)writedBytes / (float)bytesNumber * 100);
								});
							}
							if (entry == null)
								exit = true;
						}
						zis.CloseEntry();
					}catch(Exception){
						
						return -1;
					}
				}
				zis.Close();
				return 0;
			}

			/// <summary>
			/// Hook for subclasses, called on every full run just before progress 65.
			/// </summary>
			protected virtual void PACSIntegrityCheck (Context ctx, Settings sett){
				
			}

			/// <summary>
			/// Starts a new task on the UI thread, as AsyncTask requires. Passing true sends 1, so
			/// the new run skips the checks and goes straight to installing structures.
			/// </summary>
			protected virtual void Reload(bool gotoenabled){
				if (gotoenabled)
					parent.RunOnUiThread (() => new SecondLoaderTask (loader, lblLoad, pb, parent).Execute (1));
				else
					parent.RunOnUiThread (() => new SecondLoaderTask (loader, lblLoad, pb, parent).Execute ());
			}
			protected virtual void Reload(){
				parent.RunOnUiThread (() => new SecondLoaderTask (loader, lblLoad, pb, parent).Execute ());
			}
			/// <summary>
			/// Asks the user to download missing resources and then runs the downloads on a new
			/// thread chosen by the result code: -200 and any other code fetch everything, -201
			/// only PACS, and -202 the dictionary and the prediction structure. Every path ends
			/// with Reload(true).
			/// </summary>
			protected virtual void TryToDownloadResouces(Settings sett, int result){
				string msg = parent.Resources.GetString (Resource.String.alertMsgDownloadResources);
				// -201 and -202 use the message for a partial download, and -200 uses the full
				// one.
				if (result < -200)
					msg = parent.Resources.GetString (Resource.String.alertMsgDownloadSomeResources);
				bool needDownloadSuccess = true;
				bool keyboardDownloadSuccess = true;
				bool predictionKeyboardDownloadSuccess = true;
				bool pacsDownloadSuccess = true;
				bool dictionaryDownloadSuccess = true;
				bool ComunicArasaacSuccess = true;
				bool ascuolaSuccess = true;
				bool affollmanetoSuccess = true;
				bool animalMemoSuccess = true;
				bool bagnoSuccess = true;
				bool completamentoSuccess = true;
				bool frasarioSuccess = true;
				bool matematicaSuccess = true;
				bool testSpaziotempo = true;
				DialogUtils.UndismissableAlert (parent.Resources.GetString (Resource.String.alertDownloadRequestTitle), msg, false, (res) => {
					switch (result){
					// Full download. Only the Italian locale also fetches the ten extra
					// structures, and other locales get the three localized main structures.
					case -200:
						new Thread (async () => {
							if (Java.Util.Locale.Default.Language != "it"){
								if (Java.Util.Locale.Default.Language != "fr"){
									needDownloadSuccess = await DownloadStructures("Needs.dlgs");
									keyboardDownloadSuccess = await DownloadStructures("Keyboard.dlgs");
									predictionKeyboardDownloadSuccess = await DownloadStructures("Alphabetical with prediction.dlgs");
								}else{
									needDownloadSuccess = await DownloadStructures("Besoins.dlgs");
									keyboardDownloadSuccess = await DownloadStructures("Clavier.dlgs");
									predictionKeyboardDownloadSuccess = await DownloadStructures("Alphabetique avec prediction.dlgs");
								}
							}else{
								needDownloadSuccess = await DownloadStructures("Bisogni.dlgs");
								keyboardDownloadSuccess = await DownloadStructures("Tastiera.dlgs");
								predictionKeyboardDownloadSuccess = await DownloadStructures("Alfabetica con predizione.dlgs");

								ComunicArasaacSuccess = await DownloadStructures("ComunicArasaac.dlgs");
								ascuolaSuccess = await DownloadStructures("Ascuola.dlgs");
								affollmanetoSuccess = await DownloadStructures("Affollamentopercettivo.dlgs");
								animalMemoSuccess = await DownloadStructures("AnimalMemo.dlgs");
								bagnoSuccess = await DownloadStructures("Bagno.dlgs");
								completamentoSuccess = await DownloadStructures("Completaleparole.dlgs");
								frasarioSuccess = await DownloadStructures("Frasarioadulti.dlgs");
								matematicaSuccess = await DownloadStructures("Matematica.dlgs");
								testSpaziotempo = await DownloadStructures("Testspaziotempo.dlgs");

							}
							Console.WriteLine ("Needs downloaded? " + needDownloadSuccess);
							Console.WriteLine ("Keyboard downloaded? " + keyboardDownloadSuccess);

							// The needs and keyboard structures decide the flags: "ftis" false
							// stops the -200 check, and "is" true makes the next run install them.
							if (needDownloadSuccess &&  keyboardDownloadSuccess) {
								Console.WriteLine ("Structures downloaded!");
								//Structures downloaded
								sett.PutValue<bool> ("ftis", false);
								sett.PutValue<bool> ("is", true);
								sett.Commit ();
							} else {
								parent.RunOnUiThread (() => {
									Toast.MakeText (parent, Resource.String.alertMsgDownloadDefaultStructError, ToastLength.Short).Show ();
								});
							}
							// PACS and the dictionary are attempted even when the structures
							// failed. A failure only shows a toast.
							pacsDownloadSuccess = await DownloadPACS ();
							Console.WriteLine ("Pacs downloaded? " + pacsDownloadSuccess);
							if (!pacsDownloadSuccess) {
								parent.RunOnUiThread (() => {
									Toast.MakeText (parent, Resource.String.alertMsgDownloadPacsError, ToastLength.Short).Show ();
								});
							}
							var resource = parent.Resources;
							var conf = resource.Configuration;
							string dicName = "Dictionary-";
							switch (conf.Locale.Language) {
							case "it":
								dicName += "It";
								break;
							case "es":
								dicName += "Es";
								break;
							case "fr":
								dicName += "Fr";
								break;
							case "de":
								dicName += "De";
								break;
							default:
								dicName += "En";
								break;
							}
							// "1.2.2" is set only when both the dictionary and the prediction
							// structure succeed, which ends the -202 check.
							dictionaryDownloadSuccess = await DownloadDictionary (dicName + ".sqlite");
							if (dictionaryDownloadSuccess && predictionKeyboardDownloadSuccess) {
								sett.PutValue<bool> ("1.2.2", dictionaryDownloadSuccess && predictionKeyboardDownloadSuccess);
								sett.Commit ();
							}
							// Both branches reload the same way, so the user continues with
							// whatever was downloaded.
							if (needDownloadSuccess && keyboardDownloadSuccess) {
								Console.WriteLine ("Structures downloaded!");
								parent.RunOnUiThread (() => {
									Reload (true);
								});
							} else {
								parent.RunOnUiThread (() => {
									Reload (true);
								});
							}
						}).Start ();
						break;
					// The PACS result is not checked. The reload runs whether or not the download
					// succeeded.
					case -201:
						new Thread (async () => {
							
							var downloaded = await DownloadPACS ();
							Reload(true);
						}).Start ();

						break;
					// The dictionary and the structure follow the configuration locale. Spanish
					// and German use the English prediction structure name.
					case -202:
						new Thread (async () => {
							var resource = parent.Resources;
							var conf = resource.Configuration;
							string dicName = "Dictionary-";
							string defStructure ="";
							switch (conf.Locale.Language) {
							case "it":
								dicName += "It";
								defStructure = "Alfabetica con predizione.dlgs";
								break;
							case "es":
								dicName += "Es";
								defStructure = "Alphabetical with prediction.dlgs";
								break;
							case "fr":
								dicName += "Fr";
								defStructure = "Alphabetique avec prediction.dlgs";
								break;
							case "de":
								dicName += "De";
								defStructure = "Alphabetical with prediction.dlgs";
								break;
							default:
								dicName += "En";
								defStructure = "Alphabetical with prediction.dlgs";
								break;
							}
							var dicDownloaded = await DownloadDictionary(dicName+".sqlite");
							var structDownloaded = await DownloadStructures(defStructure);
							// Stored even when false, so a failed download is tried again on the
							// next start through -202.
							sett.PutValue<bool> ("1.2.2", dicDownloaded && structDownloaded);
							sett.Commit ();
							Reload (true);
						}).Start ();

						break;
					// Same steps as -200. Every code that is not -201 or -202 lands here.
					default:
						new Thread (async () => {
							if (Java.Util.Locale.Default.Language != "it"){
								if (Java.Util.Locale.Default.Language != "fr"){
									needDownloadSuccess = await DownloadStructures("Needs.dlgs");
									keyboardDownloadSuccess = await DownloadStructures("Keyboard.dlgs");
									predictionKeyboardDownloadSuccess = await DownloadStructures("Alphabetical with prediction.dlgs");
								}else{
									needDownloadSuccess = await DownloadStructures("Besoins.dlgs");
									keyboardDownloadSuccess = await DownloadStructures("Clavier.dlgs");
									predictionKeyboardDownloadSuccess = await DownloadStructures("Alphabetique avec prediction.dlgs");
								}
							}else{
								needDownloadSuccess = await DownloadStructures("Bisogni.dlgs");
								keyboardDownloadSuccess = await DownloadStructures("Tastiera.dlgs");
								predictionKeyboardDownloadSuccess = await DownloadStructures("Alfabetica con predizione.dlgs");

								ComunicArasaacSuccess = await DownloadStructures("ComunicArasaac.dlgs");
								ascuolaSuccess = await DownloadStructures("Ascuola.dlgs");
								affollmanetoSuccess = await DownloadStructures("Affollamentopercettivo.dlgs");
								animalMemoSuccess = await DownloadStructures("AnimalMemo.dlgs");
								bagnoSuccess = await DownloadStructures("Bagno.dlgs");
								completamentoSuccess = await DownloadStructures("Completaleparole.dlgs");
								frasarioSuccess = await DownloadStructures("Frasarioadulti.dlgs");
								matematicaSuccess = await DownloadStructures("Matematica.dlgs");
								testSpaziotempo = await DownloadStructures("Testspaziotempo.dlgs");

							}
							if (needDownloadSuccess &&  keyboardDownloadSuccess) {
								//Structures downloaded
								sett.PutValue<bool> ("ftis", false);
								sett.PutValue<bool> ("is", true);
								sett.Commit ();
							} else {
								parent.RunOnUiThread (() => {
									Toast.MakeText (parent, Resource.String.alertMsgDownloadDefaultStructError, ToastLength.Short).Show ();
								});
							}
							pacsDownloadSuccess = await DownloadPACS ();
							if (!pacsDownloadSuccess) {
								parent.RunOnUiThread (() => {
									Toast.MakeText (parent, Resource.String.alertMsgDownloadPacsError, ToastLength.Short).Show ();
								});
							}
							var resource = parent.Resources;
							var conf = resource.Configuration;
							string dicName = "Dictionary-";
							switch (conf.Locale.Language) {
							case "it":
								dicName += "It";
								break;
							case "es":
								dicName += "Es";
								break;
							case "fr":
								dicName += "Fr";
								break;
							case "de":
								dicName += "De";
								break;
							default:
								dicName += "En";
								break;
							}
							dictionaryDownloadSuccess = await DownloadDictionary (dicName + ".sqlite");
							if (dictionaryDownloadSuccess && predictionKeyboardDownloadSuccess) {
								sett.PutValue<bool> ("1.2.2", dictionaryDownloadSuccess && predictionKeyboardDownloadSuccess);
								sett.Commit ();
							}

							if (needDownloadSuccess && keyboardDownloadSuccess) {
								Reload (true);
							} else {
								parent.RunOnUiThread (() => {
									Reload (true);
								});
							}
						}).Start ();
						break;
					}
				}, parent);
			}
			/// <summary>
			/// Runs on the UI thread and acts on the result code. Codes of -200 or less start the
			/// downloads. The other codes lead to an update prompt, a licence or ban alert,
			/// MainActivity, or LatoUtente.
			/// </summary>
			protected override void OnPostExecute (int result)
			{
				base.OnPostExecute (result);
				// Forces the completion label even when the background run stopped early.
				OnProgressUpdate (100);
				SecurityController securit = new SecurityController ();
				Settings sett = new Settings (parent, "DATA", new SettingsOb (SecurityController.Salt, parent.PackageName, Android.Provider.Settings.Secure.GetString (parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));

				if (result <= -200) {
					TryToDownloadResouces (sett, result);
				} else {
					
					if (result == -100) {
						//codice aggiornamento
						DialogUtils.UndismissableAlert (parent.Resources.GetString (Resource.String.alertUpdateFoundedTitle), parent.Resources.GetString (Resource.String.alertMsgUpdateFounded), false, (res) => {
							// UpdateDownloadTask receives the server reply stored by
							// ReleaseAvaiable.
							new UpdateDownloadTask (updateurl, lblLoad, pb, parent);
						}, parent);
					}else if(result == -2)
					{
						// A missing licence file sets "tmpban", so FirstLoaderTask returns -20 on
						// the next offline start.
						sett.PutString ("status", "tmpban");
						sett.Commit ();
						DialogUtils.UndismissableAlert (parent.Resources.GetString (Resource.String.alertInvalidLicenceTitle), parent.Resources.GetString (Resource.String.alertMsgInvalidLicence), false, (res) => {
							parent.Finish();
						}, parent);
					}else if (result == -1) {
						// After an exception in the structure step, first run is marked done and
						// the user goes to MainActivity instead of LatoUtente.
						sett.PutString ("status", "none");
						sett.PutValue<bool> ("ft", false);
						sett.Commit ();
						parent.ToMain();
					} else if (result == 0) {
						// Result 0, a fresh install: first run is cleared, AddShortCut is called,
						// and LatoUtente opens with Loaded true.
						sett.PutString ("status", "none");
						sett.PutValue<bool> ("ft", false);
						sett.Commit ();
						parent.AddShortCut ();
						parent.ToUserSide (true);
					} else {
						//Validazione di licenza fallita, gestione del feedback
						if (result <= -20) 			// -20, -21, errore di validazione generico
						{
							// Codes of -20 or less end the app with an alert. -20 and every code
							// except -49 also set "tmpban".
							if (result == -20) 			// -20, utente non riconosciuto
							{
								sett.PutString ("status", "tmpban");					
								sett.Commit ();
								DialogUtils.UndismissableAlert (parent.Resources.GetString (Resource.String.alertGenericTitle), parent.Resources.GetString (Resource.String.alertMsgMaxDeviceReached), false, (res) => {
									parent.Finish ();
								}, parent);
							} else if (result == -49) {
								DialogUtils.UndismissableAlert (parent.Resources.GetString (Resource.String.alertConnectionErrorTitle), parent.Resources.GetString (Resource.String.alertMsgConnectionError), false, (res) => {
									parent.Finish ();
								}, parent);
							} else {					// -21, eventuale stato di non validazione del device(ora abilitato lato server)
								sett.PutString ("status", "tmpban");					
								sett.Commit ();
								DialogUtils.UndismissableAlert (parent.Resources.GetString (Resource.String.alertBanTitle), parent.Resources.GetString (Resource.String.alertMsgBanned), false, (res) => {
									parent.Finish ();
								}, parent);
							}
						} else {
							// -3, a missing or expired login, shows the login alert and finishes
							// without changing status.
							if (result == -3) {
								DialogUtils.UndismissableAlert (parent.Resources.GetString (Resource.String.alertLoginRequestTitle), parent.Resources.GetString (Resource.String.alertMsgLoginRequest), false, (res) => {
									parent.Finish ();
								}, parent);
							} else {
								//validazione di licenza già effettuata, dialogo disabilita connessione
								sett.PutString ("status", "none");
								// Every remaining code, such as 1, clears first run and opens
								// LatoUtente with Loaded false.
								sett.PutValue<bool> ("ft", false);
								sett.Commit ();
								parent.ToUserSide (false);
							}
						}
					}
				}


			}
		}
	}
}
