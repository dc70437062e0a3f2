/*
 * Shows the user-side screen of the Lite app, adding startup setup for shortcut launches and a
 * password gate for leaving that screen. An "AsShortcut" intent extra chooses the mode. It decides
 * whether OnCreate prepares scan settings, display metrics, fonts and cell types before the base
 * creation runs. It also decides which password popup ShowAlertPass builds: a one-action popup
 * that closes the app, or a two-action popup that opens either the main activity or the grid
 * editor.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using System;
using DraveBex;
using DialogoBuilderLib;
using Base;

namespace DialogoLite
{
	/// <summary>
	/// Versione del Lato Utente della versione Lite
	/// </summary>
	[Activity(Label = "@string/app_name", LaunchMode = LaunchMode.SingleTask, ScreenOrientation = ScreenOrientation.Landscape)]
	public class LiteLatoUtente : LatoUtente
    {

		/// <summary>
		/// Read once in OnCreate and reused by ShowAlertPass; false when the launching intent lacks
		/// the extra.
		/// </summary>
		private bool AsShortcut = false;
			 
		protected override void OnCreate(Bundle bundle)
		{
			AsShortcut = this.Intent.GetBooleanExtra("AsShortcut", false);

			if(AsShortcut)
			{
				// Saved scan parameters are used when present; otherwise a default ScanParameters
				// becomes the active scan.
				if (ScanParameters.caricaScansione() != null)
					Scansione.scansioneAttiva = ScanParameters.caricaScansione();
				else
					Scansione.scansioneAttiva = new ScanParameters();

				

				// Screen metrics go into the static DialogUtils.dm, which is filled from the
				// default display.
				DialogUtils.dm = new Android.Util.DisplayMetrics();
				this.WindowManager.DefaultDisplay.GetMetrics(DialogUtils.dm);

				Fonts.initializefonts(this);
				DialogUtils.InitializeCellTypes(this);

			}
			
			// Runs after the shortcut setup, so those statics are already set when the base
			// creation executes.
			base.OnCreate(bundle);
		}

		/// <summary>
		/// Starts LiteMainActivity, then removes this activity from DActivityManager and finishes
		/// it.
		/// </summary>
		public override void ToMainActivity()
        {
			Intent intent = new Intent(this, typeof(LiteMainActivity));
			this.StartActivity(intent);
			DActivityManager.removeActivity();
			Finish();
		}


		public override void ShowAlertPass()
		{

			if(AsShortcut)
			{
				new PassPopup(this, Resources.GetString(Resource.String.insert_password), Resources.GetString(Resource.String.no_pass_shortcut), (pass, popup)=>
				{
					if (pass == DialogUtils.principale.pass)
					{
						popup.Cancel();
						popup.Dismiss();
						cancellaScansioni();

						// On a correct password, scanning and speech flags are cleared before
						// DActivityManager.close() ends the app.
						exitWithPass = true;
						SpeechUtils.IsPaused = false;
						SpeechUtils.IsReading = false;
						DActivityManager.close ();

						

					}
					else
					{
						// On a wrong password only an alert is shown, and the popup is not
						// cancelled here.
						DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.password_non_corretta), Resources.GetString(Resource.String.etichetta_password_sbagliata), false, (res) => { }, this);
					}
				}).Show();


			}
			else
			{
				PassPopup popup = new PassPopup(this, Resources.GetString(Resource.String.insert_password), Resources.GetString(Resource.String.etichetta_modifica), Resources.GetString(Resource.String.vai_a_strutture), (pass, popup2) =>
				{
					if (pass == DialogUtils.principale.pass)
					{
						popup2.Cancel();
						popup2.Dismiss();
						cancellaScansioni();

						exitWithPass = true;

						SpeechUtils.IsPaused = false;
						SpeechUtils.IsReading = false;
						ToMainActivity();
					}
					else
					{
						DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.password_non_corretta), Resources.GetString(Resource.String.etichetta_password_sbagliata), false, (res) => { }, this);
					}
				}, (pass, popup2) =>
				{
					if (pass == DialogUtils.principale.pass)
					{
						popup2.Cancel();
						popup2.Dismiss();
						cancellaScansioni();

						exitWithPass = true;
                        SpeechUtils.IsPaused = false;
                        SpeechUtils.IsReading = false;

                        // Opens the current structure's grid for editing, marked as coming from
                        // the user side.
                        Intent intent = new Intent(this, typeof(LiteGrigliaActivity));
                        intent.PutExtra("NomeStruttura", attuale.Name);
                        int id = 1;
                        if (griglia.name == attuale.Name)
                            id = 1;
                        intent.PutExtra("Padre", id); 
                        intent.PutExtra("ByUserSide", true);
						intent.PutExtra("NomeGriglia", griglia.name);
                        intent.PutExtra("Mode", 1);

                        if (eyetrackUtils != null)
                        {
                            eyetrackUtils.Pause();
                        }
                        // The request code is the grid name's index within attuale.
                        StartActivityForResult(intent, attuale.IndexOf(griglia.name));
                    }
					else
					{
						DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.password_non_corretta), Resources.GetString(Resource.String.etichetta_password_sbagliata), false, (res) => { }, this);
					}
				});

				((NamePopup)popup).Show();

				// Called only in the non-shortcut branch.
				base.ShowAlertPass();
			}
		}
    }
}
