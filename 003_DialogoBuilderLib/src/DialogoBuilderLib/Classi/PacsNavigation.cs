/*
 * Builds and drives a picker for image files stored under a root folder, shown inside a container
 * layout supplied by the caller. The constructor inflates the layout and sizes it, Initialize
 * loads category and tag files, and InitializeGraphicComponents wires the search view, grid,
 * filter toggles and navigation buttons to a shared PacsAdapter. The user browses by first letter
 * or by category, or searches, then confirms one file in a preview screen. The full path goes back
 * through the callback, and an empty string is sent when the user leaves from a top-level list.
 * Navigation mode, animation filter, colour filter, adapter and bitmap cache are static, so
 * choices made in one instance are replayed by the next one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.App;
using Android.Net;
using System.Linq;
using DraveBex;
using Base;


namespace DialogoBuilderLib
{
	public class PacsNavigation
	{
		/// <summary>
		/// Background colours for filter toggles, parsed with Color.ParseColor when a toggle row
		/// changes state.
		/// </summary>
		public const string SELECTED_FILTER_COLOR = "#C652FF6B";
		public const string NOT_SELECTED_FILTER_COLOR = "#00FFFFFF";



		/// <summary>
		/// Side of one grid cell in pixels; the constructor recomputes it as a quarter of the
		/// container's height, and the preview cell is twice this size.
		/// </summary>
		public int pacsDim = 100;

		//Activity context; può essere l'oggetto DialogoDinamico o DialogoAlbero
		Android.App.Activity context;
		/// <summary>
		/// Replaced by each constructor, so all instances share whichever cache was created last.
		/// </summary>
		public static BitmapLruCache PACSCache;

		/// <summary>
		/// Entries for the letter grid. GetListForShowingLetters turns each one into a file name,
		/// and a click on an entry navigates by its first character.
		/// </summary>
		public static readonly string[] letters = new string[] {"A", "B", "C", "D", "E", "F", "G", "H", "I", "L", "M","N", "O", "P", "Q", "R", "S", "T", "U","V","Z","K","J","Y","X","W"};

		/// <summary>
		/// These static fields outlive any single instance; InitializeGraphicComponents replays
		/// them through the click handlers so a new picker opens with the previous choices.
		/// </summary>
		public static NavigationMode navigationMode = NavigationMode.FirstChar;
		public static AnimationFilter animationFilter = AnimationFilter.None;
		public static ColorFilter colorFilter = ColorFilter.Colors;
		public static PacsAdapter pacsAdapter;

		List<PacsCategory> categories = new List<PacsCategory>();
		List<PacsTag> tags = new List<PacsTag>();

		/// <summary>
		/// Mirrors pacsAdapter.Mode through SetPacsAdapterMode; Back_Click reads this copy while
		/// PacsGridView_ItemClick reads the adapter's.
		/// </summary>
		public PacsAdapterMode pacsAdapterMode = PacsAdapterMode.ShowingLetters;


		public LinearLayout pacsLine;
		public string PACSpath;
		/// <summary>
		/// Root path plus the colour subfolder ("/Colorate" or "/Biancoenero"); ConfirmOrNot
		/// prefixes the chosen file name with it.
		/// </summary>
		public string PACSpathcompleted;

		GridView pacsGridView;
		SearchView searchView;
        LinearLayout preview;
        LinearLayout container;

        /// <summary>
        /// Receives the confirmed file's full path, or "" when the user backs out of a top-level
        /// list.
        /// </summary>
        Action<string> callback;

		public PacsNavigation(Android.App.Activity ctx, string path, LinearLayout container, Action<string> callback)
		{
            this.container = container;
			context = ctx;
            this.callback = callback;

			// Cache capacity is one fifth of the managed bytes GC reports as allocated at this
			// moment, so it depends on heap use when the picker opens.
			int memClass = (int)(GC.GetTotalMemory(false) / 5);

			PACSCache = new BitmapLruCache(memClass);



			LayoutInflater inflater = LayoutInflater.From(ctx);
			pacsLine = (LinearLayout)inflater.Inflate(Resource.Layout.PacsLayout, null);

			DialogUtils.InitializeHeadFont(pacsLine.FindViewById<TextView>(Resource.Id.pacsTitle), (int)(DialogUtils.dm.WidthPixels * 1.2));
			DialogUtils.InitializeHeadFont(pacsLine.FindViewById<TextView>(Resource.Id.lblFilters), DialogUtils.dm.WidthPixels);

			Button btnBack = pacsLine.FindViewById<Button>(Resource.Id.btnback);
			// Back and show/hide buttons are square, 6% of the screen height on each side.
			btnBack.LayoutParameters.Width = (int)(DialogUtils.dm.HeightPixels * 0.06);
			btnBack.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.06);

			// The container must already have explicit layout parameters, because its height and
			// width are read here and again in InitializeGraphicComponents. For example, a height
			// of 800 gives 200-pixel cells.
			pacsDim = this.container.LayoutParameters.Height / 4;


			Button showhide = pacsLine.FindViewById<Button>(Resource.Id.btnshowhide);
			showhide.LayoutParameters.Width = (int)(DialogUtils.dm.HeightPixels * 0.06);
			showhide.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.06);


			SearchView schView = pacsLine.FindViewById<SearchView>(Resource.Id.searchView);
			// The search field takes 36% of the container's width.
			schView.LayoutParameters.Width = (int)(this.container.LayoutParameters.Width * 0.36);

			this.PACSpath = path;
			// PACSpath must be set before Initialize, which reads it to find the Categorie and
			// Tags folders.
			Initialize();
		}

		public void Initialize()
		{
			// A missing folder leaves the list empty. Otherwise each file becomes one entry, in
			// the order Directory.GetFiles returns them.
			if (Directory.Exists(PACSpath + "/Categorie/"))
			{
				foreach (String file in Directory.GetFiles(PACSpath + "/Categorie/"))
				{
					categories.Add(PacsCategory.Load(file));
				}
			}

			if (Directory.Exists(PACSpath + "/Tags/"))
			{
				foreach (String file in Directory.GetFiles(PACSpath + "/Tags/"))
				{
					tags.Add(PacsTag.Load(file));
				}
			}

			InitializeGraphicComponents();
		}


		public void InitializeGraphicComponents()
		{

			TextView title = (TextView)pacsLine.FindViewById(Resource.Id.pacsTitle);
            DialogUtils.InitializeHeadFont(title, this.container.LayoutParameters.Width * 2);
            


            
			title.SetText(Resource.String.pacsTitle);

			//Set search view data
			SearchManager searchManager = (SearchManager)context.GetSystemService(Android.Content.Context.SearchService);
			searchView = (SearchView)pacsLine.FindViewById(Resource.Id.searchView);
			searchView.SetSearchableInfo(searchManager.GetSearchableInfo(context.ComponentName));
			searchView.SuggestionClick += SearchView_SuggestionClick;
			searchView.QueryTextSubmit += SearchView_QueryTextSubmit;




			//Set dimension of grid
			LinearLayout linePacsGrid = (LinearLayout)pacsLine.FindViewById(Resource.Id.lineGriglie);

			pacsGridView = (GridView)pacsLine.FindViewById(Resource.Id.structs);

			linePacsGrid.LayoutParameters.Width = container.LayoutParameters.Width;
			// With an 800-pixel container, the grid row gets 640 pixels, the grid gets 600, and
			// the horizontal spacing is 5% of the grid height, 30 pixels.
			linePacsGrid.LayoutParameters.Height = (int)(container.LayoutParameters.Height * 0.8);

			pacsGridView.LayoutParameters.Width = container.LayoutParameters.Width;
			pacsGridView.LayoutParameters.Height = (int)(container.LayoutParameters.Height * 0.75);

			pacsGridView.SetColumnWidth(pacsDim);
			pacsGridView.SetHorizontalSpacing((int)(pacsGridView.LayoutParameters.Height * 0.05));

            //Bottoni di naviagzione

            Button btnBack = (Button)pacsLine.FindViewById(Resource.Id.btnback);

            Button showhide = (Button)pacsLine.FindViewById(Resource.Id.btnshowhide);


            LinearLayout line_AllFilters = (LinearLayout)pacsLine.FindViewById(Resource.Id.line_AllFilters);

            // The filter panel starts hidden, which matches the full grid heights set above.
            line_AllFilters.Visibility = ViewStates.Gone;

            // Showing the filters takes 150 pixels from both the grid row and the grid, and hiding
            // them gives the 150 pixels back. The two branches must stay symmetric, or the grid
            // height drifts with each toggle.
            showhide.Click += (object sender, EventArgs e) => {
                if (line_AllFilters.Visibility == ViewStates.Gone)
                {
                    showhide.SetBackgroundResource(Resource.Drawable.nascondi);
                    line_AllFilters.Visibility = ViewStates.Visible;
                    linePacsGrid.LayoutParameters.Height -= 150;
                    pacsGridView.LayoutParameters.Height -= 150;

                }
                else
                {
                    showhide.SetBackgroundResource(Resource.Drawable.mostra2);
                    line_AllFilters.Visibility = ViewStates.Gone;
                    linePacsGrid.LayoutParameters.Height += 150;
                    pacsGridView.LayoutParameters.Height += 150;
                }
            };














            // The clickable filter rows are the parent layouts of these icons; the Select* methods
            // look them up the same way and use their Selected flag as the toggle state.
            var abc = ((LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnletter).Parent);
            var categoria = ((LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btncategory).Parent);
            var normale = ((LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnstatic).Parent);
            var animata = ((LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnanimata).Parent);
            var biancoenero = ((LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnbiancoenero).Parent);
            var colori = ((LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btncolori).Parent);

			btnBack.Click += Back_Click;
			categoria.Click += Categories_Click; 
			abc.Click += Abc_Click;
			biancoenero.Click += Blackandwhite_Click; 
			colori.Click += Colored_Click; 
			normale.Click += Normal_Click; 
			animata.Click += Animated_Click;

			// Each filter can be triggered from its row, its icon or its checkbox, and all three
			// routes call the same handler. The handlers set the checkboxes explicitly, so they
			// stay in step with the rows whichever route is used.
			pacsLine.FindViewById<ImageView>(Resource.Id.btnletter).Click += Abc_Click;
			pacsLine.FindViewById<ImageView>(Resource.Id.btncategory).Click += Categories_Click; 
			pacsLine.FindViewById<ImageView>(Resource.Id.btnbiancoenero).Click += Blackandwhite_Click; 
			pacsLine.FindViewById<ImageView>(Resource.Id.btncolori).Click += Colored_Click; 
			pacsLine.FindViewById<ImageView>(Resource.Id.btnstatic).Click += Normal_Click; 
			pacsLine.FindViewById<ImageView>(Resource.Id.btnanimata).Click += Animated_Click;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbLetter).Click += Abc_Click;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbCategories).Click += Categories_Click;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbBlackandwhite).Click += Blackandwhite_Click;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbColored).Click += Colored_Click;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbStatic).Click += Normal_Click;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbAnimated).Click += Animated_Click;

			//AdapterView

			pacsAdapter = new PacsAdapter(context, GetListForShowingLetters(), pacsDim, Resource.Layout.FileLayout, this);

            // The progress dialog stays up until the adapter's database reports it has loaded.
            DialogProgress pd = new DialogProgress(context);
            pd.SetMessage(context.Resources.GetString(Resource.String.pdLoadingPacs));
            pd.Show();

            // The load event may arrive off the UI thread, so the refresh and dismissal are posted
            // with RunOnUiThread. The handler reads the grid's adapter when it runs, after the
            // assignment below.
            pacsAdapter.db.DatabaseLoaded += delegate 
            {
                context.RunOnUiThread(() => { 
                    ((PacsAdapter)pacsGridView.Adapter).NotifyDataSetChanged();
                    pd.Completed = true;
                    pd.Dismiss();
                });
            };

			pacsGridView.Adapter = pacsAdapter;

			pacsGridView.ItemClick += PacsGridView_ItemClick;








			// These calls replay the stored animation filter through the toggles. With None, both
			// calls run. If neither row is selected yet, the first call selects animated, the
			// second selects static, and the filter ends as None.
			if (animationFilter == AnimationFilter.Animated)
				Animated_Click(null,null);

			if (animationFilter == AnimationFilter.Static)
				Normal_Click(null, null);

			if (animationFilter == AnimationFilter.None)
			{
                Animated_Click(null,null);
                Normal_Click(null, null);

            }

			// ChangeColorFilter does nothing when the filter is unchanged, so on a first open the
			// colour path comes from GetListForShowingLetters above.
			if (colorFilter == ColorFilter.BlackAndWhite)
				Blackandwhite_Click(null,null);
			else
				Colored_Click(null,null);

			// This call runs last, because it resets the adapter mode after the filters have been
			// applied.
			if (navigationMode == NavigationMode.Category)
				Categories_Click(null,null);
			else
				Abc_Click(null,null);

            CreateLayoutForPreview();
		}

        /// <summary>
        /// Builds the confirmation screen once. Child 0 is the preview cell and child 1 is a row
        /// for buttons, and ConfirmOrNot depends on that child order.
        /// </summary>
        public void CreateLayoutForPreview()
        {
            preview = new LinearLayout(context);
            // -1 means match_parent and -2 means wrap_content.
            preview.LayoutParameters = new LinearLayout.LayoutParams(-1, -1);
            preview.Orientation = Orientation.Vertical;
            preview.SetGravity(GravityFlags.Center);

            Base.CellaView cv = new Base.CellaView(context);
            cv.LayoutParameters = new ViewGroup.LayoutParams(this.pacsDim * 2, this.pacsDim * 2);
            // The preview cell gets a fixed negative id and a transparent, zero-radius style with
            // no content type. Its image path is assigned later by ConfirmOrNot.
            cv.Id = -1000;
            cv.cellaIn = Base.CellaIn.nothing;
            cv.stilePredefinito = -1;
            cv.stile = new Base.Rounded(0);
            cv.stile.ID = -1;
            cv.stile.bordo = Color.Transparent;
            cv.stile.interno = Color.Transparent;
            cv.Click += (object sender, EventArgs e) => {
                cv.onClick();
            };
            preview.AddView(cv);



            LinearLayout choice = new LinearLayout(context);
            choice.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
            choice.Orientation = Orientation.Horizontal;

            preview.AddView(choice);


        }

		/// <summary>
		/// Also rebuilds PACSpathcompleted as a side effect. With PACSpath "/sd/pacs" and the
		/// Colors filter, the path becomes "/sd/pacs/Colorate" and "A" becomes "A maiuscola.gif".
		/// </summary>
		public string[] GetListForShowingLetters()
		{

            PACSpathcompleted = PACSpath;

            switch (colorFilter)
            {
                case ColorFilter.Colors:
                    PACSpathcompleted += "/Colorate";
                    break;
                case ColorFilter.BlackAndWhite:
                default:
                    PACSpathcompleted += "/Biancoenero";
                    break;
            }


            var listOfLetters = new List<string>(letters);

            for (int i = 0; i < listOfLetters.Count; i++)
            {
                // "U" gets two spaces before the suffix; every other letter gets one.
                if (listOfLetters[i] == "U")
                    listOfLetters[i] += "  maiuscola.gif";
                else
                    listOfLetters[i] += " maiuscola.gif";
            }

            return listOfLetters.ToArray();
		}

		void SearchView_SuggestionClick(object sender, SearchView.SuggestionClickEventArgs e)
		{
			// Reads the clicked suggestion's row from the suggestions cursor;
			// GetColumnIndexOrThrow throws if the cursor lacks a column.
			Android.Database.CursorWrapper selectedView = (Android.Database.CursorWrapper)searchView.SuggestionsAdapter.GetItem(e.Position);
			if (selectedView == null)
				return;

			int titleIndex = selectedView.GetColumnIndexOrThrow(PacsDatabase.KEY_WORD);
			int fileIndex = selectedView.GetColumnIndexOrThrow(PacsDatabase.FILE_WORD);
			int fromIndex = selectedView.GetColumnIndexOrThrow(PacsDatabase.KEY_FROM);
			string title = selectedView.GetString(titleIndex);
			string filepath = selectedView.GetString(fileIndex);

			// The origin column decides the action: categories open their list, and pacs go to the
			// preview. Tags and any unmatched value are ignored.
			switch (selectedView.GetString(fromIndex))
			{
				case "Categoria":
				case "Category":
					NavigateOnCategory(filepath);
					break;
				case "Pacs":
					ConfirmOrNot(filepath);
					break;
				case "Tag":
					break;
			}
		}


		void SearchView_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
		{
            // The query is lowercased before it reaches the database search.
            Search(e.Query.ToLower());
		}

		public void Search(string query)
		{
            // Bitmaps for the names currently shown are evicted before the list is replaced, so
            // the cache does not keep images from the old view.
            if(PACSCache != null && pacsAdapter.PacsNames != null)
                PACSCache.BitmapEvictAll(pacsAdapter.PacsNames);

			pacsAdapter.PacsNames = pacsAdapter.db.Search(query).ToArray();
			SetPacsAdapterMode(PacsAdapterMode.ShowingSearchResult);
		}

		void Back_Click(object sender, EventArgs e)
		{
			// From a top-level list, Back leaves the picker through the callback with "". From a
			// drilled-down list, it returns to the matching top-level list. Search results return
			// to letters only in FirstChar mode; in Category mode, nothing happens.
			switch (pacsAdapterMode)
			{
				case PacsAdapterMode.ShowingLetters:
                    callback.Invoke("");
					break;
				case PacsAdapterMode.ShowingCategories:
                    callback.Invoke("");
					break;
				case PacsAdapterMode.ShowingCategoryPacs:
					pacsAdapter.PacsNames = GetCategoriesName();
					SetPacsAdapterMode(PacsAdapterMode.ShowingCategories);
                    pacsGridView.ScrollTo(0, 0);
					break;
				case PacsAdapterMode.ShowingLetterPacs:
					pacsAdapter.PacsNames = GetListForShowingLetters();
					SetPacsAdapterMode(PacsAdapterMode.ShowingLetters);
                    pacsGridView.ScrollTo(0, 0);
					break;
				case PacsAdapterMode.ShowingSearchResult:
					if (navigationMode == NavigationMode.FirstChar)
					{
						pacsAdapter.PacsNames = GetListForShowingLetters();
						SetPacsAdapterMode(PacsAdapterMode.ShowingLetters);
                        pacsGridView.ScrollTo(0, 0);
					}
					break;
			}
		}

		void PacsGridView_ItemClick(object sender, ListView.ItemClickEventArgs e)
		{
			switch (pacsAdapter.Mode)
			{
				case PacsAdapterMode.ShowingLetters:
					// In letter mode, each item is a file name such as "B maiuscola.gif", and its
					// first character 'B' selects the files.
					char letterclicked = ((string)pacsAdapter.GetItem(e.Position))[0];
					NavigateOnLetter(letterclicked);
					break;
				case PacsAdapterMode.ShowingCategories:
                    var categoryClicked = (string)pacsAdapter.GetItem(e.Position);
					NavigateOnCategory(categoryClicked);
					break;
				case PacsAdapterMode.ShowingLetterPacs:
				case PacsAdapterMode.ShowingCategoryPacs:
				case PacsAdapterMode.ShowingSearchResult:
					ConfirmOrNot((string)pacsAdapter.GetItem(e.Position));
					break;
			}
		}

        public void ConfirmOrNot(string filename)
        {
            // For black-and-white images, " BN" is inserted before every dot, so "cane.gif"
            // becomes "cane BN.gif".
            if(colorFilter == ColorFilter.BlackAndWhite)
                filename = filename.Replace(".", " BN.");

            // The picker layout is swapped out for the preview in the same container; Back swaps
            // them again, while Confirm leaves the preview in place.
            container.RemoveView(pacsLine);
            container.AddView(preview);

            CellaView cv = (CellaView)preview.GetChildAt(0);
            cv.pathImmagine = this.PACSpathcompleted + "/" + filename;

            ((LinearLayout)preview.GetChildAt(1)).RemoveAllViews();

            Button btnBack = new Button(context);
            btnBack.LayoutParameters = new ViewGroup.LayoutParams(-2, -2);
            btnBack.Text = context.Resources.GetString(Resource.String.alertBtnNegative);
            Button btnConfirm = new Button(context);
            btnConfirm.LayoutParameters = new ViewGroup.LayoutParams(-2, -2);
            btnConfirm.Text = context.Resources.GetString(Resource.String.btnConfirm);

            ((LinearLayout)preview.GetChildAt(1)).AddView(btnBack);
            ((LinearLayout)preview.GetChildAt(1)).AddView(btnConfirm);

            // The click is posted so it runs after the preview has been attached. It triggers the
            // cell's own onClick with the new image path.
            cv.Post(() => cv.PerformClick());

            btnBack.Click += (object sender, EventArgs e) =>
            {
                container.RemoveView(preview);
                container.AddView(pacsLine);

                pacsAdapter.NotifyDataSetChanged();
            };

            btnConfirm.Click += (object sender, EventArgs e) =>
            {
                // Confirming evicts the current list's bitmaps before the path goes to the caller.
                if(PACSCache != null && pacsAdapter.PacsNames != null)
                    PACSCache.BitmapEvictAll(pacsAdapter.PacsNames);
                
                callback.Invoke(cv.pathImmagine);
            };
        }

		public void NavigateOnLetter(char letter)
		{
            // The database decides which files match the letter; the grid then returns to the top.
            pacsAdapter.PacsNames = pacsAdapter.db.GetListOfFileWithFirstChar(letter).ToArray();

            SetPacsAdapterMode(PacsAdapterMode.ShowingLetterPacs);
            pacsGridView.ScrollTo(0, 0);
		}

		public void NavigateOnCategory(string categoryName)
		{
			PacsCategory category = GetCategoryByName(categoryName);
            // Files in the category are sorted by the name the database gives for each one, not by
            // the file name.
            pacsAdapter.PacsNames = (from n in new List<string>(category.filesOnThisCategory) orderby pacsAdapter.db.GetLocalName(n) select n).ToArray();

			SetPacsAdapterMode(PacsAdapterMode.ShowingCategoryPacs);
            pacsGridView.ScrollTo(0, 0);
		}

		/// <summary>
		/// Returns the first category whose name matches exactly, or null when none does.
		/// </summary>
		public PacsCategory GetCategoryByName(string name)
		{
			foreach (PacsCategory cat in categories)
			{
				if (cat.name == name)
				{
					return cat;
				}
			}
			return null;
		}



		/// <summary>
		/// Toggles the animated row. An unselected row becomes selected, and the filter becomes
		/// None. A selected row is cleared only while the static row is also selected, and the
		/// filter then becomes Static, so at least one of the two stays selected.
		/// </summary>
		private void SelectAnimated()
		{
			LinearLayout linead = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnstatic).Parent;
			LinearLayout linea = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnanimata).Parent;

			if (!linea.Selected)
			{
				linea.Selected = true;
				linea.SetBackgroundColor(Color.ParseColor(SELECTED_FILTER_COLOR));
				animationFilter = AnimationFilter.None;
				pacsLine.FindViewById<CheckBox>(Resource.Id.cbAnimated).Checked = true;
			}
			else
			{
				if (linead.Selected)
				{
					linea.Selected = false;
					linea.SetBackgroundColor(Color.ParseColor(NOT_SELECTED_FILTER_COLOR));
					animationFilter = AnimationFilter.Static;
					pacsLine.FindViewById<CheckBox>(Resource.Id.cbAnimated).Checked = false;
				}
			}

		}

		void Animated_Click(object sender, EventArgs e)
		{
			SelectAnimated();
			// The null check covers the replay calls in InitializeGraphicComponents.
			if (pacsAdapter != null)
			{
				pacsAdapter.ChangeAnimationType(animationFilter);
			}
		}

		/// <summary>
		/// Mirrors SelectAnimated for the static row. Clearing it leaves the filter as Animated,
		/// and a lone selected row cannot be cleared.
		/// </summary>
		private void SelectStill()
		{
			LinearLayout linead = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnstatic).Parent;
			LinearLayout linea = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnanimata).Parent;

			if (!linead.Selected)
			{
				linead.Selected = true;
				linead.SetBackgroundColor(Color.ParseColor(SELECTED_FILTER_COLOR));
				animationFilter = AnimationFilter.None;
				pacsLine.FindViewById<CheckBox>(Resource.Id.cbStatic).Checked = true;
			}
			else
			{
				if (linea.Selected)
				{
					linead.Selected = false;
					linead.SetBackgroundColor(Color.ParseColor(NOT_SELECTED_FILTER_COLOR));
					animationFilter = AnimationFilter.Animated;
					pacsLine.FindViewById<CheckBox>(Resource.Id.cbStatic).Checked = false;
				}
			}

		}

		void Normal_Click(object sender, EventArgs e)
		{
			SelectStill();
			if (pacsAdapter != null)
			{
				pacsAdapter.ChangeAnimationType(animationFilter);
			}
		}

		/// <summary>
		/// The colour toggles are exclusive: selecting one clears the other. Selecting an already
		/// selected row just sets it again.
		/// </summary>
		private void SelectColored()
		{

			LinearLayout nero = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnbiancoenero).Parent;
			LinearLayout colore = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btncolori).Parent;

			if (nero.Selected)
			{
				nero.Selected = false;
				nero.SetBackgroundColor(Color.ParseColor(NOT_SELECTED_FILTER_COLOR));
				pacsLine.FindViewById<CheckBox>(Resource.Id.cbBlackandwhite).Checked = false;
			}

			colore.Selected = true;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbColored).Checked = true;
			colore.SetBackgroundColor(Color.ParseColor(SELECTED_FILTER_COLOR));
		}

		void Colored_Click(object sender, EventArgs e)
		{
			SelectColored();
			// The toggles update first, then the adapter, cache and path change only if the filter
			// actually changed.
			ChangeColorFilter(ColorFilter.Colors);
		}

		private void SelectBlackAndWhite()
		{

			LinearLayout nero = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnbiancoenero).Parent;
			LinearLayout colore = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btncolori).Parent;

			if (colore.Selected)
			{
				colore.Selected = false;
				colore.SetBackgroundColor(Color.ParseColor(NOT_SELECTED_FILTER_COLOR));
				pacsLine.FindViewById<CheckBox>(Resource.Id.cbColored).Checked = false;
			}

			nero.Selected = true;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbBlackandwhite).Checked = true;
			nero.SetBackgroundColor(Color.ParseColor(SELECTED_FILTER_COLOR));
		}

		void Blackandwhite_Click(object sender, EventArgs e)
		{
			SelectBlackAndWhite();
			ChangeColorFilter(ColorFilter.BlackAndWhite);
		}

		/// <summary>
		/// Despite the local names, cat holds the letter row and abc the category row; the two are
		/// kept exclusive.
		/// </summary>
		private void SelectByLetters()
		{
			LinearLayout cat = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnletter).Parent;
			LinearLayout abc = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btncategory).Parent;

			if (abc.Selected)
			{
				abc.Selected = false;
				abc.SetBackgroundColor(Color.ParseColor(NOT_SELECTED_FILTER_COLOR));
				pacsLine.FindViewById<CheckBox>(Resource.Id.cbCategories).Checked = false;
			}

			cat.Selected = true;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbLetter).Checked = true;

			cat.SetBackgroundColor(Color.ParseColor(SELECTED_FILTER_COLOR));
		}

		void Abc_Click(object sender, EventArgs e)
		{
			SelectByLetters();
			navigationMode = NavigationMode.FirstChar;
			// Switching mode shows the top-level list for that mode through the adapter.
			pacsAdapter.ChangeNavigationMode(navigationMode);
			SetPacsAdapterMode(PacsAdapterMode.ShowingLetters);
		}

		private void SelectByCategory()
		{
			LinearLayout cat = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btnletter).Parent;
			LinearLayout abc = (LinearLayout)pacsLine.FindViewById<ImageView>(Resource.Id.btncategory).Parent;


			if (cat.Selected)
			{
				cat.Selected = false;
				cat.SetBackgroundColor(Color.ParseColor(NOT_SELECTED_FILTER_COLOR));
				pacsLine.FindViewById<CheckBox>(Resource.Id.cbLetter).Checked = false;
			}

			abc.Selected = true;
			pacsLine.FindViewById<CheckBox>(Resource.Id.cbCategories).Checked = true;
			abc.SetBackgroundColor(Color.ParseColor(SELECTED_FILTER_COLOR));
		}

		void Categories_Click(object sender, EventArgs e)
		{
			SelectByCategory();
			navigationMode = NavigationMode.Category;
			pacsAdapter.ChangeNavigationMode(navigationMode);
			SetPacsAdapterMode(PacsAdapterMode.ShowingCategories);
		}

		/// <summary>
		/// Both mode copies must be kept equal, so this method is the place to change them.
		/// </summary>
		public void SetPacsAdapterMode(PacsAdapterMode PACS_NavMode)
		{
			pacsAdapterMode = PACS_NavMode;
			pacsAdapter.Mode = pacsAdapterMode;
			pacsAdapter.NotifyDataSetChanged();
		}

		public void ChangeAnimationFilter(AnimationFilter filters)
		{
			animationFilter = filters;

			if (pacsAdapter != null)
			{
				pacsAdapter.ChangeAnimationType(animationFilter);
			}
		}

        public void ChangeColorFilter(ColorFilter filter)
        {
            // Setting the same filter again does nothing, which avoids an eviction and a refresh.
            if (colorFilter != filter)
            {
                // Old bitmaps are evicted before the path changes, while PacsNames still lists the
                // images of the previous colour.
                if(PACSCache != null && pacsAdapter.PacsNames != null)
                    PACSCache.BitmapEvictAll(pacsAdapter.PacsNames);

                colorFilter = filter;

                PACSpathcompleted = PACSpath;

                switch (colorFilter)
                {
                    case ColorFilter.Colors:
                        PACSpathcompleted += "/Colorate";
                        break;
                    case ColorFilter.BlackAndWhite:
                    default:
                        PACSpathcompleted += "/Biancoenero";
                        break;
                }



                pacsAdapter.ChangeColorType(colorFilter);
                pacsAdapter.NotifyDataSetChanged();
            }
        }


        /// <summary>
        /// Names keep the order in which category files were loaded.
        /// </summary>
        public string[] GetCategoriesName()
        {
            var categorieName = new List<string>();

            foreach (var item in categories)
            {
                categorieName.Add(item.name);
            }

            return categorieName.ToArray();
        }

        #region CLASSIC

        /// <summary>
        /// Lists files directly inside PACSpath rather than the colour subfolder. Each full path
        /// has its "PACSpath/" prefix removed, and only names starting with the exact,
        /// case-sensitive letter are kept. For example, "/sd/pacs/Albero.gif" becomes "Albero.gif"
        /// and matches 'A'.
        /// </summary>
        public void RefreshAdapterByClickingOnLetter(char letter)
        {
            var selected = new List<string>();

            foreach (String pathname in Directory.GetFiles(this.PACSpath))
            {
                string temp = pathname.Replace(this.PACSpath + "/", "");
                if (temp[0] == letter)
                {
                    selected.Add(temp);
                }
            }

            pacsAdapter.PacsNames = selected.ToArray();
            pacsAdapter.NotifyDataSetChanged();
            pacsGridView.SmoothScrollToPosition(0);
        }

        public void RefreshAdapterByClickingOnCategory(string categoryName)
        {
            // Unknown category names leave the grid unchanged.
            var category = GetCategoryFromName(categoryName);

            if (category != null)
            {
                var selected = new List<string>();

                selected.AddRange(category.filesOnThisCategory);
                pacsAdapter.PacsNames = selected.ToArray();
                pacsAdapter.NotifyDataSetChanged();
                pacsGridView.SmoothScrollToPosition(0);
            }
        }

        /// <summary>
        /// Same lookup as GetCategoryByName: the first exact match, or null.
        /// </summary>
        public PacsCategory GetCategoryFromName(string categoryName)
        {
            foreach (var category in categories)
                if (category.name == categoryName)
                    return category;

            return null;
        }

        #endregion
    }
}
