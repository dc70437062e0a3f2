/*
 * List adapter for a file-browser popup that lists the folder held in the popup's Location text.
 * Its entries are a "..." parent entry, then subfolder names, then only files whose extension is
 * in the accepted list. The list is built once in the constructor. Navigating does not refresh
 * this adapter: it rewrites Location.Text and installs a new DirectoryAdapter on the popup's
 * Directories view. Each row shows a shortened name and a folder or media-type icon sized by
 * screen density. When files are selectable, tapping a file stores its full path in the popup's
 * Selection and highlights that row.
 */
using System;
using System.IO;
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Linq;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Graphics.Drawables.Shapes;
using Java.Util;
using Base;
using Android.Util;
using DraveBex;
using Android.App;

namespace DialogoBuilderLib
{
    public class DirectoryAdapter : BaseAdapter
    {
        private Context ctx;
        private FileExplorerPopup explorerPopup;
        private int dimension;
        private List<string> extFileAccepted;
        private List<string> dirs;
        private int mViewResourceId;
        private LayoutInflater mInflater;
        private string mainPath = "";
        private bool fileSelectable = false;
        /// <summary>
        /// Index of the highlighted file row, -1 for none; only the row click handler changes it.
        /// </summary>
        private int sel = -1;

        public DirectoryAdapter(Context ctx, String mainpath, int fileDimension, FileExplorerPopup popup, bool fileSelectable, List<string> fileExtensions)
        {
            this.ctx = ctx;
            this.mInflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);
            this.mViewResourceId = Resource.Layout.FileLayout;
            this.mainPath = mainpath;
            this.dimension = fileDimension;
            this.explorerPopup = popup;
            this.fileSelectable = fileSelectable;
            this.extFileAccepted = fileExtensions;
            // The listing comes from the popup's Location text, so that text must already name the
            // folder to show before the adapter is built.
            this.dirs = this.getDirs();
        }

        public override int Count
        {
            get { return this.dirs.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return this.dirs[position];
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public List<string> getDirs()
        {
            List<string> mitem = new List<string>();
            // The root test comes first so GetParent is never asked for the parent of "/";
            // otherwise "..." is offered only when the parent folder exists.
            if (this.explorerPopup.Location.Text != "/" && new DirectoryInfo(Directory.GetParent(this.explorerPopup.Location.Text).ToString()).Exists)
                mitem.Add("...");
            string[] dirs = Directory.GetDirectories(this.explorerPopup.Location.Text);
            foreach (string dir in dirs)
            {
                // GetDirectories returns full paths; removing the current folder plus "/" leaves
                // the bare name, so /sdcard/Music under /sdcard becomes Music, and at the root
                // removing every "/" turns /data into data.
                if (this.explorerPopup.Location.Text != "/") mitem.Add(dir.Replace(this.explorerPopup.Location.Text + "/", ""));
                else mitem.Add(dir.Replace("/", ""));
            }
            string[] dirs2 = Directory.GetFiles(this.explorerPopup.Location.Text);
            foreach (string dir in dirs2)
            {
                // The extension is the text after the last dot, lowercased, so the accepted list
                // must hold lowercase entries; a name with no dot is tested whole.
                string[] splitted = dir.Split('.');
                if (this.extFileAccepted.Contains(splitted[splitted.Length - 1].ToLower()))
                    mitem.Add(dir.Replace(this.explorerPopup.Location.Text + "/", ""));
            }
            return mitem;
        }

        /// <summary>
        /// "..." moves to the parent folder and any other name is appended to the current path. The
        /// old path is kept in loc so that, if the folder cannot be read while the new adapter
        /// lists it, the alert is shown and Location is put back.
        /// </summary>
        public void changeDir(string act)
        {
            string loc=this.explorerPopup.Location.Text;
            try
            {
                if (act == "...")
                {
                    if (new DirectoryInfo(Directory.GetParent(this.explorerPopup.Location.Text).ToString()).Exists){ 
                        act = new DirectoryInfo(Directory.GetParent(this.explorerPopup.Location.Text).ToString()).FullName;
                        this.explorerPopup.Location.Text = act;
                    }
                    else
                    {
                        DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertErrorTitle),
                            ctx.Resources.GetString(Resource.String.alertMsgProtectedDirectory), false, 
                            (Result res) => { }, ctx);
                        this.explorerPopup.Location.Text = loc;
                        return;
                    }
                }
                else
                {
                    // At the root the separator is already there, so appending the bare name gives
                    // "/music" instead of "//music".
                    if (this.explorerPopup.Location.Text != "/") this.explorerPopup.Location.Text += "/" + act;
                    else this.explorerPopup.Location.Text += act;
                }            
                // The new adapter is created only after Location.Text is updated, because its
                // constructor lists whatever that text names.
                this.explorerPopup.Directories.Adapter = new DirectoryAdapter(ctx,
                                                act,
                                                this.dimension,
                                                this.explorerPopup, fileSelectable, this.extFileAccepted);
            }
            catch
            {
                DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertErrorTitle),
                            ctx.Resources.GetString(Resource.String.alertMsgProtectedDirectory), false,
                            (Result res) => { }, ctx);
                this.explorerPopup.Location.Text = loc;
            }
        }

        /// <summary>
        /// Returns false for folders and for the "..." entry and true for everything else, so
        /// callers read true as "this is a file".
        /// </summary>
        public bool FileOrDir(int position)
        {
            if (Directory.Exists(this.explorerPopup.Location.Text + "/" + this.dirs[position]) || this.dirs[position] == "...")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A fresh row is inflated on every call and convertView is not reused, so each row
            // gets exactly one click handler.
            convertView = mInflater.Inflate(mViewResourceId, null);
            if (position < 0)
            {
                return convertView;
            }
            LinearLayout fileLay = (LinearLayout)convertView.FindViewById(Resource.Id.lineFile);
            if (sel == position) fileLay.SetBackgroundResource(Resource.Drawable.anteprimaBorderAttiva);
            else fileLay.SetBackgroundColor(Color.Transparent);
            TextView text = (TextView)convertView.FindViewById(Resource.Id.nomeFile);
            DialogUtils.InitializeHeadFont(text, DialogUtils.dm.WidthPixels);
            text.Text = dirs[position];
            // Names over 10 characters keep their first 10 plus "...", so holiday_video.mp4 shows
            // as holiday_vi...
            if (text.Text.Length > 10)
                text.Text = text.Text.Substring(0, 10) + "...";
            ImageView icona = (ImageView)convertView.FindViewById(Resource.Id.imgFile);
            if (!FileOrDir(position))
            {
                icona.SetBackgroundResource(Resource.Drawable.dir);
            }
            else
            {
                // Files get an icon picked from their extension's media type.
                icona.SetBackgroundResource(SupportedMediaTypes.GetResourceIconForMediaType(SupportedMediaTypes.GetMediaTypeByExtension(DialogUtils.GetEstensione(dirs[position]))));
            }
            // Icon sizes in pixels are 48 scaled by 1.5, 2 and 3 for high, xhigh and xxhigh
            // density, so the icon looks about the same size on each screen.
            switch (DialogUtils.dm.DensityDpi)
            {
                case DisplayMetricsDensity.High: {icona.LayoutParameters.Width=72;icona.LayoutParameters.Height=72;} break;
                case DisplayMetricsDensity.Xhigh: {icona.LayoutParameters.Width=96;icona.LayoutParameters.Height=96;} break;
                case DisplayMetricsDensity.Xxhigh: {icona.LayoutParameters.Width=144;icona.LayoutParameters.Height=144;} break;
                default: {icona.LayoutParameters.Width=48;icona.LayoutParameters.Height=48;} break;
            }
            fileLay.Click += delegate
            {
                if (fileSelectable)
                {
                    // Opening a folder clears both the highlight and the popup's Selection,
                    // because the new listing has different row positions.
                    if (!FileOrDir(position))
                    {
                        changeDir(dirs[position]);
                        sel = -1;
                        this.explorerPopup.Selection = "";
                    }
                    else
                    {
                        this.explorerPopup.Selection = this.explorerPopup.Location.Text + "/" + dirs[position];
                        sel = position;
                        // Redrawing moves the highlight border to the tapped row.
                        NotifyDataSetChanged();
                    }
                }
                else
                {
                    // Without file selection only folder rows respond, and taps on files are
                    // ignored.
                    if (!FileOrDir(position))
                    {
                        changeDir(dirs[position]);
                    }
                }
            };
            return convertView;
        }
    }
}
