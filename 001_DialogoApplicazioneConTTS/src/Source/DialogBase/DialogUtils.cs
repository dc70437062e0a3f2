/*
 * Utility methods for an Android dialog app that store shared state in static fields, show alert
 * and info dialogs, lay out labels and buttons, and manage structures on disk, including renaming,
 * exporting and importing them as zip archives. The file tree and grid helpers work through the
 * on-disk layout of a structure folder: a .dsrt file, a Griglie folder holding one folder per grid
 * with its .dgr file, a Stili folder and a Jumps folder. Static fields such as dm, ButtonDimW and
 * ButtonDimH must be set before the methods that read them run. The style methods share
 * stiliAttuali and lastID, so CalcolaListaStili has to run before the lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Content.Res;
using Android.OS;
using Java.Util;
using Android.Views;
using Android.Renderscripts;
using Android.Graphics;
using Java.IO;
using Android.Widget;
using Android.Annotation;
using Android;
using Java.Util.Zip;
using Java.Net;
using Android.Telecom;
//using StructureHelper;
using Android.Gestures;
using Android.App;

namespace Base
{
    /// <summary>
    /// Holds only static members, so every caller shares the same display metrics, style list and
    /// structure name list.
    /// </summary>
    public static class DialogUtils
    {
        /// <summary>
        /// Starts at 1; no method shown here changes or reads it.
        /// </summary>
        public static float rapportoDimensioni = 1;
        /// <summary>
        /// Display metrics used for the locale update and for all sizes computed from WidthPixels;
        /// it stays null until the app assigns it, and the methods that read it fail on null.
        /// </summary>
        public static DisplayMetrics dm;
        /// <summary>
        /// Button width and height applied by initializeButtonFont; both stay 0 until assigned.
        /// </summary>
        public static int ButtonDimW;
        public static int ButtonDimH;
        /// <summary>
        /// Names of existing structures; salvaSottostruttura refuses any name already listed here.
        /// </summary>
        public static List<String> nomiStrutture = new List<string>();
        /// <summary>
        /// Styles loaded for the current structure, rebuilt by CalcolaListaStili and searched by
        /// the getStile and getNome methods; it may contain nulls, which every lookup skips.
        /// </summary>
        public static List<Shape> stiliAttuali = new List<Shape>();
        /// <summary>
        /// Highest style ID seen so far; aggiornaLastId only raises it, and CalcolaListaStili sets
        /// it to -1 before creating the default style.
        /// </summary>
        public static int lastID = 0;


        /// <summary>
        /// Characters including path separators, space, dot, colon, wildcards and brackets.
        /// </summary>
        public static char[] reservedChars = new char[]{
                '|', '\\', '?', '*', '<', '/', ';', '>', ' ', '.', ':', ')', '(', '[', ']', '{', '}'
        };

        /// <summary>
        /// Applies the language code to the app resources and then starts a new instance of the
        /// same activity class, so its layouts are inflated again with the new locale; the current
        /// activity is not finished here.
        /// </summary>
        public static void ChangeActivityLanguage(Activity act,string lang)
        {
            var locale = new Java.Util.Locale(lang);

            Resources res = act.Resources;
            Configuration conf = res.Configuration;
            conf.Locale = locale;
            // Passes dm as the display metrics, so dm must already be assigned when this runs.
            res.UpdateConfiguration(conf, dm);
            Intent intent = new Intent(act, act.GetType());
            act.StartActivity(intent);
        }

        #region Salta
        public const int SALTAHOME = 10002;
        public const int SALTAPRECEDENTE = 10003;
        public const int SALTASUCCESSIVA = 10004;
        #endregion

        #region cellTypes
        public static string cellTypeNormal;
        public static string cellTypeLiveView;
        public static string cellTypeTextBench;
        public static string cellTypeSymbolBench;
        public static string cellTypeCalculatorBench;
        public static string cellTypeMultimediaBench;

        /// <summary>
        /// Fills the cellType strings from localized resources; they stay null until this is called
        /// with a valid context.
        /// </summary>
        public static void InitializeCellTypes(Context ctx)
        {
            cellTypeNormal = ctx.Resources.GetString(Resource.String.cellTypeNormal);
            cellTypeLiveView = ctx.Resources.GetString(Resource.String.cellTypeLiveView);
            cellTypeTextBench = ctx.Resources.GetString(Resource.String.cellTypeTextBench);
            cellTypeSymbolBench = ctx.Resources.GetString(Resource.String.cellTypeSymbolBench);
            cellTypeCalculatorBench = ctx.Resources.GetString(Resource.String.cellTypeCalculatorBench);
            cellTypeMultimediaBench = ctx.Resources.GetString(Resource.String.cellTypeMultimediaBench);
        }

        #endregion
        // istruzioni per DialogStruct pubblicizzato dai motori dialogici
        public const string installnewstruct = "com.vellevia.dialogostruct";

        /// <summary>
        /// With ComplexUnitType.Px, ApplyDimension returns the value as given in pixels, whatever
        /// the screen density, so 24 comes back as 24.
        /// </summary>
        public static float ConvertPixelToDip(float px)
        {
            return TypedValue.ApplyDimension(ComplexUnitType.Px, px, dm);
        }

        public static InputDevice virtualKeyboard;

        /// <summary>
        /// Hides the status and navigation bars in sticky immersive mode; below API 19 the method
        /// does nothing, because that mode arrives with API 19.
        /// </summary>
        public static void HideSystemUI(Window window)
        {
            if ((int)Build.VERSION.SdkInt < 19)
                return;
            View decorView = window.DecorView;
            var systemUIflags = (int)decorView.SystemUiVisibility;
            // Starts from the current flags and clears LowProfile, which ShowSystemUI sets, so the
            // two methods can alternate without the dim state remaining.
            systemUIflags &= ~(int)SystemUiFlags.LowProfile;
            // Hide the nav bar and status bar
            systemUIflags |= (int)SystemUiFlags.Fullscreen;
            systemUIflags |= (int)SystemUiFlags.HideNavigation;
            // Set the IMMERSIVE_STICKY flag.
            systemUIflags &= ~(int)SystemUiFlags.Immersive;
            // Immersive is cleared before ImmersiveSticky is set, so only the sticky variant is
            // active and a swipe shows the bars briefly without leaving immersive mode.
            systemUIflags |= (int)SystemUiFlags.ImmersiveSticky;
            decorView.SystemUiVisibility = (StatusBarVisibility)systemUIflags;
        }

        /// <summary>
        /// Restores the bars: the final assignment sets exactly LayoutStable, LayoutHideNavigation,
        /// LayoutFullscreen and LowProfile, which drops Fullscreen, HideNavigation and
        /// ImmersiveSticky, so the bars come back while content still lays out behind them.
        /// </summary>
        public static void ShowSystemUI(Window window)
        {
            if ((int)Build.VERSION.SdkInt < 19)
                return;
            View decorView = window.DecorView;
            var systemUIflags = (int)decorView.SystemUiVisibility;
            systemUIflags |= (int)SystemUiFlags.LayoutStable;
            systemUIflags |= (int)SystemUiFlags.LayoutHideNavigation;
            systemUIflags |= (int)SystemUiFlags.LayoutFullscreen;
            // Show the nav bar and status bar
            decorView.SystemUiVisibility = (StatusBarVisibility)(
            (int)SystemUiFlags.LayoutStable
            | (int)SystemUiFlags.LayoutHideNavigation
            | (int)SystemUiFlags.LayoutFullscreen
            | (int)SystemUiFlags.LowProfile);
        }

        /// <summary>
        /// Copies every file of the source folder into the destination, overwriting files of the
        /// same name, and recurses into subfolders when copySubDirs is true. Any exception ends the
        /// copy silently, files copied up to that point stay in place, and the caller gets no
        /// result to check.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            try
            {
                System.IO.DirectoryInfo sourceDir = new System.IO.DirectoryInfo(sourceDirName);
                System.IO.DirectoryInfo[] dirs = sourceDir.GetDirectories();

                if (!sourceDir.Exists)
                {
                    throw new System.IO.DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
                }

                if (!System.IO.Directory.Exists(destDirName))
                {
                    System.IO.Directory.CreateDirectory(destDirName);
                }

                System.IO.FileInfo[] files = sourceDir.GetFiles();
                // Only files are copied at this level; subfolders are handled by the recursion
                // below, which passes copySubDirs on so the whole tree is copied.
                foreach (System.IO.FileInfo file in files)
                {
                    string temppath = System.IO.Path.Combine(destDirName, file.Name);
                    file.CopyTo(temppath, true);
                }

                if (copySubDirs)
                {
                    foreach (System.IO.DirectoryInfo subdir in dirs)
                    {
                        string temppath = System.IO.Path.Combine(destDirName, subdir.Name);
                        DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Reads the Java stream to its end in 1024-byte chunks and returns all bytes; the input
        /// stream is not closed, so the caller still owns it.
        /// </summary>
        public static byte[] StreamToBytes(Java.IO.InputStream ins)
        {
            Java.IO.ByteArrayOutputStream bos = new Java.IO.ByteArrayOutputStream(1024);
            byte[] buf = new byte[1024];

            try
            {
                int len;
                // Java's Read returns -1 at end of stream, which ends the loop; a read of 0 bytes
                // only repeats the call.
                while ((len = ins.Read(buf)) >= 0)
                    bos.Write(buf, 0, len);

            }
            finally
            {
                // The output buffer is closed even when reading throws; a Java
                // ByteArrayOutputStream keeps its data after Close, so ToByteArray below still
                // returns it.
                bos.Flush();
                bos.Close();
            }
            return bos.ToByteArray();

        }

        /// <summary>
        /// Returns the text after the last dot: "grid.dgr" gives "dgr", "a.b.zip" gives "zip", and
        /// a name with no dot, null or empty gives "". importaStruttura relies on the empty result
        /// to skip entries.
        /// </summary>
        public static string GetEstensione(string path)
        {
            if (String.IsNullOrEmpty(path)) return "";
            string[] list = path.Split('.');
            if (list.Count() > 1)
                return list[list.Count() - 1];
            else
                return "";
        }

        /// <summary>
        /// Uri con cui un file dell'app si passa alle altre app: da Android 7 solo come content:// del FileProvider del manifest
        /// </summary>
        public static Android.Net.Uri UriPerAltreApp(Context ctx, File file)
        {
            // API 24 and later pass a content Uri through the provider whose authority is the
            // package name plus ".fileprovider"; that authority must equal the one declared for
            // the provider.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                return Android.Support.V4.Content.FileProvider.GetUriForFile(ctx, ctx.PackageName + ".fileprovider", file);
            return Android.Net.Uri.FromFile(file);
        }

        /// <summary>
        /// Checks that target lies under baseFolder after both are made absolute, so ".." segments
        /// are resolved before comparing.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string target)
        {
            // The trailing slash keeps sibling names from matching: with base "/data/Strutture"
            // the prefix is "/data/Strutture/", so "/data/StruttureX/a" is rejected.
            string basePath = System.IO.Path.GetFullPath(baseFolder).TrimEnd('/') + "/";
            string fullPath = System.IO.Path.GetFullPath(target);
            // Example: "/data/Strutture/../x" resolves to "/data/x", which lacks the prefix, so
            // the zip extractors skip that entry.
            return fullPath.StartsWith(basePath, StringComparison.Ordinal);
        }

        #region Rename
		/// <summary>
		/// Renames the Jumps file of the grid folder named oldname to newname plus ".xml"; it
		/// returns at once when the grid has no Jumps folder.
		/// </summary>
		public static void RinominaLinkIn(string pathGriglia, string oldname, string newname)
        {
            string jumpsPath = pathGriglia + "/Jumps/";
            if (!System.IO.Directory.Exists(jumpsPath))
                return;
            string[] jumps = System.IO.Directory.GetFiles(jumpsPath);
            foreach (string jump in jumps)
            {
                string[] t = jump.Split('/');
                string name = t[t.Length - 1];
                // Compares the file name with ".xml" removed, so "Casa.xml" matches oldname
                // "Casa".
                if (name.Replace(".xml", "") == oldname)
                {
                    // A failed move is ignored; File.Move throws when the destination already
                    // exists, so an existing newname file leaves the old one in place.
                    try
                    {
                        System.IO.File.Move(jump, jumpsPath + newname + ".xml");
                    }
                    catch
                    {
                    }

                }

            }
        }

        /// <summary>
        /// Renames the .dsrt file, writes the new name into its XML, then renames the matching
        /// grid; when the structure folder is missing it only writes a console message.
        /// </summary>
        public static void rinominaStruttura(string pathStruttura, string oldName, string newName, bool replaceJumps)
        {
            if (System.IO.Directory.Exists(pathStruttura))
            {
                if (System.IO.File.Exists(pathStruttura + "/" + oldName + ".dsrt"))
                {
                    File filestr = new File(pathStruttura + "/" + oldName + ".dsrt");
                    if (System.IO.File.Exists(filestr.Path))
                        System.IO.File.Move(filestr.Path, pathStruttura + "/" + newName + ".dsrt");
                    // A failure loading or saving the XML is ignored, so the file can carry the
                    // new name while its stored Name stays old.
                    try
                    {
                        Structure scopymakerXml = Structure.CaricaSoloXml(pathStruttura + "/" + newName + ".dsrt");
                        scopymakerXml.Name = newName;
                        scopymakerXml.SalvaSoloXML();
                    }
                    catch { }
                }
				// Runs whenever the folder exists, even with no .dsrt, so the grid folder is
				// renamed in either case.
				rinominaGriglia(pathStruttura, oldName, newName, replaceJumps);
            }
            else
            {
                System.Console.WriteLine(pathStruttura + " non esiste -.-");
            }
        }

        /// <summary>
        /// Renames the grid oldName to newName inside pathStruttura: moves its folder, renames
        /// entries named after it, rewrites the grid's name in its .dgr and, when replaceJumps is
        /// true, lets the structure update its links. Every exception is caught and printed to the
        /// console, so a failure partway leaves the steps already done in place.
        /// </summary>
        public static void rinominaGriglia(string pathStruttura, string oldName, string newName, bool replaceJumps)
        {
            try
            {
                // The folder is moved only when no folder named newName exists yet; otherwise the
                // existing newName folder is used as is.
                if (!System.IO.Directory.Exists(pathStruttura + "/Griglie/" + newName))
                {
                    if (System.IO.Directory.Exists(pathStruttura + "/Griglie/" + oldName))
                    {
                        File fold = new File(pathStruttura + "/Griglie/" + oldName);
                        File newf = new File(pathStruttura + "/Griglie/" + newName);
                        if (newf.Exists()) newf.Delete();
                        System.IO.Directory.Move(fold.Path, newf.Path);
                    }
                }

                // All later steps work inside the newName folder, and GetDirectories throws into
                // the catch when it does not exist.
                File f = new File(pathStruttura + "/Griglie/" + newName);
                string[] folders = System.IO.Directory.GetDirectories(f.Path);
                foreach (string folder in folders)
                {
                    // Renames direct subfolders whose last path part contains oldName by replacing
                    // oldName with newName, so with oldName "Casa" and newName "Home" a folder
                    // "Casa_img" becomes "Home_img"; deeper levels are not visited.
                    if (folder.Contains(oldName))
                    {
                        string[] subs = folder.Split('/');
                        if (subs[subs.Count() - 1].Contains(oldName))
                        {
                            string subdirpath = folder.Replace(subs[subs.Length - 1], "");
                            File fold = new File(folder);

                            System.IO.Directory.Move(fold.Path, subdirpath + subs[subs.Count() - 1].Replace(oldName, newName));
                        }
                    }
                }

                // The same renaming is applied to files directly in the grid folder, so "Casa.dgr"
                // becomes "Home.dgr", which the load below expects.
                folders = System.IO.Directory.GetFiles(f.Path);
                foreach (string folder in folders)
                {
                    if (folder.Contains(oldName))
                    {
                        string[] subs = folder.Split('/');
                        if (subs[subs.Length - 1].Contains(oldName))
                        {
                            string subpath = folder.Replace(subs[subs.Length - 1], "");
                            File fold = new File(folder);
                            File newpath = new File(subpath + subs[subs.Count() - 1].Replace(oldName, newName));
                            System.IO.File.Move(fold.Path, newpath.Path);
                        }
                    }
                }

                // Sets the shared structure path before loading the grid, which other code then
                // reads; the value stays set after this method returns.
                GrigliaUtils.pathStrutture = pathStruttura;

                // Loads the renamed grid without building views, sets its name and saves only its
                // XML in the structure.
                Grid grigliatemp = Grid.CaricaSenzaView(pathStruttura + "/Griglie/" + newName + "/" + newName + ".dgr");

                grigliatemp.name = newName;

                grigliatemp.SalvaSoloXMLin(pathStruttura);

                string[] temp = pathStruttura.Split('/');

                // The structure file is taken as the last path part of pathStruttura plus ".dsrt",
                // so for "/sd/Strutture/Casa" it opens "/sd/Strutture/Casa/Casa.dsrt".
                if (replaceJumps)
                {
                    using (Structure structure = Structure.Carica(pathStruttura + "/" + temp[temp.Length - 1] + ".dsrt"))
                    {
                        if (structure != null)
                            structure.RinominaCollegamenti(pathStruttura, oldName, newName);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region Stili griglie
        /// <summary>
        /// Rebuilds stiliAttuali from the Stili folder of the structure, creating the folder if
        /// needed, writing a "Default" style when 0.dsty is missing and a "Prediction" style when
        /// no style with that name and a positive ID exists.
        /// </summary>
        public static void CalcolaListaStili(string pathStruttura)
        {
            stiliAttuali = new List<Shape>();
            File folderStyles = new File(pathStruttura +"/Stili/");
            folderStyles.Mkdirs();
            // A missing 0.dsty marks a structure with no default style; lastID is set to -1 before
            // it is saved.
            if (!System.IO.File.Exists(pathStruttura + "/Stili/0.dsty"))
            {
                folderStyles.Mkdirs();
                lastID = -1;
                Shape stile = new Rounded(1);
                stile.interno = new Color(0xDD, 0xDD, 0xDD, 0xFF);
                stile.esterno = Color.White;
                stile.ShareInfo = new ShareInfo();
                stile.ShareInfo.Created(DateTime.Now);
                stile.Salva("Default");
                stiliAttuali.Add(stile);
            }
            // Every file in Stili is loaded and only non-null results are added, after any default
            // style created just above.
            string[] stii = System.IO.Directory.GetFiles(folderStyles.Path);
            if (stii.Length != 0)
            {
                foreach (string style in stii)
                {
                    Shape loaded = Shape.Carica(style);
                    if (loaded != null)
                        stiliAttuali.Add(loaded);
                }
            }
            // lastID is brought up to the highest loaded ID before the Prediction check, whose
            // style is then saved.
            aggiornaLastId();
            // getIdStileByNome returns 0 or -2 when the name is missing, so the test is true then;
            // it is also true when a style named Prediction has ID 0 itself.
            if (getIdStileByNome("Prediction") <= 0){
                folderStyles.Mkdirs();
                Shape stile = new Rounded(2);
                stile.interno = Color.LightYellow;
                stile.thickEdge = 3;
                stile.bordo = Color.Orange;
                stile.esterno = Color.Orange;
                stile.effect = 3;
                stile.ShareInfo = new ShareInfo();
                stile.ShareInfo.Created(DateTime.Now);
                stile.Salva("Prediction");
                stiliAttuali.Add(stile);
            }
        }

        /// <summary>
        /// Loads the saved styles into a new list without touching stiliAttuali or lastID; a
        /// missing Stili folder makes GetFiles throw.
        /// </summary>
        public static List<Shape> GetListaStili(string pathStruttura)
        {
            List<Shape> stiliTemp = new List<Shape>();
            File folderStile = new File(pathStruttura + "/Stili");
            string[] stiliSalvati = System.IO.Directory.GetFiles(folderStile.Path);
            if (stiliSalvati.Length != 0)
            {
                foreach (string saved in stiliSalvati)
                {
                    // Results are added as returned, without the null filtering that
                    // CalcolaListaStili applies.
                    stiliTemp.Add(Shape.Carica(saved));
                }
            }
            return stiliTemp;
        }

        /// <summary>
        /// Raises lastID to the highest ID in stiliAttuali; it never lowers it, so IDs seen earlier
        /// still count after the list is rebuilt.
        /// </summary>
        public static void aggiornaLastId()
        {
            foreach (Shape stile in stiliAttuali)
                if (stile != null && stile.ID > lastID)
                    lastID = stile.ID;
        }

        /// <summary>
        /// Returns the style with the given ID; if none matches, it falls back to the style with ID
        /// 0, and returns null only when that is missing too.
        /// </summary>
        public static Shape getStileById(int id)
        {
            foreach (Shape stile in stiliAttuali)
                if (stile != null && stile.ID == id)
                    return stile;
            // Example: asking for ID 7 when only IDs 0 and 3 are loaded returns the ID 0 style.
            foreach (Shape stile in stiliAttuali)
                if (stile != null && stile.ID == 0)
                    return stile;
            return null;
        }

        /// <summary>
        /// Returns the ID of the first style with this name; when no name matches, it returns 0 if
        /// a style with ID 0 exists, otherwise -2.
        /// </summary>
        public static int getIdStileByNome(string nome)
        {
            foreach (Shape stile in stiliAttuali)
                if (stile != null && stile.name == nome)
                    return stile.ID;
            
            // A missing name therefore gives the same 0 as a style whose ID is 0, so callers
            // cannot tell the two apart from this value.
            foreach (Shape stile in stiliAttuali)
                if (stile != null && stile.ID == 0)
                    return 0;
            return -2;
        }

        /// <summary>
        /// Names are listed in the order of stiliAttuali, skipping null entries.
        /// </summary>
        public static List<string> getNomiStili()
        {
            List<string> lista = new List<string>();
            foreach (Shape stile in stiliAttuali)
                if (stile != null)
                    lista.Add(stile.name);
            return lista;
        }
        #endregion



        #region InitializeLabelsAndButtons
        // applica il padding sotto la label di una grigla
        public static void initializeLabel(TextView label, LinearLayout under)
        {

            // A multi-line label is joined into one line and its font is resized for 80% of the
            // screen width.
            if (label.Text.Contains('\n'))
            {
                label.Text = label.Text.Replace('\n', ' ');
                DialogUtils.InitializeHeadFont(label, (int)(DialogUtils.dm.WidthPixels * 0.8));
            }

            // Post runs after layout, so Width and Height are measured values instead of 0.
            label.Post(() =>
            {
                // Moves the label up so 27.5% of its height sits above the top of under, plus one
                // pixel.
                label.SetY(under.GetY() - label.Height * 0.275f + 1f);
                label.SetPadding((int)(label.Width * 0.12), (int)(label.Height * 0.12), (int)(label.Width * 0.03), (int)(label.Height * 0.03));
                // under gets top padding of the remaining 72.5% of the label height, so the label
                // overlaps under without covering its content; with a label 100 px high, the label
                // rises 26.5 px and under gets 72 px of padding.
                under.SetPadding(0, (int)(label.Height * 0.725), 0, 0);
            });
        }

        /// <summary>
        /// Text size in pixels is dim / 80 with integer division before the cast: dim 1000 gives
        /// 12, not 12.5; a null view is ignored.
        /// </summary>
        public static void InitializeHeadFont(TextView tv, int dim)
        {
            if (tv != null)
                tv.SetTextSize(ComplexUnitType.Px, (float)(dim / 80));
        }

        /// <summary>
        /// Sets the button to ButtonDimW by ButtonDimH, so LayoutParameters must already exist and
        /// both fields must be set.
        /// </summary>
        public static void initializeButtonFont(Button btn, int totalWidth)
        {
            btn.LayoutParameters.Width = DialogUtils.ButtonDimW;
            btn.LayoutParameters.Height = DialogUtils.ButtonDimH;

            // Text size is 2 plus totalWidth / 100 in integer math, so totalWidth 1080 gives 12
            // px.
            btn.SetTextSize(ComplexUnitType.Px, (2 + totalWidth / 100));

            btn.Typeface = Fonts.getFontByName("Default");

            // Right padding of a third of the width, against a ninth on the left, keeps text clear
            // of the info button placed near the right edge.
            btn.SetPadding(btn.LayoutParameters.Width / 9, 0, btn.LayoutParameters.Width / 3, 0);
        }

        /// <summary>
        /// Adds a round info button over the sized button that shows the string resource info in
        /// AlertInfo when tapped.
        /// </summary>
        public static void initializeButtonFontInfo(Button btn, int totalWidth, Context ctx, int info)
        {
            initializeButtonFont(btn, totalWidth);
            Button infobtn = new Button(ctx);
            infobtn.SetBackgroundResource(Resource.Drawable.buttoninfo);
            // The info button is a square 66% of the button height; placed at 17% from the top it
            // leaves 17% below, so it is centred vertically.
            infobtn.LayoutParameters = new ViewGroup.LayoutParams((int)(btn.LayoutParameters.Height * 0.66), (int)(btn.LayoutParameters.Height * 0.66));

            // X is 73% of ButtonDimW, inside the right-hand third left free by the padding.
            infobtn.SetX(DialogUtils.ButtonDimW * 0.73f);
            infobtn.SetY(btn.LayoutParameters.Height * 0.17f);

            infobtn.Click += (object sender, EventArgs e) =>
            {
                DialogUtils.AlertInfo(ctx.GetString(info), ctx);
            };

            // The info button is added only when btn already sits in a RelativeLayout, so btn must
            // be attached before this call; otherwise it is never shown.
            if (btn.Parent is RelativeLayout)
                (btn.Parent as RelativeLayout).AddView(infobtn);
        }

        /// <summary>
        /// Same as the other overload, except that the button height becomes forcedHeight after
        /// sizing, so the info button is sized and placed from that height.
        /// </summary>
        public static void initializeButtonFontInfo(Button btn, int totalWidth, Context ctx, int info, int forcedHeight)
        {
            initializeButtonFont(btn, totalWidth);
            btn.LayoutParameters.Height = forcedHeight;
            Button infobtn = new Button(ctx);
            infobtn.SetBackgroundResource(Resource.Drawable.buttoninfo);
            infobtn.LayoutParameters = new ViewGroup.LayoutParams((int)(btn.LayoutParameters.Height * 0.66), (int)(btn.LayoutParameters.Height * 0.66));

            // X here is 72.5% of the button's own width, which initializeButtonFont has just set
            // to ButtonDimW.
            infobtn.SetX(btn.LayoutParameters.Width * 0.725f);
            infobtn.SetY(btn.LayoutParameters.Height * 0.17f);

            infobtn.Click += (object sender, EventArgs e) =>
            {
                DialogUtils.AlertInfo(ctx.GetString(info), ctx);
            };

            if (btn.Parent is RelativeLayout)
                (btn.Parent as RelativeLayout).AddView(infobtn);
        }
        #endregion

        #region Dialog/Alert
        /// <summary>
        /// Shows a standard alert whose positive button reports Result.Ok and whose optional
        /// negative button reports Result.Canceled; callback must not be null, and closing the
        /// dialog without a button press does not call it.
        /// </summary>
        public static void Alert(string title, string message, bool CancelButton, Action<Android.App.Result> callback, Context ctx)
        {
            var builder = new Android.App.AlertDialog.Builder(ctx);
            builder.SetTitle(title);
            builder.SetMessage(message);
            builder.SetPositiveButton(ctx.Resources.GetString(Resource.String.alertBtnPositive), (sender, e) =>
            {
                callback.Invoke(Result.Ok);// sì
            });

            if (CancelButton)
            {
                builder.SetNegativeButton(ctx.Resources.GetString(Resource.String.alertBtnNegative), (sender, e) =>
                {
                    callback.Invoke(Result.Canceled);//no
                });
            }
            // Any exception from Show is swallowed, so the callback may never run.
            try
            {
                builder.Show();
            }catch{
            }

        }
        /// <summary>
        /// Like Alert but built on AlertDialogo, with an empty icon, and each button handler sets
        /// Completed to true before calling the callback.
        /// </summary>
        public static void UndismissableAlert(string title, string message, bool CancelButton, Action<Android.App.Result> callback, Context ctx)
        {
            try
            {
                // Any exception while building or showing the dialog is caught, and its message is
                // read but not used.
                AlertDialogo popup = new AlertDialogo(ctx);
                popup.SetTitle(title);
                popup.SetIcon(new Android.Graphics.Drawables.BitmapDrawable()); //metto un icona vuota per nascondere quella predefinita android
                popup.SetMessage(message);
                popup.SetButton(ctx.Resources.GetString(Resource.String.alertBtnPositive), (sender, e) =>
                {
                    popup.Completed = true;
                    callback.Invoke(Result.Ok);// sì
                });

                if (CancelButton)
                {
                    popup.SetButton2(ctx.Resources.GetString(Resource.String.alertBtnNegative), (sender, e) =>
                    {
                        popup.Completed = true;
                        callback.Invoke(Result.Canceled);//no
                    });
                }
                popup.Show();
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }

        }


        /// <summary>
        /// Same button mapping as Alert but with an empty bitmap as icon and requiring an Activity.
        /// </summary>
        public static void AlertExit(string title, string message, bool CancelButton, Action<Android.App.Result> callback, Activity ctx)
        {
            var builder = new Android.App.AlertDialog.Builder(ctx);
            builder.SetTitle(title);
            builder.SetIcon(new Android.Graphics.Drawables.BitmapDrawable()); //metto un icona vuota per nascondere quella predefinita android
            builder.SetMessage(message);
            builder.SetPositiveButton(ctx.Resources.GetString(Resource.String.alertBtnPositive), (sender, e) =>
            {
                callback.Invoke(Result.Ok);//sì
            });

            if (CancelButton)
            {
                builder.SetNegativeButton(ctx.Resources.GetString(Resource.String.alertBtnNegative), (sender, e) =>
                {
                    callback.Invoke(Result.Canceled);//no
                });
            }
            try
            {
                builder.Show();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Two-button choice on AlertDialogo whose labels come from the yes and no resources: yes
        /// reports Ok, no reports Canceled, and each sets Completed first.
        /// </summary>
        public static void AlertScelta(string title, string message, bool CancelButton, Action<Android.App.Result> callback, Context act)
        {
            AlertDialogo builder = new AlertDialogo(act);
            builder.SetTitle(title);
            builder.SetIcon(new Android.Graphics.Drawables.BitmapDrawable()); //metto un icona vuota per nascondere quella predefinita android
            builder.SetMessage(message);
            builder.SetButton(act.Resources.GetString(Resource.String.alertBtnYes), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.Ok);//sì
            });

            if (CancelButton)
            {
                builder.SetButton2(act.Resources.GetString(Resource.String.alertBtnNo), (sender, e) =>
                {
                    builder.Completed = true;
                    callback.Invoke(Result.Canceled);//no
                });
            }
            try
            {
                builder.Show();
            }
            catch
            {
            }
        }

        //v5.1.0 alert con salva come primo pulsante
        public static void AlertSalva(string title, string message, bool CancelButton, Action<Android.App.Result> callback, Context act)
        {
            // Three results: Save reports Result.FirstUser, Don't save reports Result.Ok, and the
            // optional third button reports Result.Canceled, so callers must check for FirstUser
            // to know saving was chosen.
            AlertDialogo builder = new AlertDialogo(act);
            builder.SetTitle(title);
            builder.SetIcon(new Android.Graphics.Drawables.BitmapDrawable()); //metto un icona vuota per nascondere quella predefinita android
            builder.SetMessage(message);

            builder.SetButton(act.Resources.GetString(Resource.String.alertBtnSave), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.FirstUser);//sì -> salva!
            });

            builder.SetButton2(act.Resources.GetString(Resource.String.alertBtnDontSave), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.Ok);//sì senza salvare
            });

            if (CancelButton)
            {
                builder.SetButton3(act.Resources.GetString(Resource.String.alertBtnNegative), (sender, e) =>
                {
                    builder.Completed = true;
                    callback.Invoke(Result.Canceled);//no
                });
            }
            try
            {
                builder.Show();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Always shows three buttons: the pro version reports Ok, the demo reports FirstUser and
        /// the negative button reports Canceled.
        /// </summary>
        public static void AlertStore(string title, string message, Action<Android.App.Result> callback, Context act)
        {

            AlertDialogo builder = new AlertDialogo(act);
            builder.SetIcon(new Android.Graphics.Drawables.BitmapDrawable()); //metto un icona vuota per nascondere quella predefinita android
            builder.SetTitle(title);
            builder.SetMessage(message);

            builder.SetButton(act.Resources.GetString(Resource.String.alertBtnProVersion), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.Ok);//Acquista versione PRO
            });

            builder.SetButton2(act.Resources.GetString(Resource.String.alertBtnDemoVersion), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.FirstUser);//continua con demo
            });

            builder.SetButton3(act.Resources.GetString(Resource.String.alertBtnNegative), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.Canceled);//no
            });

            try
            {
                builder.Show();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Like AlertStore without the demo button, so only Ok or Canceled can be reported.
        /// </summary>
        public static void AlertStoreLite(string title, string message, Action<Android.App.Result> callback, Context act)
        {

            AlertDialogo builder = new AlertDialogo(act);
            builder.SetIcon(new Android.Graphics.Drawables.BitmapDrawable()); //metto un icona vuota per nascondere quella predefinita android
            builder.SetTitle(title);
            builder.SetMessage(message);

            builder.SetButton(act.Resources.GetString(Resource.String.alertBtnProVersion), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.Ok);//Acquista versione PRO
            });

            builder.SetButton3(act.Resources.GetString(Resource.String.alertBtnNegative), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.Canceled);//no
            });

            try
            {
                builder.Show();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Like AlertStore with the same result mapping, but the middle button reports FirstUser
        /// for video.
        /// </summary>
        public static void AlertStoreDCloud(string title, string message, Action<Android.App.Result> callback, Context act)
        {

            AlertDialogo builder = new AlertDialogo(act);
            builder.SetIcon(new Android.Graphics.Drawables.BitmapDrawable()); //metto un icona vuota per nascondere quella predefinita android
            builder.SetTitle(title);
            builder.SetMessage(message);

            builder.SetButton(act.Resources.GetString(Resource.String.alertBtnProVersion), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.Ok);//Acquista versione PRO
            });

            // This label is a literal string, so it is not translated with the other
            // resource-based labels.
            builder.SetButton2("DCloud Video", (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.FirstUser);//continua con video
            });

            builder.SetButton3(act.Resources.GetString(Resource.String.alertBtnNegative), (sender, e) =>
            {
                builder.Completed = true;
                callback.Invoke(Result.Canceled);//no
            });

            try
            {
                builder.Show();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Shows a message in a custom layout: a right-aligned close button above white text on the
        /// popup background.
        /// </summary>
        public static void AlertInfo(string message,Context act)
        {
            Android.App.Dialog doToClose = new Android.App.AlertDialog.Builder(act).Create();
            // The dialog is shown first and only then its window content is replaced, because
            // SetContentView goes through the window of the created dialog.
            doToClose.Show();

            Window win = doToClose.Window;
            LinearLayout llayout = new LinearLayout(act);
            llayout.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            llayout.Orientation = Android.Widget.Orientation.Vertical;
            llayout.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.CenterVertical);
            LinearLayout btnlayout = new LinearLayout(act);
            btnlayout.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            btnlayout.SetGravity(GravityFlags.Right);
            TextView msgtv = new TextView(act);
            msgtv.SetTextColor(Color.White);
            msgtv.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            // Font size is 1.25 times the screen width divided by 80: on a 1080 px screen that is
            // 1350 / 80, 16 px.
            DialogUtils.InitializeHeadFont(msgtv,(int)(DialogUtils.dm.WidthPixels * 1.25));
            Button closebtn = new Button(act);
            // The close button is 3% of the screen width on each side, 32 px on a 1080 px screen.
            closebtn.LayoutParameters = new ViewGroup.LayoutParams((int)(dm.WidthPixels * 0.03), (int)(dm.WidthPixels * 0.03));
            closebtn.SetBackgroundResource(Resource.Drawable.buttonclose);

            closebtn.Click += (object sender, EventArgs e) =>
            {
                doToClose.Dismiss();
            };

            llayout.SetBackgroundResource(Resource.Drawable.popupBackground);

            msgtv.Text = message;
            // Top padding subtracts the close button height so the text starts about 100 px from
            // the top of the layout: 68 px below a 32 px button.
            msgtv.SetPadding(100, 100 - closebtn.LayoutParameters.Height, 100, 100);
            btnlayout.AddView(closebtn);
            llayout.AddView(btnlayout);
            llayout.AddView(msgtv);
            win.SetContentView(llayout);
        }
        #endregion

        #region esporta sottostrunttura
        /// <summary>
        /// Saves the chosen grids as a new structure named nomeStruttura and returns false when
        /// that name is in nomiStrutture or when a step throws. The main grid is renamed after the
        /// structure, and the styles are copied alongside.
        /// </summary>
        public static bool salvaSottostruttura(string nomeStruttura, string nomeGrigliaPrincipale, List<string> nomiGriglie, Activity ctx)
        {

            if (nomiStrutture.Contains(nomeStruttura))
                return false;

            SecurityController controller = new SecurityController();
            // Reads the saved name and surname from the DATA settings, keyed with the salt,
            // package name and device Android ID, to set the author of the new structure.
            Settings sett = new Settings(ctx, "DATA", new SettingsOb(SecurityController.Salt, ctx.PackageName, Android.Provider.Settings.Secure.GetString(ctx.ContentResolver, Android.Provider.Settings.Secure.AndroidId))); //contiene il nome con cui viene pubblicato il contenuto
            Structure tempStruttura = new Structure(ctx, nomeStruttura,sett.GetString("name","") + " " + sett.GetString("surname",""));

            // The structure XML is written before any grid is copied, so it exists even if the
            // copy then fails and false is returned.
            tempStruttura.SalvaSoloXML(); // Salvo la struttura in modo da sostituire se presente quella salvata

            try
            {
                File destfolder = new File(GrigliaUtils.pathBase + "/Strutture/" + nomeStruttura);
                destfolder.Mkdirs();
                //copio tutte le griglie nella nuova struttura
                foreach (string nome in nomiGriglie)
                {
                    // Grids are copied from the structure currently set in
                    // GrigliaUtils.pathStrutture; names with no matching folder are skipped.
                    if (System.IO.Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nome))
                        DirectoryCopy(GrigliaUtils.pathStrutture + "/Griglie/" + nome, destfolder.Path + "/Griglie/" + nome, true);
                }

                // sostituisco il dgr principale
                foreach (string nome in nomiGriglie)
                {
                    // Only the main grid is renamed to the structure name with its links updated,
                    // so the new structure opens on it.
                    if (nome == nomeGrigliaPrincipale)
                    {
                        rinominaGriglia(destfolder.Path, nome, nomeStruttura, true); // rinomino ciò che ho appena copiato e sistemo i jump
                        if (System.IO.File.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nomeGrigliaPrincipale + "/" + nomeGrigliaPrincipale + ".dgr"))
                        {
                            // The source .dgr of the main grid is then copied over the renamed
                            // grid's .dgr, overwriting the file rinominaGriglia saved.
                            System.IO.File.Copy(GrigliaUtils.pathStrutture + "/Griglie/" + nomeGrigliaPrincipale + "/" + nomeGrigliaPrincipale + ".dgr", destfolder.Path + "/Griglie/" + nomeStruttura + "/" + nomeStruttura + ".dgr", true);
                        }
                    }
                }

                // copio gli stili
                DirectoryCopy(GrigliaUtils.pathStrutture + "/Stili", destfolder.Path + "/Stili", false);
            }
            catch
            {
                // DirectoryCopy and rinominaGriglia catch their own exceptions, so only failures
                // in the other steps of this block reach this return.
                return false;
            }
            return true;
        }
        #endregion


        #region Esporta struttura
        /// <summary>
        /// Writes sourceDir into a zip at destLocation, replacing any existing file, with version
        /// plus ".0" as the zip comment ("5" becomes "5.0"). A folder is added recursively and a
        /// single file as one entry; any exception deletes the partial zip and returns false.
        /// </summary>
        public static bool esportaStruttura(string sourceDir, string destLocation, string version)
        {
            File folder = new File(sourceDir);
            try
            {
                if (System.IO.File.Exists(destLocation))
                    System.IO.File.Delete(destLocation);
                BufferedInputStream origin = null;
                System.IO.FileStream dest = new System.IO.FileStream(destLocation, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                ZipOutputStream outstream = new ZipOutputStream(dest);
                outstream.SetComment("" + version + ".0");

                if (folder.IsDirectory)
                {
                    // Entry names drop the parent path plus its slash, so they start with the
                    // folder's own name: for "/sd/Strutture/Casa" the length is 13 + 1 = 14, and
                    // "/sd/Strutture/Casa/Stili/0.dsty" becomes "Casa/Stili/0.dsty", the shape
                    // importaStruttura expects.
                    subEsportaStruttura(outstream, folder, folder.Parent.Length + 1);
                }
                else
                {// è un file singolo 
                    byte[] data = new byte[2048];
                    System.IO.FileStream fi = new System.IO.FileStream(sourceDir, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    origin = new BufferedInputStream(fi, 2048);
                    ZipEntry entry = new ZipEntry(getLastPathComponent(sourceDir));
                    outstream.PutNextEntry(entry);
                    int count;
                    while ((count = origin.Read(data, 0, 2048)) != -1)
                    {
                        outstream.Write(data, 0, count);
                    }
                }
                outstream.Close();
                dest.Close();
            }
            catch (Exception)
            {
                // Removing the partial file keeps a failed export from leaving an incomplete
                // archive at destLocation.
                if (System.IO.File.Exists(destLocation))
                    System.IO.File.Delete(destLocation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds every file under folder to the zip in 2048-byte chunks, recursing into subfolders;
        /// basePathLength stays fixed, so all names stay relative to the same root.
        /// </summary>
        public static void subEsportaStruttura(ZipOutputStream outStream, File folder, int basePathLength)
        {

            File[] fileList = folder.ListFiles();
            BufferedInputStream origin = null;
            foreach (File file in fileList)
            {

                if (file.IsDirectory)
                {
                    subEsportaStruttura(outStream, file, basePathLength);
                }
                else
                {
                    byte[] data = new byte[2048];
                    string unmodifiedFilePath = file.Path;
                    // Cuts the first basePathLength characters from the full path to form the
                    // entry name.
                    string relativePath = unmodifiedFilePath.Substring(basePathLength);
                    origin = new BufferedInputStream(new System.IO.FileStream(unmodifiedFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read), 2048);
                    ZipEntry entry = new ZipEntry(relativePath);
                    outStream.PutNextEntry(entry);
                    int count;
                    while ((count = origin.Read(data, 0, 2048)) != -1)
                    {
                        outStream.Write(data, 0, count);
                    }

                    origin.Close();
                    origin.Dispose();
                }
            }
        }

        #endregion

        #region Effettua ripristino
        //metodo utilizzato per restituire il nome crì he viene inserito alla fine del path di un zip
        public static string getLastPathComponent(string filePath)
        {
            // Returns the text after the last slash: "/sd/a/b.zip" gives "b.zip", and a path
            // ending in a slash gives "".
            string[] segments = filePath.Split('/');
            string lastPathComponent = segments[(segments.Length - 1)];
            return lastPathComponent;
        }
        #endregion

        #region Controlla se esiste il file di demo/licenza e restituisce la stringa
        /// <summary>
        /// Builds a 64-character value from three sources: the stored "same" setting, the first
        /// line of dialog.config and the first line of serial.lic. It returns "" when any of them
        /// is missing, and "filemiss" when any step throws.
        /// </summary>
        public static string verificaFile(Context act)
        {
            try
            {
                SecurityController controller = new SecurityController();
                Settings sett = new Settings(act, "DATA", new SettingsOb(SecurityController.Salt, act.PackageName, Android.Provider.Settings.Secure.GetString(act.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
                // "=" is the default for a missing setting, and the check below treats it as
                // absent.
                string res = sett.GetString("same", "=");
                string path = act.GetDir("Dialog", FileCreationMode.Private).Path;
                string dest = "";
                string serialtext = "";
                System.Console.WriteLine("First");
                File destPath = new File(path);
                File cacheDir = act.GetDir("cache", FileCreationMode.Private); cacheDir.Mkdirs();
                destPath.Mkdirs();
                System.Console.WriteLine("destPath : " + path);
                bool destPathfile = System.IO.File.Exists(path + "/dialog.config");
                bool cachefile = System.IO.File.Exists(cacheDir.Path + "/serial.lic");
                // All three must be present; the inner checks repeat conditions already true here.
                if (res != "=" && destPathfile && cachefile)
                {
                    if (destPathfile)
                    {
                        System.Console.WriteLine(path + "/dialog.config exists!");
                        using (System.IO.StreamReader reader = new System.IO.StreamReader(path + "/dialog.config"))
                        {
                            // Read one line from file 
                            dest = reader.ReadLine();
                            System.Console.WriteLine("Second");
                            reader.Close();
                        }
                    }
                    System.Console.WriteLine("cacheDir: " + cacheDir);
                    if (cachefile)
                    {
                        System.Console.WriteLine(cacheDir.Path + "/serial.lic exists!");
                        using (System.IO.StreamReader reader = new System.IO.StreamReader(cacheDir.Path + "/serial.lic"))
                        {
                            // Read one line from file 
                            serialtext = reader.ReadLine();
                            System.Console.WriteLine("Third");
                            reader.Close();
                        }
                    }
                    System.Console.WriteLine("result computed");
                    // Takes 21 characters from index 0 of the setting, 21 from index 5 of the
                    // config line and 22 from index 8 of the serial line, so those lines need at
                    // least 21, 26 and 30 characters; shorter text throws into the catch and gives
                    // "filemiss".
                    return res.Substring(0, 21) + dest.Substring(5, 21) + serialtext.Substring(8, 22);
                }
                return "";
            }
            catch
            {
                return "filemiss";
            }
        }

        //Elimina i file demo
        public static void Del(Activity act)
        {
            SecurityController controller = new SecurityController();
            Settings sett = new Settings(act, "DATA", new SettingsOb(SecurityController.Salt, act.PackageName, Android.Provider.Settings.Secure.GetString(act.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
            string res = sett.GetString("same", "=");
            // Stores an empty string under "same" and commits it before both files are deleted.
            sett.PutString("same", "");
            sett.Commit();
            string path = act.GetDir("Dialog", FileCreationMode.Private).Path;
            // Each file is deleted only if present, so calling this when they are already gone
            // does nothing more.
            if (System.IO.File.Exists(path + "/dialog.config"))
                System.IO.File.Delete(path + "/dialog.config");
            File cacheDir = act.GetDir("cache", FileCreationMode.Private); cacheDir.Mkdirs();
            if (System.IO.File.Exists(cacheDir.Path + "/serial.lic"))
                System.IO.File.Delete(cacheDir.Path + "/serial.lic");
        }
        #endregion

        #region Importa struttura, come comando postDownload, importa i vari livelli del file + jump
        /// <summary>
        /// Extracts the zip at path into pathBase/Strutture, mapping vecchioNome to nuovoNome in
        /// entry paths, then renames the structure on disk when the names differ. It returns false
        /// for a missing or empty zip or any exception, true otherwise.
        /// </summary>
        public static bool importaStruttura(string path, string vecchioNome, string nuovoNome)
        {
            bool rinomina = vecchioNome != nuovoNome;
            try
            {
                string[] pathsplit = path.Split('/');
                string zipName = pathsplit[pathsplit.Count() - 1];

                // Entries are resolved against this folder, so an exported "Casa/..." entry lands
                // in Strutture/Casa.
                File folder = new File(GrigliaUtils.pathBase + "/Strutture/");
                folder.Mkdirs();

                File f = new File(path);
                byte[] buffer = new byte[16384];
                if (f.Exists())
                {
                    System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
                    ZipInputStream zs = new ZipInputStream(fs);
                    ZipEntry entry;
                    bool zipvuoto = true;
                    while ((entry = zs.NextEntry) != null)
                    {
                        zipvuoto = false;
                        string entrypath = entry.Name;
                        // Each rule starts again from entry.Name, so when several match the last
                        // one decides: with "Casa" to "Home", "Casa/Griglie/Casa/Casa.dgr" becomes
                        // "Home/Griglie/Home/Casa.dgr", and the .dgr stem is fixed later by
                        // rinominaStruttura.
                        if (entry.Name.Contains("\\"))
                            entrypath = entry.Name.Replace("\\", "/");
                        if (entry.Name.Contains("/" + vecchioNome + "/"))
                            entrypath = entry.Name.Replace("/" + vecchioNome + "/", "/" + nuovoNome + "/");
                        if (entry.Name.Contains("/" + vecchioNome + "."))
                            entrypath = entry.Name.Replace("/" + vecchioNome + ".", "/" + nuovoNome + ".");
                        if (entry.Name.Contains(vecchioNome + "/"))
                            entrypath = entry.Name.Replace(vecchioNome + "/", nuovoNome + "/");
                        // Entries that would resolve outside the Strutture folder are skipped.
                        if (!IsInsideFolder(folder.Path, folder.Path + "/" + entrypath))
                        {
                            zs.CloseEntry();
                            continue;
                        }
                        File f2 = new File(folder.Path + "/" + entrypath);
                        // Only entries with an extension are written; folder entries are skipped,
                        // and their folders are created through ParentFile.Mkdirs when a file
                        // inside them is written.
                        if (GetEstensione(entrypath) != "")
                        {
                            //controllo se esiste la cartella
                            f2.ParentFile.Mkdirs();
                            //controllo se esiste il file 
                            if (f2.Exists())
                                f2.Delete();
                            //creo il file
                            f2.CreateNewFile();
                            //scrivo il file
                            System.IO.FileStream fout = new System.IO.FileStream(folder.Path + "/" + entrypath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                            int bytesRead = -1;
                            int counter = 0;
                            // Stops at the end of the entry or after 16384 reads; with a
                            // 16384-byte buffer that is at most 268,435,456 bytes per entry when
                            // every read fills it.
                            while ((bytesRead = zs.Read(buffer)) != -1 && counter < 16384)
                            {
                                fout.Write(buffer, 0, bytesRead);
                                counter++;
                            }
                            fout.Flush();
                            fout.Close();
                            fout.Dispose();
                        }
                        zs.CloseEntry();
                    }
                    zs.Close();
                    zs.Dispose();

                    // CONTROLLO LA RIUSCITA DELL'IMPORT
                    if (zipvuoto)
                        return false; // NULLA IMPORTATO 

                    // Renaming runs on the already extracted folder nuovoNome, fixing the .dsrt
                    // name and XML, the grid files and the links.
                    if (rinomina)
                        rinominaStruttura(folder.Path + "/" + nuovoNome, vecchioNome, nuovoNome, true);

                }
                else
                    return false;// NON ESISTE il zip in path
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }
		#endregion

        #region Errors AD log

        /// <summary>
        /// Appends the location and error text to a log file under Dialog/Errors on external
        /// storage; write errors are ignored.
        /// </summary>
        public static void SaveError(string where, string error)
        {
            File extStorageDirectory = new File(Android.OS.Environment.ExternalStorageDirectory.Path + "/Dialog/Errors/");
            extStorageDirectory.Mkdirs();
            // The file name is the current time as text in the current culture with ':', '+', '.'
            // and '/' removed, so spaces may remain, and errors within the same second append to
            // one file.
            String time = DateTime.Now.ToString().Replace(":", "").Replace("+", "").Replace(".", "").Replace("/", "");
            File file = new File(extStorageDirectory.Path + "/" + time + ".log");
            try
            {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(file.Path, true))
                {
                    writer.Write(where + "\n" + error);
                    writer.Close();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Effettua ripristino

        /// <summary>
        /// Extracts a backup zip into the app's private Dialog folder, first deleting its Dialog
        /// subfolder; it returns false when the file is missing or any step throws.
        /// </summary>
        public static bool RipristinaBackup(string pathBackup, Activity parent) // Metodo che permette di scompattare un file ZIP con riferimento path, 
        {
            string path = parent.GetDir("Dialog", FileCreationMode.Private).Path;
            try
            {
                File folder = new File(path);
                folder.Mkdirs();
                // Estrazione dei dati dallo ZIP in essa contenuto

                File f = new File(pathBackup);
                byte[] buffer = new byte[16384];
                if (f.Exists())
                {
                    System.IO.FileStream fs = new System.IO.FileStream(pathBackup, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
                    ZipInputStream zs = new ZipInputStream(fs);
                    // The old subfolder is removed before extraction, so after a failure midway
                    // only part of it is restored.
                    if (System.IO.Directory.Exists(path + "/Dialog"))
                        System.IO.Directory.Delete(path + "/Dialog", true);
                    ZipEntry entry;
                    while ((entry = zs.NextEntry) != null)
                    {
                        // Estrazione delle entry del file Zip
                        string entrypath = entry.Name;
                        if (!IsInsideFolder(folder.Path, folder.Path + "/" + entrypath))
                        {
                            zs.CloseEntry();
                            continue;
                        }
                        File f2 = new File(folder.Path + "/" + entrypath);
                        // Mkdirs creates the whole entry path, the last part included, as folders,
                        // and the Delete below removes that empty last folder, leaving the parent
                        // folders in place for the file to be created.
                        f2.Mkdirs();
                        //controllo se esiste il file 
                        if (f2.Exists())
                            f2.Delete();
                        //scrivo il file
                        System.IO.FileStream fout = new System.IO.FileStream(folder.Path + "/" + entrypath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                        int bytesRead = -1;
                        int counter = 0;
                        // Same limit as in importaStruttura: at most 16384 reads of up to 16384
                        // bytes per entry.
                        while ((bytesRead = zs.Read(buffer)) != -1 && counter < 16384)
                        {
                            fout.Write(buffer, 0, bytesRead);
                            counter++;
                        }
                        fout.Flush();
                        fout.Close();

                        zs.CloseEntry();
                    }
                    zs.Close();
                }
                else
                    return false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Variabili

        /// <summary>
        /// Single Configurazione instance created when the class is first used and shared by every
        /// caller.
        /// </summary>
        public static Configurazione principale = new Configurazione();

        #endregion
    }
}
