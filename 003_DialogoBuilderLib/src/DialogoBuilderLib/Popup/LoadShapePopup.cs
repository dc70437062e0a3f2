/*
 * Shows a dialog for browsing shapes grouped by structure and returns the one the user picks
 * through a callback. Show inflates a layout and sizes its parts as fractions of the
 * DialogUtils.dm screen metrics. It builds one label per structure name and fills a grid from
 * DialogUtils.stiliAttuali. The previous and next buttons, and lifting a finger from the label
 * strip, all update the shared index att, reload shapes from the matching folder under Strutture,
 * and replace the grid adapter. The save button takes the adapter's selection; a shape from
 * another structure is saved by name, or overwritten or renamed through ShowNomeStile when that
 * name already exists.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.App;
using Android.Media;
using Android.Gestures;
using System.Collections.Generic;
using Android.Widget;
//using Android.Locations;
using System.IO;
using Base;
using Android.Graphics.Drawables;
using Java.IO;
using Android.OS;
using DraveBex;

namespace DialogoBuilderLib
{
	public class LoadShapePopup : ActivityPopup
	{
		/// <summary>
		/// Receives the chosen shape; invoked by the save handler in Show, either directly or after
		/// an overwrite or rename.
		/// </summary>
		private Action<Shape> callback;
		public LoadShapePopup (Activity ctx, Action<Shape> callback) : base(ctx)
		{
			this.callback = callback;
		}
		public override void Show(){
			LayoutInflater layoutInflater = LayoutInflater.From(parent);
			var view = layoutInflater.Inflate(Resource.Layout.caricaStiliLayout, null);

			AlertDialog popup = new AlertDialog.Builder(parent).Create();
			// The dialog is shown before its content view is set, so the window's FindViewById
			// calls below resolve against the inflated layout.
			popup.Show();

			Window window = popup.Window;
			window.SetContentView(view);
			TextView titlebox = (TextView)window.FindViewById(Resource.Id.title);
			DialogUtils.InitializeHeadFont(titlebox,(int)(DialogUtils.dm.WidthPixels * 1.5));

			titlebox.Text = parent.Resources.GetString(Resource.String.popupTitleShapeSelect);
			var lineGriglie = (LinearLayout)window.FindViewById(Resource.Id.lineGriglie);
			var stiliGridView = (GridView)window.FindViewById(Resource.Id.structs);

			var linStrutture = (LinearLayout) window.FindViewById(Resource.Id.line_nomi);
			var listStruttureHSV = (HorizontalScrollView) window.FindViewById(Resource.Id.listStrutture);
			var nomiAlbero_prev = (Button)window.FindViewById(Resource.Id.btnback);
			var nomiAlbero_next = (Button)window.FindViewById(Resource.Id.btnfw);
			var nomiStrutture = (LinearLayout)window.FindViewById(Resource.Id.nomi);

			// For example, a 1080x1920 screen gives a 918x960 px grid area.
			lineGriglie.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * .85);
			lineGriglie.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * .5);

			// With 1080 px width this strip is 810 px; the scroll view gets 648 px of it and each
			// arrow button a 60 px square (0.075 × 810).
			linStrutture.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * .75);
			linStrutture.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * .1);

			listStruttureHSV.LayoutParameters.Height = linStrutture.LayoutParameters.Height;
			listStruttureHSV.LayoutParameters.Width = (int)(linStrutture.LayoutParameters.Width * 0.8);

			nomiStrutture.LayoutParameters.Width = listStruttureHSV.LayoutParameters.Width;
			nomiStrutture.LayoutParameters.Height = listStruttureHSV.LayoutParameters.Height;

			nomiAlbero_prev.LayoutParameters.Width = (int)(linStrutture.LayoutParameters.Width * 0.075);
			nomiAlbero_prev.LayoutParameters.Height = (int)(linStrutture.LayoutParameters.Width * 0.075);

			nomiAlbero_next.LayoutParameters.Width = (int)(linStrutture.LayoutParameters.Width * 0.075);
			nomiAlbero_next.LayoutParameters.Height = (int)(linStrutture.LayoutParameters.Width * 0.075);


			stiliGridView.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels*0.8);
			stiliGridView.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels*0.4);

			var btn_LinLa = (LinearLayout)window.FindViewById(Resource.Id.line_b);
			var btnSalva = (Button)window.FindViewById(Resource.Id.btnsalva);
			var btnClose = (Button)window.FindViewById(Resource.Id.btnclose);


			DialogUtils.initializeButtonFont(btnSalva,DialogUtils.dm.WidthPixels);



			btnClose.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels*.03);
			btnClose.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels*.03);

			Java.IO.File dirPres = new Java.IO.File(GrigliaUtils.pathBase+"/Strutture/");


			List<TextView> lbls = new List<TextView>();
			// count assigns each label's view id, which equals its position in nomiStrutture and
			// lbls; att holds the id of the structure whose shapes fill the grid.
			var count = 0;
			var att = 0;
			string headerString = parent.Resources.GetString(Resource.String.structure) + ": ";
			var txt = new TextView(parent);

			txt.Text = headerString+((GrigliaActivity)parent).nomeStruttura;
			txt.SetTextColor(Color.White);
			txt.LayoutParameters = new ViewGroup.LayoutParams(nomiStrutture.LayoutParameters.Width,nomiStrutture.LayoutParameters.Height);
			txt.Gravity = GravityFlags.Center;
			DialogUtils.InitializeHeadFont(txt,DialogUtils.dm.WidthPixels);

			// Id 0 always belongs to the current structure, so att 0 means the grid still shows
			// the starting shapes.
			txt.Id = count;
			nomiStrutture.AddView(txt);

			lbls.Add(txt);
			att = 0;

			count = 1;


			// Skipping the current name keeps ids gapless: with names A, B, C and current B, the
			// labels are B(0), A(1), C(2).
			foreach(var v in DialogUtils.nomiStrutture){
				if(v != ((GrigliaActivity)parent).nomeStruttura){
					var txt1 = new TextView(parent);

					txt1.Text = headerString+v;
					txt1.SetTextColor(Color.White);
					txt1.LayoutParameters = new ViewGroup.LayoutParams(nomiStrutture.LayoutParameters.Width,nomiStrutture.LayoutParameters.Height);
					txt1.Gravity = GravityFlags.Center;
					DialogUtils.InitializeHeadFont(txt1,DialogUtils.dm.WidthPixels);
					txt1.Id = count;

					nomiStrutture.AddView(txt1);
					lbls.Add(txt1);
					count++;
				}
			}



			List<Shape> listStili = new List<Shape>();

			stiliGridView.SetColumnWidth((int)(stiliGridView.LayoutParameters.Width * 0.2));
			stiliGridView.SetHorizontalSpacing((int) (stiliGridView.LayoutParameters.Height*0.1));

			// Null slots are dropped so the adapter only receives real shapes.
			foreach(var s in DialogUtils.stiliAttuali)
				if(s != null)
					listStili.Add(s);
			// The same 20% column width is passed to the adapter so cells match the grid columns.
			stiliGridView.Adapter = new StiliAdapter(parent, listStili.ToArray(), (int)(stiliGridView.LayoutParameters.Width * 0.2));

			// Labels are found by id att-1, which relies on ids matching child order.
			nomiAlbero_prev.Click += (object a, EventArgs b) => {
				if(att > 0){
					var lbl = (TextView)nomiStrutture.FindViewById(att-1);
					listStruttureHSV.SmoothScrollTo(lbl.Left, 0);
					listStili = new List<Shape>();
					listStruttureHSV.SmoothScrollTo(lbl.Left, 0);
					// The folder name is recovered by removing the header prefix from the label
					// text.
					foreach(var s in DialogUtils.GetListaStili(dirPres.Path+"/" + lbl.Text.Replace(headerString, "")))
						if(s != null)
							listStili.Add(s);
					att = lbl.Id;

							stiliGridView.Adapter = new StiliAdapter(parent, listStili.ToArray(), (int)(stiliGridView.LayoutParameters.Width * 0.2));
				}

			};
			nomiAlbero_next.Click += (object a, EventArgs b) => {
				// Stops at the last label, so att never exceeds ChildCount - 1.
				if(att < nomiStrutture.ChildCount - 1){
					var lbl = (TextView)nomiStrutture.FindViewById(att+1);
					listStruttureHSV.SmoothScrollTo(lbl.Left, 0);
					listStili = new List<Shape>();
					listStruttureHSV.SmoothScrollTo(lbl.Left, 0);
					foreach(var s in DialogUtils.GetListaStili(dirPres.Path+"/" + lbl.Text.Replace(headerString, "")))
						if(s != null)
							listStili.Add(s);
					att = lbl.Id;

							stiliGridView.Adapter = new StiliAdapter(parent, listStili.ToArray(), (int)(stiliGridView.LayoutParameters.Width * 0.2));
				}

			};

			listStruttureHSV.Touch += (object sender, View.TouchEventArgs e) => {

				// The event is forwarded so the strip still scrolls by hand before the snap logic
				// runs.
				listStruttureHSV.OnTouchEvent(e.Event);
				if(e.Event.Action == MotionEventActions.Up){
					// Every label is as wide as the strip, so pos points into the label now in
					// view: with width 648 and ScrollX 700, pos is 1024, which lies in label 1
					// (648 to 1296); that label is snapped into place and its shapes are loaded.
					var pos = listStruttureHSV.ScrollX + lbls[0].Width/2;

					foreach (var t in lbls) {
						if(pos >= t.Left && pos <= t.Right){
							listStili = new List<Shape>();
							listStruttureHSV.SmoothScrollTo(t.Left, 0);
							foreach(var s in DialogUtils.GetListaStili(dirPres.Path+"/" +t.Text.Replace(headerString, "")))
								if(s != null)
									listStili.Add(s);
							att = t.Id;

					stiliGridView.Adapter = new StiliAdapter(parent, listStili.ToArray(), (int)(stiliGridView.LayoutParameters.Width * 0.2));

						}
					}
				}
			};

			btnSalva.Click += (a, b) => {
				// A null result means nothing is selected; the alert is shown and the dialog stays
				// open.
				var lst = ((StiliAdapter)stiliGridView.Adapter).GetStile();
				if(lst == null)
					DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle),
						parent.Resources.GetString(Resource.String.alertMsgNoShapeSelected),false,
						(result) => {},
						parent);
				else{
					// Shapes from the current structure (att 0) go straight to the callback
					// without being saved again.
					if(att > 0 ){
						// A name not yet in use is saved, reported and followed by a rebuilt shape
						// list.
						if(! (DialogUtils.getNomiStili().Contains(lst.name)) ){
							lst.Salva(lst.name);
							callback(lst);
							DialogUtils.CalcolaListaStili(GrigliaUtils.pathStrutture);
						}else{
							DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle),
								parent.Resources.GetString(Resource.String.alertMsgWantOverrideShape)+lst.name+"?",true,
								(result) => {
									// On confirmation the existing shape is overwritten, the
									// change is recorded in history with the selected cell's
									// styles, and every grid cell is invalidated so it redraws.
									if(result == Result.Ok){
										lst.Sovrascrivi(parent,lst.name);
										Toast.MakeText(parent,
											parent.Resources.GetString(Resource.String.tMsgShapeOperation) + lst.name+
											parent.Resources.GetString(Resource.String.tMsgShapeOperationSaved)
											, ToastLength.Short).Show();

										OperationController.AddOperationOnHistory(OperationType.Sovrascrivi,GrigliaUtils.cellaSelezionata.stile,new object[]{GrigliaUtils.cellaSelezionata.stilePredefinito});
										foreach (var c in ((GrigliaActivity)parent).griglia.viewCelle){
											c.Invalidate();
										}
										callback(lst);
									}else{
										// On refusal the user is asked for a new name; the
										// callback only runs when a non-negative id comes back.
										ShowNomeStile(lst,(ris)=>{
											if(ris > -1){
												lst.ID = ris;
												callback(lst);
											}
										});
									}
								} ,
								parent);
						}
					}else
						callback(lst);
					// Reached after every branch except the no-selection alert.
					popup.Cancel();
					popup.Dismiss();
				}

			};
			// Closes without invoking the callback, so the caller receives nothing.
			btnClose.Click += (object a, EventArgs b) => {
				popup.Cancel();
				popup.Dismiss();
			};


		}
		/// <summary>
		/// Asks for a new name with NamePopup and passes the saved shape's ID to callback. The name
		/// is accepted only if it is non-empty, is not already in getNomiStili, and
		/// IsValidGridNameString returns false for it. Otherwise an alert is shown and the name
		/// popup stays open so the user can try again.
		/// </summary>
		private void ShowNomeStile(Shape attuale ,Action<int> callback){
			var alert = new NamePopup(parent, parent.Resources.GetString(Resource.String.popupTitleShapeName), parent.Resources.GetString(Resource.String.popupBtnSaveShape),true,
				(name,popup) => {
					if(name != "" && name != null && !(DialogUtils.getNomiStili()).Contains(name)&& !RegularExpressionUtils.IsValidGridNameString(name)){
						attuale.Salva(name);
						DialogUtils.CalcolaListaStili(GrigliaUtils.pathStrutture);

						callback(attuale.ID);
						// Each copied cell view is drawn onto a fresh Canvas, and any exception
						// thrown by a cell is ignored.
						foreach (var l in GrigliaUtils.celleCopiate){
							try{
								l.cellaView.Draw(new Canvas());
							}catch{}
						}
						popup.Cancel();
						popup.Dismiss();
					}else if(DialogUtils.getNomiStili().Contains(name))
						DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle),
							parent.Resources.GetString(Resource.String.alertMsgShapeAlreadyExist),false,
							(result) => {},
							parent);
					else
						DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle),
							parent.Resources.GetString(Resource.String.alertMsgInvalidText),false,
							(result) => {},
							parent);
				});
			alert.Show();
		}
	}
}
