/*
 * Lite content editor: it sends the text and command buttons to the Lite editors, started for a
 * result with the base class's request codes TestoId and ComandoId.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using System;
using DraveBex;
using Base;
using DialogoBuilderLib;

namespace DialogoLite
{
	/// <summary>
	/// Versione Lite dell'editor dei contenuti della cella: porta al testo e ai comandi della versione Lite
	/// </summary>
	[Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Landscape)]
	public class LiteModificaContenutiActivity : ModificaContenutiActivity
	{
		protected override void GoToTesto()
		{
			try
			{
				Intent iTesto = new Intent(this, typeof(LiteTestoActivity));
				// The cell's image path goes to the text editor under "SPath".
				iTesto.PutExtra("SPath", c.pathImmagine);
				StartActivityForResult(iTesto, TestoId);
			}
			catch (Exception ex)
			{
				// Failures are only logged, with the message and Data, and are not thrown again.
				DialogUtils.SaveError("GoToTesto (Lite Mod Contenuti)", ex.Message + "\n" + ex.Data);
			}
		}

		protected override void GoToComandi()
		{
			Intent iComandi = new Intent(this, typeof(LiteComandiActivity));
			// "From" set to 0 tells the commands editor where it was opened from.
			iComandi.PutExtra("From", 0);
			StartActivityForResult(iComandi, ComandoId);
		}
	}
}
