/*
 * Shows a dialog that lists the subfolders of the "Strutture" folder under GrigliaUtils.pathBase
 * as a grid of thumbnails. Tapping an item replaces the grid with its image and a row of action
 * buttons, and from there a print preview can hand one or more pages to the Android PrintManager.
 * When wantStructures is false, tapping a structure first lists its grids, with a "..." entry to
 * go back up. Thumbnails are loaded asynchronously into a static LruCache keyed by item name; Show
 * creates it and the dismiss handler frees it. Show must run before any other member, because it
 * creates the dialog and looks up every view the other methods use.
 */
using System;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Content;
using Android.OS;
//using Android.Support.V4.Print;
using System.IO;
using Base;
using System.Threading;
using Android.Runtime;
using DraveBex;
using System.Collections.Generic;
using Android.Print;
using Android.Provider;
using System.Linq;
using Android.Util;
using System.Threading.Tasks;

namespace DraveBex
{
    /// <summary>
    /// Abstract base: the edit, export, shortcut and duplicate hooks are empty here, so those
    /// buttons do nothing unless a derived class overrides them.
    /// </summary>
    public abstract class ViewStructPopup : ActivityPopup
    {
        /// <summary>
        /// Created in Show; every later FindViewById on the dialog and every Cancel/Dismiss goes
        /// through this instance.
        /// </summary>
        protected AlertDialog popup;
        /// <summary>
        /// Invoked with Result.Ok only after a structure folder has been deleted in EliminaClick.
        /// </summary>
        protected Action<Result> callback;

        protected string title;
        protected string subtitle;

        /// <summary>
        /// True when the constructor gets showGrids == false: items are then structures that open a
        /// preview directly, otherwise structures open a list of their grids.
        /// </summary>
        protected bool wantStructures;

        protected LinearLayout lineStructs;
        protected GridView strutture;
        protected LinearLayout lineButtons;

        protected TextView tvLoading;

        /// <summary>
        /// Root folder scanned for items; its Path is also passed to every adapter as mainPath, so
        /// all previews and deletions build their paths from it.
        /// </summary>
        protected Java.IO.File directoryStructures;

        protected Button btnStampaTop;

        protected Button btnStampa, btnAnteprimaStampa, btnShortcut, btnEsporta, btnElimina, btnModifica, btnDuplica, btnBack;

        /// <summary>
        /// Static, so the dismiss handler and the nested adapter share one cache; it is null
        /// outside the lifetime of a shown dialog, and late image loads check for that.
        /// </summary>
        protected static LruCache bitmaps;

        protected View popupLayout;

        /// <summary>
        /// Records which item is shown: the item's name, the grid name (empty in structure mode)
        /// and the folder that contains the item.
        /// </summary>
        protected class InStampa
        {
            public string nomeStruttura, nomeGriglia, path;
            public InStampa(string nomeStruttura, string nomeGriglia, string path)
            {
                this.nomeGriglia = nomeGriglia; this.nomeStruttura = nomeStruttura; this.path = path;
            }
        }

        /// <summary>
        /// Set by ShowAnteprima, read by the top print button to open the print preview of the same
        /// item.
        /// </summary>
        protected InStampa fileToPrint = null;
        /// <summary>
        /// Non-null only while the print preview is open; BackClick then returns to the plain
        /// preview instead of the list.
        /// </summary>
        protected InStampa filePrinting = null;

        /// <summary>
        /// Only stores the arguments and inflates the layout; no view is sized or filled until
        /// Show.
        /// </summary>
        public ViewStructPopup(Activity parentActivity, string title, string subtitle, bool showGrids, Action<Result> callback) : base(parentActivity)
        {
            this.title = title;
            this.subtitle = subtitle;
            // Inverted flag: showGrids == true gives wantStructures == false, the mode where
            // structures drill down into their grids.
            wantStructures = !showGrids;
            this.callback = callback;

            LayoutInflater layoutInflater = LayoutInflater.From(parent);
            // Inflated with a null root, so the layout params declared on its root element are not
            // applied until Show sets it as the window content.
            popupLayout = layoutInflater.Inflate(Resource.Layout.SelezionaStrutturaLayout, null);
        }

        /// <summary>
        /// Runs however the dialog closes. Disposing the adapter first recycles the cached
        /// thumbnails; then the cache itself is disposed and the static is cleared so pending loads
        /// in GetView stop early.
        /// </summary>
        private void Popup_DismissEvent(object sender, EventArgs e)
        {
            if (strutture != null)
                if (strutture.Adapter != null)
                    strutture.Adapter.Dispose();
            // The handle check skips Dispose when the Java-side cache has already been released.
            if (bitmaps != null)
                if(bitmaps.Handle != IntPtr.Zero)
                    bitmaps.Dispose();
            bitmaps = null;
            System.GC.Collect();
        }

        /// <summary>
        /// Builds the dialog, sizes its parts from the screen metrics and starts the first folder
        /// scan on a background thread, showing a loading label until the adapter is set.
        /// </summary>
        public override void Show()
        {
            // The dialog is shown first and its window content is then replaced with the inflated
            // layout; the FindViewById calls below depend on that layout being in place.
            popup = new global::Android.App.AlertDialog.Builder(parent).Create();
            popup.Show();
            Window window = popup.Window;

            window.SetContentView(popupLayout);

            popup.DismissEvent += Popup_DismissEvent;

            // A new cache for each showing, since the dismiss handler disposes the previous one.
            bitmaps = new LruCache(20480);

            TextView titolo = (TextView)window.FindViewById(Resource.Id.title);
            DialogUtils.InitializeHeadFont(titolo, DialogUtils.dm.WidthPixels * 2);
            titolo.Text = title;

            lineStructs = (LinearLayout)window.FindViewById(Resource.Id.lineGriglie);
            strutture = (GridView)window.FindViewById(Resource.Id.structs);
            // The container takes 95% of screen width and 60% of height; the grid inside it takes
            // 80% and 55%.
            lineStructs.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.95);
            lineStructs.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.6);
            strutture.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.8);
            strutture.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.55);

            // Columns are a fifth of the grid width. With a 1000 px wide screen the grid is 800 px
            // and each column 160 px, the same size later passed to the adapter as the thumbnail
            // edge.
            strutture.SetColumnWidth((int)(strutture.LayoutParameters.Width * 0.2));
            // Horizontal spacing is derived from the grid height: with a 1200 px tall screen the
            // grid is 660 px high, giving 66 px spacing.
            strutture.SetHorizontalSpacing((int)(strutture.LayoutParameters.Height * 0.1));

            tvLoading = new TextView(parent);
            tvLoading.Gravity = GravityFlags.Center;
            tvLoading.SetTextColor(Color.White);
            tvLoading.Text = parent.Resources.GetString(Resource.String.loadingStructures);
            DialogUtils.InitializeHeadFont(tvLoading, DialogUtils.dm.WidthPixels);
            lineStructs.AddView(tvLoading);

            // Base folder for everything listed; each direct subfolder of it becomes one item.
            directoryStructures = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/");

            List<string> nomi = new List<string>();
            List<string> paths = new List<string>();

            // The disk scan runs off the UI thread; the two lists are filled here and read only in
            // the posted UI callback after the loop ends, so they stay in step index by index.
            new Thread(() =>
            {
                if (Directory.Exists(directoryStructures.Path))
                {
                    foreach (string dir in Directory.GetDirectories(directoryStructures.Path))
                    {
                        // Strips the base folder to keep only the folder name:
                        // ".../Strutture/House" gives "House".
                        string nome = dir.Replace(directoryStructures.Path + "/", "");

                        // An item's thumbnail is the png named after it inside its own grid
                        // folder, e.g. House/Griglie/House/House.png; otherwise the placeholder
                        // "noimage" tells the adapter to show the built-in drawable.
                        if (File.Exists(dir + "/Griglie/" + nome + "/" + nome + ".png"))
                        {
                            nomi.Add(nome);
                            paths.Add(dir + "/Griglie/" + nome + "/" + nome + ".png");
                        }
                        else
                        {
                            nomi.Add(nome);
                            paths.Add("noimage");
                        }
                    }
                }

                // Adapter swapping must happen on the UI thread; the old adapter is disposed first
                // so its cached bitmaps are recycled before the new list is bound.
                parent.RunOnUiThread(() =>
                {
                    if (strutture.Adapter != null)
                        strutture.Adapter.Dispose();
                    StructsAdapter adapter = new StructsAdapter(parent, nomi.ToArray(), paths.ToArray(), (int)(strutture.LayoutParameters.Width * 0.2), directoryStructures.Path, this);
                    strutture.Adapter = adapter;
                    lineStructs.RemoveView(tvLoading);
                });
            }).Start();

            lineButtons = (LinearLayout)popup.FindViewById(Resource.Id.line_b);
            // Invisible rather than Gone, so the button row keeps its space while the grid is
            // shown.
            lineButtons.Visibility = ViewStates.Invisible;

            btnBack = popup.FindViewById<Button>(Resource.Id.btnback);
            btnBack.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.035);
            btnBack.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.035);
            // Back and top print buttons are sized as squares of 3.5% of screen width and stay
            // hidden until an item preview is open.
            btnBack.Visibility = ViewStates.Gone;

            btnStampaTop = popup.FindViewById<Button>(Resource.Id.btnprint);
            btnStampaTop.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.035);
            btnStampaTop.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.035);
            btnStampaTop.Visibility = ViewStates.Gone;
            Button btnChiudi = (Button)popup.FindViewById(Resource.Id.btnclose);
            btnChiudi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.035);
            btnChiudi.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.035);
            // Cancel followed by Dismiss closes the dialog, which in turn fires
            // Popup_DismissEvent.
            btnChiudi.Click += (object sender, EventArgs args) =>
            {
                popup.Cancel();
                popup.Dismiss();
            };
            // These handlers are attached once per Show; StampaFile and BackClick decide what to
            // do from fileToPrint and filePrinting.
            btnStampaTop.Click += (object sender, EventArgs args) =>
            {
                StampaFile();
            };
            btnBack.Click += (object sender, EventArgs args) =>
            {
                BackClick();
            };
        }

        /// <summary>
        /// Replaces the button row with a single print button; new Button instances are created so
        /// click handlers from earlier previews are not carried over.
        /// </summary>
        public virtual void BuildPrintButtons()
        {
            lineButtons.RemoveAllViews();

            RelativeLayout line = new RelativeLayout(parent);
            line.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            btnAnteprimaStampa = new Button(parent);
            btnAnteprimaStampa.SetBackgroundResource(Resource.Drawable.buttondialog);
            // The buttons are created with zero-size layout params.
            btnAnteprimaStampa.LayoutParameters = new ViewGroup.LayoutParams(0, 0);
            btnAnteprimaStampa.Text = parent.Resources.GetString(Resource.String.popupBtnPrint);

            line.AddView(btnAnteprimaStampa);

            DialogUtils.initializeButtonFont(btnAnteprimaStampa, DialogUtils.dm.WidthPixels);

            lineButtons.AddView(line);
        }

        /// <summary>
        /// Rebuilds the action row from fresh buttons each time a preview opens, so handlers added
        /// by ShowAnteprima belong only to the current item.
        /// </summary>
        public virtual void BuildNewButtons()
        {
            lineButtons.RemoveAllViews();

            RelativeLayout line = new RelativeLayout(parent);
            line.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            btnShortcut = new Button(parent);
            btnShortcut.SetBackgroundResource(Resource.Drawable.buttondialog);
            btnShortcut.LayoutParameters = new ViewGroup.LayoutParams(0, 0);
            line.AddView(btnShortcut);

            RelativeLayout line2 = new RelativeLayout(parent);
            line2.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            btnEsporta = new Button(parent);
            btnEsporta.SetBackgroundResource(Resource.Drawable.buttondialog);
            btnEsporta.LayoutParameters = new ViewGroup.LayoutParams(0, 0);
            line2.AddView(btnEsporta);

            RelativeLayout line3 = new RelativeLayout(parent);
            line3.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            btnElimina = new Button(parent);
            btnElimina.SetBackgroundResource(Resource.Drawable.buttondialog);
            btnElimina.LayoutParameters = new ViewGroup.LayoutParams(0, 0);
            line3.AddView(btnElimina);

            RelativeLayout line4 = new RelativeLayout(parent);
            line4.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            btnModifica = new Button(parent);
            btnModifica.SetBackgroundResource(Resource.Drawable.buttondialog);
            btnModifica.LayoutParameters = new ViewGroup.LayoutParams(0, 0);
            line4.AddView(btnModifica);

            RelativeLayout line6 = new RelativeLayout(parent);
            line6.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            btnDuplica = new Button(parent);
            btnDuplica.SetBackgroundResource(Resource.Drawable.buttondialog);
            btnDuplica.LayoutParameters = new ViewGroup.LayoutParams(0, 0);
            line6.AddView(btnDuplica);

            btnShortcut.Text = parent.Resources.GetString(Resource.String.popupBtnShortcut);
            btnDuplica.Text = parent.Resources.GetString(Resource.String.popupBtnClone);
            btnEsporta.Text = parent.Resources.GetString(Resource.String.popupBtnExport);
            btnElimina.Text = parent.Resources.GetString(Resource.String.popupBtnDelete);
            btnModifica.Text = parent.Resources.GetString(Resource.String.popupBtnEdit);

            // Row order is duplicate, then (structure mode only) export and shortcut, then delete
            // and edit. In grid mode the export and shortcut buttons are created but never added
            // or wired.
            lineButtons.AddView(line6);
            if (wantStructures)
            {
                lineButtons.AddView(line2);
                lineButtons.AddView(line);
            }
            lineButtons.AddView(line3);
            lineButtons.AddView(line4);

            // Each button gets a different info string depending on whether a structure or a grid
            // is being handled.
            if(wantStructures)
                DialogUtils.initializeButtonFontInfo(btnDuplica, DialogUtils.dm.WidthPixels, parent, Resource.String.info_duplicastruttura);
            else
                DialogUtils.initializeButtonFontInfo(btnDuplica, DialogUtils.dm.WidthPixels, parent, Resource.String.info_duplicagriglia);
            if (wantStructures)
            {
                DialogUtils.initializeButtonFontInfo(btnEsporta, DialogUtils.dm.WidthPixels, parent, Resource.String.info_esportastruttura);
                DialogUtils.initializeButtonFontInfo(btnShortcut, DialogUtils.dm.WidthPixels, parent, Resource.String.info_creacollegamento);
            }
            if (wantStructures)
                DialogUtils.initializeButtonFontInfo(btnModifica, DialogUtils.dm.WidthPixels, parent, Resource.String.info_modificastruttura);
            else
                DialogUtils.initializeButtonFontInfo(btnModifica, DialogUtils.dm.WidthPixels, parent, Resource.String.info_modificagriglia);

            if (wantStructures)
                DialogUtils.initializeButtonFontInfo(btnElimina, DialogUtils.dm.WidthPixels, parent, Resource.String.info_eliminastruttura);
            else
                DialogUtils.initializeButtonFontInfo(btnElimina, DialogUtils.dm.WidthPixels, parent, Resource.String.info_eliminagriglia);
        }

        /// <summary>
        /// Does nothing when no preview has been opened yet.
        /// </summary>
        protected void StampaFile()
        {
            if (fileToPrint != null)
            {
                ShowAnteprimaStampa(fileToPrint.nomeStruttura, fileToPrint.path, fileToPrint.nomeGriglia);
            }
        }

        /// <summary>
        /// Steps back one level: from the print preview to the item preview, or from any item
        /// preview to the top-level structure list, rescanning the folder on a background task.
        /// </summary>
        public void BackClick()
        {
            // Clearing filePrinting after reopening the preview makes the next back press go to
            // the list.
            if(filePrinting != null)
            {
                ShowAnteprima(filePrinting.nomeStruttura, filePrinting.path, filePrinting.nomeGriglia);
                filePrinting = null;
            }
            else
            {
                List<string> nomi = new List<string>();
                List<string> paths = new List<string>();

                // The loading label is shown and the grid hidden while the rescan runs; the UI
                // callback makes the grid visible again and removes the label.
                lineStructs.AddView(tvLoading);
                strutture.Visibility = ViewStates.Invisible;

                (popup.FindViewById(Resource.Id.title) as TextView).Text = title;
                Task.Run(() => {
                    if (Directory.Exists(directoryStructures.Path))
                    {
                        foreach (string dir in Directory.GetDirectories(directoryStructures.Path))
                        {
                            string nome = dir.Replace(directoryStructures.Path + "/", "");

                            if (File.Exists(dir + "/Griglie/" + nome + "/" + nome + ".png"))
                            {
                                nomi.Add(nome);
                                paths.Add(dir + "/Griglie/" + nome + "/" + nome + ".png");
                            }
                            else
                            {
                                nomi.Add(nome);
                                paths.Add("noimage");
                            }
                        }
                    }

                    parent.RunOnUiThread(() =>
                    {
                        if (strutture.Adapter != null)
                            strutture.Adapter.Dispose();
                        StructsAdapter adapter = new StructsAdapter(parent, nomi.ToArray(), paths.ToArray(), (int)(strutture.LayoutParameters.Width * 0.2), directoryStructures.Path, this);
                        strutture.Adapter = adapter;
                        strutture.Visibility = ViewStates.Visible;

                        lineStructs.RemoveView(tvLoading);
                    });
                });

                lineButtons.Visibility = ViewStates.Invisible;
                btnBack.Visibility = ViewStates.Gone;
                btnStampaTop.Visibility = ViewStates.Gone;

                // Clears the preview image from the container and puts the grid back, while the
                // background scan refills it.
                lineStructs.RemoveAllViews();
                lineStructs.AddView(strutture);
            }
        }

        private void Strutture_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            int position = e.Position;

            StructsAdapter ssa = (StructsAdapter)strutture.Adapter;
            if (wantStructures)
                ShowAnteprima(ssa.structs[position], ssa.mainPath, "");
            else
            {
                if(ssa.strutturaOgriglia)
                {
                    changeStrutt(ssa.mainPath, ssa.structs[position]);
                }
                else
                {
                    if(ssa.structs[position] == "...")
                    {
                        changeStrutt(ssa.mainPath, ssa.structs[position]);
                    }
                    else
                        ShowAnteprima(ssa.struttura, ssa.mainPath, ssa.structs[position]);
                }
            }
        }

        /// <summary>
        /// Opens the preview of one item: sets the title, remembers the item for printing, rebuilds
        /// the action buttons and wires them to the hooks with this item's name, folder and grid,
        /// then swaps the grid for the item's image.
        /// </summary>
        public virtual void ShowAnteprima(string nome, string path, string griglia)
        {
            if (wantStructures)
            {
                (popup.FindViewById(Resource.Id.title) as TextView).Text = subtitle + " " + nome;
            }
            else
            {
                (popup.FindViewById(Resource.Id.title) as TextView).Text = parent.Resources.GetString(Resource.String.grid) + " " + griglia;
            }

            // In structure mode griglia is "", so fileToPrint.nomeGriglia is empty for structures.
            fileToPrint = new InStampa(nome, griglia, path);

            // Must run before the Click subscriptions below, because it creates the button objects
            // they attach to.
            BuildNewButtons();
            ImageView iv = new ImageView(parent);

            btnModifica.Click += (object sender, EventArgs args) =>
            {
                ModificaClick(nome, path, griglia);
            };
            btnElimina.Click += (object sender, EventArgs args) =>
            {
                EliminaClick(nome, path, griglia);
            };
            if (wantStructures)
            {
                btnEsporta.Click += (object sender, EventArgs args) =>
                {
                    EsportaClick(path, nome);
                };

                btnShortcut.Click += (object sender, EventArgs args) =>
                {
                    CreateShortcutForStructure(path, nome);
                };
            }
            // The duplicate hook gets the full item folder, path + "/" + nome; grid mode also
            // passes the grid name.
            btnDuplica.Click += (object sender, EventArgs args) =>
            {
                if (wantStructures)
                {
                    ShowNuovoNomeDuplica(true, "", path + "/" + nome);
                }
                else
                {
                    ShowNuovoNomeDuplica(false, griglia, path + "/" + nome);
                }
            };

            // Structure mode shows nome/Griglie/nome/nome.png, grid mode shows
            // nome/Griglie/griglia/griglia.png, both under path.
            string imgPath = "";
            if (wantStructures)
                imgPath = path + "/" + nome + "/Griglie/" + nome + "/" + nome + ".png";
            else
                imgPath = path + "/" + nome + "/Griglie/" + griglia + "/" + griglia + ".png";

            // The bitmap is decoded on the calling thread; a missing file falls back to the
            // bundled noimage drawable.
            Bitmap img = null;
            if (File.Exists(imgPath))
            {
                img = BitmapUtil.getimgBitmap(imgPath);
            }
            else
            {
                img = BitmapFactory.DecodeResource(parent.Resources, Resource.Drawable.noimage);
            }

            // Only the view swap is posted to the UI thread; the buttons and title were already
            // updated above.
            parent.RunOnUiThread(() =>
            {
                lineStructs.RemoveAllViews();
                iv.SetImageBitmap(img);
                lineStructs.AddView(iv);
                lineButtons.Visibility = ViewStates.Visible;
                btnStampaTop.Visibility = ViewStates.Visible;
                btnBack.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        /// Opens a print preview of the current item, sized to an A4 page, and wires the print
        /// button to a PrintManager job.
        /// </summary>
        public virtual void ShowAnteprimaStampa(string nome, string path, string griglia)
        {
            if (wantStructures)
            {
                (popup.FindViewById(Resource.Id.title) as TextView).Text = subtitle + " " + nome + " " + parent.Resources.GetString(Resource.String.vPrintPreview);
            }
            else
            {
                (popup.FindViewById(Resource.Id.title) as TextView).Text = parent.Resources.GetString(Resource.String.grid) + " " + griglia + " " + parent.Resources.GetString(Resource.String.vPrintPreview);
            }

            // Hidden because the top print button has no further step from inside the print
            // preview.
            btnStampaTop.Visibility = ViewStates.Gone;

            // Marks print preview mode so BackClick returns to ShowAnteprima with these same
            // values.
            filePrinting = new InStampa(nome, griglia, path);

            BuildPrintButtons();
            string imgPath = "";
            string gridNameOrStructure = griglia;
            if (wantStructures)
            {
                imgPath = path + "/" + nome + "/Griglie/" + nome + "/" + nome + ".png";
                gridNameOrStructure = nome;
            }
            else
                imgPath = path + "/" + nome + "/Griglie/" + griglia + "/" + griglia + ".png";
            // A4 portrait ratio of 210:297 from the container's current height: 594 px high gives
            // (594 * 210) / 297 = 420 px wide. The container must already be laid out, or the
            // height is 0.
            int height = lineStructs.Height;
            int width = (height * 210) / 297;
            AnteprimaDiStampaView iv = new AnteprimaDiStampaView(parent, nome, gridNameOrStructure, imgPath);
            iv.LayoutParameters = new ViewGroup.LayoutParams(width, height);
            
            // Print output is built only when the button is pressed, so grid folders are read at
            // that moment.
            btnAnteprimaStampa.Click += (object sender, EventArgs args) =>
            {
                // PrintManager exists from API level 19; older devices get an alert instead.
                if ((int)Build.VERSION.SdkInt >= 19)
                {
                    // Structure mode prints every grid folder of the structure that has its png,
                    // one page view per grid, in a job named after the structure.
                    if (wantStructures)
                    {
                        string dirPath = path + "/" + nome + "/Griglie/";

                        List<AnteprimaDiStampaView> grids = new List<AnteprimaDiStampaView>();

                        foreach (string dir in Directory.GetDirectories(dirPath))
                        {
                            // dirPath ends with "/", so removing it leaves the bare grid folder
                            // name, which names the expected png.
                            string griglia2 = dir.Replace(dirPath, "");
                            string imgPath2 = dir + "/" + griglia2 + ".png";

                            if (File.Exists(imgPath2))
                            {
                                grids.Add(new AnteprimaDiStampaView(parent, nome, griglia2, imgPath2));
                            }
                        }

                        PrintGridAdapter printAdapter = new PrintGridAdapter(parent, nome + ".pdf", grids.ToArray());
                        PrintManager printManager = (PrintManager)((Context)parent).GetSystemService(Context.PrintService);

                        printManager.Print(nome + ".pdf", printAdapter, null);
                    }
                    else
                    {
                        // Grid mode prints only the preview view already built above, in a job
                        // named after the grid.
                        PrintGridAdapter printAdapter = new PrintGridAdapter(parent, griglia + ".pdf", new AnteprimaDiStampaView[] { iv });
                        PrintManager printManager = (PrintManager)((Context)parent).GetSystemService(Context.PrintService);

                        printManager.Print(griglia + ".pdf", printAdapter, null);
                    }
                }
                else
                {
                    DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertCantPrintTitle), parent.Resources.GetString(Resource.String.alertMsgCantPrint), false, (Result res) => { }, parent);
                }
            };

            lineStructs.RemoveAllViews();
            lineStructs.AddView(iv);
            lineButtons.Visibility = ViewStates.Visible;
            btnBack.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Hooks called from the action buttons; they do nothing here, so the buttons have no
        /// effect unless a derived class overrides them.
        /// </summary>
        protected virtual void CreateShortcutForStructure(string path, string nome)
        {
        }

        protected virtual void ModificaClick(string nome, string path, string griglia)
        {

        }

        protected virtual void EsportaClick(string path, string nome)
        {
        }

        /// <summary>
        /// Asks for confirmation, then deletes recursively: the whole structure folder in structure
        /// mode, or just nome/Griglie/griglia in grid mode.
        /// </summary>
        protected virtual void EliminaClick(string nome, string path, string griglia)
        {
            if (wantStructures)
            {
                DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle), parent.Resources.GetString(Resource.String.alertMsgDeleteStruct1) + nome + parent.Resources.GetString(Resource.String.alertMsgDeleteStruct2), true, (Result res) =>
                {
                    if (res == Result.Ok)
                    {
                        global::Android.Widget.Toast.MakeText(parent, parent.Resources.GetString(Resource.String.structure) + " " + nome + parent.Resources.GetString(Resource.String.tMsgDeleting), ToastLength.Short).Show();
                        // The existence check makes a second delete of an already removed folder a
                        // no-op instead of an exception.
                        if (Directory.Exists(path + "/" + nome))
                            Directory.Delete(path + "/" + nome, true);
                        global::Android.Widget.Toast.MakeText(parent, parent.Resources.GetString(Resource.String.structure) + " " + nome + parent.Resources.GetString(Resource.String.tMsgDeleted), ToastLength.Short).Show();

                        // Clicking back after deleting returns to the top-level structure list,
                        // since filePrinting is null while the plain preview is open.
                        btnBack.CallOnClick();

                        // Only structure deletion notifies the owner through the callback; grid
                        // deletion does not.
                        callback(Result.Ok);
                    }
                }, parent);
            }
            else
            {
                // The grid path is built from the structure name and grid name under the same base
                // folder as the preview.
                DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle), parent.Resources.GetString(Resource.String.alertMsgDeleteGrid) + griglia + "?", true, (Result res) =>
                {
                    if (res == Result.Ok)
                    {
                        if (Directory.Exists(path + "/" + nome + "/Griglie/" + griglia))
                            Directory.Delete(path + "/" + nome + "/Griglie/" + griglia, true);
                        global::Android.Widget.Toast.MakeText(parent, parent.Resources.GetString(Resource.String.grid) + " " + griglia + parent.Resources.GetString(Resource.String.tMsgDeleted), ToastLength.Short).Show();

                        btnBack.CallOnClick();
                    }
                }, parent);
            }
        }

        /// <summary>
        /// Navigates the grid-mode list: "..." goes back up to the structure list, any other name
        /// lists the grids of that structure, each on a background thread.
        /// </summary>
        public void changeStrutt(string path, string name)
        {
            // Unlike Show and BackClick, this scan skips folders that contain no files directly
            // inside them.
            if(name == "...")
            {
                (popup.FindViewById(Resource.Id.title) as TextView).Text = title;

                Java.IO.File dirPres = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/");

                List<string> nomi = new List<string>();
                List<string> imgs = new List<string>();

                TextView carica = new TextView(parent);
                carica.Gravity = GravityFlags.Center;
                carica.SetTextColor(Color.White);
                carica.Text = parent.Resources.GetString(Resource.String.loadingStructures);
                DialogUtils.InitializeHeadFont(carica, DialogUtils.dm.WidthPixels);
                lineStructs.AddView(carica);

                new Thread(() =>
                {
                    if (Directory.Exists(dirPres.Path))
                    {
                        foreach (string dir in Directory.GetDirectories(dirPres.Path))
                        {
                            if (Directory.GetFiles(dir).Length != 0)
                            {
                                string nome = dir.Replace(dirPres.Path + "/", "");

                                if (File.Exists(dir + "/Griglie/" + nome + "/" + nome + ".png"))
                                {
                                    nomi.Add(nome);
                                    imgs.Add(dir + "/Griglie/" + nome + "/" + nome + ".png");
                                }
                                else
                                {
                                    nomi.Add(nome);
                                    imgs.Add("noimage");
                                }
                            }
                        }
                    }

                    parent.RunOnUiThread(() =>
                    {
                        if (strutture.Adapter != null)
                            strutture.Adapter.Dispose();
                        // mainPath stays the base structure folder, so later paths are still built
                        // as base/structure/Griglie/grid.
                        StructsAdapter adapter = new StructsAdapter(parent, nomi.ToArray(), imgs.ToArray(), (int)(strutture.LayoutParameters.Width * 0.2), directoryStructures.Path, this);
                        strutture.Adapter = adapter;
                        lineStructs.RemoveView(carica);
                    });
                }).Start();
            }
            else
            {
                (popup.FindViewById(Resource.Id.title) as TextView).Text = subtitle;

                // The second list lines up with the names by index; it is named imgs here but
                // fills the same role as paths elsewhere.
                List<string> nomi = new List<string>();
                List<string> imgs = new List<string>();

                TextView carica = new TextView(parent);
                carica.Gravity = GravityFlags.Center;
                carica.SetTextColor(Color.White);
                carica.Text = parent.Resources.GetString(Resource.String.loadingGrids);
                DialogUtils.InitializeHeadFont(carica, DialogUtils.dm.WidthPixels);
                lineStructs.AddView(carica);

                // The first row is always the "..." entry with a null image; GetView never reads
                // the image for it.
                nomi.Add("...");
                imgs.Add(null);
                new Thread(() =>
                {
                    // A structure with no Griglie folder closes the whole dialog and shows an
                    // error toast naming it.
                    if(Directory.Exists(path + "/" + name + "/Griglie/"))
                    {
                        foreach(string dir in Directory.GetDirectories(path + "/" + name + "/Griglie/"))
                        {
                            if (Directory.GetFiles(dir).Length != 0)
                            {
                                // Removing the Griglie prefix from the full folder path leaves the
                                // grid name, whose png is expected as grid/grid.png.
                                string nome = dir.Replace(path + "/" + name + "/Griglie/", "");

                                if (File.Exists(dir + "/" + nome + ".png"))
                                {
                                    nomi.Add(nome);
                                    imgs.Add(dir + "/" + nome + ".png");
                                }
                                else
                                {
                                    nomi.Add(nome);
                                    imgs.Add("noimage");
                                }
                            }
                        }

                        parent.RunOnUiThread(() =>
                        {
                            if (strutture.Adapter != null)
                                strutture.Adapter.Dispose();
                            StructsAdapter adapter = new StructsAdapter(parent, nomi.ToArray(), imgs.ToArray(), (int)(strutture.LayoutParameters.Width * 0.2), directoryStructures.Path, this);
                            // Remembers the structure being browsed so a tap on a grid can open
                            // ShowAnteprima with both names.
                            adapter.struttura = name;
                            strutture.Adapter = adapter;
                            lineStructs.RemoveView(carica);
                        });
                    }
                    else
                    {
                        parent.RunOnUiThread(() =>
                        {
                            popup.Cancel();
                            popup.Dismiss();
                            global::Android.Widget.Toast.MakeText(parent, parent.Resources.GetString(Resource.String.tMsgErrorLoadingGridsOf1) + name + ". " + parent.Resources.GetString(Resource.String.tMsgErrorLoadingGridsOf2), ToastLength.Short).Show();
                        });
                    }
                }).Start();
            }
        }

        /// <summary>
        /// Called by the duplicate button with true plus an empty grid name for structures, or
        /// false plus the grid name for grids, and the item's full folder.
        /// </summary>
        protected virtual void ShowNuovoNomeDuplica(bool struttura, string griglia, string structPath)
        {

        }

        protected virtual void EsportaStruttura(Context ctx, string sourcePath, string nome)
        {
        }

        /// <summary>
        /// Binds parallel arrays of names and thumbnail paths to the grid and routes taps back to
        /// the popup; the arrays must have equal length and matching order.
        /// </summary>
        private class StructsAdapter : BaseAdapter
        {
            private Activity mparent;

            /// <summary>
            /// Item names; a leading "..." entry marks a grid list with a way back up.
            /// </summary>
            public string[] structs;

            /// <summary>
            /// Thumbnail file paths, the literal "noimage" for the placeholder, or null for the
            /// "..." row.
            /// </summary>
            public string[] images;

            LayoutInflater mInflater;

            int mViewResourceId;

            /// <summary>
            /// Edge length in pixels to which thumbnails are decoded and sized.
            /// </summary>
            public int dimension;

            public string mainPath;

            ViewStructPopup viewStructPopup;

            /// <summary>
            /// True means taps open a structure's grid list; GetView sets it to false once it draws
            /// the "..." row, after which taps on other rows open grid previews.
            /// </summary>
            public bool strutturaOgriglia = true;

            /// <summary>
            /// Set by changeStrutt only for grid lists; holds the structure those grids belong to.
            /// </summary>
            public string struttura;


            public StructsAdapter(Activity c, string[] directs, string[] imgs, int dim, string mainPath, ViewStructPopup viewStructPopup)
            {
                this.mInflater = (LayoutInflater)(c.GetSystemService(Context.LayoutInflaterService));

                this.mainPath = mainPath;

                this.viewStructPopup = viewStructPopup;

                this.structs = directs;
                this.images = imgs;
                this.mViewResourceId = Resource.Layout.FileLayout;
                this.dimension = dim;
                this.mparent = c;
            }


            /// <summary>
            /// Recycles the cached bitmap of every name in this list and then empties the shared
            /// cache, so the next adapter starts with no bitmaps left over.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (bitmaps != null)
                    if (bitmaps.Handle != IntPtr.Zero)
                    {
                        foreach (string dir in structs)
                        {
                            if (bitmaps.Get(dir) != null)
                                if (((Bitmap)bitmaps.Get(dir)).Handle != IntPtr.Zero)
                                    ((Bitmap)bitmaps.Get(dir)).Recycle();
                        }
                        bitmaps.EvictAll();
                        System.GC.Collect();
                    }

                // base.Dispose is skipped when the Java peer of this adapter is already gone.
                if (this.Handle != IntPtr.Zero)
                    base.Dispose(disposing);
            }

            public override int Count { get { return structs.Length; } }

            public override Java.Lang.Object GetItem(int position)
            {
                return (Java.Lang.Object)structs[position];
            }

            public override long GetItemId(int position)
            {
                // Every row reports id 0.
                return 0;
            }

            /// <summary>
            /// Inflates a new row each call instead of reusing convertView, then fills name,
            /// thumbnail and tap handler.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                convertView = mInflater.Inflate(mViewResourceId, null);

                if (position < 0)
                {
                    return convertView;
                }
                else
                {
                    LinearLayout line = (LinearLayout)convertView.FindViewById(Resource.Id.lineFile);
                    TextView textView = (TextView)convertView.FindViewById(Resource.Id.nomeFile);
                    textView.Text = structs[position];
                    textView.SetTextColor(Color.White);
                    DialogUtils.InitializeHeadFont(textView, DialogUtils.dm.WidthPixels);

                    ImageView iv = (ImageView)convertView.FindViewById(Resource.Id.imgFile);
                    iv.LayoutParameters.Width = dimension;
                    iv.LayoutParameters.Height = dimension;
                    // The "..." row gets the folder icon and switches the adapter into grid-list
                    // tap routing.
                    if (structs[position] != "...")
                    {
                        if (images[position] == "noimage")
                            iv.SetImageResource(Resource.Drawable.noimage);
                        else
                        {
                            // Cache lookups are by item name, not by file path, so two rows with
                            // the same name share one cached bitmap.
                            if (bitmaps.Get(this.structs[position]) != null)
                            {
                                iv.SetImageBitmap((Bitmap)bitmaps.Get(this.structs[position]));
                            }
                            else
                            {
                                // A loading image is shown at once; the decode runs as an awaited
                                // call and the bitmap is set when it completes.
                                iv.SetImageResource(Resource.Drawable.loadingimage);
                                mparent.RunOnUiThread(async () =>
                                {
                                    using (var bmp = await BitmapHelpers.LoadAndResizeBitmapAsync(images[position], dimension, dimension))
                                    {
                                        // The cache is null once the dialog has been dismissed, so
                                        // a load that finishes late stops here.
                                        if (bitmaps == null)
                                            return;
                                        if (bmp != null)
                                        {
                                            bitmaps.Put(this.structs[position], bmp);
                                            bmp.Dispose();
                                        }
                                        else
                                        {
                                            bitmaps.TrimToSize(20480);
                                        }
                                    }
                                    iv.SetImageBitmap((Bitmap)bitmaps.Get(this.structs[position]));
                                });
                            }
                        }
                    }
                    else
                    {
                        iv.SetImageResource(Resource.Drawable.dir);
                        strutturaOgriglia = false;
                    }

                    // A new handler is added to each freshly inflated row, using the same routing
                    // as the mode and the strutturaOgriglia flag: structures open a preview or a
                    // grid list, "..." goes back up, and grids open a preview inside their
                    // structure.
                    line.Click += (sender, args) =>
                    {
                        if (viewStructPopup.wantStructures)
                            viewStructPopup.ShowAnteprima(structs[position], mainPath, "");
                        else
                        {
                            if (strutturaOgriglia)
                            {
                                viewStructPopup.changeStrutt(mainPath, structs[position]);
                            }
                            else
                            {
                                if (structs[position] == "...")
                                {
                                    viewStructPopup.changeStrutt(mainPath, structs[position]);
                                }
                                else
                                    viewStructPopup.ShowAnteprima(struttura, mainPath, structs[position]);
                            }
                        }
                    };

                    return convertView;
                }
            }
        }
    }
}
