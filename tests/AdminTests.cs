// Tests of the admin home (LiteMainActivity, the Lite admin menu) and the popups it opens, behind the
// integrity check: activate, create, edit, options, import, view/delete, settings, password, language,
// info, backup and DCloud upsell, close. Started through the Android stand-in.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Base;
using DialogoLite;
using DraveBex;
using Xunit;
using R = DialogoLite.Resource;

namespace Dialogo.Tests
{
    public class AdminTests
    {
        /// <summary>
        /// Ends in a slash, so a structure name is appended directly: Strutture + "Prova" is
        /// Prova's folder. As a property it reads GrigliaUtils.pathBase at each use, not once.
        /// </summary>
        static string Strutture => GrigliaUtils.pathBase + "/Strutture/";

        /// <summary>
        /// Read afresh at each use, so an assertion sees what the app has written by then. It
        /// throws if config.xml does not exist.
        /// </summary>
        static string Config => File.ReadAllText(GrigliaUtils.pathBase + "/config.xml");

        /// <summary>
        /// Expected texts come from the resources, so the checks follow the app's current language
        /// rather than fixed wording.
        /// </summary>
        static string Testo(int id) => StandIn.Application.Resources.GetString(id);

        // The structures, then the admin menu.
        static LiteMainActivity Menu(params string[] strutture)
        {
            // The structures are saved before the activity starts, so the menu finds them when it
            // loads. With no names nothing is saved, and structures already on disk stay.
            foreach (var s in strutture)
                TestHost.SaveStructure(s);
            return TestHost.Start<LiteMainActivity>();
        }

        /// <summary>
        /// The cast fails the test when the top dialog is not an AlertDialog.
        /// </summary>
        static string MessaggioInAlto => ((AlertDialog)TestHost.TopDialog).Message;

        // 23. The carousel shows one structure; a swipe down brings the next one, "activate" saves it in config.xml.
        [Fact]
        public void LoScorrimentoSceglieLaStrutturaCheAttivaSalva()
        {
            // Both scopes are disposed in reverse order, FreshData first, even when an assertion
            // throws.
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova", "Seconda");
                var nome = TestHost.Find<TextView>(R.Id.nomeStrutturaAttuale);
                var carosello = TestHost.Find<FlipperView>(R.Id.anteprimastrutture);
                string prima = nome.Text;

                long t = Android.OS.SystemClock.UptimeMillis();
                // The drag is as long as the carousel's layout height. With 300 the finger goes
                // from y 10 to y 310.
                int giu = carosello.LayoutParameters.Height;
                // All three events share the down time t, which makes them one gesture. Their
                // event times rise by 50 ms.
                carosello.DispatchTouchEvent(MotionEvent.Obtain(t, t, MotionEventActions.Down, 10, 10, 0));
                carosello.DispatchTouchEvent(MotionEvent.Obtain(t, t + 50, MotionEventActions.Move, 10, 10 + giu, 0));
                carosello.DispatchTouchEvent(MotionEvent.Obtain(t, t + 100, MotionEventActions.Up, 10, 10 + giu, 0));
                // The swipe's queued work runs before "activate" is pressed, so "activate" acts on
                // the structure the swipe brought.
                TestHost.Idle();
                TestHost.Click(R.Id.btnattiva);

                // With two structures, the one reached must be the other. config.xml must name it
                // as the active one.
                Assert.NotEqual(prima, nome.Text);
                Assert.Contains(nome.Text, new[] { "Prova", "Seconda" });
                Assert.Contains("<strutturaAttiva>" + nome.Text + "</strutturaAttiva>", Config);
            }
        }

        // 24. The name rules: invalid characters, a name in use and an empty name are refused with their
        // alerts; a good name makes the structure's folder with its default styles and its .dsrt, and opens
        // the structure editor on it.
        [Fact]
        public void CreaStrutturaRifiutaINomiNonValidiEFaLaCartella()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                TestHost.Click(R.Id.btncreastruttura);
                // Each refused name's alert is dismissed, and the same popup takes the next name.
                // "  " checks that a name of blanks counts as empty.
                foreach (var (nome, avviso) in new[] { ("Bad/Name", R.String.AletCharactersNameGrid), ("Prova", R.String.AletNomeStrutturaEsistente), ("  ", R.String.AletBadNameStruttura) })
                {
                    TestHost.Type(R.Id.txtnome, nome);
                    TestHost.Click(R.Id.btnsalva);
                    Assert.Equal(Testo(avviso), MessaggioInAlto);
                    TestHost.PressDialogButton(AlertDialog.ButtonPositive);
                }
                Assert.IsType<LiteMainActivity>(TestHost.Current);
                // Only Prova's folder exists, so no refused name left a folder behind.
                Assert.Single(Directory.GetDirectories(Strutture));

                TestHost.Type(R.Id.txtnome, "Nuova");
                TestHost.Click(R.Id.btnsalva);

                var editor = Assert.IsType<LiteCreaStrutturaActivity>(TestHost.Current);
                Assert.Equal("Nuova", editor.Intent.GetStringExtra("NomeStruttura"));
                Assert.Equal("Nuova", Structure.Carica(Strutture + "Nuova/Nuova.dsrt").Name);
                Assert.True(Directory.Exists(Strutture + "Nuova/Griglie"));
                // The new structure gets its .dsrt, a Griglie folder and two default .dsty styles
                // in Stili.
                Assert.Equal(2, Directory.GetFiles(Strutture + "Nuova/Stili", "*.dsty").Length);
            }
        }

        // 25. "Edit structure" opens the structure editor on the structure shown in the carousel.
        [Fact]
        public void ModificaStrutturaApreLEditorSullaStrutturaMostrata()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova", "Seconda");
                string mostrata = TestHost.Find<TextView>(R.Id.nomeStrutturaAttuale).Text;
                TestHost.Click(R.Id.btnselezionescansione);

                var editor = Assert.IsType<LiteCreaStrutturaActivity>(TestHost.Current);
                Assert.Equal(Strutture + mostrata + "/" + mostrata + ".dsrt", editor.Intent.GetStringExtra("PathXML"));
                // GetIntExtra's default 0 differs from the expected 1, so an intent without "Mode"
                // fails.
                Assert.Equal(1, editor.Intent.GetIntExtra("Mode", 0));
                // pathStrutture has no trailing slash, unlike Strutture.
                Assert.Equal(Strutture + mostrata, GrigliaUtils.pathStrutture);
            }
        }

        // 25/26. Without structures, "edit" and "start" only warn.
        [Fact]
        public void SenzaStruttureModificaEAvviaAvvisano()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu();
                TestHost.Click(R.Id.btnselezionescansione);
                Assert.Equal(Testo(R.String.alertMsgNoStruct), MessaggioInAlto);
                // The alert from "edit" is dismissed first, so the next check reads the alert of
                // "start".
                TestHost.PressDialogButton(AlertDialog.ButtonPositive);
                TestHost.Click(R.Id.btnavviastruttura);
                Assert.Equal(Testo(R.String.AletNoGrid2), MessaggioInAlto);
                Assert.IsType<LiteMainActivity>(TestHost.Current);
            }
        }

        // 27. "Input options" opens the scanning settings of the structure shown.
        [Fact]
        public void OpzioniInputApreLaScansioneDellaStruttura()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                TestHost.Click(R.Id.btncondividi);

                var scansione = Assert.IsType<ScansioneActivity>(TestHost.Current);
                Assert.Equal("Prova", scansione.Intent.GetStringExtra("Nome"));
                Assert.Equal(Strutture + "Prova", scansione.Intent.GetStringExtra("Path"));
            }
        }

        // A .dlgs of a structure, exported by the project into the external storage's Dialog folder.
        static void Esporta(string nome)
        {
            TestHost.SaveStructure(nome);
            // ScegliDlgs opens this folder through its "Dialog" row before choosing the file.
            string cartella = Android.OS.Environment.ExternalStorageDirectory.Path + "/Dialog";
            Directory.CreateDirectory(cartella);
            Assert.True(DialogUtils.esportaStruttura(Strutture + nome, cartella + "/" + nome + ".dlgs", "1.2"));
            // Deleting the folder makes the later import create the structure from the .dlgs
            // alone.
            Directory.Delete(Strutture + nome, true);
        }

        static void ScegliDlgs(string nome)
        {
            TestHost.Click(R.Id.btnbackup);
            TestHost.TapRow(R.Id.files, n => n == "Dialog");
            // Rows are matched on the first five characters of the name ("Espor" for Esportata). A
            // name shorter than five characters throws ArgumentOutOfRangeException.
            TestHost.TapRow(R.Id.files, n => n.StartsWith(nome.Substring(0, 5)));
            TestHost.Click(R.Id.btnConferma);
        }

        // 28. "Import" browses the external storage, and the chosen .dlgs becomes a structure of the menu.
        [Fact]
        public void ImportaStrutturaScompattaIlDlgsScelto()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                // Esporta comes before Menu because it deletes the structure's folder.
                Esporta("Esportata");
                Menu("Prova");
                ScegliDlgs("Esportata");

                Assert.Contains(Testo(R.String.tMsgImportSuccess), StandIn.Toasts);
                Assert.Equal("Esportata", Structure.Carica(Strutture + "Esportata/Esportata.dsrt").Name);
                Assert.True(File.Exists(Strutture + "Esportata/Griglie/Esportata/Esportata.dgr"));
                Assert.Contains("Esportata", DialogUtils.nomiStrutture);
            }
        }

        // 28. Importing a structure whose name is in use: refusing the overwrite asks a new name, and the
        // structure comes in under it, the one in use untouched.
        [Fact]
        public void ImportaConNomeInUsoChiedeUnNuovoNome()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                // Here Menu("Prova") saves Prova again after the export, so the import meets a
                // name in use.
                Esporta("Prova");
                Menu("Prova");
                // Kept to prove later that the structure already in use was not overwritten.
                string dsrt = File.ReadAllText(Strutture + "Prova/Prova.dsrt");
                ScegliDlgs("Prova");
                Assert.Equal(Testo(R.String.AletImportStruttura), MessaggioInAlto);
                // Negative refuses the overwrite. The name popup that follows takes the new name.
                TestHost.PressDialogButton(AlertDialog.ButtonNegative);
                TestHost.Type(R.Id.txtnome, "Copia");
                TestHost.Click(R.Id.btnsalva);

                Assert.Equal("Copia", Structure.Carica(Strutture + "Copia/Copia.dsrt").Name);
                Assert.True(File.Exists(Strutture + "Copia/Griglie/Copia/Copia.dgr"));
                Assert.Equal(dsrt, File.ReadAllText(Strutture + "Prova/Prova.dsrt"));
            }
        }

        // 29. "View structures" lists them; one chosen shows its preview and its buttons; "delete", confirmed,
        // removes its folder and the menu's list is recomputed.
        [Fact]
        public void VisualizzaStruttureEliminaLaStrutturaScelta()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova", "Seconda");
                TestHost.Click(R.Id.btnmodificastrutture);
                // Rows are tapped through the grid's child views, so the test first waits until
                // both exist.
                TestHost.Until(() => TestHost.Find<GridView>(R.Id.structs).ChildCount == 2);
                TestHost.TapRow(R.Id.structs, n => n == "Prova");
                var elimina = TestHost.Find<LinearLayout>(R.Id.line_b);
                Assert.Equal(ViewStates.Visible, elimina.Visibility);
                TestHost.Click(TestHost.Search<Button>(elimina, b => b.Text == Testo(R.String.popupBtnDelete)));
                // The message is compared with a fixed Italian text, so this check holds only
                // while the app runs in Italian.
                Assert.Equal("Eliminare la struttura Prova e tutte le sue griglie?", MessaggioInAlto);
                TestHost.PressDialogButton(AlertDialog.ButtonPositive);
                // The list is rebuilt after the delete, so the test waits for the single remaining
                // row.
                TestHost.Until(() => TestHost.Find<GridView>(R.Id.structs).ChildCount == 1);

                Assert.False(Directory.Exists(Strutture + "Prova"));
                Assert.True(Directory.Exists(Strutture + "Seconda"));
                Assert.Equal(new[] { "Seconda" }, DialogUtils.nomiStrutture);
            }
        }

        // The viewer's preview (admin home -> view structures or grids -> the rows tapped), then one of its buttons.
        static void Anteprima(int visualizza, int bottone, params string[] righe)
        {
            TestHost.Click(visualizza);
            // Rows are tapped in order. A grid needs its structure's row and then its own
            // ("Prova", "Prova"). A structure needs only its name.
            foreach (var riga in righe)
                TestHost.TapRow(R.Id.structs, n => n == riga);
            TestHost.Click(TestHost.Search<Button>(TestHost.Find<LinearLayout>(R.Id.line_b), b => b.Text == Testo(bottone)));
        }

        // 29. "Edit" in the viewer: a grid opens in the grid editor, a structure in the structure editor.
        [Fact]
        public void VisualizzaModificaApreLEditor()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                Anteprima(R.Id.btnmodificagriglia, R.String.popupBtnEdit, "Prova", "Prova");
                Assert.Equal("Prova", Assert.IsType<LiteGrigliaActivity>(TestHost.Current).griglia.name);

                // Menu() with no names starts a new admin menu over the same data. Prova is still
                // saved from the first call.
                Menu();
                Anteprima(R.Id.btnmodificastrutture, R.String.popupBtnEdit, "Prova");
                Assert.Equal("Prova", Assert.IsType<LiteCreaStrutturaActivity>(TestHost.Current).attuale.Name);
            }
        }

        // 29. "Export": the structure is written as <name>.dlgs in the external storage, and imports back.
        [Fact]
        public void VisualizzaEsportaUnDlgsCheSiReimporta()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                Anteprima(R.Id.btnmodificastrutture, R.String.popupBtnExport, "Prova");
                // The viewer exports to the storage root, not to the Dialog folder that Esporta
                // uses.
                string dlgs = Android.OS.Environment.ExternalStorageDirectory.Path + "/Prova.dlgs";
                Assert.Contains(Testo(R.String.tMsgExportSuccessOn) + " " + dlgs, StandIn.Toasts);

                TestHost.Click(R.Id.btnclose);
                // Removing Prova first means the import meets no name in use and asks nothing
                // about overwriting.
                Directory.Delete(Strutture + "Prova", true);
                Menu();
                TestHost.Click(R.Id.btnbackup);
                // The file lies at the storage root, so unlike ScegliDlgs no "Dialog" row is
                // tapped first.
                TestHost.TapRow(R.Id.files, n => n.StartsWith("Prova"));
                TestHost.Click(R.Id.btnConferma);

                Assert.Contains(Testo(R.String.tMsgImportSuccess), StandIn.Toasts);
                Assert.Equal("Prova", Structure.Carica(Strutture + "Prova/Prova.dsrt").Name);
                Assert.True(File.Exists(Strutture + "Prova/Griglie/Prova/Prova.dgr"));
            }
        }

        // 29. "Duplicate": the copy, under the name asked, is a structure of its own, and the list shows it.
        [Fact]
        public void VisualizzaDuplicaCopiaLaStrutturaColNuovoNome()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                Anteprima(R.Id.btnmodificastrutture, R.String.popupBtnClone, "Prova");
                TestHost.Type(R.Id.txtnome, "Copia");
                TestHost.Click(R.Id.btnsalva);

                TestHost.Until(() => TestHost.Find<GridView>(R.Id.structs).ChildCount == 2);
                Assert.Equal("Copia", Structure.Carica(Strutture + "Copia/Copia.dsrt").Name);
                Assert.True(File.Exists(Strutture + "Copia/Griglie/Copia/Copia.dgr"));
                // The original's grid is still in place, so the copy is a separate structure and
                // not a move.
                Assert.True(File.Exists(Strutture + "Prova/Griglie/Prova/Prova.dgr"));
                Assert.Contains("Copia", DialogUtils.nomiStrutture);
            }
        }

        // 29. "Shortcut": the home screen's launcher is asked for a shortcut that starts the structure past the
        // loading (the stand-in records the request; no test launches it).
        [Fact]
        public void VisualizzaCollegamentoLoChiedeAlLauncher()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                Anteprima(R.Id.btnmodificastrutture, R.String.popupBtnShortcut, "Prova");

                // The predicate makes the check require exactly one install-shortcut request,
                // whatever else went out.
                var richiesta = Assert.Single(StandIn.OutsideIntents, i => i.Action == "com.android.launcher.action.INSTALL_SHORTCUT");
                Assert.Equal("Prova", richiesta.GetStringExtra("android.intent.extra.shortcut.NAME"));
                var avvio = (Intent)richiesta.GetParcelableExtra("android.intent.extra.shortcut.INTENT");
                // The default false means a shortcut intent without the extra fails.
                Assert.True(avvio.GetBooleanExtra("IgnoraCaricamento", false));
                Assert.Equal(Strutture + "Prova", avvio.GetStringExtra("Path"));
                Assert.Equal("Prova", avvio.GetStringExtra("Nome"));
            }
        }

        // 30. Settings: "ask password" is saved in config.xml, letters-to-predict in the preferences.
        [Fact]
        public void ImpostazioniSalvanoRichiestaPasswordELettere()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var menu = Menu("Prova");
                TestHost.Click(R.Id.btncambiapassword);
                // "Ask password" starts checked, so one click turns it off.
                Assert.True(TestHost.Find<CheckBox>(R.Id.askpass).Checked);
                TestHost.Click(R.Id.askpass);
                TestHost.Click(R.Id.btnLettersMore);

                Assert.Contains("<requestPassword>false</requestPassword>", Config);
                Assert.Equal("4", TestHost.Find<TextView>(R.Id.nletters).Text);
                // GetValue's default 3 is not the expected 4, so a missing key fails the check.
                Assert.Equal(4, TestHost.Preferences(menu).GetValue<int>("TextLenghtToPredict", 3));
            }
        }

        // 31. Change password: old, new and confirmation right → config.xml keeps the new one.
        [Fact]
        public void CambiaPasswordSalvaLaNuovaPassword()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                TestHost.Click(R.Id.btncambiapassword);
                TestHost.Click(R.Id.btncambiapass);
                // "admin" is the password of the fresh data, as the last check of the refusals
                // test confirms.
                TestHost.Type(R.Id.txtold, "admin");
                TestHost.Type(R.Id.txtnew, "segreta");
                TestHost.Type(R.Id.txtconfirm, "segreta");
                TestHost.Click(R.Id.btnsalva);

                Assert.Contains("<pass>segreta</pass>", Config);
                Assert.Contains(Testo(R.String.tMsgPasswordSaved), StandIn.Toasts);
                // The password popup is gone once the save succeeds.
                Assert.Null(StandIn.FindView(R.Id.txtold));
            }
        }

        // 31. A wrong old password, a confirmation that differs, a reserved character: each is refused
        // with its alert and the password stays.
        [Fact]
        public void CambiaPasswordRifiutaErrori()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                TestHost.Click(R.Id.btncambiapassword);
                TestHost.Click(R.Id.btncambiapass);
                // Each case breaks one rule with the others right. Each alert is dismissed before
                // the next case is typed.
                foreach (var (vecchia, nuova, conferma, avviso) in new[] {
                    ("sbagliata", "segreta", "segreta", R.String.alertMsgPasswordOldInvalid),
                    ("admin", "segreta", "diversa", R.String.alertMsgPasswordNotMatch),
                    ("admin", "se" + DialogUtils.reservedChars[0] + "greta", "se" + DialogUtils.reservedChars[0] + "greta", R.String.alertMsgPasswordHasSpecialChar) })
                {
                    TestHost.Type(R.Id.txtold, vecchia);
                    TestHost.Type(R.Id.txtnew, nuova);
                    TestHost.Type(R.Id.txtconfirm, conferma);
                    TestHost.Click(R.Id.btnsalva);
                    Assert.Equal(Testo(avviso), MessaggioInAlto);
                    TestHost.PressDialogButton(AlertDialog.ButtonPositive);
                }
                Assert.Equal("admin", DialogUtils.principale.pass);
                // No refused change wrote config.xml.
                Assert.False(File.Exists(GrigliaUtils.pathBase + "/config.xml"));
            }
        }

        // 32. Change language: among the activated languages the one tapped becomes the app's language;
        // the restart alert's OK closes the app.
        [Fact]
        public void CambiaLinguaSalvaLaLinguaERiavvia()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var menu = Menu("Prova");
                var pref = TestHost.Preferences(menu);
                // Two languages are activated, joined by "-", with Italian as the current one.
                pref.PutString("ActivedLangs", "it-en");
                pref.PutString("ActualLang", "it");
                // The preferences are committed before the language popup opens and reads them.
                pref.Commit();
                TestHost.Click(R.Id.btncambiapassword);
                TestHost.Click(R.Id.btncambialingua);
                var lingue = (ListView)TestHost.Find<LinearLayout>(R.Id.lineLingua).GetChildAt(0);
                // Rows without a fontname view give null and are passed over. "en" picks English's
                // row, whose cmdline view is then tapped.
                var riga = Enumerable.Range(0, lingue.ChildCount).Select(lingue.GetChildAt)
                    .First(r => r.FindViewById<TextView>(R.Id.fontname)?.Text == "en");
                TestHost.Click(riga.FindViewById(R.Id.cmdline));
                TestHost.Click(R.Id.btnConfirm);

                Assert.Equal("en", TestHost.Preferences(menu).GetString("ActualLang", ""));
                Assert.Equal(Testo(R.String.rebootRequestContent), MessaggioInAlto);
                TestHost.PressDialogButton(AlertDialog.ButtonPositive);
                // The restart alert's OK ends every activity.
                Assert.Empty(StandIn.Activities);
            }
        }

        // 33. Info shows the version and hands website, mail and phone over to the apps that do them.
        [Fact]
        public void InfoMostraLaVersioneEApreSitoMailETelefono()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                TestHost.Click(R.Id.line_fatto);
                Assert.Contains(Testo(R.String.versionvalue), TestHost.Find<TextView>(R.Id.versionInfo).Text);
                TestHost.Click(R.Id.website);
                TestHost.Click(R.Id.mail);
                TestHost.Click(R.Id.number);

                var fuori = StandIn.OutsideIntents;
                // The order of the intents follows the order of the clicks, and the index checks
                // below rely on it.
                Assert.Equal(new[] { Intent.ActionView, Intent.ActionSendto, Intent.ActionDial }, fuori.Select(i => i.Action));
                Assert.Equal("mailto:info@vendor.example", fuori[1].Data.ToString());
                Assert.Equal("tel:+39 0123456789", fuori[2].Data.ToString());
            }
        }

        // 34. In the Lite version "backup" offers the full version: its button hands over to the store.
        [Fact]
        public void BackupNellaLiteRimandaAlloStore()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                TestHost.Click(R.Id.line_bu);
                Assert.Equal(Testo(R.String.BuyNewVersion_Msg), MessaggioInAlto);
                TestHost.PressDialogButton(AlertDialog.ButtonPositive);

                // Only the store intent may go out.
                var store = Assert.Single(StandIn.OutsideIntents);
                Assert.Equal(Intent.ActionView, store.Action);
                Assert.Equal("market:///details?id=com.example.dialogoweb", store.Data.ToString());
            }
        }

        // 35. DCloud: the alert offers the full version or the DCloud video, which goes to YouTube.
        [Fact]
        public void DCloudMostraIlVideo()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                TestHost.Click(R.Id.line_dcloud);
                Assert.Equal(Testo(R.String.DCloudBuyNewVersion_Msg), MessaggioInAlto);
                // Negative is the video choice. Positive would offer the full version.
                TestHost.PressDialogButton(AlertDialog.ButtonNegative);

                var video = Assert.Single(StandIn.OutsideIntents);
                Assert.Equal(Intent.ActionView, video.Action);
                Assert.Equal("vnd.youtube://watch?v=PGvFzjo-EeE", video.Data.ToString());
            }
        }

        // 36. "Close" ends every activity of the app.
        [Fact]
        public void ChiudiChiudeLApp()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Menu("Prova");
                TestHost.Click(R.Id.line_chiudi);
                Assert.Empty(StandIn.Activities);
            }
        }
    }
}
