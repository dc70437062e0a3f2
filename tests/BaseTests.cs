// Tests of part 001 (namespace Base): the jobs Base carries on its own, through Base's code.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Base;
using Xunit;

namespace Dialogo.Tests
{
    public class BaseTests
    {
        static CellaView Cella(Context ctx, int id, int x, int y)
        {
            CellaView cv = new CellaView(ctx);
            cv.ID = id;
            cv.Primo = new CellaVuotaView(ctx) { X = x, Y = y };
            cv.Ultimo = new CellaVuotaView(ctx) { X = x, Y = y };
            return cv;
        }

        [Fact]
        public void GrigliaSalvataECaricataMantieneLeCelle()
        {
            // lo stato globale di Base (percorsi, stili) e il dispositivo sono di un test alla volta
            using (TestHost.Exclusive())
            {
                Context ctx = StandIn.Application;
                GrigliaUtils.pathStrutture = TestHost.NewFolder();

                CellaView normale = Cella(ctx, 0, 0, 0);
                normale.testo = "Ciao";
                normale.comandi.Add(new List<string> { "Salta a Griglia", "Seconda" });
                CellaView banco = Cella(ctx, 1, 1, 0);
                banco.tipo = TipoCella.BancoTesto;

                Grid griglia = new Grid();
                griglia.name = "Prima";
                griglia.viewCelle.Add(normale);
                griglia.viewCelle.Add(banco);
                griglia.CellsToSerialize();
                griglia.SalvaSoloXMLin(GrigliaUtils.pathStrutture);

                Grid caricata = Grid.Carica(GrigliaUtils.pathStrutture + "/Griglie/Prima/Prima.dgr", ctx);

                Assert.NotNull(caricata);
                Assert.Equal(2, caricata.viewCelle.Count);
                Assert.Equal("Ciao", caricata.viewCelle[0].testo);
                Assert.Equal(TipoCella.Normale, caricata.viewCelle[0].tipo);
                Assert.Equal(new List<string> { "Salta a Griglia", "Seconda" }, caricata.viewCelle[0].comandi[0]);
                Assert.Equal(TipoCella.BancoTesto, caricata.viewCelle[1].tipo);
                Assert.Equal(1, caricata.viewCelle[1].Primo.X);
            }
        }

        [Fact]
        public void ParametriDiScansioneSalvatiECaricati()
        {
            // lo stato globale di Base (percorsi, stili) e il dispositivo sono di un test alla volta
            using (TestHost.Exclusive())
            {
                GrigliaUtils.pathBase = TestHost.NewFolder();
                ScanParameters scansione = new ScanParameters();
                scansione.tipo = TipoScansione.RIGACOLONNA;
                scansione.oculare = EffettoOculare.Orologio;
                scansione.timescanMs = 1500;
                scansione.blocchiAttivati = true;
                scansione.salvaNuovaScansione();

                ScanParameters caricata = ScanParameters.caricaScansione();

                Assert.Equal(TipoScansione.RigaColonna, caricata.tipo);
                Assert.Equal(EffettoOculare.TORTA, caricata.oculare);
                Assert.Equal(1500, caricata.timescanMs);
                Assert.True(caricata.blocchiAttivati);
            }
        }

        [Fact]
        public void NomiAccettatiERifiutatiSecondoLeRegole()
        {
            Assert.True(RegularExpressionUtils.IsValidGridNameString("Griglia 1_a"));
            Assert.False(RegularExpressionUtils.IsValidGridNameString(" Griglia"));
            Assert.False(RegularExpressionUtils.IsValidGridNameString("Griglia!"));
            Assert.True(RegularExpressionUtils.IsValidPersonNameString("Anna Maria"));
            Assert.False(RegularExpressionUtils.IsValidPersonNameString("Anna2"));
            Assert.False(RegularExpressionUtils.IsValidUsername("1utente"));
            Assert.True(RegularExpressionUtils.IsValidMail("utente@esempio.it"));
            Assert.False(RegularExpressionUtils.IsValidMail("utente@"));
            Assert.False(RegularExpressionUtils.IsValidSerial("ABC"));
        }

        [Fact]
        public void ImpostazioniScritteERilette()
        {
            Context ctx = StandIn.Application;
            string file = "BaseTests" + Guid.NewGuid().ToString("N");
            Settings scritte = new Settings(ctx, file, new SettingsOb(SecurityController.Salt, ctx.PackageName, "dispositivo-1"));
            scritte.PutString("serial", "ABC-123");
            scritte.PutValue("wms", true);
            scritte.Commit();

            Settings rilette = new Settings(ctx, file, new SettingsOb(SecurityController.Salt, ctx.PackageName, "dispositivo-1"));
            Assert.Equal("ABC-123", rilette.GetString("serial", ""));
            Assert.True(rilette.GetValue<bool>("wms", false));

            // un altro dispositivo non sa leggere i valori cifrati
            Settings altro = new Settings(ctx, file, new SettingsOb(SecurityController.Salt, ctx.PackageName, "dispositivo-2"));
            Assert.Equal("", altro.GetString("serial", ""));
        }

        [Fact]
        public void StiliDellaStrutturaCreatiESalvati()
        {
            // lo stato globale di Base (percorsi, stili) e il dispositivo sono di un test alla volta
            using (TestHost.Exclusive())
            {
                GrigliaUtils.pathStrutture = TestHost.NewFolder();
                DialogUtils.CalcolaListaStili(GrigliaUtils.pathStrutture);

                List<Shape> salvati = DialogUtils.GetListaStili(GrigliaUtils.pathStrutture);

                Assert.Equal(2, salvati.Count);
                Shape predizione = salvati.Find(s => s.name == "Prediction");
                Assert.IsType<Rounded>(predizione);
                Assert.Equal(3, predizione.effect);
                Assert.Equal(Color.Orange, predizione.bordo);
                Assert.Equal(predizione.ID, DialogUtils.getIdStileByNome("Prediction"));
                Assert.Equal(0, DialogUtils.getIdStileByNome("Default"));
            }
        }

        [Fact]
        public void ControlliDiIntegritaRifiutanoIlPacchettoNonFirmato()
        {
            Context ctx = StandIn.Application;
            SecurityController sc = new SecurityController();
            Assert.False(sc.CrcController.isVerified(ctx, 1753879526L));
            Assert.False(sc.SignController.isSign(ctx, 2127346473L));
        }

        static int PixelDiversi(Bitmap a, Bitmap b)
        {
            int n = 0;
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        n++;
            return n;
        }

        static Bitmap Disegna(Context ctx, string testo)
        {
            Normal cella = new Normal();
            cella.First = new Base.Index();
            cella.Last = new Base.Index();
            cella.text.textContent = testo;
            cella.text.fontSize = 60;
            CellaView cv = cella.SerializableCellaToCella(ctx, "Prima");
            cv.cellaIn = CellaIn.latoUtente;
            cv.LayoutParameters = new ViewGroup.LayoutParams(200, 200);
            cv.Layout(0, 0, 200, 200);
            Bitmap bmp = Bitmap.CreateBitmap(200, 200, Bitmap.Config.Argb8888);
            cv.Draw(new Canvas(bmp));
            Assert.Equal(testo, cv.testo);
            return bmp;
        }

        [Fact]
        public void CellaMostraIlSuoTesto()
        {
            // lo stato globale di Base (percorsi, stili) e il dispositivo sono di un test alla volta
            using (TestHost.Exclusive())
            {
                Context ctx = StandIn.Application;
                // la preparazione del lato utente (LiteLatoUtente.OnCreate): metriche dello schermo e caratteri
                DialogUtils.dm = ctx.Resources.DisplayMetrics;
                Fonts.initializefonts(ctx);
                DialogUtils.rapportoDimensioni = 200 / 100f; // as LatoUtente sets it for a grid 200 high
                Bitmap vuota = Disegna(ctx, "");
                Bitmap conTesto = Disegna(ctx, "Ciao");
                Assert.True(PixelDiversi(vuota, conTesto) > 50);
            }
        }
    }
}
