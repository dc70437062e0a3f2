/*
 * Shows a color-choice dialog with a 6×7 grid of preset swatches, a ColorPickerView and a
 * selection box, and hands the chosen color to a callback on confirmation. The constructor only
 * stores the starting color, the callback and the transparency flag, and Show builds everything
 * anew on each call. Sizes come from DialogUtils.dm pixel counts. A swatch click pushes that
 * swatch's Tag color into both the selection box and the picker. The OK button reads the picker's
 * center paint color, so the picker, not the box, decides the result. Closing with the corner
 * button never calls the callback.
 */
using System;
using Android.Views;
using Android.App;
using Android.Widget;
using Base;
using Android.Graphics;
using Android.Content;

namespace DraveBex
{
    /// <summary>
    /// Popup di selezione del colore attuale per sfondo primo piano
    /// </summary>
    public class ColorPopup: ContextPopup
    {
        //callback richiamata in caso di conferma
        private Action<Color> callback;
        //impostazione iniziale
        private Color coloreIniziale;
        //può essere trasparente?
        private bool canBeTransparent;

		/// <summary>
		/// Nothing is shown here: the context goes to ContextPopup, and the three values wait for
		/// Show.
		/// </summary>
		public ColorPopup(Context ctx, Color iniziale, Action<Android.Graphics.Color> callback, bool transparent) : 
			base(ctx)
		{
			coloreIniziale = iniziale;
			this.callback = callback;
			canBeTransparent = transparent;
		}

        /// <summary>
        /// Each call inflates a fresh layout and creates a new AlertDialog, so handlers from an
        /// earlier call stay bound to that earlier dialog only.
        /// </summary>
        public override void Show()
        {
            LayoutInflater mInflater = LayoutInflater.From(ctx);
            View messageview = (View)mInflater.Inflate(Resource.Layout.ColorPalette, null);
            LinearLayout[,] lineColors = new LinearLayout[6, 7];
            AlertDialog popup = new AlertDialog.Builder(ctx).Create();
            popup.RequestWindowFeature(65);
            popup.Show();
            Window window1 = popup.Window;
            window1.SetContentView(messageview);
            LinearLayout line_color_right = (LinearLayout)window1.FindViewById(Resource.Id.line_color_right);
            LinearLayout line_color_fatt = (LinearLayout)window1.FindViewById(Resource.Id.line_color_fatt);
            LinearLayout line_colorsel = (LinearLayout)window1.FindViewById(Resource.Id.line_colorsel);
            Button btn_fatt_ok = (Button)window1.FindViewById(Resource.Id.btnfatt);
            // The selection box is a fixed 100×100 pixels whatever the screen size, and it starts
            // filled with the initial color.
            line_colorsel.LayoutParameters.Height = 100;
            line_colorsel.LayoutParameters.Width = 100;
            line_colorsel.SetBackgroundColor(coloreIniziale);
            // Sizes below are fractions of DialogUtils.dm pixel counts. With 1000 for both height
            // and width, line_color_fatt gets 200 high, and the picker area and the swatch column
            // each get 500 high by 300 wide.
            line_color_fatt.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.2);
            line_color_right.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.5);
            line_color_right.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.3);
            LinearLayout linecolorselect = (LinearLayout)window1.FindViewById(Resource.Id.linecolorselect);
            linecolorselect.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.5);
            linecolorselect.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.3);
            LinearLayout lineone = (LinearLayout)window1.FindViewById(Resource.Id.lineone);
            LinearLayout linetwo = (LinearLayout)window1.FindViewById(Resource.Id.linetwo);
            LinearLayout linethree = (LinearLayout)window1.FindViewById(Resource.Id.linethree);
            LinearLayout linefour = (LinearLayout)window1.FindViewById(Resource.Id.linefour);
            LinearLayout linefive = (LinearLayout)window1.FindViewById(Resource.Id.linefive);
            LinearLayout linesix = (LinearLayout)window1.FindViewById(Resource.Id.linesix);
            LinearLayout linesev = (LinearLayout)window1.FindViewById(Resource.Id.linesev);
            // Row heights share the swatch column height minus 28 pixels: the first row takes 8%
            // and each of the six others a seventh. With a column of 500, (500 − 28) × 0.08 =
            // 37.76 truncates to 37, and 472 / 7 ≈ 67.4 truncates to 67.
            lineone.LayoutParameters.Height = (int)((linecolorselect.LayoutParameters.Height - 28) * 0.08);
            linetwo.LayoutParameters.Height = (int)((linecolorselect.LayoutParameters.Height - 28) * (1.0 / 7.0));
            linethree.LayoutParameters.Height = (int)((linecolorselect.LayoutParameters.Height - 28) * (1.0 / 7.0));
            linefour.LayoutParameters.Height = (int)((linecolorselect.LayoutParameters.Height - 28) * (1.0 / 7.0));
            linefive.LayoutParameters.Height = (int)((linecolorselect.LayoutParameters.Height - 28) * (1.0 / 7.0));
            linesix.LayoutParameters.Height = (int)((linecolorselect.LayoutParameters.Height - 28) * (1.0 / 7.0));
            linesev.LayoutParameters.Height = (int)((linecolorselect.LayoutParameters.Height - 28) * (1.0 / 7.0));
            // Every row spans the full column width, and the swatch widths below are derived from
            // it.
            lineone.LayoutParameters.Width = linecolorselect.LayoutParameters.Width;
            linetwo.LayoutParameters.Width = linecolorselect.LayoutParameters.Width;
            linethree.LayoutParameters.Width = linecolorselect.LayoutParameters.Width;
            linefour.LayoutParameters.Width = linecolorselect.LayoutParameters.Width;
            linefive.LayoutParameters.Width = linecolorselect.LayoutParameters.Width;
            linesix.LayoutParameters.Width = linecolorselect.LayoutParameters.Width;
            linesev.LayoutParameters.Width = linecolorselect.LayoutParameters.Width;
            // Index [i, j] maps row i to layout rows line_two through line_sev and column j to ids
            // ending one through sev.
            lineColors[0, 0] = (LinearLayout)window1.FindViewById(Resource.Id.line_two_one);
            lineColors[0, 1] = (LinearLayout)window1.FindViewById(Resource.Id.line_two_two);
            lineColors[0, 2] = (LinearLayout)window1.FindViewById(Resource.Id.line_two_three);
            lineColors[0, 3] = (LinearLayout)window1.FindViewById(Resource.Id.line_two_four);
            lineColors[0, 4] = (LinearLayout)window1.FindViewById(Resource.Id.line_two_five);
            lineColors[0, 5] = (LinearLayout)window1.FindViewById(Resource.Id.line_two_six);
            lineColors[0, 6] = (LinearLayout)window1.FindViewById(Resource.Id.line_two_sev);
            lineColors[1, 0] = (LinearLayout)window1.FindViewById(Resource.Id.line_three_one);
            lineColors[1, 1] = (LinearLayout)window1.FindViewById(Resource.Id.line_three_two);
            lineColors[1, 2] = (LinearLayout)window1.FindViewById(Resource.Id.line_three_three);
            lineColors[1, 3] = (LinearLayout)window1.FindViewById(Resource.Id.line_three_four);
            lineColors[1, 4] = (LinearLayout)window1.FindViewById(Resource.Id.line_three_five);
            lineColors[1, 5] = (LinearLayout)window1.FindViewById(Resource.Id.line_three_six);
            lineColors[1, 6] = (LinearLayout)window1.FindViewById(Resource.Id.line_three_sev);
            lineColors[2, 0] = (LinearLayout)window1.FindViewById(Resource.Id.line_four_one);
            lineColors[2, 1] = (LinearLayout)window1.FindViewById(Resource.Id.line_four_two);
            lineColors[2, 2] = (LinearLayout)window1.FindViewById(Resource.Id.line_four_three);
            lineColors[2, 3] = (LinearLayout)window1.FindViewById(Resource.Id.line_four_four);
            lineColors[2, 4] = (LinearLayout)window1.FindViewById(Resource.Id.line_four_five);
            lineColors[2, 5] = (LinearLayout)window1.FindViewById(Resource.Id.line_four_six);
            lineColors[2, 6] = (LinearLayout)window1.FindViewById(Resource.Id.line_four_sev);
            lineColors[3, 0] = (LinearLayout)window1.FindViewById(Resource.Id.line_five_one);
            lineColors[3, 1] = (LinearLayout)window1.FindViewById(Resource.Id.line_five_two);
            lineColors[3, 2] = (LinearLayout)window1.FindViewById(Resource.Id.line_five_three);
            lineColors[3, 3] = (LinearLayout)window1.FindViewById(Resource.Id.line_five_four);
            lineColors[3, 4] = (LinearLayout)window1.FindViewById(Resource.Id.line_five_five);
            lineColors[3, 5] = (LinearLayout)window1.FindViewById(Resource.Id.line_five_six);
            lineColors[3, 6] = (LinearLayout)window1.FindViewById(Resource.Id.line_five_sev);
            lineColors[4, 0] = (LinearLayout)window1.FindViewById(Resource.Id.line_six_one);
            lineColors[4, 1] = (LinearLayout)window1.FindViewById(Resource.Id.line_six_two);
            lineColors[4, 2] = (LinearLayout)window1.FindViewById(Resource.Id.line_six_three);
            lineColors[4, 3] = (LinearLayout)window1.FindViewById(Resource.Id.line_six_four);
            lineColors[4, 4] = (LinearLayout)window1.FindViewById(Resource.Id.line_six_five);
            lineColors[4, 5] = (LinearLayout)window1.FindViewById(Resource.Id.line_six_six);
            lineColors[4, 6] = (LinearLayout)window1.FindViewById(Resource.Id.line_six_sev);
            lineColors[5, 0] = (LinearLayout)window1.FindViewById(Resource.Id.line_sev_one);
            lineColors[5, 1] = (LinearLayout)window1.FindViewById(Resource.Id.line_sev_two);
            lineColors[5, 2] = (LinearLayout)window1.FindViewById(Resource.Id.line_sev_three);
            lineColors[5, 3] = (LinearLayout)window1.FindViewById(Resource.Id.line_sev_four);
            lineColors[5, 4] = (LinearLayout)window1.FindViewById(Resource.Id.line_sev_five);
            lineColors[5, 5] = (LinearLayout)window1.FindViewById(Resource.Id.line_sev_six);
            lineColors[5, 6] = (LinearLayout)window1.FindViewById(Resource.Id.line_sev_sev);
            Button btnclose = (Button)window1.FindViewById(Resource.Id.btnclose);
            // The close button is a square sized at 3% of the width on both sides, e.g. 30×30 at
            // 1000 pixels.
            btnclose.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);
            btnclose.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
            // Closing discards the selection, because the callback is not invoked on this path.
            btnclose.Click += delegate
            {
                popup.Dismiss();
                popup.Cancel();
            };
            // Walks all 42 swatches. Each takes linetwo's height and about 11.5% of its width, so
            // a 300-pixel row gives 300 × 0.115062893081761 ≈ 34.5, truncated to 34.
            for (int i = lineColors.GetLowerBound(0); i <= lineColors.GetUpperBound(0); i++)
            {
                for (int j = lineColors.GetLowerBound(1); j <= lineColors.GetUpperBound(1); j++)
                {
                    LinearLayout lineColor = lineColors[i, j];
                    lineColor.LayoutParameters.Height = linetwo.LayoutParameters.Height;
                    lineColor.LayoutParameters.Width = (int)(linetwo.LayoutParameters.Width * 0.115062893081761);
                }
            }
            // The picker receives the selection box, plus the container height increased by 90 and
            // the container width, e.g. 590 and 300 for a 500 × 300 container.
            ColorPickerView myview = new ColorPickerView(ctx, line_colorsel, line_color_right.LayoutParameters.Height + 90, line_color_right.LayoutParameters.Width);
            // Seeds the picker with the initial color so it starts out matching the selection box.
            myview.SetPaintColor(coloreIniziale);
            line_colorsel.SetBackgroundColor(coloreIniziale);
            line_color_right.AddView(myview);
            LinearLayout line_color_fatt1 = (LinearLayout)window1.FindViewById(Resource.Id.line_color_fatt1);
            LinearLayout line_color_fatt2 = (LinearLayout)window1.FindViewById(Resource.Id.line_color_fatt2);
            // The two sub-rows match the 30% width used by the picker and swatch columns.
            line_color_fatt1.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.3);
            line_color_fatt2.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.3);
            // Each handler closes over its own lineColor, since C# gives every foreach iteration a
            // fresh variable. A single shared variable would make every swatch apply the last one.
            foreach (LinearLayout lineColor in lineColors)
            {
                if (lineColor != null)
                {
                    lineColor.Click += delegate
                    {
                        // The swatch Tag must hold a string that Color.ParseColor accepts, such as
                        // a #RRGGBB value, because ParseColor throws on anything else. The same
                        // string is copied to the selection box's Tag and sent to the picker.
                        line_colorsel.Tag = lineColor.Tag.ToString();
                        line_colorsel.SetBackgroundColor(Color.ParseColor(lineColor.Tag.ToString()));
                        myview.SetPaintColor(lineColor.Tag.ToString());
                        myview.downInCircle = true;
                        // After its color and downInCircle change, the picker is removed and added
                        // back, which leaves it as line_color_right's only child.
                        line_color_right.RemoveAllViews();
                        line_color_right.AddView(myview);
                    };
                }
            }
            // Without transparency, the swatch at [5, 6] is made Invisible rather than Gone. It
            // receives no taps but still holds its cell, so the grid keeps its shape.
            if (!canBeTransparent)
            {
                lineColors[5, 6].Visibility = ViewStates.Invisible;
            }
            DialogUtils.initializeButtonFont(btn_fatt_ok, DialogUtils.dm.WidthPixels);
            btn_fatt_ok.Click += delegate
            {
                // The result comes from the picker's center paint, so whichever of swatch or
                // picker changed it last wins. The dialog closes only after the callback returns.
                callback.Invoke(myview.mCenterPaint.Color);
                popup.Dismiss();
                popup.Cancel();
            };
        }
    }
}
