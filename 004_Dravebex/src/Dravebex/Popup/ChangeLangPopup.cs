/*
 * Lets the user pick the application language from the languages stored as activated, and offers
 * buttons to enter an activation code or to buy one. Show reads "ActivedLangs" and "ActualLang"
 * from a Settings store, fills a scrolling list padded with blank rows, and preselects the stored
 * language. When scrolling stops, the row in the middle of the list becomes the choice. Confirming
 * writes that choice back as "ActualLang" and asks for a restart; accepting the restart calls
 * DActivityManager.close.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DraveBex
{
    /// <summary>
    /// This popup is used to change the language of the application
    /// </summary>
    public class ChangeLangPopup : ActivityPopup
    {
        private Action<String> callback;

        private String actualLang = "";

        /// <summary>
        /// Filled by Show, with two blank entries before and two after the real languages.
        /// </summary>
        private List<String> languageList = new List<string>();

        public ChangeLangPopup(Activity act, Action<String> callback) : base(act)
        {
            this.callback = callback;
        }

        public override void Show()
        {
                       
            //Creazione popup

            LayoutInflater factory = LayoutInflater.From(parent);
            View newView = factory.Inflate(Resource.Layout.CambiaLinguaLayout, null);
            // The dialog is shown before SetContentView because AlertDialog installs its own
            // layout on first show.
            AlertDialog popup = new AlertDialog.Builder(parent).Create();
            popup.Show();
            Window window = popup.Window;

            window.SetContentView(newView);

            TextView title = window.FindViewById<TextView>(Resource.Id.title);
            DialogUtils.InitializeHeadFont(title, (int)DialogUtils.dm.WidthPixels * 2);
            LinearLayout lineLingua = window.FindViewById<LinearLayout>(Resource.Id.lineLingua);

            DialogListView lingua = new DialogListView(parent);
            // The container is 60% of the screen width and height; the list inside it is 20% of
            // the width and 40% of the height.
            lineLingua.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.6);
            lineLingua.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.6);

            lingua.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.2);
            lingua.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.4);

            Button btnCompra = window.FindViewById<Button>(Resource.Id.btnCompra);
            Button btnAttiva = window.FindViewById<Button>(Resource.Id.btnAttiva);
            Button btnConfirm = window.FindViewById<Button>(Resource.Id.btnConfirm);
            Button btnclose = window.FindViewById<Button>(Resource.Id.btnclose);

            lineLingua.AddView(lingua);

            // SettingsPopup uses the same store name "DATA" and the same key material
            // (SecurityController.Salt, package name, the device's Secure.AndroidId), so both
            // dialogs read and write the same values.
            Settings sett = new Settings(parent, "DATA",
                        new SettingsOb(SecurityController.Salt, parent.PackageName,
                        Android.Provider.Settings.Secure.GetString(parent.ContentResolver,
                            Android.Provider.Settings.Secure.AndroidId)));

            // "ActivedLangs" holds codes joined by '-'. An empty or missing value splits into one
            // empty string, which still adds one blank language row.
            string[] ulLangs = sett.GetString("ActivedLangs", "").Split('-');
            // Index 2 is the first real language after the two leading blanks. It stays selected
            // when no stored code equals "ActualLang".
            int indexSelect = 2;
            int tmpindex = 2;


            // Example: "it-en-fr" with ActualLang "en" gives the rows "", "", "it", "en", "fr",
            // "", "" and indexSelect 3.
            languageList.Add("");
            languageList.Add("");
            foreach (var lang in ulLangs)
            {

                // The row shows the code as normalised by Java Locale, while the match below
                // compares the raw stored code.
                languageList.Add(new Java.Util.Locale(lang).Language);

                if (lang == sett.GetString("ActualLang", ""))
                    indexSelect = tmpindex;


                tmpindex++;

            }
            languageList.Add("");
            languageList.Add("");
            
            // The adapter gets the list view itself so it can scroll it; performScroll then brings
            // the stored language to the selected position.
            lingua.Adapter = new ChooseAdapter(parent, Resource.Layout.RowTemplate, languageList.ToArray(), lingua);

            ((ChooseAdapter)lingua.Adapter).performScroll(indexSelect);
            
            DialogUtils.initializeButtonFont(btnCompra, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(btnAttiva, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(btnConfirm, DialogUtils.dm.WidthPixels);

            // When scrolling stops, the row under the vertical middle of the list (x 0, half its
            // layout height) is passed to performScroll, which snaps the choice to it.
            lingua.ScrollStateChanged += delegate (object sender, AbsListView.ScrollStateChangedEventArgs e)
            {
                if (e.ScrollState == ScrollState.Idle)
                    ((ChooseAdapter)lingua.Adapter).performScroll(lingua.PointToPosition(0, lingua.LayoutParameters.Height / 2));
            };

            btnclose.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
            btnclose.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);

            btnclose.Click += delegate (object b, EventArgs c)
            {
                popup.Cancel();
                popup.Dismiss();
            };

            //Creazione popup per l'inserimmento del codice lingua
            btnAttiva.Click += delegate (object b, EventArgs c)
            {

                // The callback has an empty body, so an accepted code changes nothing in this
                // dialog and does not close the code dialog.
                ActiveLanguagePopup activelangpopup = new ActiveLanguagePopup(parent, parent.Resources.GetString(Resource.String.insertLangCodeTitle),
                        parent.Resources.GetString(Resource.String.btnInsertLangCode),
                        (string res, AlertDialog codepopup) => {

                        });

                activelangpopup.Show();

            };

            btnCompra.Click += delegate (object b, EventArgs c) {


                   // Buying only shows a notice, and its callback does nothing.
                   DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle),
                   parent.Resources.GetString(Resource.String.featureComingSoon), false, (res) =>
                   {

                   }, parent);



            };




            btnConfirm.Click += delegate (object b, EventArgs c) {

                
                actualLang = ((ChooseAdapter)lingua.Adapter).GetScelta();
                
                // The adapter's current choice is wrapped in a Locale so that its normalised
                // language code is what gets stored.
                Java.Util.Locale locale = new Java.Util.Locale(actualLang);

                sett.PutString("ActualLang", locale.Language);
                sett.Commit();

                // The language is saved before the restart question, so declining still keeps it
                // for the next start. This dialog closes right after the alert appears, without
                // waiting for the answer.
                DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.rebootRequestTitle),
                    parent.Resources.GetString(Resource.String.rebootRequestContent), true, (res) =>
                    {

                        // Only Ok closes the app through DActivityManager.close; any other answer
                        // leaves it running.
                        if (res == Android.App.Result.Ok)
                        {
                            DActivityManager.close();

                        }
                        
                    }, parent);

                popup.Cancel();
                popup.Dismiss();
            };
            
        }
    }
}
