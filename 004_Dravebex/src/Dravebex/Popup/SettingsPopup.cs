/*
 * Shows the settings dialog, where each control saves its value as soon as it changes; there is no
 * confirm step, and the close button only dismisses. Prediction options (auto-learn, order by use,
 * letters to predict) go to the "DATA" Settings store and are committed after each write. The
 * password-request and auto-start flags live on DialogUtils.principale and are saved with Salva.
 * The reset button asks for confirmation and then resets the dictionary for the current locale.
 * Two more buttons open the language and password dialogs on top of this one.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Base;

using Android.Content.Res;

using DraveBex;


namespace DraveBex
{

    /// <summary>
    /// Settings popup, to be used when you are using activity's context 
    /// </summary>
    public class SettingsPopup : ActivityPopup
    {

        /// <summary>
        /// Constructor of the popup 
        /// </summary>
        /// <param name="ctx"></param>
        public SettingsPopup(Activity ctx ) : base(ctx) {  }

        /// <summary>
        /// Show the dialog, used to change settings of the prediction
        /// </summary>
        public override void Show()
        {
            View newView;

            //Creazione popup

                LayoutInflater factory = LayoutInflater.From(parent);
                newView = factory.Inflate(Resource.Layout.impostazioniLayout, null);

            // Shown before SetContentView because AlertDialog installs its own layout on first
            // show, which would otherwise replace newView.
            AlertDialog doToClose = new AlertDialog.Builder(parent).Create();
            doToClose.Show();

            // Same store name and key material as in ChangeLangPopup, so a language chosen there
            // and the options here share one store.
            Settings sett = new Settings(parent, "DATA",
                new SettingsOb(SecurityController.Salt, parent.PackageName,
                Android.Provider.Settings.Secure.GetString(parent.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));

            
            Window impostazioni = doToClose.Window;

            impostazioni.SetContentView(newView);
            TextView titleTxt = impostazioni.FindViewById<TextView>(Resource.Id.title);
            DialogUtils.InitializeHeadFont(titleTxt, (int)DialogUtils.dm.WidthPixels * 2);
            titleTxt.Text = parent.Resources.GetString(Resource.String.btnSettings);
            LinearLayout lineGriglia = impostazioni.FindViewById<LinearLayout>(Resource.Id.lineGriglie);
            ScrollView scroll = impostazioni.FindViewById<ScrollView>(Resource.Id.structs);

            // The scroll area is a little smaller than its container so it fits inside it: on a
            // 1920×1080 display the container is 1152×756 and the scroll area 1056×702.
            lineGriglia.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.6);
            lineGriglia.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.7);
            scroll.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.55);
            scroll.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.65);

            Button btnxit = impostazioni.FindViewById<Button>(Resource.Id.btnclose);
            btnxit.LayoutParameters.Width =(int)(DialogUtils.dm.WidthPixels * 0.03);
            btnxit.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);

            
            //Auto Learn
            CheckBox autoLearn = impostazioni.FindViewById<CheckBox>(Resource.Id.autoLearn);
            // Each checkbox gets its stored state before its CheckedChange handler is attached, so
            // this first assignment does not write back to the store.
            autoLearn.Checked = sett.GetValue<AutolearPrediction>("AutoLearn") == AutolearPrediction.On; 
            // Checked stores AutolearPrediction.On and unchecked stores Off; the store is
            // committed after every change.
            autoLearn.CheckedChange += delegate (object b, CompoundButton.CheckedChangeEventArgs c)
            {
                if (autoLearn.Checked)
                {
                    sett.PutValue<AutolearPrediction>("AutoLearn", AutolearPrediction.On);
 
                }
                else
                {
                    sett.PutValue<AutolearPrediction>("AutoLearn", AutolearPrediction.Off);
                }
                sett.Commit();
            };

            //Grid Order by Using
            CheckBox orderByUsing = impostazioni.FindViewById<CheckBox>(Resource.Id.orderByUsing);
            orderByUsing.Checked = sett.GetValue<PredictionOrder>("PredictionOrder") == PredictionOrder.MoreUsed;
            // Checked means most-used order; unchecked means alphabetical.
            orderByUsing.CheckedChange += delegate (object b, CompoundButton.CheckedChangeEventArgs c)
            {
                if (orderByUsing.Checked)
                {
                    sett.PutValue<PredictionOrder>("PredictionOrder", PredictionOrder.MoreUsed);

                }
                else
                {
                    sett.PutValue<PredictionOrder>("PredictionOrder", PredictionOrder.Alphabetical);
                }
                sett.Commit();
            };

            //Letters to predict
            TextView lettersToPredict= impostazioni.FindViewById<TextView>(Resource.Id.lettersToPredict);
            TextView lblNumberLetters = (TextView)impostazioni.FindViewById(Resource.Id.nletters);
            Button btnLettersLess = (Button)impostazioni.FindViewById(Resource.Id.btnLettersLess);
            Button btnLettersMore = (Button)impostazioni.FindViewById(Resource.Id.btnLettersMore);

            DialogUtils.InitializeHeadFont(lettersToPredict, (int)DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblNumberLetters, (int)DialogUtils.dm.WidthPixels);
            // The letters-to-predict count defaults to 3 when nothing is stored.
            lblNumberLetters.Text = sett.GetValue<int>("TextLenghtToPredict", 3).ToString();
            lblNumberLetters.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.039 ); 


            // Both buttons, and the label's height, are squares whose side is 3.9% of the screen
            // width, e.g. 42 pixels on a 1080-pixel-wide display.
            btnLettersLess.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.039 );
            btnLettersLess.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.039 ); ;
            btnLettersMore.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.039 );
            btnLettersMore.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.039 );

            // Each click rereads the stored count rather than the label, so label and store agree.
            // The count does not drop below 1: 3 becomes 2, and 1 stays 1, but the value is still
            // written and committed.
            btnLettersLess.Click += delegate (object b, EventArgs c)
            {
                int LettersToPredict = sett.GetValue<int>("TextLenghtToPredict", 3);
                if (LettersToPredict > 1)
                {
                    LettersToPredict--;
                }
                sett.PutValue<int>("TextLenghtToPredict", LettersToPredict);
                lblNumberLetters.Text = LettersToPredict.ToString();
                sett.Commit();
            };

            // The count does not rise above 10: 9 becomes 10, and 10 stays 10.
            btnLettersMore.Click += delegate (object b, EventArgs c)
            {
                int LettersToPredict = sett.GetValue<int>("TextLenghtToPredict", 3);
                if (LettersToPredict < 10)
                {
                    LettersToPredict++;
                }
                sett.PutValue<int>("TextLenghtToPredict", LettersToPredict);
                lblNumberLetters.Text = LettersToPredict.ToString();
                sett.Commit();
            };

            Button btnResetDictionary = (Button)impostazioni.FindViewById(Resource.Id.btnresetdictionary);

            DialogUtils.initializeButtonFont(btnResetDictionary, DialogUtils.dm.WidthPixels);

            btnResetDictionary.Click += delegate (object b, EventArgs c)
            {

                    // The alert asks for confirmation, and nothing is reset unless the result is
                    // Ok.
                    DialogUtils.Alert(parent.Resources.GetString(Resource.String.alertGenericTitle),
                    parent.Resources.GetString(Resource.String.alertMsgDictionaryReset), true, async (Android.App.Result res) =>
                     {

                         if (res == Android.App.Result.Ok)
                         {

                             var resource = parent.Resources;
                             var conf = resource.Configuration;

                             String dictionaryName = "Dictionary-";
                             // The dictionary name comes from the language of the current resource
                             // configuration. "it", "es", "fr" and "de" map to It, Es, Fr and De;
                             // any other language, e.g. "pt", gives "Dictionary-En".
                             switch (conf.Locale.Language)
                             {
                                 case "it":
                                     dictionaryName += "It";
                                     break;
                                 case "es":
                                     dictionaryName += "Es";
                                     break;
                                 case "fr":
                                     dictionaryName += "Fr";
                                     break;
                                 case "de":
                                     dictionaryName += "De";
                                     break;
                                 default:
                                     dictionaryName += "En";
                                     break;
                             }

                             // Here the prediction order falls back to MoreUsed when no value is
                             // stored.
                             var wordDB = new DictionaryDB(dictionaryName, sett.GetValue<PredictionOrder>("PredictionOrder", PredictionOrder.MoreUsed));


                         // The awaited result of Reset chooses between the success toast and the
                         // error toast.
                         if (await wordDB.Reset())
                             {
                                 Toast.MakeText(parent, parent.Resources.GetString(Resource.String.tMsgDictionaryReseted), ToastLength.Short).Show();
                             }
                             else
                             {
                                 Toast.MakeText(parent, parent.Resources.GetString(Resource.String.tMsgDictionaryResetError), ToastLength.Short).Show();
                         }
                     }
                 },parent);
               

            };

            //Controllo il check 
            Android.Widget.CheckBox richiediPass = impostazioni.FindViewById<CheckBox>(Resource.Id.askpass);
            // The checkbox shows the current flag on principale, and each change is written there
            // and saved at once with Salva.
            richiediPass.Checked = DialogUtils.principale.requestPassword;
            richiediPass.CheckedChange += delegate (object b, CompoundButton.CheckedChangeEventArgs c)
            {
                DialogUtils.principale.requestPassword = richiediPass.Checked;
                DialogUtils.principale.Salva();

            };
            //Auto Esecuzione
            Android.Widget.CheckBox autoEsecuzione = impostazioni.FindViewById<CheckBox>(Resource.Id.avvioauto);
            // Same pattern for auto-start: the flag is read from principale, then updated and
            // saved on each change.
            autoEsecuzione.Checked = DialogUtils.principale.autoEsecuzione;
            autoEsecuzione.CheckedChange += delegate (object b, CompoundButton.CheckedChangeEventArgs c)
            {
                DialogUtils.principale.autoEsecuzione = autoEsecuzione.Checked;
                DialogUtils.principale.Salva();

            };

            Android.Widget.Button btncambialingua = impostazioni.FindViewById<Button>(Resource.Id.btncambialingua);
            Android.Widget.Button btncambiapassword = impostazioni.FindViewById<Button>(Resource.Id.btncambiapass);

            DialogUtils.initializeButtonFont(btncambialingua, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(btncambiapassword, DialogUtils.dm.WidthPixels);

            btncambialingua.Click += delegate (object b, EventArgs c) {

                // The language dialog gets an empty callback; it stores its choice itself and asks
                // for the restart.
                ChangeLangPopup changepopup = new ChangeLangPopup(parent, (String res) => { });

                changepopup.Show();
            };

            btncambiapassword.Click += delegate (object b, EventArgs c) {

                // The password dialog opens on top of this one, which stays open underneath.
                new ChangePassPopup(parent).Show();
            };

            // Only dismisses; every change has already been stored as it was made.
            btnxit.Click += delegate (object b, EventArgs c) {

                doToClose.Dismiss();

            };

           
        }
    }
}
