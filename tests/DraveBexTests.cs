// Tests of part 004 (DraveBex): the jobs that run before the app's resources exist.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Base;
using DraveBex;
using SQLite;
using Xunit;

namespace Dialogo.Tests
{
    public class DraveBexTests
    {
        // The calculator bench evaluates the expression before "=" and appends the result.
        [Fact]
        public void BancoCalcoli_Risolve_LEspressione()
        {
            // The bench is built on the application context alone, with no activity or cell behind
            // it.
            var banco = new BancoCalcoliView(StandIn.Application);
            banco.Scrivi("7*6=");
            // The result follows the "=" after one space, and the line ends with a newline, so
            // "7*6=" becomes "7*6= 42\n".
            Assert.Equal("7*6= 42\n", banco.Text);
        }

        // Word prediction through DictionaryDB: search by prefix (shortest first), learn words, order by use.
        [Fact]
        public async Task DictionaryDB_Predice_ParoleInOrdineDiUso()
        {
            // DictionaryDB is given only the name "Dictionary-It", so the file must be at
            // pathBase/Dictionaries/Dictionary-It.sqlite.
            GrigliaUtils.pathBase = TestHost.NewFolder();
            Directory.CreateDirectory(GrigliaUtils.pathBase + "/Dictionaries");
            var sqlite = new SQLiteConnection(GrigliaUtils.pathBase + "/Dictionaries/Dictionary-It.sqlite");
            sqlite.CreateTable<CWord>();
            sqlite.Insert(new CWord { word = "casa", used = 1, original = 1 });
            sqlite.Insert(new CWord { word = "cane", used = 5, original = 1 });
            sqlite.Insert(new CWord { word = "canto", used = 0, original = 1 });
            // Closed here so that DictionaryDB opens the file on its own connection.
            sqlite.Close();

            var db = new DictionaryDB("Dictionary-It", PredictionOrder.MoreUsed);
            db.Open();
            // With MoreUsed the highest used count comes first: cane 5, casa 1, canto 0.
            Assert.Equal(new[] { "cane", "casa", "canto" }, await db.GetResults("ca", 0, 3));
            Assert.True(await db.AddWord("cara"));
            for (int i = 0; i < 5; i++)
                Assert.True(await db.UseWord("casa"));
            // Casa now has 1 + 5 = 6 uses and passes cane at 5. The newly learned cara sits above
            // canto.
            Assert.Equal(new[] { "casa", "cane", "cara" }, await db.GetResults("ca", 0, 3));
            // The second argument is an offset, so the page from 3 holds only the fourth match.
            Assert.Equal(new[] { "canto" }, await db.GetResults("ca", 3, 3));
        }

        // A text-bench document is saved in DocTesti and loaded back into a bench.
        [Fact]
        public void BancoTesti_SalvaECaricaDocumento()
        {
            GrigliaUtils.pathBase = TestHost.NewFolder();
            var activity = new Activity();
            var cella = new CellaView(activity);
            cella.LayoutParameters = new ViewGroup.LayoutParams(400, 200);
            cella.Xml_tipoFont = "";   // bench cell with no font of its own (the font assets are not in the repository)

            var banco = new BancoTestiView(activity, cella, 2);
            banco.Scrivi("ciao ", UpperCases.Undefined);
            banco.Scrivi("mondo", UpperCases.ToUpper);
            banco.CambiaStile("Grassetto");
            banco.SalvaDocumento();
            // SalvaDocumento chooses the name, and the file is written as DocTesti/<nome>.xml.
            string nome = banco.ActualDocument.nome;
            Assert.True(File.Exists(GrigliaUtils.pathBase + "/DocTesti/" + nome + ".xml"));

            var altro = new BancoTestiView(activity, cella, 2);
            Assert.True(altro.CaricaDocumento(nome));
            // The text comes back uppercased as it was written, and the bold style is restored
            // with it.
            Assert.Equal("ciao MONDO", altro.Text);
            Assert.True(altro.ActualDocument.bold);
            // An unknown name gives false rather than an exception.
            Assert.False(altro.CaricaDocumento("inesistente"));

            var terzo = new BancoTestiView(activity, cella, 2);
            terzo.Scrivi("altro", UpperCases.Undefined);
            terzo.SalvaDocumento();
            terzo.ActualDocument.Rinomina(nome);   // a name in use: the other document stays, this one takes the next free name
            Assert.Equal(nome + " (1)", terzo.ActualDocument.nome);
            // The first document is loaded again to show the rename did not overwrite it.
            Assert.True(altro.CaricaDocumento(nome));
            Assert.Equal("ciao MONDO", altro.Text);
        }
    }
}
