// Tests of the user side (jobs 10-22 but 13, the eye tracker, which the stand-in device does not have):
// structures made and saved with the project's own Grid/Structure code, opened in LiteLatoUtente as the app
// opens them; cells tapped, switch scanning, touch selection, benches, prediction, unlock to admin.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using SystemClock = Android.OS.SystemClock;
using Android.Speech.Tts;
using Android.Views;
using Android.Widget;
using Base;
using DialogoLite;
using DraveBex;
using Xunit;

namespace Dialogo.Tests
{
    public class UserSideTests
    {
        /// <summary>
        /// A property, because pathBase changes with every FreshData folder.
        /// </summary>
        static string Strutture => GrigliaUtils.pathBase + "/Strutture/";

        // A cell of a grid as the grid editor makes it: place, text, type and commands.
        static CellaView Cella(int id, int x, int y, string testo, TipoCella tipo, params string[][] comandi)
        {
            var cv = new CellaView(StandIn.Application);
            cv.ID = id;
            // The first and last cell are the same place, so the cell spans one slot at (x, y).
            cv.Primo = new CellaVuotaView(StandIn.Application) { X = x, Y = y };
            cv.Ultimo = new CellaVuotaView(StandIn.Application) { X = x, Y = y };
            cv.testo = testo;
            cv.tipo = tipo;
            // Each command is a list: its name, then its arguments, e.g. ["Leggi Testo", "Voglio
            // il pane"].
            cv.comandi = comandi.Select(c => c.ToList()).ToList();
            cv.scrittura_banco = comandi.Length == 0;   // cells with commands do not write on the bench
            return cv;
        }

        static string[] Cmd(params string[] c) => c;

        // A grid saved into the structure's folder by the project's own code (Grid.CellsToSerialize, SalvaSoloXMLin).
        static void SalvaGriglia(string struttura, string nome, int righe, int colonne, params CellaView[] celle)
        {
            var g = new Grid();
            g.name = nome;
            g.rows = righe;
            g.columns = colonne;
            g.viewCelle = celle.ToList();
            // CellsToSerialize runs on viewCelle before the XML is written.
            g.CellsToSerialize();
            GrigliaUtils.pathStrutture = Strutture + struttura;   // as the structure editor sets it
            g.SalvaSoloXMLin(Strutture + struttura);
        }

        // The structure saved as the project saves it and made the active one (config.xml).
        static void SalvaStrutturaAttiva(string nome)
        {
            var s = new Structure(StandIn.Application, nome, "");
            s.Name = nome;
            s.Salva();
            // The active structure is written to config.xml, which the user side reads when it
            // starts.
            DialogUtils.principale.strutturaAttiva = nome;
            DialogUtils.principale.Salva();
        }

        static CellaView CellaConTesto(LatoUtente utente, string testo) => utente.griglia.viewCelle.First(c => c.testo == testo);

        // The user side on a structure "Casa" whose main grid has the given cells (one row).
        static LiteLatoUtente ApriGriglia(Intent intent, params CellaView[] celle)
        {
            SalvaStrutturaAttiva("Casa");
            // One row with one column per cell; the helpers below put cell x in column x.
            SalvaGriglia("Casa", "Casa", 1, celle.Length, celle);
            var utente = TestHost.Start<LiteLatoUtente>(intent);
            // Lets the start-up's delayed messages run before the test taps anything.
            TestHost.Wait(1000);
            return utente;
        }

        static LiteLatoUtente ApriGriglia(params CellaView[] celle) => ApriGriglia(null, celle);

        /// <summary>
        /// x is both the cell's id and its column.
        /// </summary>
        static CellaView Parla(int x, string testo, string frase) => Cella(x, x, 0, testo, TipoCella.Normale, Cmd("Leggi Testo", frase));

        static void Tocca(View v, MotionEventActions azione, float x, float y)
        {
            long t = SystemClock.UptimeMillis();
            v.DispatchTouchEvent(MotionEvent.Obtain(t, t, azione, x, y, 0));
        }

        // The hidden unlock gesture: along the bottom edge from the left corner through the centre to the right corner.
        static void ScorriInBasso(LatoUtente utente)
        {
            // The swipe runs 5 px above the bottom edge, from x = 5 to w - 5. On a 1080 px wide
            // screen that is Down at 5, Move at 540 and 1075, Up at 1075.
            float w = DialogUtils.dm.WidthPixels, y = DialogUtils.dm.HeightPixels - 5;
            Tocca(utente.body, MotionEventActions.Down, 5, y);
            Tocca(utente.body, MotionEventActions.Move, w / 2, y);
            Tocca(utente.body, MotionEventActions.Move, w - 5, y);
            Tocca(utente.body, MotionEventActions.Up, w - 5, y);
            TestHost.Idle();
        }

        static CellaView Banco(int x, TipoCella tipo) => Cella(x, x, 0, "", tipo);

        static CellaView Scrive(int x, string testo) => Cella(x, x, 0, testo, TipoCella.Normale);

        static CellaView Comando(int x, string testo, string comando) => Cella(x, x, 0, testo, TipoCella.Normale, Cmd(comando));

        static List<View> Figli(ViewGroup g) => Enumerable.Range(0, g.ChildCount).Select(g.GetChildAt).ToList();

        // The user side opens the active structure (config.xml) on its main grid; a tapped cell jumps
        // to a second grid ("Salta a Griglia"), whose cell says its text ("Leggi Testo") and goes back
        // ("Salta a Precedente").
        [Fact]
        public void CellaToccataParlaESaltaAUnAltraGriglia()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                SalvaStrutturaAttiva("Casa");
                SalvaGriglia("Casa", "Casa", 1, 1,
                    Cella(0, 0, 0, "Cibo", TipoCella.Normale, Cmd("Salta a Griglia", "Cibo")));
                SalvaGriglia("Casa", "Cibo", 1, 1,
                    Cella(0, 0, 0, "Pane", TipoCella.Normale, Cmd("Leggi Testo", "Voglio il pane"), Cmd("Salta a Precedente")));

                var utente = TestHost.Start<LiteLatoUtente>();
                TestHost.Wait(1000);
                Assert.Equal("Casa", utente.griglia.name);
                // The assert below checks that the user side is still on screen after Back.
                StandIn.PressBack();   // the Back key does not leave the user side
                Assert.Same(utente, TestHost.Current);

                StandIn.Tap(CellaConTesto(utente, "Cibo"));
                TestHost.Wait(1000);
                Assert.Equal("Cibo", utente.griglia.name);
                StandIn.Tap(CellaConTesto(utente, "Pane"));
                TestHost.Wait(1000);

                // Only the phrase is spoken, not the cell's text. The last command, "Salta a
                // Precedente", brings back "Casa".
                Assert.Equal(new[] { "Voglio il pane" }, TestHost.Spoken());
                Assert.Equal("Casa", utente.griglia.name);
            }
        }

        // Step scanning with two switches (the tablet's own keys, as the sensor dialog maps them),
        // reading each highlighted cell aloud: "next" moves the highlight to the second cell, "exec" selects
        // it and it speaks. With no external switch the user side says that no sensor was found.
        [Fact]
        public void ScansioneAPassiConDueSensori()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                // Manual means one step per "next" press. leggiContenuto reads each highlighted
                // cell aloud.
                var scansione = new ScanParameters { tipo = TipoScansione.Sequenziale, manuale = true, leggiContenuto = true };
                scansione.sensori.Add(new Scansione.Sensore { tasto = Keycode.VolumeUp, dispositivo = "gpio-keys", funzione = Scansione.FunzioneSensore.NEXT });
                scansione.sensori.Add(new Scansione.Sensore { tasto = Keycode.VolumeDown, dispositivo = "gpio-keys", funzione = Scansione.FunzioneSensore.OK });
                // Saved and read back, so the test scans with what the storage returns, as the
                // user side would.
                scansione.salvaNuovaScansione();
                Scansione.scansioneAttiva = ScanParameters.caricaScansione();

                var utente = ApriGriglia(Parla(0, "Acqua", "Ho sete"), Parla(1, "Pane", "Ho fame"));
                Assert.Contains("Nessun sensore trovato.", StandIn.Toasts);
                // The highlight starts on the first cell.
                Assert.True(Scansione.scansioneAttiva.scanViews[0].scansioneAttivata);

                StandIn.PressKey(Keycode.VolumeUp);
                Assert.True(Scansione.scansioneAttiva.scanViews[1].scansioneAttivata);
                Assert.False(Scansione.scansioneAttiva.scanViews[0].scansioneAttivata);

                StandIn.PressKey(Keycode.VolumeDown);
                // "Acqua" is read when the scan starts, "Pane" after "next", "Ho fame" on "exec",
                // and "Acqua" again as the scan restarts on the first cell.
                Assert.Equal(new[] { "Acqua", "Pane", "Ho fame", "Acqua" }, TestHost.Spoken());   // then the scan starts again
            }
        }

        // Touch with a pre-selection time, chosen in the input options: "Tocco singolo" (where the screen
        // opens) with the time list dragged three rows on, saved with "done"; on the user side a quick tap
        // on a cell selects nothing, a finger held on another cell longer than the time selects it at the
        // first touch, and it speaks.
        [Fact]
        public void ToccoSingolo_ConTempoDiPreselezioneDalleOpzioni()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                SalvaStrutturaAttiva("Casa");
                SalvaGriglia("Casa", "Casa", 1, 2, Parla(0, "Acqua", "Ho sete"), Parla(1, "Pane", "Ho fame"));
                TestHost.Start<LiteMainActivity>();
                TestHost.Click(DialogoLite.Resource.Id.btncondividi);
                // The time is read before the change, so the saved value can be compared with it.
                int prima = Scansione.scansioneAttiva.timescanMs;
                var tempi = TestHost.Search<DialogListView>(TestHost.Find<View>(DialogoLite.Resource.Id.line_sizelist), l => true);
                // The list is dragged up by three row heights with no hold.
                TestHost.Drag(tempi, 0, 3 * tempi.GetChildAt(0).Height, 0);
                TestHost.Click(DialogoLite.Resource.Id.line_fatto);
                // Three rows on adds 300 ms, i.e. 100 ms per row.
                Assert.Equal(prima + 300, ScanParameters.caricaScansione().timescanMs);

                var utente = TestHost.Start<LiteLatoUtente>();
                TestHost.Wait(1000);
                StandIn.Tap(CellaConTesto(utente, "Acqua"));
                // The tap is shorter than the pre-selection time, so nothing is said.
                Assert.Empty(TestHost.Spoken());

                var cella = CellaConTesto(utente, "Pane");
                Tocca(cella, MotionEventActions.Down, 5, 5);
                // The cell sits in a ScanView, which shows the selection.
                var riquadro = (ScanView)cella.Parent;
                for (int i = 0; i < 250 && !riquadro.selezionata; i++)
                    StandIn.RunUntilIdle(20);   // the finger stays until the cell shows it is selected
                Assert.True(riquadro.selezionata);
                Tocca(cella, MotionEventActions.Up, 5, 5);
                TestHost.Idle();
                Assert.Equal(new[] { "Ho fame" }, TestHost.Spoken());
            }
        }

        // The text bench on screen: a cell writes its text on the bench, the "Leggi" cell reads the bench aloud.
        [Fact]
        public void BancoTestiScriveELegge()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                // The bench is in column 0; the Scrive cells have no commands, so they write on
                // it.
                var utente = ApriGriglia(Banco(0, TipoCella.BancoTesto), Scrive(1, "ciao "), Scrive(2, "mamma"), Comando(3, "Leggi", "Leggi"));
                Assert.Contains(utente.bancoTestoView, Figli(utente.gv));

                StandIn.Tap(CellaConTesto(utente, "ciao "));
                StandIn.Tap(CellaConTesto(utente, "mamma"));
                StandIn.Tap(CellaConTesto(utente, "Leggi"));

                // The trailing space of "ciao " separates the two words.
                Assert.Equal("ciao mamma", utente.bancoTestoView.Text);
                Assert.Equal(new[] { "ciao mamma" }, TestHost.Spoken());
            }
        }

        // The symbol bench on screen: cells add their symbols, "Salva Documento" saves the sentence in DocSimboli.
        [Fact]
        public void BancoSimboliSalvaLaFrase()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var utente = ApriGriglia(Banco(0, TipoCella.BancoSimboli), Scrive(1, "io"), Scrive(2, "mangio"), Comando(3, "salva", "Salva Documento"));

                foreach (string t in new[] { "io", "mangio", "salva" })
                    StandIn.Tap(CellaConTesto(utente, t));

                string nome = utente.bancoSimboliView.DocumentoAttuale.nome;
                Assert.True(File.Exists(GrigliaUtils.pathBase + "/DocSimboli/" + nome + ".xml"));
                // Only the symbol cells are saved; "salva" has a command, so it writes nothing on
                // the bench.
                Assert.Equal(new[] { "io", "mangio" }, DocumentoSimboli.Carica(nome).testo);
            }
        }

        // The calculator bench on screen: digits from cells, operation and "=" from command cells.
        [Fact]
        public void BancoCalcoliDalleCelle()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var utente = ApriGriglia(Banco(0, TipoCella.BancoCalcoli), Scrive(1, "12"), Comando(2, "diviso", "Divisione"), Scrive(3, "5"), Comando(4, "uguale", "Risolvi"));

                foreach (string t in new[] { "12", "diviso", "5", "uguale" })
                    StandIn.Tap(CellaConTesto(utente, t));

                // 12 / 5 gives 2.4, written with a point and ending with a newline.
                Assert.Equal("12 / 5 = 2.4\n", utente.bancoCalcoliView.Text);
            }
        }

        // The multimedia bench lists the device's audio through the media store: with none on the
        // device it says so; with two files on the external storage it lists both; "Riproduci Audio" plays
        // one (its title on the bench) and "Pausa" pauses it.
        [Fact]
        public void BancoMultimediaElencaRiproduceEMetteInPausa()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                string musica = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryMusic).Path;
                string mare = Path.Combine(musica, "Mare.mp3");
                var utente = ApriGriglia(Banco(0, TipoCella.BancoMultimedia), Comando(1, "audio", "Elenca Audio"),
                    Cella(2, 2, 0, "mare", TipoCella.Normale, Cmd("Riproduci Audio", mare)), Comando(3, "pausa", "Pausa"));
                var banco = utente.bancoMultimediaView;
                Assert.Contains(banco, Figli(utente.gv));

                StandIn.Tap(CellaConTesto(utente, "audio"));
                // The first listing runs before any file exists.
                Assert.Contains("Nessun file audio trovato.", StandIn.Toasts);

                Directory.CreateDirectory(musica);
                // Two 64-byte files; the list shows their names without ".mp3", in the order
                // asserted.
                File.WriteAllBytes(Path.Combine(musica, "Ciao.mp3"), new byte[64]);
                File.WriteAllBytes(mare, new byte[64]);
                StandIn.Tap(CellaConTesto(utente, "audio"));
                var elenco = Figli(banco).OfType<ListView>().Single();
                Assert.Equal(new[] { "Ciao", "Mare" }, Figli(elenco).Select(r => r.FindViewById<TextView>(DialogoLite.Resource.Id.cmdname).Text));

                StandIn.Tap(CellaConTesto(utente, "mare"));
                Assert.True(banco.IsPlaying);
                // While a track plays, its title follows ": " on the bench.
                Assert.NotNull(TestHost.Search<TextView>(banco, t => t.Text.EndsWith(": Mare")));
                StandIn.Tap(CellaConTesto(utente, "pausa"));
                Assert.False(banco.IsPlaying);
            }
        }

        // Word prediction on screen: after three letters on the text bench the prediction cells show
        // the dictionary's words (shortest first); a tapped prediction completes the word on the bench.
        [Fact]
        public void PredizioneCompletaLaParola()
        {
            // The app's resource locale is not restored by FreshData, so it is saved here and put
            // back in finally.
            var conf = StandIn.Application.Resources.Configuration;
            var lingua = conf.Locale;
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            try
            {
                // The Italian locale makes the prediction use Dictionary-It.sqlite.
                conf.Locale = new Java.Util.Locale("it", "IT");
                Directory.CreateDirectory(GrigliaUtils.pathBase + "/Dictionaries");
                var sqlite = new SQLite.SQLiteConnection(GrigliaUtils.pathBase + "/Dictionaries/Dictionary-It.sqlite");
                sqlite.CreateTable<CWord>();
                foreach (string w in new[] { "canzone", "cane", "canto", "casa" })
                    sqlite.Insert(new CWord { word = w, used = 0, original = 1 });
                sqlite.Close();

                var utente = ApriGriglia(Banco(0, TipoCella.BancoTesto), Scrive(1, "can"),
                    Cella(2, 2, 0, "", TipoCella.Predizione), Cella(3, 3, 0, "", TipoCella.Predizione));

                StandIn.Tap(CellaConTesto(utente, "can"));
                var predette = utente.griglia.GetOnlyPredictionCells();
                // The prediction cells are filled off the main thread, so the test waits for the
                // second one.
                TestHost.Until(() => predette[1].testo != "");
                Assert.Equal(new[] { "cane", "canto" }, predette.Select(c => c.testo));

                StandIn.Tap(predette[1]);
                // "can" becomes "canto" followed by a space.
                Assert.Equal("canto ", utente.bancoTestoView.Text);
            }
            finally { conf.Locale = lingua; }
        }

        // A "Banco Calcoli" cell puts the calculator in the text bench's cell; the cells then write on it.
        [Fact]
        public void CambioBancoDaTestiACalcoli()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var utente = ApriGriglia(Banco(0, TipoCella.BancoTesto), Comando(1, "calcoli", "Banco Calcoli"), Scrive(2, "9"));

                StandIn.Tap(CellaConTesto(utente, "calcoli"));
                StandIn.Tap(CellaConTesto(utente, "9"));

                // The calculator takes the text bench's place in the grid; the "9" then goes to
                // it, and the text bench stays empty.
                Assert.Equal(TipoCella.Calcoli, utente.currentSheetBench);
                Assert.Contains(utente.bancoCalcoliView, Figli(utente.gv));
                Assert.DoesNotContain(utente.bancoTestoView, Figli(utente.gv));
                Assert.Equal("9", utente.bancoCalcoliView.Text);
                Assert.Equal("", utente.bancoTestoView.Text);
            }
        }

        // The swipe along the bottom edge asks the password (config.xml); the right one opens the
        // admin menu and closes the user side.
        [Fact]
        public void SbloccoConPasswordApreIlMenu()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                // Set before ApriGriglia, which saves this configuration to config.xml.
                DialogUtils.principale.pass = "segreta";
                var utente = ApriGriglia(Parla(0, "Acqua", "Ho sete"));

                ScorriInBasso(utente);
                TestHost.Type(DialogoLite.Resource.Id.txtnome, "segreta");
                TestHost.Click(DialogoLite.Resource.Id.btnsalva);

                Assert.IsType<LiteMainActivity>(TestHost.Current);
                Assert.DoesNotContain(StandIn.Activities, a => a is LiteLatoUtente);
            }
        }

        // Error path: a wrong password keeps the user side and says so.
        [Fact]
        public void PasswordSbagliata_RestaSulLatoUtente()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var utente = ApriGriglia(Parla(0, "Acqua", "Ho sete"));

                ScorriInBasso(utente);
                TestHost.Type(DialogoLite.Resource.Id.txtnome, "sbagliata");
                TestHost.Click(DialogoLite.Resource.Id.btnsalva);

                var avviso = Assert.IsAssignableFrom<AlertDialog>(TestHost.TopDialog);
                Assert.Equal("La password inserita è sbagliata.", avviso.Message);
                Assert.Same(utente, TestHost.Current);
            }
        }

        // Second button: with the password, "edit" opens the grid editor on the grid shown.
        [Fact]
        public void SbloccoVersoLEditorDellaGriglia()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var utente = ApriGriglia(Parla(0, "Acqua", "Ho sete"));

                ScorriInBasso(utente);
                // No password is set here, so the initial "admin" is accepted.
                TestHost.Type(DialogoLite.Resource.Id.txtnome, "admin");
                // The label uses a typographic apostrophe; an exact match is needed.
                var pulsante = Assert.Single(Figli(TestHost.Find<LinearLayout>(DialogoLite.Resource.Id.line_b)), b => ((Button)b).Text == "Vai all’editor");
                TestHost.Click(pulsante);

                var editor = Assert.IsType<LiteGrigliaActivity>(TestHost.Current);
                // The editor is asked for the grid on screen, "Casa".
                Assert.Equal("Casa", editor.Intent.GetStringExtra("NomeGriglia"));
                Assert.True(editor.Intent.GetBooleanExtra("ByUserSide", false));
            }
        }

        // Shortcut mode: a structure opened from a home-screen shortcut has only "exit", behind the password.
        [Fact]
        public void DaScorciatoia_LaPasswordChiude()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                // The extras of a home-screen shortcut: the flag, the structure's folder and its
                // name.
                var intent = new Intent().PutExtra("AsShortcut", true).PutExtra("Path", Strutture + "Casa").PutExtra("Nome", "Casa");
                var utente = ApriGriglia(intent, Parla(0, "Acqua", "Ho sete"));

                ScorriInBasso(utente);
                Assert.Equal(new[] { "Esci" }, Figli(TestHost.Find<LinearLayout>(DialogoLite.Resource.Id.line_b)).Select(b => ((Button)b).Text));
                TestHost.Type(DialogoLite.Resource.Id.txtnome, "admin");
                TestHost.Click(DialogoLite.Resource.Id.btnsalva);

                // Exiting closes the user side and leaves no activity at all.
                Assert.Empty(StandIn.Activities);
            }
        }

        // On the first start (Loaded) the tutorial shows the unlock gesture until tapped, and the
        // first unlock tells the initial password.
        [Fact]
        public void TutorialEPasswordIniziale()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                // "Loaded" marks the first start.
                var utente = ApriGriglia(new Intent().PutExtra("Loaded", true), Parla(0, "Acqua", "Ho sete"));
                var mano = StandIn.Dialogs.Select(d => d.Window.FindViewById(DialogoLite.Resource.Id.hand)).FirstOrDefault(v => v != null);
                Assert.NotNull(mano);
                // The click goes to the hand's parent.
                TestHost.Click((View)mano.Parent);   // a tap ends the animation
                TestHost.Until(() => StandIn.FindView(DialogoLite.Resource.Id.hand) == null);

                ScorriInBasso(utente);
                Assert.Contains(StandIn.Dialogs.OfType<AlertDialog>(), d => d.Message == "La password iniziale è admin.");
            }
        }

        // When the speech engine reports a failed start, the user side offers to install voice data.
        [Fact]
        public void SenzaSintesiVocaleProponeLInstallazione()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var utente = ApriGriglia(Parla(0, "Acqua", "Ho sete"));

                // Called directly with the result a failed engine start reports.
                utente.OnInit(OperationResult.Error);
                var avviso = Assert.IsAssignableFrom<AlertDialog>(TestHost.TopDialog);
                Assert.Equal("Nessuna voce trovata.", avviso.Message);
                TestHost.PressDialogButton(AlertDialog.ButtonPositive);

                Assert.Contains(StandIn.OutsideIntents, i => i.Action == "android.speech.tts.engine.INSTALL_TTS_DATA");
            }
        }
    }
}
