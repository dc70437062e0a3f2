/*
 * Backs a ListView of strings in which each row is a fifth of the list's height, so five rows show
 * at once. Tapping a row scrolls the list so that row sits in the middle slot and records it as
 * the selection, which GetScelta returns.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content;
using Base;

namespace DraveBex{
	public class ChooseAdapter : ArrayAdapter<string>
	{

		private LayoutInflater mInflater;

		public string[] mstrings;
		public Activity mparent;
		/// <summary>
		/// Index of the chosen row; it starts at 2, the middle of the first five rows.
		/// </summary>
		public int selection = 2;

		private int mViewResourceId;

		private ListView scelta;
		private int h;

		public ChooseAdapter (Context ctx, int viewResourceId, string[] strings, ListView scelta): base (ctx, viewResourceId, strings)
		{
			mInflater = (LayoutInflater) ctx.GetSystemService ("layout_inflater");
			mViewResourceId = viewResourceId;
			mstrings = strings;
			// Row height is 20% of the list's layout height, so 500 px gives 100 px rows. The list
			// must already have layout parameters.
			h = (int)((scelta.LayoutParameters.Height) * 0.2);
			this.scelta = scelta;
		}

		public string GetScelta()
		{
			try{
				// An index outside the array yields an empty string.
				return mstrings [selection];
			}
			catch{
				return "";
			}
		}

		public int GetCount()
		{
			return mstrings.Length;
		}

		public string GetItem(int position){
			return mstrings[position];
		}

		public void setCmdSelect(int position){
			selection = position;
		}

		public override long GetItemId (int position)
		{
			return -1;
		}

		public void performScroll(int position)
		{
			if (position >= 0 && position < mstrings.Count()) {
				// Putting position-2 at the top leaves the tapped row in the third of five visible
				// rows; tapping 7 shows rows 5 to 9.
				scelta.SmoothScrollToPositionFromTop (position-2, 0);
				selection = position;
			}
			this.NotifyDataSetChanged ();
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			convertView = mInflater.Inflate (mViewResourceId, null);
			if (position < 0 || position > (mstrings.Count ()-1)) {
				View v0 = new View(mparent);
				v0.LayoutParameters = new AbsListView.LayoutParams(0,0);
				return v0;
			}
			LinearLayout l = convertView.FindViewById<LinearLayout> (Resource.Id.cmdline);
			TextView t = convertView.FindViewById<TextView> (Resource.Id.fontname);
			l.LayoutParameters = new AbsListView.LayoutParams (ViewGroup.LayoutParams.MatchParent, h);
			t.Text = mstrings[position];
			DialogUtils.InitializeHeadFont (t, DialogUtils.dm.WidthPixels);
			l.Click += (b, c) => {
				performScroll(position);
			};
			t.Click += (b, c) => {
				performScroll(position);
			};
			return convertView;
		}
	}

}
