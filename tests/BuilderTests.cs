// Tests of part 003 (namespace DialogoBuilderLib): the builder's jobs that run without the app's screens,
// through the library's own code (the jump and backup tasks read a string or two of the app's values).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Base;
using DialogoBuilderLib;
using Xunit;

// Lo stato dell'editor (GrigliaUtils, storico) e il looper del sostituto sono statici: i test non vanno in parallelo.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dialogo.Tests
{
    public class BuilderTests
    {
        // Una griglia A della struttura "Altra" salta a B, che salta a C. La struttura in modifica ha già B e C:
        // il salto ad A con i suoi collegamenti porta B e C come "B(1)" e "C(1)" e riscrive i file dei salti.
        [Fact]
        public void SaltoAGrigliaConCollegamentiRiscriveIFileDeiSalti()
        {
            string root = TestHost.NewFolder();
            string altra = root + "/Altra";
            foreach (string g in new[] { "A", "B", "C" })
                Directory.CreateDirectory(altra + "/Griglie/" + g);
            // A jumps to B through cell 0, and B jumps to C through cell 1. The assertion on
            // "C(1)" checks that the cell list survives the renaming.
            new JumpLinkManager().Salva(altra + "/Griglie/A", "B", new List<int> { 0 });
            new JumpLinkManager().Salva(altra + "/Griglie/B", "C", new List<int> { 1 });
            Directory.CreateDirectory(root + "/Mia/Griglie/B");
            Directory.CreateDirectory(root + "/Mia/Griglie/C");
            // These paths are static, and they must point at the test folder before the editor is
            // built.
            Base.GrigliaUtils.pathBase = root;
            Base.GrigliaUtils.pathStrutture = root + "/Mia";

            CreaStrutturaActivity editor = new CreaStrutturaActivity();
            editor.attuale = new Structure();
            editor.attuale.Name = "Mia";
            // The list is read while B and C already exist in "Mia", so the grids brought in have
            // to take the "(1)" names.
            editor.attuale.griglie = editor.attuale.GetListOfGrids();
            SaltoDiProva task = new SaltoDiProva(editor, altra, altra + "/Griglie", "A", TypeOfJump.SaltaAGrigliaConLink);
            using (TestHost.Exclusive())
                task.CopiaEAggiorna();

            Assert.True(Directory.Exists(root + "/Mia/Griglie/A"));
            Assert.True(Directory.Exists(root + "/Mia/Griglie/B(1)"));
            Assert.True(Directory.Exists(root + "/Mia/Griglie/C(1)"));
            Assert.Equal(new List<string> { "B(1)" }, JumpLinkManager.NamesOfLinkedGrids(root + "/Mia/Griglie/A/Jumps/"));
            Assert.Equal(new List<string> { "C(1)" }, JumpLinkManager.NamesOfLinkedGrids(root + "/Mia/Griglie/B(1)/Jumps/"));
            Assert.Equal(new List<int> { 1 }, JumpLinkManager.Carica(root + "/Mia/Griglie/B(1)", "C(1)"));
            Assert.True(editor.attuale.IndexOf("B(1)") >= 0);
        }

        // Il lavoro del task senza l'aggiornamento delle anteprime dell'editor (AggiornaStatoFiglio)
        class SaltoDiProva : SalvaSaltoCSTask
        {
            public SaltoDiProva(CreaStrutturaActivity editor, string struttura, string path, string nome, TypeOfJump tipo)
                : base(editor, struttura, path, nome, tipo, true, false) { }

            public void CopiaEAggiorna()
            {
                OnPreExecute();
                CopyNeededFiles();
                AggiornaTutto();
            }
        }

        // Il backup salva tutte le strutture in un .dlgb; caricato, le rimette dove erano.
        [Fact]
        public void BackupSalvatoERipristinatoRiportaLeStrutture()
        {
            string root = TestHost.NewFolder();
            AttivitaDiProva activity = new AttivitaDiProva(root);
            // This maps to root/app_Dialog/Dialog.
            Base.GrigliaUtils.pathBase = activity.GetDir("Dialog", FileCreationMode.Private).Path + "/Dialog";
            Directory.CreateDirectory(Base.GrigliaUtils.pathBase + "/Strutture/Prova/Griglie/Prova");
            File.WriteAllText(Base.GrigliaUtils.pathBase + "/Strutture/Prova/Griglie/Prova/Prova.dgr", "griglia");
            Directory.CreateDirectory(root + "/Backup");

            Assert.Equal(0, new SalvaBackupDiProva(activity, root + "/Backup").Esegui());
            string[] backup = Directory.GetFiles(root + "/Backup", "*.dlgb");
            Assert.Single(backup);

            new CaricaBackupDiProva(activity, root + "/Backup/manca.dlgb").Esegui();   // a backup no longer there leaves the data as it is
            Assert.True(File.Exists(Base.GrigliaUtils.pathBase + "/Strutture/Prova/Griglie/Prova/Prova.dgr"));

            // The structures are removed first, so a file found later can only have come from the
            // backup.
            Directory.Delete(Base.GrigliaUtils.pathBase + "/Strutture", true);
            Assert.Equal(0, new CaricaBackupDiProva(activity, backup[0]).Esegui());

            Assert.Equal("griglia", File.ReadAllText(Base.GrigliaUtils.pathBase + "/Strutture/Prova/Griglie/Prova/Prova.dgr"));
        }

        // I dati dell'app di prova stanno in una cartella sua
        class AttivitaDiProva : Activity
        {
            readonly string root;
            public AttivitaDiProva(string root) { this.root = root; }
            public override Java.IO.File GetDir(string name, FileCreationMode mode)
            {
                // Each app folder is mapped to root/app_<name>, and Mkdirs creates it on first
                // use.
                Java.IO.File f = new Java.IO.File(root + "/app_" + name);
                f.Mkdirs();
                return f;
            }
        }

        // Il lavoro dei task (OnPostExecute aggiorna solo il popup e il menu)
        class SalvaBackupDiProva : SalvaBackupTask
        {
            public SalvaBackupDiProva(Context ctx, string path) : base(ctx, path, null) { }
            /// <summary>
            /// The background work runs here, synchronously, and its result of 0 is what the test
            /// treats as success.
            /// </summary>
            public int Esegui() => RunInBackground();
        }

        class CaricaBackupDiProva : CaricaBackupTask
        {
            public CaricaBackupDiProva(Activity activity, string path) : base(activity, path) { }
            public int Esegui() => RunInBackground();
        }

        // L'editor ha una cella; nasconderla passa dallo storico: annulla la rimette visibile, ripeti la rinasconde.
        [Fact]
        public void StoricoAnnullaERipeteIlCambioDiUnaCella()
        {
            Context ctx = StandIn.Application;
            GrigliaActivity editor = new GrigliaActivity();
            editor.griglia = new Grid();
            CellaView cella = new CellaView(ctx);
            cella.ID = 0;
            editor.griglia.viewCelle.Add(cella);
            DialogoBuilderLib.GrigliaUtils.parent = editor;
            OperationController.Initialize();

            // The before-state is taken in the order nascosta, scansionabile, selezionabile,
            // scrittura_banco, ahead of changeStatus, because undo puts back what was recorded
            // here.
            List<bool[]> prima = new List<bool[]> { new bool[] { cella.nascosta, cella.scansionabile, cella.selezionabile, cella.scrittura_banco } };
            cella.changeStatus(true, cella.selezionabile, cella.scansionabile);
            // The history is given the old state only after the change is already applied to the
            // cell.
            OperationController.AddOperationOnHistory(OperationType.SelectOptionsCell, prima, new List<int> { 0 });
            Assert.True(cella.nascosta);

            OperationController.Undo();
            Assert.False(cella.nascosta);

            OperationController.Redo();
            Assert.True(cella.nascosta);
        }

        static Painter NuovoPainter()
        {
            Context ctx = StandIn.Application;
            PaintActivity paint = new PaintActivity();
            // la riga "estendi" della pagina, che il Painter nasconde quando c'è un disegno
            typeof(PaintActivity).GetField("line_estendi", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(paint, new LinearLayout(ctx));
            Painter p = new Painter(ctx);
            p.setParent(paint);
            // This gives the view its 100x100 size, and every traced point falls inside it.
            p.Layout(0, 0, 100, 100);
            return p;
        }

        static void Traccia(Painter p, float x0, float y0, float x1, float y1)
        {
            p.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x0, y0, 0));
            // The midpoint Move makes each stroke carry a step between Down and Up. For (20,20) to
            // (80,70) that step is (50,45).
            p.OnTouchEvent(MotionEvent.Obtain(0, 10, MotionEventActions.Move, (x0 + x1) / 2, (y0 + y1) / 2, 0));
            p.OnTouchEvent(MotionEvent.Obtain(0, 20, MotionEventActions.Move, x1, y1, 0));
            p.OnTouchEvent(MotionEvent.Obtain(0, 30, MotionEventActions.Up, x1, y1, 0));
        }

        static int PixelDisegnati(Bitmap b)
        {
            int n = 0;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (((uint)b.GetPixel(x, y) >> 24) != 0)
                        n++;
            return n;
        }

        [Theory]
        [InlineData(Painter.STROKE_PEN)]
        [InlineData(Painter.LINE)]
        [InlineData(Painter.SQUARE)]
        [InlineData(Painter.OVAL)]
        public void StrumentoDisegnaEAnnullaRipristinaIlFoglio(int strumento)
        {
            Painter p = NuovoPainter();
            p.setStrokeColor(Color.Red);
            p.setStrokeType(strumento);

            Traccia(p, 20, 20, 80, 70);
            Assert.True(PixelDisegnati(p.getForeBitmap()) > 0);
            Assert.True(p.canUndo());

            p.undo();
            // Undo has to leave no pixel with alpha on the sheet.
            Assert.Equal(0, PixelDisegnati(p.getForeBitmap()));
            Assert.True(p.canRedo());
        }

        // Il riempimento colora l'interno del rettangolo disegnato e si ferma al bordo.
        [Fact]
        public void RiempimentoColoraSoloDentroIlBordo()
        {
            Painter p = NuovoPainter();
            p.setStrokeColor(Color.Black);
            p.setStrokeType(Painter.SQUARE);
            Traccia(p, 20, 20, 80, 80);
            Bitmap disegno = p.getForeBitmap();

            PainterFill riempi = new PainterFill(disegno, Color.Blue);
            riempi.touchUp(50, 50);
            // The fill is drawn on a fresh, blank 100x100 sheet, so every counted pixel comes from
            // the fill and none from the border.
            Bitmap foglio = Bitmap.CreateBitmap(100, 100, Bitmap.Config.Argb8888);
            riempi.draw(new Canvas(foglio));

            Assert.NotEqual(0, PixelDisegnati(foglio));
            // The point (50, 50) lies inside the square traced from 20 to 80, and (5, 5) lies
            // outside it.
            Assert.NotEqual(0u, (uint)foglio.GetPixel(50, 50) >> 24);
            Assert.Equal(0u, (uint)foglio.GetPixel(5, 5) >> 24);
            Assert.True(riempi.hasDraw());
        }
    }
}
