/*
 * Supplies the cells of a grid of PACS pictograms. Names assigned through PacsNames are filtered
 * into the shown list, and GetView builds each cell's text and image according to Mode. Setting
 * PacsNames runs the filter and notifies the grid, so Mode must be set before the names. Images
 * come from the shared PacsNavigation.PACSCache when possible; otherwise the file is read and
 * resized on a background task, cached, and set on the UI thread. The colour filter only changes
 * which file is read, while the animation filter changes which pictograms are shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using Base;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Adapter della griglia dei pittogrammi PACS: mostra le lettere, le categorie o i pittogrammi
	/// (colorati o in bianco e nero, animati o statici) secondo la modalità della PacsNavigation.
	/// </summary>
	public class PacsAdapter : BaseAdapter
	{
		Activity context;
		LayoutInflater mInflater;
		int mViewResourceId;
		int dimension;
		PacsNavigation navigation;
		string[] pacsNames = new string[0];
		/// <summary>
		/// The names actually shown, derived from pacsNames by Filtra; Count, GetItem and GetView
		/// all index this list.
		/// </summary>
		List<string> mostrati = new List<string>();

		public PacsDatabase db;
		public PacsAdapterMode Mode { get; set; }
		ColorFilter colorFilter = ColorFilter.Colors;
		AnimationFilter animationFilter = AnimationFilter.None;

		public PacsAdapter(Activity ctx, string[] items, int dim, int layoutResId, PacsNavigation navigation)
		{
			context = ctx;
			mInflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);
			mViewResourceId = layoutResId;
			dimension = dim;
			this.navigation = navigation;
			// The database indexes the "Colorate" subfolder of the navigation path and supplies
			// the displayed names of pictograms.
			db = new PacsDatabase(navigation.PACSpath + "/Colorate");
			Mode = PacsAdapterMode.ShowingLetters;
			// Assigned last, after Mode is ShowingLetters, so the first filter keeps every name.
			PacsNames = items;
		}

		public string[] PacsNames
		{
			get { return pacsNames; }
			set
			{
				// A null list becomes empty, so Count is 0 instead of failing.
				pacsNames = value ?? new string[0];
				Filtra();
				NotifyDataSetChanged();
			}
		}

		//i pittogrammi si filtrano per animazione (gif animate o immagini statiche); lettere e categorie no
		void Filtra()
		{
			mostrati = new List<string>();
			// Only the pictogram modes are filtered. With Animated, "cane.gif" is kept and
			// "cane.png" dropped; in ShowingLetters or ShowingCategories both stay.
			bool pittogrammi = Mode == PacsAdapterMode.ShowingLetterPacs || Mode == PacsAdapterMode.ShowingCategoryPacs || Mode == PacsAdapterMode.ShowingSearchResult;
			foreach (string n in pacsNames)
			{
				// The extension is lowercased, so "GIF" also counts as animated.
				bool animata = DialogUtils.GetEstensione(n).ToLower() == "gif";
				if (!pittogrammi || animationFilter == AnimationFilter.None
					|| (animationFilter == AnimationFilter.Animated && animata)
					|| (animationFilter == AnimationFilter.Static && !animata))
					mostrati.Add(n);
			}
		}

		public void ChangeNavigationMode(NavigationMode mode)
		{
			if (mode == NavigationMode.Category)
			{
				// Mode is set before PacsNames because the setter filters by Mode.
				Mode = PacsAdapterMode.ShowingCategories;
				PacsNames = navigation.GetCategoriesName();
			}
			else
			{
				Mode = PacsAdapterMode.ShowingLetters;
				PacsNames = navigation.GetListForShowingLetters();
			}
		}

		public void ChangeColorType(ColorFilter filter)
		{
			// The colour filter does not change which names are shown, only the file path chosen
			// in GetView, so no refilter is needed.
			colorFilter = filter;
			NotifyDataSetChanged();
		}

		public void ChangeAnimationType(AnimationFilter filter)
		{
			animationFilter = filter;
			Filtra();
			NotifyDataSetChanged();
		}

		public override int Count
		{
			get { return mostrati.Count; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return mostrati[position];
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A position outside the shown list yields an empty plain View instead of throwing.
			if (position < 0 || position >= mostrati.Count)
				return new View(context);
			string nome = mostrati[position];
			// A fresh row is inflated on every call instead of reusing convertView, so a
			// background load always targets its own row's ImageView.
			convertView = mInflater.Inflate(mViewResourceId, null);
			TextView nomeFile = (TextView)convertView.FindViewById(Resource.Id.nomeFile);
			ImageView icon = (ImageView)convertView.FindViewById(Resource.Id.imgFile);
			nomeFile.SetLines(1);
			nomeFile.SetTextColor(Color.White);
			icon.LayoutParameters.Width = dimension;
			icon.LayoutParameters.Height = dimension;

			switch (Mode)
			{
				// Categories show their name with a fixed icon and return early, skipping the
				// cache and file lookup.
				case PacsAdapterMode.ShowingCategories:
					nomeFile.Text = nome;
					icon.SetImageResource(Resource.Drawable.percategoria);
					return convertView;
				case PacsAdapterMode.ShowingLetters:
					// Letters show only the first character, for example "albero.png" gives "a";
					// the image still comes from the file.
					nomeFile.Text = nome.Substring(0, 1);
					break;
				default:
					// Pictogram modes show the database name, without the extension and without
					// the " BN" suffix.
					nomeFile.Text = db.GetLocalName(nome);
					break;
			}

			string file = navigation.PACSpathcompleted + "/" + nome;
			// Black and white reads the " BN" variant, for example "cane.png" becomes "cane
			// BN.png"; letters always use the plain file.
			if (colorFilter == ColorFilter.BlackAndWhite && Mode != PacsAdapterMode.ShowingLetters)
				file = navigation.PACSpathcompleted + "/" + nome.Replace(".", " BN.");
			// The cache is keyed by the plain name, and a recycled bitmap counts as a miss.
			Bitmap bmp = PacsNavigation.PACSCache != null ? (Bitmap)PacsNavigation.PACSCache.Get(nome) : null;
			if (bmp != null && !bmp.IsRecycled)
				icon.SetImageBitmap(bmp);
			else if (File.Exists(file))
			{
				Task.Run(() =>
				{
					Bitmap letta = BitmapHelpers.LoadAndResizeBitmap(file, dimension, dimension);
					// If the read fails, the icon is left without an image.
					if (letta == null)
						return;
					if (PacsNavigation.PACSCache != null)
						PacsNavigation.PACSCache.Put(nome, letta);
					// The bitmap is set on the UI thread, because views may only be touched there.
					context.RunOnUiThread(() => icon.SetImageBitmap(letta));
				});
			}
			else
				icon.SetImageResource(Resource.Drawable.noimage);
			return convertView;
		}
	}
}
