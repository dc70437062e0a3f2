/*
 * Maps the internal Italian command names used by the program to localized text taken from the
 * Android string resources of the supplied Context. GetDescrizione picks a category by its Tipo
 * argument, then a command within that category, and builds a description by joining a shared
 * header resource, the command's localized name from GetTranslationFor, and a per-command
 * description resource. GetTranslationFor is a flat lookup by name alone, with no category, and is
 * the only source of the middle part of every description. The class holds no state beyond two
 * public static name arrays. Unknown names or categories give an empty string instead of an
 * exception.
 */
using System;
using Android.Content;


namespace Base
{
	/// <summary>
	/// Static holder for command name tables and lookups; nothing here is instantiated, and every
	/// lookup needs an Android Context to reach the string resources.
	/// </summary>
	public static class Comandi
	{
		/// <summary>
		/// Thirteen internal command names, spread across several categories of GetDescrizione:
		/// "Scrivi" is only described under "Banco", "Dimensione Testo" only under "Testo", and the
		/// six video, audio and flash entries only under "Multimedia". Every entry has a case in
		/// GetTranslationFor. The array is public, static and not readonly, so any code can replace
		/// or overwrite its elements at run time.
		/// </summary>
		public static string[] optionable = {"Salta a Struttura","Salta a Griglia","Avvia Applicazione","Riproduci Suono", "Leggi Testo","Scrivi","Dimensione Testo",
			"Riproduci Video", "Riproduci Audio", "Riproduci Flash", "Aggiungi Video", "Aggiungi Audio", "Aggiungi Flash"};

		/// <summary>
		/// Five jump commands, all of which GetDescrizione handles under the "Base" category. The
		/// first two, "Salta a Struttura" and "Salta a Griglia", also appear in optionable, so a
		/// name can be in both arrays. Like optionable, the array is public and writable.
		/// </summary>
		public static string[] univoci = {"Salta a Struttura","Salta a Griglia","Salta a Home","Salta a Precedente","Salta a Successiva"};

		/// <summary>
		/// Builds the description of a command as header + localized name + description, for
		/// example NomeComando "Somma" with Tipo "Calcolatrice" gives the cmdDescHeader text, then
		/// the cmdAddition text, then the cmdDescAddition text. No separators are added between the
		/// three parts, so any spacing or punctuation has to come from the resource strings
		/// themselves.
		/// </summary>
		public static string GetDescrizione(string NomeComando, string Tipo, Context ctx) {
			// The category is matched first, so a command name only resolves inside the category
			// it is listed under: "Scrivi" with Tipo "Base" falls into the inner default and
			// returns an empty string, even though "Scrivi" is handled under "Banco". String
			// switches compare exactly and case-sensitively, and a null Tipo reaches the outer
			// default.
			switch (Tipo)
			{
				// Category with eleven general commands: the five jumps of univoci, plus wait,
				// starting an application, reading text, playing a sound, calibration and sleep.
				case ("Base"):
					// Each inner switch returns from every case, including its default, so control
					// never falls out of the inner switch into the next category.
					switch (NomeComando) {
					// The Context is only dereferenced inside a matching case, so a null ctx
					// passes unnoticed for unknown names and categories, which return an empty
					// string first, but fails on any name that matches.
					case ("Salta a Struttura"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescJumpStruct);
					case ("Salta a Griglia"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescJumpGrid);
					case ("Salta a Home"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescJumpHome);
					case ("Salta a Precedente"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescJumpBack);
					case ("Salta a Successiva"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescJumpNext);
					// Commands such as "Attendi", "Calibrazione" and "Riposo" have a description
					// here but are in neither optionable nor univoci.
					case ("Attendi"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescWait);
					case ("Avvia Applicazione"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescStartApp);
					case ("Leggi Testo"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescReadText);
					case ("Riproduci Suono"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPlaySound);
					case ("Calibrazione"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescCalibration);
					case ("Riposo"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescSleep);
					// An unknown name in a known category gives an empty string, the same result
					// as an unknown category, so callers cannot tell the two cases apart from the
					// return value.
					default: return "";
					}
				// Largest category, with twenty-four names covering reading, writing, deletion,
				// scrolling, report saving and document management.
				case ("Banco"):
					switch (NomeComando) {
					case ("Leggi"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescRead);
					case ("Leggi e Evidenzia Parola"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescReadSelectingWord);
					case ("Leggi e Evidenzia Frase"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescReadSelectingPhrase);
					case ("Pausa Lettura"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPauseRead);
					case ("Riprendi Lettura"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPlayRead);
					case ("Stop Lettura"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescStopRead);
					// "Scrivi" is the only optionable entry handled in this category.
					case ("Scrivi"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescWrite);
					case ("Cancella Carattere"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescDeleteChar);
					case ("Cancella Parola"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescDeleteWord);
					case ("Cancella Tutto"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescDeleteAll);
					case ("Annulla Cancella"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescUndoDelete);
					case ("Scorri Su"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescGoUp);
					case ("Scorri Giu"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescGoDown);
					case ("Scorri Destra"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescGoRight);
					case ("Scorri Sinistra"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescGoLeft);
					case ("Scorri all'inizio"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescGoBegin);
					case ("Scorri alla fine"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescGoEnd);
					case ("Salva Report"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescSaveReport);
					case ("Visualizza Documenti"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescViewDocument);
					case ("Nuovo Documento"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescNewDocument);
					case ("Carica Documento"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescLoadDocument);
					case ("Salva Documento"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescSaveDocument);
					case ("Cancella Documento"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescDeleteDocument);
					case ("Rinomina Documento"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescRenameDocument);
					// Same empty-string fallback as the other categories when the name is not one
					// of the twenty-four above.
					default: return "";
					}
				// Three names here; their localized names in GetTranslationFor come from resource
				// ids spelled with "Bech", which differ from the "Bench" spelling of the
				// description ids used in this block.
				case ("CambiaBanco"):
					switch (NomeComando) {
					// Example: "Banco Testo" with Tipo "CambiaBanco" joins the cmdDescHeader text,
					// the cmdChangeTextBech text and the cmdDescChangeTextBench text.
					case ("Banco Testo"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescChangeTextBench);
					case ("Banco Calcoli"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescChangeCalculatorBench);
					case ("Banco Simboli"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescChangeSymbolBench);
					default: return "";
					}
				// Twelve text formatting and editing names: case, alignment, size, style, new line
				// and space.
				case ("Testo"):
					switch (NomeComando) {
					case ("Maiuscolo"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescUppercase);
					case ("Minuscolo"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescLowcase);
					case ("Centrato"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescCentered);
					case ("Allinea Destra"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescAlignRight);
					case ("Allinea Sinistra"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescAlignLeft);
					// "Dimensione Testo" is an optionable entry and is described only under this
					// category.
					case ("Dimensione Testo"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescTextSize);
					case ("Corsivo"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescItalic);
					case ("Grassetto"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescBold);
					case ("Sottolineato"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescUnderline);
					case ("Barrato"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescStrikeout);
					case ("A Capo"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescNewLine);
					case ("Spazio"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescSpace);
					// Unmatched names in the text category return an empty string.
					default: return "";
					}
				// Five calculator names: solve plus the four arithmetic operations.
				case ("Calcolatrice"):
					switch (NomeComando) {
					case ("Risolvi"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescSolve);
					case ("Somma"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescAddition);
					case ("Sottrazione"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescSubtraction);
					case ("Moltiplicazione"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescMoltiplication);
					case ("Divisione"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescDivision);
					default: return "";
					}
				// Eighteen multimedia names covering playback, adding media, clearing the play
				// queue, transport controls, list scrolling, track skipping and volume.
				case ("Multimedia"):
					switch (NomeComando) {
					// The six "Riproduci" and "Aggiungi" video, audio and flash cases are the
					// optionable entries that belong to this category.
					case ("Riproduci Video"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPlayVideo);
					case ("Riproduci Audio"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPlayAudio);
					case ("Riproduci Flash"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPlayFlash);
					case ("Aggiungi Video"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescAddVideo);
					case ("Aggiungi Audio"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescAddAudio);
					case ("Aggiungi Flash"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescAddFlash);
					// Names in this category are full phrases; the whole string, spaces included,
					// must match exactly, for example "Pulisci Coda di Riproduzione".
					case ("Pulisci Coda di Riproduzione"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescClearPlayTail);
					case ("Play"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPlay);
					case ("Pausa"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPause);
					case ("Stop"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescStop);
					case ("Elenca Video"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescVideoList);
					case ("Elenca Audio"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescAudioList);
					case ("Scorri elenco su"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescGoListUp);
					case ("Scorri elenco giu"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescGoListDown);
					case ("Riproduci Successivo"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPlayNext);
					case ("Riproduci Precedente"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPlayBack);
					case ("Aumenta Volume"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescTurnUpVol);
					case ("Diminuisci Volume"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescTurnDownVol);
					// Unmatched multimedia names return an empty string.
					default: return "";
					}
				// Four word prediction names: adding or removing a word and moving between pages
				// of results.
				case ("Predizione"):
					switch (NomeComando) {
					case ("Aggiungi Parola"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPredictionAddWord);
					case ("Rimuovi Parola"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPredictionRemoveWord);
					case ("Risultati Precedenti"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPredictionPreviousResults);
					case ("Risultati Successivi"): return ctx.Resources.GetString (Resource.String.cmdDescHeader) + GetTranslationFor(ctx, NomeComando) + ctx.Resources.GetString (Resource.String.cmdDescPredictionNextResults);
					// Unmatched prediction names return an empty string.
					default: return "";
					}
				// Reached for any Tipo other than the seven category strings above, including
				// null, without touching the Context.
				default: return "";
			}
		}

		/// <summary>
		/// Returns the localized display name for an internal command name, looked up by name
		/// alone. Its seventy-seven cases are exactly the names handled across all categories of
		/// GetDescrizione, so a name that matches there never gets an empty middle part here. It
		/// also covers every entry of optionable and univoci.
		/// </summary>
		public static string GetTranslationFor(Context ctx, string commandName) {
			// A null or unrecognised commandName reaches the default and returns an empty string
			// without dereferencing ctx. A recognised name with a null ctx throws.
			switch (commandName) {
			// The first eleven cases follow the same order as the "Base" category in
			// GetDescrizione. Later groups follow the same order as the other categories, which
			// makes it easier to keep the two methods in step when a command is added.
			case ("Salta a Struttura"): return ctx.Resources.GetString (Resource.String.cmdJumpStruct);
			case ("Salta a Griglia"): return ctx.Resources.GetString (Resource.String.cmdJumpGrid);
			case ("Salta a Home"): return ctx.Resources.GetString (Resource.String.cmdJumpHome);
			case ("Salta a Precedente"): return ctx.Resources.GetString (Resource.String.cmdJumpBack);
			case ("Salta a Successiva"): return ctx.Resources.GetString (Resource.String.cmdJumpNext);
			case ("Attendi"): return ctx.Resources.GetString (Resource.String.cmdWait);
			case ("Avvia Applicazione"): return ctx.Resources.GetString (Resource.String.cmdStartApp);
			case ("Riproduci Suono"): return ctx.Resources.GetString (Resource.String.cmdPlaySound);
			case ("Leggi Testo"): return ctx.Resources.GetString (Resource.String.cmdReadText);
			case ("Calibrazione"): return ctx.Resources.GetString (Resource.String.cmdCalibration);
			case ("Riposo"): return ctx.Resources.GetString (Resource.String.cmdSleep);
			case ("Leggi"): return ctx.Resources.GetString (Resource.String.cmdRead);
			case ("Leggi e Evidenzia Parola"): return ctx.Resources.GetString (Resource.String.cmdReadSelectingWord);
			case ("Leggi e Evidenzia Frase"): return ctx.Resources.GetString (Resource.String.cmdReadSelectingPhrase);
			case ("Pausa Lettura"): return ctx.Resources.GetString (Resource.String.cmdPauseRead);
			case ("Riprendi Lettura"): return ctx.Resources.GetString (Resource.String.cmdPlayRead);
			case ("Stop Lettura"): return ctx.Resources.GetString (Resource.String.cmdStopRead);
			case ("Scrivi"): return ctx.Resources.GetString (Resource.String.cmdWrite);
			case ("Cancella Carattere"): return ctx.Resources.GetString (Resource.String.cmdDeleteChar);
			case ("Cancella Parola"): return ctx.Resources.GetString (Resource.String.cmdDeleteWord);
			case ("Cancella Tutto"): return ctx.Resources.GetString (Resource.String.cmdDeleteAll);
			case ("Annulla Cancella"): return ctx.Resources.GetString (Resource.String.cmdUndoDelete);
			case ("Scorri Su"): return ctx.Resources.GetString (Resource.String.cmdGoUp);
			case ("Scorri Giu"): return ctx.Resources.GetString (Resource.String.cmdGoDown);
			case ("Scorri Destra"): return ctx.Resources.GetString (Resource.String.cmdGoRight);
			case ("Scorri Sinistra"): return ctx.Resources.GetString (Resource.String.cmdGoLeft);
			case ("Scorri all'inizio"): return ctx.Resources.GetString (Resource.String.cmdGoBegin);
			case ("Scorri alla fine"): return ctx.Resources.GetString (Resource.String.cmdGoEnd);
			case ("Salva Report"): return ctx.Resources.GetString (Resource.String.cmdSaveReport);
			case ("Visualizza Documenti"): return ctx.Resources.GetString (Resource.String.cmdViewDocument);
			case ("Nuovo Documento"): return ctx.Resources.GetString (Resource.String.cmdNewDocument);
			case ("Carica Documento"): return ctx.Resources.GetString (Resource.String.cmdLoadDocument);
			case ("Salva Documento"): return ctx.Resources.GetString (Resource.String.cmdSaveDocument);
			case ("Cancella Documento"): return ctx.Resources.GetString (Resource.String.cmdDeleteDocument);
			case ("Rinomina Documento"): return ctx.Resources.GetString (Resource.String.cmdRenameDocument);
			// These three cases use the "Bech" resource ids; renaming them in the resources would
			// require changing these lines too.
			case ("Banco Testo"): return ctx.Resources.GetString (Resource.String.cmdChangeTextBech);
			case ("Banco Calcoli"): return ctx.Resources.GetString (Resource.String.cmdChangeCalculatorBech);
			case ("Banco Simboli"): return ctx.Resources.GetString (Resource.String.cmdChangeSymbolBech);
			case ("Maiuscolo"): return ctx.Resources.GetString (Resource.String.cmdUppercase);
			case ("Minuscolo"): return ctx.Resources.GetString (Resource.String.cmdLowcase);
			case ("Centrato"): return ctx.Resources.GetString (Resource.String.cmdCentered);
			case ("Allinea Destra"): return ctx.Resources.GetString (Resource.String.cmdAlignRight);
			case ("Allinea Sinistra"): return ctx.Resources.GetString (Resource.String.cmdAlignLeft);
			case ("Dimensione Testo"): return ctx.Resources.GetString (Resource.String.cmdTextSize);
			case ("Corsivo"): return ctx.Resources.GetString (Resource.String.cmdItalic);
			case ("Grassetto"): return ctx.Resources.GetString (Resource.String.cmdBold);
			case ("Sottolineato"): return ctx.Resources.GetString (Resource.String.cmdUnderline);
			case ("Barrato"): return ctx.Resources.GetString (Resource.String.cmdStrikeout);
			case ("A Capo"): return ctx.Resources.GetString (Resource.String.cmdNewLine);
			case ("Spazio"): return ctx.Resources.GetString (Resource.String.cmdSpace);
			case ("Risolvi"): return ctx.Resources.GetString (Resource.String.cmdSolve);
			case ("Somma"): return ctx.Resources.GetString (Resource.String.cmdAddition);
			case ("Sottrazione"): return ctx.Resources.GetString (Resource.String.cmdSubtraction);
			case ("Moltiplicazione"): return ctx.Resources.GetString (Resource.String.cmdMoltiplication);
			case ("Divisione"): return ctx.Resources.GetString (Resource.String.cmdDivision);
			// Multimedia names start here and run through the volume commands, in the same order
			// as the "Multimedia" category.
			case ("Riproduci Video"): return ctx.Resources.GetString (Resource.String.cmdPlayVideo);
			case ("Riproduci Audio"): return ctx.Resources.GetString (Resource.String.cmdPlayAudio);
			case ("Riproduci Flash"): return ctx.Resources.GetString (Resource.String.cmdPlayFlash);
			case ("Aggiungi Video"): return ctx.Resources.GetString (Resource.String.cmdAddVideo);
			case ("Aggiungi Audio"): return ctx.Resources.GetString (Resource.String.cmdAddAudio);
			case ("Aggiungi Flash"): return ctx.Resources.GetString (Resource.String.cmdAddFlash);
			case ("Pulisci Coda di Riproduzione"): return ctx.Resources.GetString (Resource.String.cmdClearPlayTail);
			case ("Play"): return ctx.Resources.GetString (Resource.String.cmdPlay);
			case ("Pausa"): return ctx.Resources.GetString (Resource.String.cmdPause);
			case ("Stop"): return ctx.Resources.GetString (Resource.String.cmdStop);
			case ("Elenca Video"): return ctx.Resources.GetString (Resource.String.cmdVideoList);
			case ("Elenca Audio"): return ctx.Resources.GetString (Resource.String.cmdAudioList);
			case ("Scorri elenco su"): return ctx.Resources.GetString (Resource.String.cmdGoListUp);
			case ("Scorri elenco giu"): return ctx.Resources.GetString (Resource.String.cmdGoListDown);
			case ("Riproduci Successivo"): return ctx.Resources.GetString (Resource.String.cmdPlayNext);
			case ("Riproduci Precedente"): return ctx.Resources.GetString (Resource.String.cmdPlayBack);
			case ("Aumenta Volume"): return ctx.Resources.GetString (Resource.String.cmdTurnUpVol);
			case ("Diminuisci Volume"): return ctx.Resources.GetString (Resource.String.cmdTurnDownVol);
			// The four prediction names are the last group. A new command needs a case both here
			// and in the matching category of GetDescrizione, or its description will miss the
			// localized name.
			case ("Aggiungi Parola"): return ctx.Resources.GetString (Resource.String.cmdPredictionAddWord);
			case ("Rimuovi Parola"): return ctx.Resources.GetString (Resource.String.cmdPredictionRemoveWord);
			case ("Risultati Precedenti"): return ctx.Resources.GetString (Resource.String.cmdPredictionPreviousResults);
			case ("Risultati Successivi"): return ctx.Resources.GetString (Resource.String.cmdPredictionNextResults);
			// Empty string fallback for any name not listed, matching the empty-string convention
			// of GetDescrizione.
			default: return "";
			}
		}
	}
}
