/*
 * Shows a preview of a structure or grid with buttons to jump to it, and reports the choice
 * through callbackSalta. ShowAnteprima sets the title, rebuilds the buttons, wires their clicks,
 * then loads the preview image on a background thread and posts it back to the UI thread. The
 * wantStructures flag chooses between a single load button and a pair of with-link and
 * without-link buttons.
 */
using System;
using Android.App;
using DraveBex;
using Base;
using Android.Views;
using Android.Widget;
using System.IO;
using Android.Graphics;
using System.Threading;

namespace DialogoBuilderLib
{
	public class JumpStructPopup : DraveBex.ViewStructPopup
	{
		/// <summary>
		/// Receives the name, path, grid and kind of jump chosen. Each jump button calls it and
		/// then cancels and dismisses the popup.
		/// </summary>
		protected Action<string, string, string, TypeOfJump> callbackSalta;
		protected Button btnSaltaConLink, btnSaltaSenzaLink;

		public JumpStructPopup (Activity parentActivity, string title, string subtitle, bool showGrids, Action<Result> callback,Action<string,string,string,TypeOfJump> callbackSalta) : base(parentActivity,title,subtitle,showGrids,callback)
		{
			this.callbackSalta = callbackSalta;
		}
		public override void Show(){
			base.Show();
		}
		public override void BuildNewButtons ()
		{
			// Clears the base popup's buttons before this popup's own are added.
			lineButtons.RemoveAllViews();
			Button btnClose = popup.FindViewById<Button>(Resource.Id.btnsalva);

			RelativeLayout llyt = new RelativeLayout(parent);
			llyt.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,ViewGroup.LayoutParams.WrapContent);

			btnSaltaConLink = new Button(parent);
			btnSaltaConLink.SetBackgroundResource(Resource.Drawable.buttondialog);
			btnSaltaConLink.LayoutParameters = new ViewGroup.LayoutParams(0,0);
			llyt.AddView(btnSaltaConLink);

			RelativeLayout rlyt = new RelativeLayout(parent);
			rlyt.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,ViewGroup.LayoutParams.WrapContent);

			btnSaltaSenzaLink = new Button(parent);
			btnSaltaSenzaLink.SetBackgroundResource(Resource.Drawable.buttondialog);
			btnSaltaSenzaLink.LayoutParameters = new ViewGroup.LayoutParams(0,0);
			rlyt.AddView(btnSaltaSenzaLink);

			RelativeLayout btnLayout = new RelativeLayout(parent);
			btnLayout.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,ViewGroup.LayoutParams.WrapContent);

			btnBack = new Button(parent);
			btnBack.SetBackgroundResource(Resource.Drawable.buttondialog);
			btnBack.LayoutParameters = new ViewGroup.LayoutParams(0,0);
			btnLayout.AddView(btnBack);
			btnBack.Text = parent.Resources.GetString(Resource.String.popupBtnBack);
			DialogUtils.initializeButtonFont(btnBack,DialogUtils.dm.WidthPixels);
			btnBack.Click += (a,b) => {
				BackClick();
			};

			// Grid mode offers both link variants, each with an info string. Structure mode adds
			// only the with-link button, labelled as a plain load, so btnSaltaSenzaLink is never
			// attached to the layout.
			if(!wantStructures){
				btnSaltaSenzaLink.Text = parent.Resources.GetString(Resource.String.popupBtnLoadWithoutLink);
				btnSaltaConLink.Text = parent.Resources.GetString(Resource.String.popupBtnLoadWithLink);

					lineButtons.AddView(btnLayout);
					lineButtons.AddView(llyt);
					lineButtons.AddView(rlyt);

					DialogUtils.initializeButtonFontInfo(btnSaltaConLink,DialogUtils.dm.WidthPixels,parent,Resource.String.info_caricaconlink);
					DialogUtils.initializeButtonFontInfo(btnSaltaSenzaLink,DialogUtils.dm.WidthPixels,parent,Resource.String.info_caricasenzalink);
			}else{


				btnSaltaConLink.Text = parent.Resources.GetString(Resource.String.popupBtnLoad);
				lineButtons.AddView(btnLayout);
				lineButtons.AddView(llyt);

				DialogUtils.initializeButtonFont(btnSaltaConLink,DialogUtils.dm.WidthPixels);
			}
		}
		public override void ShowAnteprima (string nome, string path, string griglia)
		{
			if(wantStructures){
				popup.FindViewById<TextView>(Resource.Id.title).Text = subtitle+nome;
			}else{
				popup.FindViewById<TextView>(Resource.Id.title).Text = parent.Resources.GetString(Resource.String.grid)+" "+griglia;
			}

			// BuildNewButtons creates new Button instances, so the handlers below attach to fresh
			// buttons rather than stacking on the previous preview's.
			BuildNewButtons();

			// In structure mode btnSaltaConLink jumps to the structure. In grid mode it jumps with
			// a link, and btnSaltaSenzaLink jumps without one.
			if(wantStructures){

				btnSaltaConLink.Click += (a, b) => {
					
					callbackSalta(nome,path,griglia, TypeOfJump.SaltaAStruttura);

					((Dialog)popup).Cancel();
					((Dialog)popup).Dismiss();

				};
			}else{
				btnSaltaConLink.Click += (a, b) => {
					

					callbackSalta(nome,path,griglia, TypeOfJump.SaltaAGrigliaConLink);

					((Dialog)popup).Cancel();
					((Dialog)popup).Dismiss();

				};

				btnSaltaSenzaLink.Click += (a, b) => {


					callbackSalta(nome,path,griglia, TypeOfJump.SaltaAGrigliaSenzaLink);

					((Dialog)popup).Cancel();
					((Dialog)popup).Dismiss();

				};
			}
			ImageView iv = new ImageView(parent);


			// Reading and decoding the image file happen off the UI thread. Views are touched only
			// inside RunOnUiThread.
			new Thread(()=>{
				var pathImg = "";
				// A structure's image is named after the structure, for example
				// path/A/Griglie/A/A.png. A grid's image is named after the grid, for example
				// path/A/Griglie/G1/G1.png.
				if(wantStructures)
					pathImg = path+"/"+nome+"/Griglie/"+nome+ "/"+nome+".png";
				else
					pathImg = path+"/"+nome+"/Griglie/"+griglia+ "/"+griglia+".png";
				Bitmap bmp = null;
				if(File.Exists(pathImg)){
					bmp = BitmapUtil.getimgBitmap(pathImg);
				}else{
					bmp = BitmapFactory.DecodeResource(parent.Resources, Resource.Drawable.noimage);
				}
			parent.RunOnUiThread(()=>{

				// Replaces the previous preview, and the buttons are revealed only once the image
				// is ready.
				lineStructs.RemoveAllViews();
				iv.SetImageBitmap(bmp);
				lineStructs.AddView(iv);
					lineButtons.Visibility = ViewStates.Visible;
				});
			}).Start();

		}
	}
}
