/*
 * DocumentsAdapter is a list adapter over a string array that tracks one selected index, sel.
 * Selection changes come from performClick, selectUp and selectDown. Each change calls
 * NotifyDataSetChanged, so GetView redraws the rows, showing the selected row at full opacity and
 * the others at half. TipoCella colors the rows: goldenrod for Button, black with white text for
 * Header.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Base;

namespace DraveBex
{
    public class DocumentsAdapter : ArrayAdapter<string>
    {
        protected LayoutInflater mInflater;
        protected string[] mstrings;
        protected int mViewResourceId;
        protected int dimensione;
        protected TipoCella tipo;

        /// <summary>
        /// Index of the selected row, 0 by default. selectedView is set to the selected row's view
        /// each time GetView draws it.
        /// </summary>
        public int sel = 0;
        public View selectedView = null;

        public DocumentsAdapter(Context ctx, int viewResourceId, string[] strings, int dim, TipoCella tipo)
            : base(ctx, viewResourceId, strings)
        {
            mInflater = (LayoutInflater)ctx.GetSystemService("layout_inflater");
            mViewResourceId = viewResourceId;
            mstrings = strings;
            dimensione = dim;
            this.tipo = tipo;
        }

        /// <summary>
        /// These are new methods, not overrides. The base adapter counts its items from the same
        /// array passed to its constructor.
        /// </summary>
        public int GetCount()
        {
            return mstrings.Length;
        }

        public string GetItem(int position)
        {
            return mstrings[position];
        }

        public string GetItem()
        {
            // Returns the selected string, or "" when the array is empty.
            if (mstrings.Count() > 0) return mstrings[sel];
            else return "";
        }

        public void performClick(int position)
        {
            sel = position;
            NotifyDataSetChanged();
        }

        public void selectUp()
        {
            // Stops at the first row; selectDown stops at the last. With 5 items and sel 4,
            // selectDown leaves sel unchanged.
            if (sel > 0)
            {
                sel--;
                NotifyDataSetChanged();
            }
        }

        public void selectDown()
        {
            if (sel < mstrings.Count() - 1)
            {
                sel++;
                NotifyDataSetChanged();
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A new row is inflated on every call, so the click handler added below is attached
            // only to this fresh view.
            convertView = mInflater.Inflate(mViewResourceId, null);

            // An index outside the array gets the bare inflated row with no text.
            if (position < 0 || position > mstrings.Length - 1)
            {
                return convertView;
            }

            var linearLayoutCmdLine = convertView.FindViewById<LinearLayout>(Resource.Id.cmdline);

            if (tipo == TipoCella.Button)
            {
                linearLayoutCmdLine.SetBackgroundColor(Android.Graphics.Color.Goldenrod);
            }

            // The row at sel is drawn opaque and stored as selectedView; every other row is drawn
            // at 0.5 alpha.
            if (position == sel)
            {
                linearLayoutCmdLine.Alpha = 1;
                selectedView = convertView;
            }
            else
            {
                linearLayoutCmdLine.Alpha = 0.5f;
            }

            var txtFontName = convertView.FindViewById<TextView>(Resource.Id.fontname);
            txtFontName.LayoutParameters.Height = dimensione;
            txtFontName.Gravity = GravityFlags.Left;
            txtFontName.Text = mstrings[position];


            // Runs after the alpha step, so a Header row keeps the opacity set for its selection
            // state.
            if (tipo == TipoCella.Header)
            {
                linearLayoutCmdLine.SetBackgroundColor(Color.Black); ;
                txtFontName.SetTextColor(Color.White);
            }

            DialogUtils.InitializeHeadFont(txtFontName, DialogUtils.dm.WidthPixels);

            // Tapping a row's text selects that row and redraws the whole list.
            txtFontName.Click += (object sender, EventArgs e) =>
            {
                performClick(position);
            };

            return convertView;
        }
    }
}
