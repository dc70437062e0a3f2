/*
 * Adds the Lite grid limit to the jump popup: a jump may not leave the current structure with more
 * than 15 grids. ShowAnteprima fills the preview label and builds the buttons. It then attaches
 * click handlers that count the grids a jump would add, and either show MaxNumberReached's store
 * alert or pass the choice to callbackSalta with its TypeOfJump. Each handler closes the popup
 * either way. The preview image is decoded on a background thread and placed into the popup on the
 * UI thread.
 */
using System;
using Android.App;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Views;
using DialogoBuilderLib;
using Base;
using Android.Net;
using System.Threading;
using DraveBex;


namespace DialogoLite{
	public class LiteJumpStructPopup : JumpStructPopup{
		/// <summary>
		/// This is the structure being edited. Every limit check counts its grids.
		/// </summary>
		Structure actual = null;


		public LiteJumpStructPopup(Activity parentActivity, string title, string subtitle, bool showGrids, Action<Result> callback, Action<string,string,string,TypeOfJump> callbackSalta, Structure structure): base(parentActivity,title, subtitle, showGrids, callback, callbackSalta){
			actual = structure;
		}

        public override void Show ()
        {
            base.Show();
        }


        public void MaxNumberReached(){
            // If the user confirms the alert, the store page opens in a browser.
            DialogUtils.AlertStoreLite(parent.Resources.GetString(Resource.String.dialoguniversal_pacchetto_full_sottotitolo),parent.Resources.GetString(Resource.String.dialoguniversal_caratteri_limitati_versione_lite),(Result res )=>{
                if ( res == Result.Ok ){
                    parent.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(@"http://www.shop.example/acquista-full-android.html")));
                }
            },parent);

        }

        public override void ShowAnteprima (string nome, string path, string griglia)
		{
			if (wantStructures) {
				((TextView)popup.FindViewById (Resource.Id.jumpstruct_preview_label)).Text = subtitle + nome;
			} else {
				((TextView)popup.FindViewById (Resource.Id.jumpstruct_preview_label)).Text = parent.Resources.GetString (Resource.String.dialoguniversal_nome_griglia) + " " + griglia;
			}
            this.BuildNewButtons ();
			if (wantStructures) {
				btnSaltaConLink.Click += (object b, EventArgs c) => {

					// A structure jump brings in all the selected structure's grids. For example,
					// with 10 current grids, a structure of 6 gives 16 and triggers the alert,
					// while a structure of 5 gives exactly 15 and is allowed.
					Structure selected = Structure.CaricaSoloXml(path+"/"+nome+"/"+nome+".dsrt");
					int num = selected.GetListOfGrids(path+"/"+nome).Count;
					if(actual.GetListOfGrids().Count+num > 15){
						//Alert
						MaxNumberReached();
					}else
						callbackSalta (nome, path, griglia, TypeOfJump.Struttura);

					popup.Cancel ();
					popup.Dismiss ();
				};
			} else {
				btnSaltaConLink.Click += (object b, EventArgs c) => {
					// A grid in the same structure adds no grids, so no limit is checked.
					if (actual.Name == nome) {
						callbackSalta (nome, path, griglia, TypeOfJump.GrigliaCollegamenti);
					} else {
						// recursiveGetLinks fills collegamenti with the grids linked from this
						// one. The total is those links plus the grid itself. For example, 2 links
						// give 3, so 13 existing grids would reach 16 and trigger the alert.
						SalvaSaltoCSTask task = new SalvaSaltoCSTask (null, path + "/" + nome, path + "/" + nome + "/Griglie", griglia, TypeOfJump.GrigliaCollegamenti, true, true);
						task.recursiveGetLinks (path + "/" + nome, griglia);
						int numstruct = 1 + task.collegamenti.Count;
						foreach (String s in task.collegamenti) {
							Console.WriteLine (s);
						}
						if (actual.GetListOfGrids().Count + numstruct > 15) {
							//Alert
							MaxNumberReached();
						} else {
							callbackSalta (nome, path, griglia, TypeOfJump.GrigliaCollegamenti);
						}
					}


					popup.Cancel ();
					popup.Dismiss ();
				};
				btnSaltaSenzaLink.Click += (object b, EventArgs c) => {
					// A single grid without links triggers the alert only when the count is
					// exactly 15.
					if(actual.GetListOfGrids().Count == 15){
						//Alert
						MaxNumberReached();
					}else
						callbackSalta (nome, path, griglia, TypeOfJump.Griglia);

					popup.Cancel ();
					popup.Dismiss ();
				};
			}

			ImageView iv = new ImageView (parent);

			// Decoding runs off the UI thread. A structure preview uses the grid folder that has
			// the structure's name, and a missing file falls back to the noimage drawable.
			Thread loadImages = new Thread (delegate() {
				String pathimg = "";
				if (wantStructures) {
					pathimg = path + "/" + nome + "/Griglie/" + nome + "/" + nome + ".png";
				} else {
					pathimg = path + "/" + nome + "/Griglie/" + griglia + "/" + griglia + ".png";
				}
				Bitmap bmap = null;
				if (System.IO.File.Exists (pathimg)) {
					bmap = BitmapUtil.getimgBitmap (pathimg);
				} else {
					bmap = BitmapFactory.DecodeResource (parent.Resources, Resource.Drawable.dialoguniversal_noimage);
				}

				// The previous preview is cleared before the image is added, and the buttons
				// become visible only once it is shown.
				parent.RunOnUiThread (delegate{
					lineStructs.RemoveAllViews();
					iv.SetImageBitmap (bmap);
					lineStructs.AddView (iv);
					lineButtons.Visibility = ViewStates.Visible;
				});
			});
			loadImages.Start ();


		}


	}
}
