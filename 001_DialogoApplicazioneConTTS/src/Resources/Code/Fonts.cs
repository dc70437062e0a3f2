/*
 * Loads a fixed list of typefaces (asset font files plus three built-in platform faces) into two
 * parallel static arrays, where the name at index i labels the typeface at index i.
 * initializefonts must run once with a Context before either lookup, since both lookups scan those
 * arrays by display name. One lookup maps a name to its typeface, the other to its index. currSel
 * holds a selected display name and starts at "Default".
 */
using Android.Content;
using Android.Graphics;

namespace Base
{
    public static class Fonts
    {
        /// <summary>
        /// Holds a display name from fontNames, not a Typeface, so it is resolved through
        /// getFontByName or getPositionByName.
        /// </summary>
        public static string currSel;
        public static Typeface[] allFonts;
		public static string[] fontNames;

		public static int numberOfFonts;

        // Metodo che assegna tutti i font per poi metterli nel menu
        public static void initializefonts(Context ctx)
        {
			// Both arrays are sized 23 to fit every entry filled below, so adding a font means
			// growing both sizes and numberOfFonts together.
			allFonts = new Typeface[23];
			fontNames = new string[23];
            // CreateFromAsset reads from the app's assets folder, so each path here must match a
            // file shipped under assets/fonts.
            allFonts[0] = Typeface.CreateFromAsset(ctx.Assets, "fonts/ARDJ-KK.ttf");
			fontNames[0] = "ARDJ-KK";
            allFonts[1] = Typeface.CreateFromAsset(ctx.Assets, "fonts/Clockopia.ttf");
			fontNames[1] = "Clockopia";
			allFonts[2] = Typeface.CreateFromAsset(ctx.Assets, "fonts/dialer.ttf");
			fontNames[2] = "Dialer";
			allFonts[3] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSans.ttf");
			fontNames[3] = "Droid Sans";
			allFonts[4] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSansArabic.ttf");
			fontNames[4] = "Droid Sans Arabic";
			allFonts[5] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSans-Bold.ttf");
			fontNames[5] = "Droid Sans Bold";
			allFonts[6] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSans-BoldItalic.ttf");
			fontNames[6] = "Droid Sans Bold Italic";
			allFonts[7] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSansHebrew.ttf");
			fontNames[7] = "Droid Sans Hebrew";
			allFonts[8] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSans-Italic.ttf");
			fontNames[8] = "Droid Sans Italic";
			allFonts[9] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSansMono.ttf");
			fontNames[9] = "Droid Sans Mono";
			allFonts[10] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSansThai.ttf");
			fontNames[10] = "Droid Sans Thai";
			allFonts[11] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSerif-Bold.ttf");
			fontNames[11] = "Droid Serif Bold";
			allFonts[12] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSerif-BoldItalic.ttf");
			fontNames[12] = "Droid Serif Bold Italic";
			allFonts[13] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSerif-Italic.ttf");
			fontNames[13] = "Droid Serif Italic";
			allFonts[14] = Typeface.CreateFromAsset(ctx.Assets, "fonts/DroidSerif-Regular.ttf");
			fontNames[14] = "Droid Serif Regular";
			allFonts[15] = Typeface.CreateFromAsset(ctx.Assets, "fonts/gcsh00d-hkscs.ttf");
			fontNames[15] = "AR Crystalhei HKSCS";
			allFonts[16] = Typeface.CreateFromAsset(ctx.Assets, "fonts/HelveticaNeueLTPro35Th.ttf");
			fontNames[16] = "HelveticaNeueLT Pro35Th";
			allFonts[17] = Typeface.CreateFromAsset(ctx.Assets, "fonts/HelveticaNeueOTS.ttf");
			fontNames[17] = "HelveticaNeueOTS";
			allFonts[18] = Typeface.CreateFromAsset(ctx.Assets, "fonts/SymbolStd.otf");
			fontNames[18] = "Symbol Std";
			allFonts[19] = Typeface.CreateFromAsset(ctx.Assets, "fonts/ucsh00d_c.ttf");
			fontNames[19] = "AR Crystalhei DB";
			// Slots 20 to 22 use built-in platform typefaces rather than asset files.
			allFonts[20] = Typeface.Default;
			fontNames[20] = "Default";
			allFonts[21] = Typeface.SansSerif;
			fontNames[21] = "Default Sans Serif";
			allFonts[22] = Typeface.Serif;
			fontNames[22] = "Default Serif";
			// The lookup loops stop at this count, not at the array length, so until this runs the
			// count is 0 and no search loop iterates.
			numberOfFonts = 23;


			currSel = fontNames[20];
        }

		// Metodo getter per il tipo di carattere dato il nome
		public static Typeface getFontByName(string nomeFont)
		{
			// Matching uses exact, case-sensitive string equality. A null or unknown name matches
			// nothing and falls through to slot 20, which holds Typeface.Default. Before
			// initializefonts has run, allFonts is null and that fallback throws.
			for (int i = 0; i < numberOfFonts; i++)
			{
				if (fontNames[i] == nomeFont)
				{
					return allFonts[i];
				}
			}
			// tanto non sarà mai di default
			return allFonts[20];
		}

		// Metodo getter per la posizione dato il nome di un font
		public static int getPositionByName(string nomeFont)
		{
			// Returns the first index whose name matches, so "Droid Sans Mono" gives 9. An unknown
			// name, or any call before initialization, yields 0, which is the index of the first
			// entry rather than of "Default".
			for (int i = 0; i < numberOfFonts; i++)
			{
				if (fontNames[i] == nomeFont)
				{
					return i;
				}
			}
			// tanto non sarà mai di default
			return 0;
		}
    }
}
