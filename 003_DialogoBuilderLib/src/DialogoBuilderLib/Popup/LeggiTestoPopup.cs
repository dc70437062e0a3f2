/*
 * Shows a dialog where the user chooses between two modes: text-to-speech of typed text with a
 * selectable engine, or a microphone recording. Either way, the result goes to a callback. Show
 * keeps its state in local flags captured by the event handlers: a recording exists, recording is
 * under way, playback is under way. A new recording is written to a numbered file in the grid's
 * Tmp folder. On save, the callback receives ("Sintesi", text, engine name) or ("Registrazione",
 * file name, ""). For a recording, a background thread also moves the file to Suoni and copies it
 * to external storage. Cancelling the dialog deletes the temporary file.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Speech.Tts;
using Android.Util;
using System.Linq;
using Android.Text;
using Android.Media;

using DraveBex;
using Base;
using Android.Content;
using Android.Net;



namespace DialogoBuilderLib
{
	public class LeggiTestoPopup:ITextEditPopup
	{
		/// <summary>
		/// Its SpeechText is replaced each time a different engine is picked in the spinner.
		/// </summary>
		protected SpeakActivity speakActivity;
		protected Action<String, String, String> callback;
		protected string btn_string;
		/// <summary>
		/// testo and tipo prefill the dialog; engine is set only by the second constructor and is
		/// null with the first, so then no engine matches and the spinner starts at position 0.
		/// </summary>
		protected string testo, tipo, engine;

		public LeggiTestoPopup (SpeakActivity ctx, string btnstring, string testo, string tipo, Action<String, String, String> callback)
		{
			this.speakActivity = ctx;
			this.btn_string = btnstring;
			this.testo = testo;
			this.tipo = tipo;
			this.callback = callback;
		}

		public LeggiTestoPopup (SpeakActivity ctx, string btnstring, string testo, string tipo, String engine, Action<String, String, String> callback)
		{
			this.speakActivity = ctx;
			this.btn_string = btnstring;
			this.testo = testo;
			this.tipo = tipo;
			this.callback = callback;
			this.engine = engine;
		}



		public void Show() {

			AlertDialog.Builder dialog = new AlertDialog.Builder (speakActivity, AlertDialog.ThemeHoloDark);
			LayoutInflater inflater = LayoutInflater.From (speakActivity);
			View dialog_layout = inflater.Inflate (Resource.Layout.ComandoTestoLayout, null);
			dialog.SetView (dialog_layout);

			bool registrazionePresente = false;
			bool registrando = false;
			bool ascoltando = false;
			MediaRecorder mr = new MediaRecorder ();
			MediaPlayer mp = new MediaPlayer ();

			// Picks the first Registrazione_N.3gp name not already in Tmp; if _1 and _2 exist
			// there, the loop ends on _3.
			String nome = String.Format ("Registrazione_{0}.3gp", 1);
			String path = Base.GrigliaUtils.pathStrutture+"/Griglie/"+GrigliaUtils.parent.nomeGriglia+"/Tmp/"+nome;

			String attuale = "";
			int indice = 1;
			while (System.IO.File.Exists (path)) {
				indice++;
				nome = String.Format ("Registrazione_{0}.3gp", indice);
				path = Base.GrigliaUtils.pathStrutture+"/Griglie/"+GrigliaUtils.parent.nomeGriglia+"/Tmp/"+nome;
			}
			// The name chosen so far is then checked against Suoni and changed while it is taken
			// there; path keeps pointing into Tmp with the current name.
			indice = 1;
			while (System.IO.File.Exists (Base.GrigliaUtils.pathStrutture+"/Griglie/"+GrigliaUtils.parent.nomeGriglia+"/Suoni/"+nome)) {
				indice++;
				nome = String.Format ("Registrazione_{0}.3gp", indice);
				path = Base.GrigliaUtils.pathStrutture+"/Griglie/"+GrigliaUtils.parent.nomeGriglia+"/Tmp/"+nome;
			}

			// The final place of a saved recording: the same file name, under Suoni.
			Java.IO.File fileForAudio = new Java.IO.File (Base.GrigliaUtils.pathStrutture+"/Griglie/"+GrigliaUtils.parent.nomeGriglia+"/Suoni/"+nome);


			// Mkdirs creates the folder and any missing parents, so recording and moving have a
			// target.
			new Java.IO.File (Base.GrigliaUtils.pathStrutture+"/Griglie/"+GrigliaUtils.parent.nomeGriglia+"/Tmp/").Mkdirs ();
			new Java.IO.File (Base.GrigliaUtils.pathStrutture+"/Griglie/"+GrigliaUtils.parent.nomeGriglia+"/Suoni/").Mkdirs ();

			// The activity serves as both the context and the init listener of the engine.
			speakActivity.SpeechText = new TextToSpeech (speakActivity, speakActivity);
			speakActivity.SpeechText.SetLanguage (Java.Util.Locale.Default);

			AlertDialog popup = dialog.Create ();

			// Window features must be requested before the dialog's content is set up, so this
			// comes before popup.Show.
			popup.Window.RequestFeature(WindowFeatures.NoTitle);
			popup.Window.SetSoftInputMode (SoftInput.StateHidden);


			TextView titolo = (TextView)dialog_layout.FindViewById (Resource.Id.title);
			titolo.Text = speakActivity.Resources.GetString (Resource.String.popupTitleReadTypeChoice);
			EditText txtnome = (EditText)dialog_layout.FindViewById (Resource.Id.txtnome);
			Button btnsalva = (Button)dialog_layout.FindViewById (Resource.Id.btnsalva);
			Button btnannulla = (Button)dialog_layout.FindViewById (Resource.Id.btnannulla);
			Button btnascolta = (Button)dialog_layout.FindViewById (Resource.Id.btnascolta);
			Button btnregistra = (Button)dialog_layout.FindViewById (Resource.Id.btnregistra);
			Spinner spinnervoice = (Spinner)dialog_layout.FindViewById (Resource.Id.spinnervoice);

			CheckBox sintesi = (CheckBox)dialog_layout.FindViewById (Resource.Id.sintesi);
			CheckBox registra = (CheckBox)dialog_layout.FindViewById (Resource.Id.registra);

			LinearLayout lineSintesi = (LinearLayout)dialog_layout.FindViewById (Resource.Id.lineSintesi);
			LinearLayout lineRegistra = (LinearLayout)dialog_layout.FindViewById (Resource.Id.lineRegistra);

			TextView lblvoce = (TextView)dialog_layout.FindViewById (Resource.Id.lblvoce);
			TextView lblregistra = (TextView)dialog_layout.FindViewById (Resource.Id.txtregistra);
			TextView lbl = (TextView)dialog_layout.FindViewById (Resource.Id.lblnome);


			txtnome.LayoutParameters.Width = -1;

			ViewGroup.MarginLayoutParams layoutMarg = new ViewGroup.MarginLayoutParams (-1, (int)(DialogUtils.dm.WidthPixels * 0.05));
			layoutMarg.LeftMargin = 10;
			layoutMarg.RightMargin = 10;
			// Integer division: a 1280-pixel-wide screen gives 16 px text.
			txtnome.SetTextSize (ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);
			txtnome.SetMaxWidth (txtnome.LayoutParameters.Width - 20);

			lineSintesi.LayoutParameters.Height = (int)(int)(DialogUtils.dm.HeightPixels * 0.33);
			lineRegistra.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.34);

			List<string> engs = new List<string> ();
			IList<TextToSpeech.EngineInfo> engines = speakActivity.SpeechText.Engines;
			int position = 0;
			int count = 0;

			// The spinner lists engine labels. position becomes the index of the engine whose Name
			// equals engine; if none matches, it stays 0, and if several match, the last one wins.
			foreach (TextToSpeech.EngineInfo info in engines) {
				engs.Add (info.Label);
				if (info.Name == engine) {
					System.Console.WriteLine ("Engine is " + engine);
					position = count;
				} else
					System.Console.WriteLine ("Engine " + info.Name + " isn't " + engine);
				count++;
			}

			spinnervoice.Adapter = new DraveBex.SpinnerAdapter (speakActivity, Resource.Layout.SimpleSpinnerItemView, engs.ToArray ());
			Console.WriteLine ("Ok, now i'm setting selection of the spinner in position " + position);
			spinnervoice.SetSelection (position);

			// Maps the selected label back to an engine name and rebuilds the TTS with it. If two
			// engines share a label, the last one wins. If building fails, an alert offers to
			// install voice data; if that intent cannot start, a web view intent opens instead.
			spinnervoice.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) => {

				string engineToChange = "";

				foreach (TextToSpeech.EngineInfo info in speakActivity.SpeechText.Engines) {
					if ((string)(spinnervoice.Adapter.GetItem (e.Position)) == info.Label) {
						engineToChange = info.Name;
					}
				}

				if (engineToChange != "") {
					try {
						speakActivity.SpeechText = new TextToSpeech (speakActivity,
							speakActivity, engineToChange);
						speakActivity.SpeechText.SetLanguage (Java.Util.Locale.Default);
					} catch {
						DialogUtils.UndismissableAlert (speakActivity.Resources.GetString (Resource.String.alertErrorTitle),
							speakActivity.Resources.GetString (Resource.String.alertMsgNoVoiceFounded), true, (Result res) => {
							try {
								Intent tts = new Intent ();
								tts.SetAction ("android.speech.tts.engine.INSTALL_TTS_DATA");
								speakActivity.StartActivity (tts);
							} catch (Exception) {
								Console.WriteLine (e);
								Intent webintent = new Intent (Intent.ActionView,
									Android.Net.Uri.Parse ("https://market.android.com/details?id=com.google.android.tts"));
								speakActivity.StartActivity (webintent);
							}
						}, speakActivity);
						;
					}
				}
			};

			// MediaRecorder needs the source, then the format, then the encoder and the output
			// file, all before Prepare.
			mr.SetAudioSource (AudioSource.Mic);
			mr.SetOutputFormat (OutputFormat.ThreeGpp);
			mr.SetAudioEncoder (AudioEncoder.AmrNb);
			mr.SetOutputFile (path);

			sintesi.SetTextSize (ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);
			registra.SetTextSize (ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);

				
			// The two check boxes are kept exclusive and the selected mode gets the highlighted
			// border. Listen is shown disallowed when the chosen mode has nothing to play.
			sintesi.CheckedChange += (object a, CompoundButton.CheckedChangeEventArgs b) => {
				if (sintesi.Checked) {
					if (txtnome.Text==""){
					btnascolta.SetBackgroundResource (Resource.Drawable.buttondialogdisallowed);
					}
					registra.Checked = false;
					lineSintesi.SetBackgroundResource (Resource.Drawable.borderdvischeck);
					lineRegistra.SetBackgroundResource (Resource.Drawable.borderdvis);

				} else
					lineSintesi.SetBackgroundResource (Resource.Drawable.borderdvis);
			};

			registra.CheckedChange += (object a, CompoundButton.CheckedChangeEventArgs b) => {
				if (registra.Checked) {
					if (!registrazionePresente)
					{
					btnascolta.SetBackgroundResource (Resource.Drawable.buttondialogdisallowed);
					}
					sintesi.Checked = false;
					lineRegistra.SetBackgroundResource (Resource.Drawable.borderdvischeck);
					lineSintesi.SetBackgroundResource (Resource.Drawable.borderdvis);
				}
				else
					lineRegistra.SetBackgroundResource (Resource.Drawable.borderdvis);
			};

			// Typing any text switches to synthesis mode and enables Listen; clearing the text
			// disables it again.
			txtnome.AfterTextChanged += (object a, AfterTextChangedEventArgs b) => 
			{
				if (txtnome.Text!="")
				{
					sintesi.Checked = true;
					registra.Checked = false;
					lineSintesi.SetBackgroundResource (Resource.Drawable.borderdvischeck);
					lineRegistra.SetBackgroundResource (Resource.Drawable.borderdvis);
					btnascolta.SetBackgroundResource (Resource.Drawable.buttondialog);
				}
				else
				{
					btnascolta.SetBackgroundResource (Resource.Drawable.buttondialogdisallowed);
				}

			};





			btnsalva.Text = btn_string;


			// Prefill: for "Sintesi", setting the text also fires AfterTextChanged, which selects
			// synthesis. Otherwise testo is taken as a file name in Suoni, and attuale points
			// there so Listen plays it.
			if (testo != "") {
				if (tipo == "Sintesi") {
					txtnome.Text = testo;
				} else {
					registra.Checked = true;
					registrazionePresente = true;
					lineRegistra.SetBackgroundResource (Resource.Drawable.borderdvischeck);
					lblregistra.Text = speakActivity.Resources.GetString(Resource.String.popupLblActualRecording)+testo;
					attuale = Base.GrigliaUtils.pathStrutture+"/Griglie/"+GrigliaUtils.parent.nomeGriglia+"/Suoni/" + testo;
					btnascolta.SetBackgroundResource (Resource.Drawable.buttondialog);
				}
			}

			// Toggles recording and always selects recording mode.
			btnregistra.Click += delegate {
				sintesi.Checked = false;
				registra.Checked = true;
				lineRegistra.SetBackgroundResource (Resource.Drawable.borderdvischeck);
				lineSintesi.SetBackgroundResource (Resource.Drawable.borderdvis);
				// Stopping: attuale now refers to the new Tmp file. After Reset, the recorder must
				// be configured again before reuse.
				if (registrando) {
					registrando = false;
					// The label and button update is delayed 500 ms on a separate thread and
					// posted back to the UI thread.
					new Thread (new ThreadStart (() => {
						Thread.Sleep (500);
						speakActivity.RunOnUiThread (() => {
							btnregistra.SetBackgroundResource (Resource.Drawable.buttonregistra);
							btnregistra.Text = speakActivity.Resources.GetString (Resource.String.popupBtnNewRecording);
							lblregistra.Text = speakActivity.Resources.GetString (Resource.String.popupLblRecordingComplete);
						});
					})).Start ();
					attuale = path;
					registrazionePresente = true;
					btnascolta.SetBackgroundResource (Resource.Drawable.buttondialog);

					mr.Stop ();
					mr.Reset ();
				} else {
					// After an earlier recording the recorder has been reset, so it is recreated
					// and configured as at setup.
					if (registrazionePresente) {
						mr.Reset ();
						mr.Release ();
						mr = new MediaRecorder ();
						mr.SetAudioSource (AudioSource.Mic);
						mr.SetOutputFormat (OutputFormat.ThreeGpp);
						mr.SetAudioEncoder (AudioEncoder.AmrNb);
						mr.SetOutputFile (path);
					}
					// Any earlier take in the same Tmp file is deleted before recording over it.
					Java.IO.File tt = new Java.IO.File (path);
					if (tt.Exists ())
						tt.Delete ();
					btnregistra.SetBackgroundResource (Resource.Drawable.buttonstop);
					btnregistra.Text = speakActivity.Resources.GetString (Resource.String.popupBtnStopRecording);
					registrando = true;
					mr.Prepare ();
					mr.Start ();
					lblregistra.Text = speakActivity.Resources.GetString (Resource.String.popupLblRecording);
					// Animates the label: every 500 ms it adds a dot up to three, then resets to
					// the base text. The loop ends when the stop branch clears registrando.
					new Thread (new ThreadStart (() => {
						int punti = 0;
						while (registrando) {
							Thread.Sleep (500);
							if (punti < 3) {
								speakActivity.RunOnUiThread (() => {
									lblregistra.Text = lblregistra.Text + ".";
									lblregistra.Invalidate ();
								});
								punti++;
							} else {
								speakActivity.RunOnUiThread (() => {
									lblregistra.Text = speakActivity.Resources.GetString (Resource.String.popupLblRecording);
									lblregistra.Invalidate ();
								});
								punti = 0;
							}
						}
					})).Start ();
				}
			};
				
			// In recording mode, plays attuale unless playback is already running; player errors
			// are swallowed. In synthesis mode, speaks the text if the default locale is available
			// at language, country or variant level, otherwise shows the voice-install alert.
			btnascolta.Click += (object a, EventArgs b) => {
				if (registrazionePresente && registra.Checked) {
					if (!ascoltando) {
						if (attuale != "")
						{
							try{
								mp.SetDataSource (attuale);
								mp.Prepare ();
								mp.Start ();
								ascoltando=true;
							}
							catch{}

						}
					}
				}else if (sintesi.Checked && txtnome.Text!="") {
					IDictionary<string, string> param = new Dictionary<string, string>();
					if (speakActivity.SpeechText.IsLanguageAvailable (Java.Util.Locale.Default) == LanguageAvailableResult.Available ||
						speakActivity.SpeechText.IsLanguageAvailable (Java.Util.Locale.Default) == LanguageAvailableResult.CountryAvailable ||
						speakActivity.SpeechText.IsLanguageAvailable (Java.Util.Locale.Default) == LanguageAvailableResult.CountryVarAvailable)
						speakActivity.SpeechText.Speak (txtnome.Text, QueueMode.Flush, param);
					else {
						DialogUtils.UndismissableAlert (speakActivity.Resources.GetString (Resource.String.alertErrorTitle),
							speakActivity.Resources.GetString (Resource.String.alertMsgNoVoiceFounded), true, (Result res) => {
							try {
								Intent tts = new Intent ();
								tts.SetAction ("android.speech.tts.engine.INSTALL_TTS_DATA");
								speakActivity.StartActivity (tts);
							} catch (Exception e) {
								Console.WriteLine (e);
								Intent webintent = new Intent (Intent.ActionView,
									Android.Net.Uri.Parse ("https://market.android.com/details?id=com.google.android.tts"));
								speakActivity.StartActivity (webintent);
							}
						}, speakActivity);
						;
					}
				}
			};

			// Resetting the player on completion lets the next Listen call SetDataSource again.
			mp.Completion+= (object a, EventArgs b) =>{
				ascoltando=false;
				mp.Reset();};


			DialogUtils.InitializeHeadFont (lblvoce, DialogUtils.dm.WidthPixels);
			DialogUtils.InitializeHeadFont (titolo, DialogUtils.dm.WidthPixels * 2);
			DialogUtils.InitializeHeadFont (lblregistra, DialogUtils.dm.WidthPixels);
			DialogUtils.InitializeHeadFont (lbl, DialogUtils.dm.WidthPixels);
			DialogUtils.initializeButtonFont (btnsalva, DialogUtils.dm.WidthPixels);
			btnannulla.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
			btnannulla.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);
			DialogUtils.initializeButtonFont (btnascolta, DialogUtils.dm.WidthPixels);
			DialogUtils.initializeButtonFont (btnregistra, DialogUtils.dm.WidthPixels);



			// The dialog is shown only after every handler is wired. With a hardware keyboard
			// attached, an alert offers the input method picker.
			popup.Show ();
			if (speakActivity.Resources.Configuration.HardKeyboardHidden ==
			    Android.Content.Res.HardKeyboardHidden.No) {
				DialogUtils.UndismissableAlert (speakActivity.Resources.GetString (Resource.String.alertGenericTitle),
					speakActivity.Resources.GetString (Resource.String.alertMsgKeyboard), false, (Result res) => {
						Android.Views.InputMethods.InputMethodManager inpm = Android.Views.InputMethods.InputMethodManager.FromContext (speakActivity);
						inpm.ShowInputMethodPicker ();
					}, speakActivity);
			}

				
			// Stop throws when the recorder or player is not running, so failures are ignored.
			// Save and cancel both call popup.Cancel, so this runs for them too.
			popup.CancelEvent += (object a, EventArgs b) => {
				try
				{
				mr.Stop();}
				catch {}
				try
				{
				mp.Stop();
				}
					catch {}
			};

			btnsalva.Click += delegate {
				// Synthesis: the temporary recording is deleted, and the spinner label is mapped
				// back to an engine name for the callback.
				if (sintesi.Checked) {
					if (txtnome.Text != "" && txtnome.Text != null) {
						Java.IO.File flTts=new Java.IO.File(path);
						if (flTts.Exists())
							flTts.Delete();


						String ttsEngine = "";
						foreach (TextToSpeech.EngineInfo info in speakActivity.SpeechText.Engines) {
							if (info.Label == (string)spinnervoice.SelectedItem)
								ttsEngine = info.Name;
						}
						callback.Invoke ("Sintesi", txtnome.Text, ttsEngine);
						popup.Cancel ();
						popup.Dismiss ();

					} else {
							DialogUtils.UndismissableAlert (speakActivity.Resources.GetString (Resource.String.alertGenericTitle),
								speakActivity.Resources.GetString (Resource.String.alertMsgInvalidText), false, (Result res) => {
								}, speakActivity);
					}
						
				}
				else {
					// Recording: the thread moves the Tmp file into Suoni, then copies it to a
					// Dialog/Registrazioni folder on external storage under a date-based name. The
					// callback runs without waiting for this thread.
					if (registra.Checked & registrazionePresente) {

						new Thread (new ThreadStart (() => {
							try{
								System.IO.File.Move(path,fileForAudio.Path);
							}catch{
								System.Console.WriteLine("Are you trying to save a file already saved");
							}
							try{
								Java.IO.File dir = new Java.IO.File (Android.OS.Environment.ExternalStorageDirectory+"/Dialog/Registrazioni/");
								dir.Mkdirs();
								System.IO.File.Copy(fileForAudio.Path,dir+"/Rec - "+System.DateTime.Now.ToLongDateString());
							}catch{
								System.Console.WriteLine("Error moving rec in the external dir");
							}
						})).Start ();
						// A new recording (attuale equals path) is reported by its new name;
						// otherwise the prefilled name is passed back.
						callback.Invoke ("Registrazione", attuale == path ? nome : testo, "");
						popup.Cancel ();
						popup.Dismiss ();
					} else {
						// Neither mode selected, or recording mode without any recording: an alert
						// is shown and the dialog stays open.
						if (!registra.Checked)
							DialogUtils.UndismissableAlert (speakActivity.Resources.GetString (Resource.String.alertGenericTitle),
								speakActivity.Resources.GetString (Resource.String.alertMsgNoReadModeSelected), false, (Result res) => {
								}, speakActivity);
						else {
							DialogUtils.UndismissableAlert (speakActivity.Resources.GetString (Resource.String.alertGenericTitle),
								speakActivity.Resources.GetString (Resource.String.alertMsgNoSoundRecorded), false, (Result res) => {
								}, speakActivity);
						}
					}
				}
			};

			// Cancel drops any unsaved take in Tmp before closing.
			btnannulla.Click += (object a, EventArgs b) => {
				Java.IO.File t = new Java.IO.File (path);
				if (t.Exists ())
					t.Delete ();
				popup.Cancel ();
				popup.Dismiss ();
			};


		} 
	}
}
