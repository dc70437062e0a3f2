/*
 * Supplies a filterable Android list adapter that shows file names with thumbnails from the folder
 * in navigation.ActualPath. Setting FileNames evicts the old names from the shared
 * LocalImageNavigation.ImageCache and builds a fresh ImageFilter. That filter holds the visible
 * positions as indexes into FileNames, and Count, GetItem, GetItemId and GetView all translate
 * positions through it. GetView shows a folder icon for "..." and directories, shows a cached
 * bitmap at once, or shows a loading image while a UI-thread task decodes the file into the cache.
 * The entries counter, bumped by those loaders, triggers a background eviction once it reaches 50.
 */
using System;
using Android.Widget;
using System.IO;
using System.Collections.Generic;
using Android.Graphics;
using static Android.Widget.Filter;
using Android.Util;
using Android.App;
using Android.Views;
using Android.Content;
using System.Threading.Tasks;
using Base;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Binds a string array of names to rows; the filter field must exist before Count or GetView
    /// run, which the FileNames setter guarantees.
    /// </summary>
    public class LocalImageAdapter : BaseAdapter, IFilterable
    {
        /// <summary>
        /// Maps visible positions to indexes in fileNames; replaced every time FileNames is
        /// assigned.
        /// </summary>
        ImageFilter filter;
        Activity context;
        LocalImageNavigation navigation;
        LayoutInflater mInflater;
        string[] fileNames;
        public string[] filtered;
        int mViewResourceId;
        /// <summary>
        /// Side in pixels for the icon view and for the resized bitmap decode.
        /// </summary>
        int dimension;

        public string[] FileNames
        {
            get
            {
                return fileNames;
            }

            set
            {
                // Evicts the outgoing names from the shared cache; skipped on the first
                // assignment, when fileNames is still null.
                if (LocalImageNavigation.ImageCache != null && fileNames != null)
                    LocalImageNavigation.ImageCache.BitmapEvictAll(fileNames);
                fileNames = value;
                // Built after the assignment because ResetFilter enumerates the new names; a null
                // array makes that enumeration throw, and any earlier constraint is dropped so
                // every name is visible again.
                filter = new ImageFilter(this);
                this.NotifyDataSetChanged();
            }
        }
        /// <summary>
        /// Filter whose result is a list of indexes into father.FileNames rather than the names
        /// themselves.
        /// </summary>
        public class ImageFilter : Android.Widget.Filter
        {
            LocalImageAdapter father;
            public List<int> Filtered { get; private set; }
            /// <summary>
            /// Hand-off from PerformFiltering to PublishResults; null until the first filtering
            /// pass.
            /// </summary>
            List<int> pending;
            public ImageFilter(LocalImageAdapter adapter)
            {
                father = adapter;
                Filtered = new List<int>();
                ResetFilter();
            }

            /// <summary>
            /// Makes every name visible in order, e.g. three names give [0, 1, 2].
            /// </summary>
            public void ResetFilter()
            {
                Filtered.Clear();
                int c = 0;
                foreach (string d in father.FileNames)
                {
                    Filtered.Add(c);
                    c++;
                }
            }

            /// <summary>
            /// Case-insensitive substring match of each name against the constraint; an empty
            /// constraint keeps all, and "" or "..." entries are always kept. E.g. names ["...",
            /// "Cane.png", "gatto.jpg"] with "CA" give [0, 1].
            /// </summary>
            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                string filterString = "";
                try
                {
                    filterString = constraint.ToString();
                }
                catch (ArgumentException e)
                {
                    // Returns without touching pending, so PublishResults reapplies whatever the
                    // previous pass produced.
                    return new FilterResults();
                }
                var results = new FilterResults();
                var newFiltered = new List<int>();
                int c = 0;
                foreach (string item in father.FileNames)
                {
                    string itemLower = item;
                    string filterLower = "";
                    try
                    {
                        if (filterString != null || filterString.Length != 0)
                        {
                            filterLower = filterString;
                        }
                    }
                    catch (Exception e)
                    {
                        filterLower = "";
                    }

                    if (string.IsNullOrEmpty(filterLower) || itemLower.ToLower().Contains(filterLower.ToLower()) || item == "" || item == "...")
                    {
                        newFiltered.Add(c);
                    }
                    c++;
                }

                // Results carry boxed indexes, but PublishResults reads pending instead of
                // results.Values.
                results.Count = newFiltered.Count;
                pending = newFiltered;
                Java.Lang.Object[] oArray = new Java.Lang.Object[newFiltered.Count];
                c = 0;
                foreach (int i in newFiltered)
                {
                    oArray[c] = i;
                    c++;
                }

                results.Values = oArray;

                return results;
            }

            /// <summary>
            /// Swaps in the new index list before notifying, so the adapter's Count and GetView see
            /// it in the same refresh.
            /// </summary>
            protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
            {
                if (pending != null)
                    Filtered = pending;
                father.NotifyDataSetChanged();
            }
        }
        /// <summary>
        /// Names go through the FileNames property so the filter is created; dimension is set
        /// afterwards, before any row is drawn.
        /// </summary>
        public LocalImageAdapter(Activity ctx, string[] files, int dim, int pacsViewResId, LocalImageNavigation navigation)
        {
            context = ctx;
            mInflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);
            mViewResourceId = pacsViewResId;
            this.navigation = navigation;
            FileNames = files;
            dimension = dim;
        }

        public override int Count
        {
            get
            {
                return filter.Filtered.Count;
            }
        }
        /// <summary>
        /// Position is a visible position; an index outside filter.Filtered throws.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return FileNames[filter.Filtered[position]];
        }
        /// <summary>
        /// Bitmaps put into the cache since the last eviction, shared by GetView and every pending
        /// loader.
        /// </summary>
        long entries = 0;
        /// <summary>
        /// The id is the name's index in FileNames, so it stays the same across filtering; -1
        /// outside the visible range.
        /// </summary>
        public override long GetItemId(int position)
        {
            if (position >= 0 && position < filter.Filtered.Count)
            {
                return filter.Filtered[position];
            }
            else return -1;
        }
        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            // A negative position hands back the recycled view untouched.
            if (position < 0)
                return convertView;
            // A position past the filtered list, e.g. during a filter swap, gets an empty
            // placeholder view.
            if (!(position < filter.Filtered.Count))
                return new Android.Views.View(context);
            int lookup = filter.Filtered[position];
            // After 50 cached bitmaps, the cache for these names is evicted without recycling and
            // a GC is forced on the thread pool; the counter resets right away, not when the task
            // ends.
            if (entries >= 50)
            {
                Task.Run(() => {
                    LocalImageNavigation.ImageCache.BitmapEvictAllWithoutRecycle(FileNames);
                    System.GC.Collect();
                });
                entries = 0;
            }
            ImageView icon;
            if (convertView == null)
            {
                // Icon size and padding are applied only to freshly inflated rows; recycled rows
                // keep what they were given here.
                convertView = mInflater.Inflate(mViewResourceId, null);
                LinearLayout lineFile = (LinearLayout)convertView.FindViewById(Resource.Id.lineFile);
                TextView nomeFile = (TextView)convertView.FindViewById(Resource.Id.nomeFile);
                nomeFile.SetLines(1);
                if (FileNames[lookup] == "...")
                    nomeFile.Text = "...";
                else
                {
                    // Strips the extension for display: "foto.png" shows as "foto". Replace
                    // removes every occurrence, so "a.png.png" also shows as "a".
                    nomeFile.Text = FileNames[lookup].Replace("." + DialogUtils.GetEstensione(FileNames[lookup]), "");
                }
                nomeFile.SetTextColor(Color.White);
                icon = (ImageView)convertView.FindViewById(Resource.Id.imgFile);
                icon.LayoutParameters.Width = dimension;
                icon.LayoutParameters.Height = dimension;
                icon.SetPadding(10, 10, 10, 10);
            }
            else
            {
                LinearLayout lineFile = (LinearLayout)convertView.FindViewById(Resource.Id.lineFile);
                icon = (ImageView)convertView.FindViewById(Resource.Id.imgFile);
                TextView nomeFile = (TextView)convertView.FindViewById(Resource.Id.nomeFile);
                nomeFile.SetLines(1);
                // A recycled view lacking the expected children is returned as it is, with no
                // image set.
                if (icon == null || lineFile == null || nomeFile == null) return convertView;
                if (FileNames[lookup] == "...")
                    nomeFile.Text = "...";
                else
                {
                    nomeFile.Text = FileNames[lookup].Replace("." + DialogUtils.GetEstensione(FileNames[lookup]), "");
                }
            }
            String imageFile = navigation.ActualPath + "/" + FileNames[lookup];
            // The Tag records which file this row now shows, so the asynchronous loader can tell
            // whether the row was reused meanwhile.
            icon.Tag = imageFile;
            Java.IO.File file = new Java.IO.File(imageFile);
            // The parent entry "..." and directories get the folder drawable and are never
            // decoded.
            if (FileNames[lookup] == "..." || file.IsDirectory)
            {
                icon.SetImageResource(Resource.Drawable.dir);
            }
            else
            {
                // A cached bitmap is used only if it has not been recycled; otherwise the file is
                // loaded again.
                if (LocalImageNavigation.ImageCache.Get(FileNames[lookup]) != null && !((Bitmap)LocalImageNavigation.ImageCache.Get(FileNames[lookup])).IsRecycled)
                {
                    try
                    {
                        icon.SetImageBitmap(((Bitmap)LocalImageNavigation.ImageCache.Get(FileNames[lookup])));
                    }
                    catch (Exception e)
                    {
                        DialogUtils.SaveError(this.GetType().ToString(), e.Message + "\n" + e.Data);
                    }
                }
                else
                {
                    // Placeholder shown until the loader below replaces it.
                    icon.SetImageResource(Resource.Drawable.loadingimage);
                    if (FileNames[lookup] != "...")
                    {
                        try
                        {
                            // The async lambda runs on the UI thread but yields at each await. It
                            // loops until the name is cached or two decode attempts have failed,
                            // and each failure evicts these names without recycling and resets
                            // entries.
                            context.RunOnUiThread(async () =>
                            {
                                int trytime = 0;
                                while (trytime < 2 && LocalImageNavigation.ImageCache.Get(FileNames[lookup]) == null)
                                {
                                    // GIFs are decoded through GifUtility's movie frame; other
                                    // files are decoded resized to dimension by dimension.
                                    if (DialogUtils.GetEstensione(imageFile) == "gif")
                                    {
                                        using (Bitmap bmp = await GifUtility.GetGifFrameAsync(GifUtility.getMovieGif(imageFile)))
                                        {
                                            if (bmp != null && !bmp.IsRecycled)
                                            {
                                                LocalImageNavigation.ImageCache.Put(FileNames[lookup], bmp);
                                                entries++;
                                            }
                                            else
                                            {
                                                trytime++;
                                                LocalImageNavigation.ImageCache.BitmapEvictAllWithoutRecycle(FileNames);
                                                entries = 0;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        using (Bitmap bmp = await BitmapHelpers.LoadAndResizeBitmapAsync(imageFile, dimension, dimension))
                                        {
                                            if (bmp != null && !bmp.IsRecycled)
                                            {
                                                LocalImageNavigation.ImageCache.Put(FileNames[lookup], bmp); entries++;
                                            }
                                            else
                                            {
                                                trytime++;
                                                LocalImageNavigation.ImageCache.BitmapEvictAllWithoutRecycle(FileNames);
                                                entries = 0;
                                            }
                                        }
                                    }
                                }
                                try
                                {
                                    // Sets the bitmap only if the row's Tag still names this file,
                                    // so a row reused for another entry is not overwritten.
                                    if (imageFile == icon.Tag?.ToString() && LocalImageNavigation.ImageCache.Get(FileNames[lookup]) != null && !((Bitmap)LocalImageNavigation.ImageCache.Get(FileNames[lookup])).IsRecycled)
                                        icon.SetImageBitmap((Bitmap)LocalImageNavigation.ImageCache.Get(FileNames[lookup]));
                                }
                                catch (Exception e)
                                {
                                    DialogUtils.SaveError(this.GetType().ToString(), e.Message + "\n" + e.Data);
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            DialogUtils.SaveError(this.GetType().ToString(), ex.Message + "\n" + ex.Data);
                        }
                    }
                }
            }
            return convertView;
        }

        /// <summary>
        /// The interface property returns the same instance as the typed Filter property below.
        /// </summary>
        Android.Widget.Filter IFilterable.Filter
        {
            get
            {
                return filter;
            }
        }

        public ImageFilter Filter
        {
            get
            {
                return filter;
            }
        }
    }
}
