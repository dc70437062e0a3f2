/*
 * Adapter that shows each Shape in celle as a row: a square CellaView of the given dimension
 * drawing that Shape, with the Shape's name in white. Tapping a row stores its index in selection
 * and refreshes the list so only that row has the highlight border. GetStile then returns the
 * chosen Shape, or null until a row has been tapped.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Java.Util;
using Android.Graphics;
using Android.App;
using Java.IO;
using Android.OS;
using Android.Net;
using Base;
using Android.Util;

namespace DialogoBuilderLib
{
    public class StiliAdapter : BaseAdapter
    {
        private Context mContext;
        public Shape[] celle;
        private int mViewResourceId;
        private int dimension;
        private LayoutInflater mInflater;
        /// <summary>
        /// Index of the tapped Shape in celle, -1 while none is chosen.
        /// </summary>
        private int selection=-1;

        public StiliAdapter(Context c, Shape[] cell, int dim)
        {
            this.mInflater = (LayoutInflater)c.GetSystemService(Context.LayoutInflaterService);
            mContext = c;
            celle = cell;
            mViewResourceId = Resource.Layout.StileSingoloTemplate;
            this.dimension = dim;
        }
        public override int Count
        {
            get { return this.celle.Length; }
        }

        public Shape GetStile(){
            if(selection!=-1)
                return celle[selection];
            else return null;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return this.celle[position].name;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A fresh row is inflated every time, so the CellaView added below goes into an empty
            // container and a row never collects several previews.
            convertView = mInflater.Inflate(mViewResourceId, null);
            if (position < 0)
            {
                return convertView;
            }
            LinearLayout fileLay = (LinearLayout)convertView.FindViewById(Resource.Id.lineFile);
            if (selection == position) fileLay.SetBackgroundResource(Resource.Drawable.anteprimaBorderAttiva);
            else fileLay.SetBackgroundColor(Color.Transparent);
            LinearLayout cellaLay = (LinearLayout)convertView.FindViewById(Resource.Id.cella);
            CellaView cell = new CellaView(this.mContext);
            cell.LayoutParameters=new ViewGroup.LayoutParams(dimension,dimension);
            cell.stilePredefinito = -1;
            cell.stile = celle[position];
            cellaLay.AddView(cell);
            TextView nome = (TextView)convertView.FindViewById(Resource.Id.nomeFile);
            nome.Text=celle[position].name;
            nome.SetTextColor(Color.White);
            DialogUtils.InitializeHeadFont(nome, DialogUtils.dm.WidthPixels);
            // Storing the position and redrawing moves the highlight border to this row and makes
            // GetStile return its Shape.
            fileLay.Click += delegate
            {
                selection = position;
                NotifyDataSetChanged();
            };
            return convertView;
        }
    }
}
