/*
 * Implements the Lite version of the commands screen on top of ComandiActivity. ShowStruttura
 * opens a LiteJumpStructPopup in structure or grid mode, loaded with the structure now being
 * edited. It routes the user's chosen jump to one of two paths. Jumps that need files from another
 * structure are saved through SalvaSaltoCTask. A grid jump inside the current structure is written
 * straight into comandiTemporanei and the command list. The two navigation overrides either return
 * to the caller with a result or move on to LiteTestoActivity.
 */
using System;
using Android.App;
using Android.Content;
using System.Collections.Generic;
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using Base;
using GrigliaUtils = Base.GrigliaUtils; // Base e DialogoBuilderLib hanno entrambi un GrigliaUtils: lo stato dell'editor è quello di Base
using System.Linq;
using DraveBex;
using DialogoBuilderLib;

namespace DialogoLite
{
	[Activity (Label = "@string/app_name",ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait)]		
	public class LiteComandiActivity : ComandiActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
		}

		//Aggiunge comando speificio per lite! di salto alla struttura chiusa
		public override void ShowStruttura (Context ctx, String tmpcmd, bool modifica, View comando, int eliminazione)
		{
			// Structure mode is chosen only when the command text is exactly "Salta a Struttura".
			// Any other command opens the popup in grid mode, with the grid titles.
			Boolean jumpgriglie = true;
			if (tmpcmd == "Salta a Struttura")
				jumpgriglie = false;

			String title = ctx.Resources.GetString (Resource.String.dialoguniversal_nome_struttura_manager);
			String subtitle = ctx.Resources.GetString (Resource.String.dialoguniversal_nomestruttura_manager) + " ";
			if (jumpgriglie) {
				title = ctx.Resources.GetString (Resource.String.dialoguniversal_nome_griglia_manager);
				subtitle = ctx.Resources.GetString (Resource.String.dialoguniversal_nomegriglia_manager);
			}


			// The last path segment names the current structure, whose XML is loaded below. For
			// example, pathStrutture "/x/Casa" gives "Casa" and loads "/x/Casa/Casa.dsrt".
			String[] pathTempStrut = GrigliaUtils.pathStrutture.Split ('/');
			String tmpstruct = pathTempStrut [pathTempStrut.Length - 1];
			// The result callback takes no action, even on Ok.
			new LiteJumpStructPopup (this, title, subtitle, jumpgriglie, delegate(Result res) {
				if (res == Result.Ok) {
				}
			}	, delegate(string nome, string path, string griglia, DialogoBuilderLib.TypeOfJump typeOfJump) {
				String[] tmppath;
				String currstruct;
				switch (typeOfJump) {
				case TypeOfJump.Struttura:
					//json salto comando 
					if (modifica) {
						TextView intestazione = (TextView)comando.FindViewById (Resource.Id.dialoguniversal_adderrorpage_nome_comando);
						if (tmpcmd == "Salta a Struttura") {
							// The grid argument is the structure name itself, and the path points
							// at that structure's Griglie folder.
							new SalvaSaltoCTask (this, path + "/" + nome + "/Griglie", nome, nome, modifica, eliminazione, tmpcmd, intestazione, typeOfJump).Execute ();
						}
					} else {
						new SalvaSaltoCTask (this, path + "/" + nome + "/Griglie", nome, nome, modifica, eliminazione, tmpcmd,null,typeOfJump).Execute ();
					}
					break;
				case TypeOfJump.GrigliaCollegamenti:
					//json salto comando with links since different structure!
					tmppath = GrigliaUtils.pathStrutture.Split ('/');
					currstruct =  tmppath [tmppath.Count()-1];
					if (currstruct == nome) {
						if (modifica) {
							TextView intesta = (TextView)comando.FindViewById (Resource.Id.dialoguniversal_adderrorpage_nome_comando);
							intesta.Text = griglia;
							// Every entry whose first element is this command gets the new grid as
							// its second element.
							for (int i = 0; i < comandiTemporanei.Count; i++) {
								if (comandiTemporanei [i][0] == tmpcmd)
									comandiTemporanei [i][1] = griglia;
							}
						} else {
							// Each entry is a [command, grid] pair. The new row is added after the
							// last child of comandiSceltiCont.
							comandiTemporanei.Add (new List<string> ());
							comandiTemporanei [comandiTemporanei.Count - 1].Add (tmpcmd);
							comandiTemporanei [comandiTemporanei.Count - 1].Add (griglia);
							aggiungiComando (comandiTemporanei [comandiTemporanei.Count - 1].ToArray (), comandiSceltiCont.ChildCount);
							// A value of -1 means nothing is replaced. Any other value is the
							// index of the old row, which is removed by calling OnPostExecute
							// directly on the UI thread.
							if (eliminazione != -1) {
								var vworig = comandiSceltiCont.GetChildAt (eliminazione);
								new ComandiActivity.EliminaComandoTask (vworig, this, this).OnPostExecute();
							}
						}
					} else {
						if (modifica) {
							TextView intesta = (TextView)comando.FindViewById (Resource.Id.dialoguniversal_adderrorpage_nome_comando);
							new SalvaSaltoCTask (this, path + "/" + nome + "/Griglie", nome, griglia, modifica, eliminazione, tmpcmd, intesta, typeOfJump).Execute ();
						} else {
							new SalvaSaltoCTask (this, path + "/" + nome + "/Griglie", nome, griglia, modifica, eliminazione, tmpcmd,null,typeOfJump).Execute ();
						}
					}
					break;
				case TypeOfJump.Griglia:
					if (modifica) {
						TextView intesta = (TextView)comando.FindViewById (Resource.Id.dialoguniversal_adderrorpage_nome_comando);
						// A plain grid jump targets the grid's own folder, one level below
						// Griglie.
						new SalvaSaltoCTask (this, path + "/" + nome + "/Griglie/" + griglia, nome, griglia, modifica, eliminazione, tmpcmd, intesta, typeOfJump).Execute ();
					} else {
						new SalvaSaltoCTask (this, path + "/" + nome + "/Griglie/" + griglia, nome, griglia, modifica, eliminazione, tmpcmd,null,typeOfJump).Execute ();
					}
					break;
				}

			}, Structure.CaricaSoloXml (GrigliaUtils.pathStrutture + "/" + tmpstruct + ".dsrt")).Show ();
		}

		protected override void GoToImmagine(){
			// The caller receives FirstUser with Salva set to 0.
			Intent returnIntent = new Intent();
			returnIntent.PutExtra("Salva", 0);
			SetResult (Result.FirstUser, returnIntent);
			Finish ();
		}

		protected override void GoToTesto(){
			Intent intent = new Intent (this, typeof(LiteTestoActivity));
			StartActivity (intent);
			Finish ();
		}

	}
}
