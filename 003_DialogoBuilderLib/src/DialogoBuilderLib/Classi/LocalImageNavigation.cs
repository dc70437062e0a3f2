/*
 * Browses image files in the device's folders inside an inflated layout. The grid lists "..." to
 * go up, then subfolders, then images, each group sorted without regard to case. Tapping a folder
 * calls Naviga, which lists the new folder and swaps the adapter's names; if the folder can't be
 * read, the old path is restored and an alert is shown. Tapping an image, or the back button,
 * first evicts the cached bitmaps of the listed names, then calls the callback with the full image
 * path, or with an empty string for back. The bitmap cache and the adapter are static, so each new
 * instance replaces the ones held by the class.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.App;
using Android.Views;
using Android.Widget;

using Base;
using DraveBex;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Sfoglia le immagini delle cartelle del dispositivo (la controparte di PacsNavigation per i file propri):
    /// toccare una cartella ci entra, toccare un'immagine la passa alla callback; il bottone indietro annulla.
    /// </summary>
    public class LocalImageNavigation
    {
        /// <summary>
        /// Static and replaced by each constructor, so only the most recent instance's cache and
        /// adapter are referenced here.
        /// </summary>
        public static BitmapLruCache ImageCache;
        public static LocalImageAdapter localImageAdapter;

        public View imageLine;
        public string ActualPath;

        Activity context;
        Action<string> callback;
        GridView imagesGridView;
        TextView lblPath;

        public LocalImageNavigation(Activity ctx, string dir, LinearLayout container, Action<string> callback)
        {
            context = ctx;
            this.callback = callback;
            // Trailing slashes are removed; the root folder trims to an empty string and is turned
            // back into "/".
            ActualPath = dir.TrimEnd('/');
            if (ActualPath == "")
                ActualPath = "/";

            // The cache size is one fifth of the managed memory reported by
            // GC.GetTotalMemory(false), plus one so it is never zero.
            ImageCache = new BitmapLruCache((int)(GC.GetTotalMemory(false) / 5) + 1);

            imageLine = LayoutInflater.From(ctx).Inflate(Resource.Layout.ImageNavigationLayout, null);
            TextView title = imageLine.FindViewById<TextView>(Resource.Id.imageNavTitle);
            title.SetText(Resource.String.btnLocalSource);
            DialogUtils.InitializeHeadFont(title, (int)(DialogUtils.dm.WidthPixels * 1.2));
            lblPath = imageLine.FindViewById<TextView>(Resource.Id.lblActualPath);
            Button btnBack = imageLine.FindViewById<Button>(Resource.Id.btnback);
            btnBack.LayoutParameters.Width = (int)(DialogUtils.dm.HeightPixels * 0.06);
            btnBack.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.06);
            btnBack.Click += (sender, e) =>
            {
                // Bitmaps for the listed names are evicted before leaving; the empty string passed
                // to the callback marks a return with no image.
                if (ImageCache != null && localImageAdapter != null && localImageAdapter.FileNames != null)
                    ImageCache.BitmapEvictAll(localImageAdapter.FileNames);
                callback.Invoke("");
            };

            imagesGridView = imageLine.FindViewById<GridView>(Resource.Id.files);
            // Columns are a quarter of the container's height wide, and the adapter gets the same
            // size.
            int dim = container.LayoutParameters.Height / 4;
            imagesGridView.SetColumnWidth(dim);
            localImageAdapter = new LocalImageAdapter(ctx, GetFiles(), dim, Resource.Layout.FileLayout, this);
            imagesGridView.Adapter = localImageAdapter;
            imagesGridView.ItemClick += (sender, e) =>
            {
                // The adapter's item id for the tapped position is the index into FileNames.
                string nome = localImageAdapter.FileNames[(int)localImageAdapter.GetItemId(e.Position)];
                // The "..." entry goes to the parent folder; any other name is a folder if one
                // exists at that path, otherwise it is taken as an image.
                if (nome == "...")
                    Naviga(Directory.GetParent(ActualPath).FullName);
                else if (Directory.Exists(ActualPath + "/" + nome))
                    Naviga(ActualPath + "/" + nome);
                else
                {
                    if (ImageCache != null && localImageAdapter.FileNames != null)
                        ImageCache.BitmapEvictAll(localImageAdapter.FileNames);
                    callback.Invoke(ActualPath + "/" + nome);
                }
            };
            lblPath.Text = ActualPath;
        }

        void Naviga(string cartella)
        {
            try
            {
                // The old path is kept so a failed listing can put it back and leave the view
                // unchanged.
                string precedente = ActualPath;
                ActualPath = cartella.TrimEnd('/');
                if (ActualPath == "")
                    ActualPath = "/";
                string[] files;
                try
                {
                    // Listing can throw for a folder that can't be read; only this failure brings
                    // the protected-folder alert.
                    files = GetFiles();
                }
                catch
                {
                    ActualPath = precedente;
                    DialogUtils.UndismissableAlert(context.Resources.GetString(Resource.String.alertErrorTitle), context.Resources.GetString(Resource.String.alertMsgProtectedDirectory), false, (res) => { }, context);
                    return;
                }
                // New names are set on the existing adapter, the label shows the new path, and the
                // grid scrolls back to the top.
                localImageAdapter.FileNames = files;
                lblPath.Text = ActualPath;
                imagesGridView.ScrollTo(0, 0);
            }
            catch (Exception e)
            {
                DialogUtils.SaveError("LocalImageNavigation", e.Message);
            }
        }

        //"..." per salire, poi le cartelle e le immagini
        string[] GetFiles()
        {
            List<string> l = new List<string>();
            // "..." is added only when the path is not the root and has a parent.
            if (ActualPath != "/" && Directory.GetParent(ActualPath) != null)
                l.Add("...");
            List<string> cartelle = new List<string>();
            foreach (string d in Directory.GetDirectories(ActualPath))
                cartelle.Add(System.IO.Path.GetFileName(d));
            cartelle.Sort(StringComparer.CurrentCultureIgnoreCase);
            l.AddRange(cartelle);
            List<string> immagini = new List<string>();
            foreach (string f in Directory.GetFiles(ActualPath))
                if (SupportedMediaTypes.GetMediaTypeByExtension(DialogUtils.GetEstensione(f)) == MultimediaType.Image)
                    immagini.Add(System.IO.Path.GetFileName(f));
            immagini.Sort(StringComparer.CurrentCultureIgnoreCase);
            l.AddRange(immagini);
            return l.ToArray();
        }
    }
}
