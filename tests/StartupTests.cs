// Tests of the start-up jobs behind the integrity check (which refuses on the stand-in's unsigned package):
// the Lite loader's own task (LiteMainLoadActivity.LiteSecondLoaderTask, as StartLoader makes it) does its
// steps after the check one by one — default structures from the obb folder, PACS fix-ups, the download
// request — and Porting turns old XML structures into encrypted ones; a caught error is logged.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Widget;
using Base;
using GrigliaUtils = Base.GrigliaUtils; // Base and DialogoBuilderLib both name a GrigliaUtils: the loader's is Base's
using DialogoBuilderLib;
using DialogoLite;
using DraveBex;
using Xunit;

namespace Dialogo.Tests
{
    public class StartupTests
    {
        static string Strutture => GrigliaUtils.pathBase + "/Strutture/";
        static string Sdcard => Android.OS.Environment.ExternalStorageDirectory.Path;
        static string Pacs => StandIn.Application.GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-It/";
        static string Testo(string nome) => StandIn.Application.Resources.GetString(StandIn.ResourceId("string", nome));

        // The loader's second stage as LiteMainLoadActivity.StartLoader makes it, with the loader screen's
        // logo (laid out, as the screen lays it out), text and progress bar.
        static MainLoadActivity.SecondLoaderTask Caricatore(LiteMainLoadActivity schermo)
        {
            Type tipo = typeof(LiteMainLoadActivity).GetNestedType("LiteSecondLoaderTask", BindingFlags.NonPublic);
            var logo = new ImageView(schermo) { LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent) };
            return (MainLoadActivity.SecondLoaderTask)Activator.CreateInstance(tipo, logo, new TextView(schermo), new ProgressBar(schermo), schermo);
        }

        // A step of the loader's task (protected methods of the task).
        static object Passo(object task, string metodo, params object[] argomenti)
        {
            MethodInfo m = task.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == metodo && x.GetParameters().Length == argomenti.Length
                    && x.GetParameters().Zip(argomenti, (p, a) => p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
            return m.Invoke(task, argomenti);
        }

        // The app's servers replaced on this machine (stubs/Servers, on a free port) over the files of a new folder,
        // and the device online to them (DIALOGO_NETWORK); offline again, the servers stopped, once disposed. They start
        // and stop on a pool thread: the test thread carries the main looper's context, which nobody pumps while it waits.
        sealed class Online : IDisposable
        {
            readonly string before = Environment.GetEnvironmentVariable("DIALOGO_NETWORK");
            readonly Microsoft.AspNetCore.Builder.WebApplication servers;
            public readonly string Files = TestHost.NewFolder();

            public Online()
            {
                servers = Task.Run(() => Servers.Program.Start(Files, 0)).Result;
                Environment.SetEnvironmentVariable("DIALOGO_NETWORK", servers.Urls.First());
            }

            public void Dispose()
            {
                Environment.SetEnvironmentVariable("DIALOGO_NETWORK", before);
                Task.Run(async () => { await servers.StopAsync(); await servers.DisposeAsync(); }).Wait();
                try { Directory.Delete(Files, true); } catch { }
            }
        }

        // Online: the loader asks the update server for a version newer than its own (1.2.2): none while only
        // 1.2.2 is served; with 1.3.0 served its -100 shows the "update found" alert, whose OK downloads the package
        // to /sdcard/Dialog/update.apk, asks the package installer for it and closes the loader.
        [Fact]
        public void AggiornamentoTrovato_ScaricaEChiedeLInstallazione()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            using (var rete = new Online())
            {
                Directory.CreateDirectory(rete.Files + "/update");
                File.WriteAllText(rete.Files + "/update/Dialogo-1.2.2.apk", "1.2.2");
                var schermo = new LiteMainLoadActivity();
                var task = Caricatore(schermo);
                Assert.False((bool)Passo(task, "ReleaseAvaiable"));
                File.WriteAllText(rete.Files + "/update/Dialogo-1.3.0.apk", "1.3.0");
                Assert.True((bool)Passo(task, "ReleaseAvaiable"));

                Passo(task, "OnPostExecute", -100);
                var alert = Assert.IsAssignableFrom<AlertDialog>(TestHost.TopDialog);
                Assert.Equal(Testo("alertUpdateFoundedTitle"), alert.Title);
                Assert.Equal(Testo("alertMsgUpdateFounded"), alert.Message);
                TestHost.PressDialogButton(AlertDialog.ButtonPositive);

                TestHost.Until(() => schermo.IsFinishing);
                var install = Assert.Single(StandIn.OutsideIntents);
                Assert.Equal(Intent.ActionView, install.Action);
                Assert.Equal("application/vnd.android.package-archive", install.Type);
                // Android 9: the package goes to the installer through the app's FileProvider, readable by it
                Assert.Equal("content://com.calvitro.dialogo.fileprovider/Dialog/update.apk", install.Data.ToString());
                Assert.True(install.Flags.HasFlag(ActivityFlags.GrantReadUriPermission));
                Assert.Equal("1.3.0", File.ReadAllText(Sdcard + "/Dialog/update.apk"));
            }
        }

        // Online: on a first start with no structures (-200) the loader asks to download the resources;
        // its OK downloads the default structures that the blob storage serves into the obb folder (Bisogni, made here
        // with the project's own export; Tastiera is not served and leaves no file), then the loader goes on. A
        // downloaded structure is installed: copied to /sdcard/Dialog, unzipped into Strutture/<name>, the copy removed.
        [Fact]
        public void ScaricaEInstallaLaStrutturaPredefinita()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            using (var rete = new Online())
            {
                Java.Util.Locale.Default = new Java.Util.Locale("it", "IT");
                TestHost.SaveStructure("Bisogni");
                Directory.CreateDirectory(rete.Files + "/defaultstructures");
                Assert.True(DialogUtils.esportaStruttura(Strutture + "Bisogni", rete.Files + "/defaultstructures/Bisogni.dlgs", "1"));
                Directory.Delete(Strutture + "Bisogni", true);

                var schermo = new LiteMainLoadActivity();
                var task = Caricatore(schermo);
                Passo(task, "TryToDownloadResouces", TestHost.Preferences(schermo), -200);
                TestHost.PressDialogButton(AlertDialog.ButtonPositive);
                TestHost.Until(() => schermo.IsFinishing);

                string obb = Sdcard + "/Android/obb/" + StandIn.PackageName;
                Assert.Equal(File.ReadAllBytes(rete.Files + "/defaultstructures/Bisogni.dlgs"), File.ReadAllBytes(obb + "/Bisogni.dlgs"));
                Assert.False(File.Exists(obb + "/Tastiera.dlgs"));
                Passo(task, "InstallDefaultStruct", "Bisogni");
                Passo(task, "InstallDefaultStruct", "Tastiera");

                Assert.Equal("Bisogni", Structure.CaricaSoloXml(Strutture + "Bisogni/Bisogni.dsrt").Name);
                Assert.True(File.Exists(Strutture + "Bisogni/Griglie/Bisogni/Bisogni.dgr"));
                Assert.False(File.Exists(Sdcard + "/Dialog/Bisogni.dlgs"));
                Assert.True(File.Exists(obb + "/Bisogni.dlgs"));
                Assert.False(Directory.Exists(Strutture + "Tastiera"));
            }
        }

        // A structure of the first version (plain XML structure, grid and style) is ported at start to
        // the encrypted .dsrt / .dgr / .dsty, the XML files removed; the grid keeps its cells, the style its form.
        [Fact]
        public void PortingDelleStruttureXmlInCifrate()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                string dir = Strutture + "Vecchia";
                Directory.CreateDirectory(dir + "/Griglie/Vecchia");
                Directory.CreateDirectory(dir + "/Stili");
                using (var w = new StreamWriter(dir + "/Vecchia.xml"))
                    new XmlSerializer(typeof(Structure)).Serialize(w, new Structure { Name = "Vecchia" });
                var g = new Grid();
                g.name = "Vecchia";
                g.rows = 1;
                g.columns = 1;
                var cella = new CellaView(StandIn.Application);
                cella.Primo = new CellaVuotaView(StandIn.Application);
                cella.Ultimo = new CellaVuotaView(StandIn.Application);
                cella.testo = "Ciao";
                g.viewCelle.Add(cella);
                g.CellsToSerialize();
                using (var w = new StreamWriter(dir + "/Griglie/Vecchia/Vecchia.xml"))
                    new XmlSerializer(typeof(Grid), Grid.CELLTYPES).Serialize(w, g);
                using (var w = new StreamWriter(dir + "/Stili/Tondo.dsty"))
                    new XmlSerializer(typeof(Shape)).Serialize(w, new Rounded { name = "Tondo", thickEdge = 5 });

                new Porting(Strutture, "1.0.0", StandIn.Application).PortingAllStructures();

                Assert.False(File.Exists(dir + "/Vecchia.xml"));
                Assert.False(File.Exists(dir + "/Griglie/Vecchia/Vecchia.xml"));
                var s = Structure.CaricaSoloXml(dir + "/Vecchia.dsrt");
                Assert.Equal("Vecchia", s.Name);
                Assert.NotNull(s.ShareInfo);
                var portata = Grid.Carica(dir + "/Griglie/Vecchia/Vecchia.dgr", StandIn.Application);
                Assert.Equal("Ciao", portata.viewCelle.Single().testo);
                var stile = Assert.IsType<Rounded>(Shape.Carica(dir + "/Stili/Tondo.dsty"));
                Assert.Equal(5, stile.thickEdge);
            }
        }

        // The Lite loader's PACS check renames the pictograms published with wrong names, fixes the
        // category lists (Italian), and records each fix as done.
        [Fact]
        public void ControlloPacsRinominaIFileSbagliati()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                Java.Util.Locale.Default = new Java.Util.Locale("it", "IT");
                foreach (string d in new[] { "Colorate", "Biancoenero", "Categorie" })
                    Directory.CreateDirectory(Pacs + d);
                File.WriteAllText(Pacs + "Colorate/Auto Polizia.png", "c");
                File.WriteAllText(Pacs + "Biancoenero/Innamorati  BN.png", "i");
                File.WriteAllText(Pacs + "Biancoenero/Un  euro BN.png", "e");
                File.WriteAllText(Pacs + "Biancoenero/Interrutore BN.png", "t");
                new PacsCategory { name = "Giochi", filesOnThisCategory = new[] { "Palla.png", "Hola hoop.png" } }.Save(Pacs + "Categorie/");

                var schermo = new LiteMainLoadActivity();
                var sett = TestHost.Preferences(schermo);
                Passo(Caricatore(schermo), "PACSIntegrityCheck", schermo, sett);

                Assert.Equal(new[] { "Auto polizia.png" }, Directory.GetFiles(Pacs + "Colorate").Select(System.IO.Path.GetFileName));
                Assert.Equal(new[] { "Innamorati BN.png", "Interruttore BN.png", "Un euro BN.png" },
                    Directory.GetFiles(Pacs + "Biancoenero").Select(System.IO.Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal("i", File.ReadAllText(Pacs + "Biancoenero/Innamorati BN.png"));
                Assert.Equal(new[] { "Palla.png", "Hula hoop.png" }, PacsCategory.Load(Pacs + "Categorie/Giochi.xml").filesOnThisCategory);
                sett = TestHost.Preferences(schermo);
                Assert.False(sett.GetValue<bool>("PacsFix-1.4", true));
                Assert.False(sett.GetValue<bool>("PacsFix-1.1.7", true));
                Assert.False(sett.GetValue<bool>("PacsFix-1.1.7.2", true));
            }
        }

        // The Lite loader wants the whole PACS library (900 colour, 900 black-and-white pictograms and
        // 25 categories); with a part missing it asks to download the missing resources. Its OK hands over to
        // the blob storage (network), which the test does not press.
        [Fact]
        public void PacsIncompleto_ChiedeDiScaricareLeRisorse()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var schermo = new LiteMainLoadActivity();
                var task = Caricatore(schermo);
                Assert.True((bool)Passo(task, "CheckPACSifNeeded"));
                foreach (var (d, n) in new[] { ("Colorate", 900), ("Biancoenero", 900), ("Categorie", 25) })
                {
                    Directory.CreateDirectory(Pacs + d);
                    for (int i = 0; i < n; i++)
                        File.WriteAllText(Pacs + d + "/" + i + ".png", "");
                }
                Assert.False((bool)Passo(task, "CheckPACSifNeeded"));
                File.Delete(Pacs + "Categorie/0.png");
                Assert.True((bool)Passo(task, "CheckPACSifNeeded"));

                Passo(task, "TryToDownloadResouces", TestHost.Preferences(schermo), -201);

                var alert = Assert.IsAssignableFrom<AlertDialog>(TestHost.TopDialog);
                Assert.Equal(Testo("alertDownloadRequestTitle"), alert.Title);
                Assert.Equal(Testo("alertMsgDownloadSomeResources"), alert.Message);
                Assert.Null(alert.GetButton(AlertDialog.ButtonNegative));
            }
        }

        // Offline: with no connection for more than 30 days since the last check online (or never
        // online, as on this device), the loader's result -3 asks to connect for the login and closes on OK.
        [Fact]
        public void SenzaConnessione_IlCaricatoreChiedeIlLoginEChiude()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                var schermo = new LiteMainLoadActivity();
                Passo(Caricatore(schermo), "OnPostExecute", -3);

                var alert = Assert.IsAssignableFrom<AlertDialog>(TestHost.TopDialog);
                Assert.Equal(Testo("alertLoginRequestTitle"), alert.Title);
                Assert.Equal(Testo("alertMsgLoginRequest"), alert.Message);
                TestHost.PressDialogButton(AlertDialog.ButtonPositive);
                Assert.True(schermo.IsFinishing);
            }
        }

        // An error the project catches is written to /sdcard/Dialog/Errors/<time>.log: here the cell
        // editors' temporary save of a prediction cell (its serializable form is not a normal cell).
        [Fact]
        public void UnErroreCatturatoFinisceNelLog()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                GrigliaUtils.pathStrutture = Strutture + "Casa";
                var cella = new CellaView(StandIn.Application);
                cella.Primo = new CellaVuotaView(StandIn.Application);
                cella.Ultimo = new CellaVuotaView(StandIn.Application);
                cella.tipo = TipoCella.Predizione;

                Assert.False(cella.SaveTmp("Casa"));

                string log = Assert.Single(Directory.GetFiles(Sdcard + "/Dialog/Errors/"));
                Assert.EndsWith(".log", log);
                string testo = File.ReadAllText(log);
                Assert.StartsWith("Base.CellaView\n", testo);
                Assert.Contains("PredictionCell", testo);
            }
        }
    }
}
