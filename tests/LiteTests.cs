// Tests of part 002 (namespace DialogoLite, the app): the launcher on the installed (unsigned) package,
// and the Lite admin menu behind the integrity check, started through the Android stand-in.
using System;
using System.IO;
using System.Reflection;
using Android.App;
using Android.Content;
using Base;
using DialogoLite;
using Xunit;

namespace Dialogo.Tests
{
    public class LiteTests
    {
        /// <summary>
        /// The trailing slash lets a structure name be appended directly.
        /// </summary>
        static string Strutture => GrigliaUtils.pathBase + "/Strutture/";

        // The installed package is unsigned: the integrity check (debuggable, CRC of classes.dex, signature)
        // refuses it (result 11). The Lite loader has already cut the structures down to 5; the launcher's
        // code then sends the user to the user side without the loader's set-up. The user side looks for the
        // active structure, finds none and goes to the admin menu, which fails on the fonts nobody loaded.
        [Fact]
        public void IlLauncherSulPacchettoNonFirmatoVaAlLatoUtente()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                // Seven structures are two more than the Lite limit of 5 that is checked after the
                // start.
                for (int i = 1; i <= 7; i++)
                    TestHost.SaveStructure("S" + i);
                var fonts = Fonts.allFonts;
                Fonts.allFonts = null; // as in a new process: only the loader's set-up loads them
                Exception crash;
                // The fonts are restored in finally, so the other tests get them back whatever the
                // start does.
                try { crash = Record.Exception(() => TestHost.Start<LiteMainLoadActivity>()); }
                finally { Fonts.allFonts = fonts; }

                Assert.Equal(5, Directory.GetDirectories(Strutture).Length);
                // pathStrutture points at the folder of the active structure.
                Assert.Equal(Strutture + DialogUtils.principale.strutturaAttiva, GrigliaUtils.pathStrutture);
                Assert.IsType<LiteMainActivity>(TestHost.Current);
                // Neither the loader nor the user side is left running.
                Assert.DoesNotContain(StandIn.Activities, a => a is LiteMainLoadActivity || a is LiteLatoUtente);
                Assert.IsType<NullReferenceException>(crash);
                Assert.Contains("Fonts.getFontByName", crash.StackTrace);
            }
        }

        // Behind the check: "activate" makes the structure shown the active one, "start" opens the user side
        // on its main grid.
        [Fact]
        public void AvviaStrutturaApreIlLatoUtenteSullaStrutturaAttiva()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                TestHost.SaveStructure("Prova");
                TestHost.Start<LiteMainActivity>();

                // Activate comes before start, so start opens the structure just made active.
                TestHost.Click(DialogoLite.Resource.Id.btnattiva);
                TestHost.Click(DialogoLite.Resource.Id.btnavviastruttura);

                Assert.Equal("Prova", DialogUtils.principale.strutturaAttiva);
                var utente = Assert.IsType<LiteLatoUtente>(TestHost.Current);
                Assert.Equal("Prova", utente.griglia.name);
            }
        }

        // The Lite admin home decides itself when an interstitial ad runs (4 openings in 10, at most one a
        // minute): opened within a minute of the last ad, it loads none.
        [Fact]
        public void EntroUnMinutoDallUltimaPubblicitaIlMenuNonNeCaricaAltre()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                TestHost.SaveStructure("Prova");
                var menu = TestHost.Start<LiteMainActivity>();

                // The field is private and is read by reflection. A null value means no ad was
                // loaded.
                var annuncio = typeof(LiteMainActivity).GetField("interstitialAd", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Null(annuncio.GetValue(menu));
            }
        }

        // The Lite version keeps at most 5 structures: with 5, "create structure" offers the full version
        // (vendor page) instead of asking a name.
        [Fact]
        public void ConCinqueStruttureLaLiteProponeLaVersioneCompleta()
        {
            using (TestHost.Exclusive())
            using (TestHost.FreshData())
            {
                // Five is exactly the limit, so the check is reached with no room to spare.
                for (int i = 1; i <= 5; i++)
                    TestHost.SaveStructure("S" + i);
                TestHost.Start<LiteMainActivity>();

                TestHost.Click(DialogoLite.Resource.Id.btncreastruttura);
                // No name field shows, because the dialog asks no name.
                Assert.Null(StandIn.FindView(DialogoLite.Resource.Id.txtnome));
                TestHost.PressDialogButton(AlertDialog.ButtonPositive);

                Assert.IsType<LiteMainActivity>(TestHost.Current);
                // The menu stays current, and the full version is offered through an outside view
                // intent.
                Assert.Contains(StandIn.OutsideIntents, i => i.Action == Intent.ActionView && i.Data.ToString() == "http://www.vendor.example/acquista-dialogo-full-android.html");
            }
        }
    }
}
