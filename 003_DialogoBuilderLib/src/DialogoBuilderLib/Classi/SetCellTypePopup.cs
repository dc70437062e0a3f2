/*
 * Shows a dialog for choosing a cell type on the parent GrigliaActivity: normal, live view,
 * prediction, or a text, symbol, calculation or media bench. Show inflates the SceltaBanco layout
 * into an AlertDialog window, sizes its boxes and buttons as fractions of the screen width, then
 * attaches one click handler per button. Every handler calls a setter on the activity, then
 * ChangeButtonFromType, then closes the dialog. Live view and the four benches first ask the grid
 * through BancoPresente whether one already exists; live view then only warns, while a bench asks
 * for confirmation and, on Ok, calls its setter with true.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Base;
using DraveBex;
using System;
using System.IO;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Every handler casts the inherited parent field to GrigliaActivity, so the popup relies on
    /// being opened from that activity.
    /// </summary>
    public class SetCellTypePopup : ActivityPopup
    {
        public SetCellTypePopup(GrigliaActivity act) : base(act)
        {

        }

        /// <summary>
        /// Builds and shows the dialog in one call; nothing is kept in fields, so each call creates
        /// a fresh dialog with its own handlers.
        /// </summary>
        public override void Show()
        {
            LayoutInflater layoutInflater = LayoutInflater.From(parent);
            View popupView = layoutInflater.Inflate(Resource.Layout.SceltaBanco, null);
            // The dialog is shown before its content is set: once shown, its window holds the
            // default alert layout, and SetContentView below replaces it with the inflated view.
            AlertDialog doToClose = new AlertDialog.Builder(parent).Create();
            doToClose.Show();

            Window win = doToClose.Window;
            win.SetContentView(popupView);
            // Views are looked up on the window after its content has been set, so the lookups
            // find the children of the inflated layout.
            TextView titleBench = (TextView)win.FindViewById(Resource.Id.titleBench);
            TextView titleCell = (TextView)win.FindViewById(Resource.Id.titleCell);
            // The font helper gets 1.5 times the screen width; on a 1080 px wide screen that is
            // 1620.
            DialogUtils.InitializeHeadFont(titleBench, (int)(DialogUtils.dm.WidthPixels * 1.5));
            DialogUtils.InitializeHeadFont(titleCell, (int)(DialogUtils.dm.WidthPixels * 1.5));
            LinearLayout lineScelta = (LinearLayout)win.FindViewById(Resource.Id.lineScelta);
            LinearLayout lineTesto = (LinearLayout)win.FindViewById(Resource.Id.line_testi);
            LinearLayout lineSimboli = (LinearLayout)win.FindViewById(Resource.Id.line_simboli);
            LinearLayout lineCalcoli = (LinearLayout)win.FindViewById(Resource.Id.line_calcoli);
            LinearLayout lineMultimedialì = (LinearLayout)win.FindViewById(Resource.Id.line_multi);
            LinearLayout lineSceltaCelle = (LinearLayout)win.FindViewById(Resource.Id.lineSceltaCell);
            LinearLayout lineNormale = (LinearLayout)win.FindViewById(Resource.Id.line_normale);
            LinearLayout lineLiveView = (LinearLayout)win.FindViewById(Resource.Id.line_liveview);
            LinearLayout linePrediction = (LinearLayout)win.FindViewById(Resource.Id.line_prediction);
            
            Button imgTesto = (Button)win.FindViewById(Resource.Id.imgtesti);
            Button imgSimboli = (Button)win.FindViewById(Resource.Id.imgsimboli);
            Button imgCalcoli = (Button)win.FindViewById(Resource.Id.imgcalcoli);
            Button imgMulti = (Button)win.FindViewById(Resource.Id.imgmulti);
            Button imgNormale = (Button)win.FindViewById(Resource.Id.imgnormale);
            Button imgLiveView = (Button)win.FindViewById(Resource.Id.imgliveview);
            Button imgPrediction = (Button)win.FindViewById(Resource.Id.imgprediction);
            
            // Each type box is a square of 15% of the screen width: a 1080 px wide screen gives
            // (int)162.0 = 162 px.
            lineTesto.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineSimboli.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineCalcoli.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineMultimedialì.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineNormale.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineLiveView.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineTesto.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.15); 
            lineSimboli.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineCalcoli.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineMultimedialì.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineNormale.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.15);
            lineLiveView.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.15);
            // The prediction box gets only its height here, so its width stays as the layout
            // defines it.
            linePrediction.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.15);
            // Buttons are 10% of the screen width high, 108 px on a 1080 px screen.
            imgTesto.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.1);
            imgSimboli.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.1);
            imgCalcoli.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.1);
            imgMulti.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.1);
            imgNormale.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.1);
            imgLiveView.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.1);
            imgPrediction.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.1);
            // Every button's width is copied from imgTesto's height, so all seven are squares of
            // the same side.
            imgTesto.LayoutParameters.Width = imgTesto.LayoutParameters.Height;
            imgSimboli.LayoutParameters.Width = imgTesto.LayoutParameters.Height;
            imgCalcoli.LayoutParameters.Width = imgTesto.LayoutParameters.Height;
            imgMulti.LayoutParameters.Width = imgTesto.LayoutParameters.Height;
            imgNormale.LayoutParameters.Width = imgTesto.LayoutParameters.Height;
            imgLiveView.LayoutParameters.Width = imgTesto.LayoutParameters.Height;
            imgPrediction.LayoutParameters.Width = imgTesto.LayoutParameters.Height;
            // Text size is the side divided by 9 in integer arithmetic, since Height is an int:
            // 108 / 9 = 12 px, and a 110 px side also gives 12.
            imgTesto.SetTextSize(Android.Util.ComplexUnitType.Px, (int)(imgTesto.LayoutParameters.Height / 9));
            imgSimboli.SetTextSize(Android.Util.ComplexUnitType.Px, (int)(imgTesto.LayoutParameters.Height / 9));
            imgCalcoli.SetTextSize(Android.Util.ComplexUnitType.Px, (int)(imgTesto.LayoutParameters.Height / 9));
            imgMulti.SetTextSize(Android.Util.ComplexUnitType.Px, (int)(imgTesto.LayoutParameters.Height / 9));
            imgNormale.SetTextSize(Android.Util.ComplexUnitType.Px, (int)(imgTesto.LayoutParameters.Height / 9));
            imgLiveView.SetTextSize(Android.Util.ComplexUnitType.Px, (int)(imgTesto.LayoutParameters.Height / 9));
            imgPrediction.SetTextSize(Android.Util.ComplexUnitType.Px, (int)(imgTesto.LayoutParameters.Height / 9));
            // Normal needs no check: it is applied directly and the dialog closes.
            imgNormale.Click += (a, b) => {
                ((GrigliaActivity)parent).SetNormal();
                ((GrigliaActivity)parent).ChangeButtonFromType();
                doToClose.Cancel();
                doToClose.Dismiss();
            };
            imgLiveView.Click += (a, b) => {
                // At most one live view cell: if BancoPresente finds one, only an alert is shown,
                // its callback does nothing, and the cell type is left unchanged.
                if (((GrigliaActivity)parent).griglia.BancoPresente(TipoCella.LiveView))
                {
                    DialogUtils.UndismissableAlert(
                        parent.Resources.GetString(Resource.String.alertGenericTitle),
                        parent.Resources.GetString(Resource.String.alertMsgOnlyOneLiveView),
                        false, (r) => {},parent);

                }
                else
                {
                    ((GrigliaActivity)parent).SetLiveView();
                    ((GrigliaActivity)parent).ChangeButtonFromType();
                }
                // The dialog is closed whichever branch ran.
                doToClose.Cancel();
                doToClose.Dismiss();
                ((GrigliaActivity)parent).ChangeButtonFromType();
                doToClose.Cancel();
                doToClose.Dismiss();
            };
            // Prediction has no presence check, so it is set the same way as normal.
            imgPrediction.Click += (a, b) =>
            {
                ((GrigliaActivity)parent).SetPrediction();
                ((GrigliaActivity)parent).ChangeButtonFromType();
                doToClose.Cancel();
                doToClose.Dismiss();
            };
            imgTesto.Click += (a, b) => {
                // When a text bench already exists the user is asked to confirm; SetTextbench gets
                // true only on that confirmed path and false when none exists yet.
                if (((GrigliaActivity)parent).griglia.BancoPresente(TipoCella.Textbench))
                {
                    DialogUtils.UndismissableAlert(
                        parent.Resources.GetString(Resource.String.alertGenericTitle),
                        parent.Resources.GetString(Resource.String.alertMsgOnlyOneBench),
                        true, (r) => { 
                          // Any result other than Ok leaves the grid unchanged.
                          if(r == Result.Ok)
                            {
                                ((GrigliaActivity)parent).SetTextbench(true);
                                ((GrigliaActivity)parent).ChangeButtonFromType();
                            }
                        }, parent);

                }
                else
                {
                    ((GrigliaActivity)parent).SetTextbench(false);
                    ((GrigliaActivity)parent).ChangeButtonFromType();
                }
                // The dialog is closed here in both branches, independently of the answer the
                // alert's callback receives.
                doToClose.Cancel();
                doToClose.Dismiss();
            };
            imgSimboli.Click += (a, b) =>
            {
                // Same pattern as the text bench, for the symbol bench: confirm when one exists,
                // then SetSymbolBench(true); otherwise SetSymbolBench(false).
                if(((GrigliaActivity)parent).griglia.BancoPresente(TipoCella.SymbolBench))
                {
                    DialogUtils.UndismissableAlert(
                        parent.Resources.GetString(Resource.String.alertGenericTitle),
                        parent.Resources.GetString(Resource.String.alertMsgOnlyOneBench),
                        true, (r) => {
                            if (r == Result.Ok)
                            {
                                ((GrigliaActivity)parent).SetSymbolBench(true);
                                ((GrigliaActivity)parent).ChangeButtonFromType();
                            }
                        }, parent);
                }
                else
                {
                    ((GrigliaActivity)parent).SetSymbolBench(false);
                    ((GrigliaActivity)parent).ChangeButtonFromType();
                }
                doToClose.Cancel();
                doToClose.Dismiss();
            };
            imgCalcoli.Click += (a, b) =>
            {
                // Calculation bench, same confirm-then-set flow: true after an Ok when one exists,
                // false when the grid has none.
                if(((GrigliaActivity)parent).griglia.BancoPresente(TipoCella.CalcBench))
                {
                    DialogUtils.UndismissableAlert(
                        parent.Resources.GetString(Resource.String.alertGenericTitle),
                        parent.Resources.GetString(Resource.String.alertMsgOnlyOneBench),
                        true, (r) => { 
                            if (r == Result.Ok)
                            {
                                ((GrigliaActivity)parent).SetCalcBench(true);
                                ((GrigliaActivity)parent).ChangeButtonFromType();
                            }
                        }, parent);
                }
                else
                {
                    ((GrigliaActivity)parent).SetCalcBench(false);
                    ((GrigliaActivity)parent).ChangeButtonFromType();
                }
                doToClose.Cancel();
                doToClose.Dismiss();
            };
            imgMulti.Click += (a, b) =>
            {
                // Media bench follows the same flow, with SetMediaBench receiving true only after
                // a confirmed Ok.
                if(((GrigliaActivity)parent).griglia.BancoPresente(TipoCella.MediaBench))
                {
                    DialogUtils.UndismissableAlert(
                        parent.Resources.GetString(Resource.String.alertGenericTitle),
                        parent.Resources.GetString(Resource.String.alertMsgOnlyOneBench),
                        true, (r) => { 
                            if (r == Result.Ok)
                            {
                                ((GrigliaActivity)parent).SetMediaBench(true);
                                ((GrigliaActivity)parent).ChangeButtonFromType();
                            }
                        }, parent);
                }
                else
                {
                    ((GrigliaActivity)parent).SetMediaBench(false);
                    ((GrigliaActivity)parent).ChangeButtonFromType();
                }
                // Closing does not depend on the confirmation, as in the other bench handlers.
                doToClose.Cancel();
                doToClose.Dismiss();
            };
        }
    }
}
