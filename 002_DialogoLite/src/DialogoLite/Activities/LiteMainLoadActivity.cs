/*
 * Runs the lite build's launcher activity by specializing the shared loading screen and its
 * background loader task. On a normal start the base OnCreate runs first, then an ad banner is
 * added to the adLayout container. An intent carrying IgnoraCaricamento skips loading and jumps
 * straight to the user-side activity with the intent's Path and Nome. StartLoader runs the base
 * loader and then a LiteSecondLoaderTask, whose constructor trims the structures folder before the
 * task executes. The task's overrides decide whether a default structure or the PACS picture set
 * is needed, and apply one-time PACS renames guarded by Settings flags that are cleared once their
 * step has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
//using Android.Support.V4.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Text;
using DraveBex;
using Base;
using GrigliaUtils = Base.GrigliaUtils; // Base e DialogoBuilderLib hanno entrambi un GrigliaUtils: lo stato dell'editor è quello di Base
using Android.Graphics;
using Android.Content.Res;
using System.IO;
using Android.Preferences;
using DialogoBuilderLib;
using Android.Gms.Ads;
using Java.Util.Zip;
//using Android.Support.V4.Content.Res;
using Android.Net;

namespace DialogoLite
{
    /// <summary>
    /// Registered as the app's launcher entry, locked to landscape and launched in singleTask mode.
    /// </summary>
    [Activity(MainLauncher = true, ScreenOrientation = ScreenOrientation.Landscape, LaunchMode = LaunchMode.SingleTask, Label = "@string/app_name")]
    public class LiteMainLoadActivity : MainLoadActivity
    {
        /// <summary>
        /// Lite specialization of the base loader task. Both Reload overloads recreate this
        /// subclass rather than the base one, so the lite checks below are repeated on every
        /// reload.
        /// </summary>
        protected class LiteSecondLoaderTask : SecondLoaderTask
        {
            /// <summary>
            /// Structure trimming runs synchronously here, on whichever thread constructs the task
            /// and before Execute is called. Reload constructs it inside RunOnUiThread, and
            /// StartLoader constructs it directly.
            /// </summary>
            public LiteSecondLoaderTask(ImageView loader, TextView lblLoad, ProgressBar pb, MainLoadActivity parent) : base(loader, lblLoad, pb, parent)
            {
                Console.WriteLine("LITESECONDLOADERTASK CALLED");
                CheckStructureIntegrity();
                Console.WriteLine("CheckStructureIntegrity finished");
            }

            /// <summary>
            /// Caps the structures folder at five directories and each structure directory at
            /// fifteen subdirectories, deleting the surplus recursively. Every filesystem call sits
            /// in an empty catch, so a missing or unreadable folder leaves an empty array and the
            /// method does nothing. The entries kept are the first ones in whatever order
            /// GetDirectories returns.
            /// </summary>
            protected void CheckStructureIntegrity()
            {
                string[] dirs = new string[0];
                try
                {
                    // If the folder is missing this throws and dirs stays the empty array, so both
                    // the trimming and the scan below are skipped.
                    dirs = Directory.GetDirectories(GrigliaUtils.pathBase + "/Strutture/");
                }
                catch
                {

                }
                if(dirs.Length > 5)
                {
                    // Counts down from the array length to six. Example: with 7 directories z
                    // takes 7 and 6, deleting dirs[6] and dirs[5] and keeping indexes 0 to 4.
                    for(int z = dirs.Length; z > 5; z--)
                    {
                        try
                        { 
                            // The recursive delete also removes the directory's contents. A
                            // failure on one entry is swallowed and the loop moves on to the next.
                            Directory.Delete(dirs[z - 1], true);
                        }
                        catch
                        {

                        }
                    }
                }
                try
                {
                    // Re-reads the listing so the loop below visits only the surviving
                    // directories, not the paths just deleted.
                    dirs = Directory.GetDirectories(GrigliaUtils.pathBase + "/Strutture/");
                }
                catch
                {

                }
                foreach(string t in dirs)
                {
                    string[] dirsf = new string[0];
                    try
                    {
                        dirsf = Directory.GetDirectories(t);
                    }
                    catch
                    {

                    }
                    // Applies the same rule one level down. Example: 18 subfolders gives u values
                    // of 18, 17 and 16, deleting indexes 17, 16 and 15.
                    if(dirsf.Length > 15)
                    {
                        for(int u = dirsf.Length; u > 15; u--)
                        {
                            try
                            {
                                Directory.Delete(dirsf[u - 1], true);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns true only while the "1.2.2" flag is unset and fewer than five structure
            /// folders exist. Any other case sets the flag and returns false, so once false is
            /// returned every later launch also returns false. Example: flag unset with 3 folders
            /// returns true without writing anything; flag unset with 5 folders sets the flag and
            /// returns false.
            /// </summary>
            protected override bool CheckAlfabeticaPrediction(Base.Settings sett)
            {
                string[] g = new string[0];
                try
                {
                    // An unreadable or missing folder leaves g empty, which counts as zero folders
                    // and so yields true while the flag is unset.
                    g = System.IO.Directory.GetDirectories(Base.GrigliaUtils.pathBase + "/Strutture/");
                }
                catch
                {

                }
                if (!sett.GetValue<bool>("1.2.2", false) && g.Length < 5)
                    return true;
                else
                {
                    sett.PutValue<bool>("1.2.2", true);
                    sett.Commit();
                    return false;
                }
            }

            /// <summary>
            /// Runs its body at most once. "is1.2.2" defaults to true and is cleared at the end
            /// whether or not a structure was installed. The default structure is installed only
            /// when fewer than five structure folders exist.
            /// </summary>
            protected override void UpdateWithAlphabetical(Settings sett)
            {
                if (sett.GetValue<bool>("is1.2.2", true))
                {
                    string[] h = new string[0];
                    try
                    {
                        h = System.IO.Directory.GetDirectories(Base.GrigliaUtils.pathBase + "/Strutture/");
                    }
                    catch
                    {

                    }
                    // A missing folder gives an empty array, so the length is 0 and the install is
                    // attempted.
                    if (h.Length < 5)
                    {
                        string path = "Alfabetica con predizione";
                        // Chooses the structure name from the device's default locale language:
                        // the Italian name for "it", the French name for "fr", and the English
                        // name for every other language.
                        if (Java.Util.Locale.Default.Language != "it")
                        {
                            path = "Alphabetique avec prediction";
                            if (Java.Util.Locale.Default.Language != "fr")
                                path = "Alphabetical with prediction";
                        }
                        InstallDefaultStruct(path);
                    }
                    // Clearing the flag here, after the install attempt, stops this method from
                    // installing again on later launches.
                    sett.PutValue<bool>("is1.2.2", false);
                    sett.Commit();
                }
            }

            /// <summary>
            /// Returns true when the PACS set under the app-private "Dialog" directory is absent or
            /// incomplete. That covers no subfolder under PACS, any of the three PACS-It subfolders
            /// missing, fewer than 900 files in Colorate or Biancoenero, or fewer than 25 in
            /// Categorie. Any I/O exception, such as a missing PACS folder, also returns true.
            /// Example: Colorate 950, Biancoenero 899 and Categorie 30 make d2 true, so the result
            /// is true.
            /// </summary>
            protected override bool CheckPACSifNeeded()
            {
                // GetDir supplies the private "Dialog" directory. The PACS subfolder under it may
                // still be missing, and then GetDirectories below throws and the catch returns
                // true.
                string path = ((Android.Content.Context)parent).GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/";
                string platformPath = path + "PACS-It";
                try
                {
                    // x1 only tests whether PACS has any subfolder at all. Whether that subfolder
                    // is PACS-It is checked separately through x2.
                    bool x1 = Directory.GetDirectories(path).Length == 0;
                    bool x2 = true;
                    // These defaults of true only survive when the checks below are skipped. In
                    // those cases x1 or x2 is already true, so the result is true anyway.
                    bool d1 = true, d2 = true, d3 = true;
                    if(!x1)
                    {
                        // x2 is true if any one of the three required subfolders is missing, and
                        // then the file counts are never read.
                        x2 = !Directory.Exists(platformPath + "/Colorate/") || !Directory.Exists(platformPath + "/Biancoenero/") || !Directory.Exists(platformPath + "/Categorie/");
                        if(!x2)
                        {
                            d1 = Directory.GetFiles(platformPath + "/Colorate/").Length < 900;
                            d2 = Directory.GetFiles(platformPath + "/Biancoenero/").Length < 900;
                            d3 = Directory.GetFiles(platformPath + "/Categorie/").Length < 25;
                        }
                    }
                    return x1 || x2 || d1 || d2 || d3;
                }
                catch
                {
                    return true;
                }
            }

            protected override void PACSIntegrityCheck(Android.Content.Context ctx, Settings sett)
            {
                Console.WriteLine("Entered on Integrity check of PACS");
                string path = ((Context)parent).GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/";
                // The first block renames three picture files and corrects entry names inside the
                // category lists.
                if (sett.GetValue<bool>("PacsFix-1.4", true))
                {
                    Console.WriteLine("PACSFix 1.4 not done");
                    try
                    {
                        // When PACS is missing or has no subfolders nothing is changed, but the
                        // key is still cleared below.
                        if (Directory.Exists(path) && Directory.GetDirectories(path).Length != 0)
                        {

                            string platformPath = path + "PACS-It/";
                            if (Directory.Exists(platformPath))
                            {
                                Console.WriteLine("Exists");
                                List<PacsCategory> list = new List<PacsCategory>();
                                string platformPathCat = platformPath + "Categorie/";
                                string platformPathCol = platformPath + "Colorate/";
                                string platformPathBN = platformPath + "Biancoenero/";
                                if (Directory.Exists(platformPathCol))
                                {
                                    Console.WriteLine("Dir exists: " + platformPathCol);
                                    // Each rename in this method copies the file to the corrected
                                    // name with overwrite, then deletes the old name in a finally
                                    // block. The same pattern repeats for every file below.
                                    if (File.Exists(platformPathCol + "Auto Polizia.png"))
                                    {
                                        Console.WriteLine("Auto Polizia exists: " + platformPathCol);
                                        try
                                        {
                                            File.Copy(platformPathCol + "Auto Polizia.png", platformPathCol + "Auto polizia.png", true);
                                        }
                                        catch
                                        {

                                        }
                                        finally
                                        {
                                            File.Delete(platformPathCol + "Auto Polizia.png");
                                        }
                                    }
                                }
                                else
                                    Console.WriteLine("Dir not exists: " + platformPathCol);
                                if(Directory.Exists(platformPathBN))
                                {
                                    if(File.Exists(platformPathBN + "Auto Polizia BN.png"))
                                    {
                                        try
                                        {
                                            File.Copy(platformPathBN + "Auto Polizia BN.png", platformPathBN + "Auto polizia BN.png", true);
                                        }
                                        catch
                                        {

                                        }
                                        finally
                                        {
                                            File.Delete(platformPathBN + "Auto Polizia BN.png");
                                        }
                                    }
                                }
                                if (Directory.Exists(platformPathBN))
                                {
                                    if (File.Exists(platformPathBN + "Innamorati  BN.png"))
                                    {
                                        try
                                        {
                                            // The old name contains a double space before "BN",
                                            // and the new name has a single space.
                                            File.Copy(platformPathBN + "Innamorati  BN.png", platformPathBN + "Innamorati BN.png", true);
                                        }
                                        catch
                                        {

                                        }
                                        finally
                                        {
                                            File.Delete(platformPathBN + "Innamorati  BN.png");
                                        }
                                    }
                                }
                                if (Directory.Exists(platformPathCat))
                                {
                                    // Loads every file in Categorie as a PacsCategory. If one load
                                    // throws, the outer catch ends the whole block, and the key is
                                    // still cleared.
                                    foreach (string file in Directory.GetFiles(platformPathCat))
                                    {
                                        list.Add(PacsCategory.Load(file));
                                    }
                                    foreach (PacsCategory cat in list)
                                    {
                                        // The device language decides which fixes apply: for a
                                        // language other than Italian, English entries without an
                                        // extension are corrected; for Italian, Italian entries
                                        // ending in .png are corrected. A category is rewritten
                                        // and saved back to Categorie only if its name matches a
                                        // case and its list contains the old entry. Contains on
                                        // the string array is the LINQ extension.
                                        if (Java.Util.Locale.Default.Language != "it")
                                        {
                                            switch (cat.name)
                                            {
                                                case "Animals":
                                                    if (cat.filesOnThisCategory.Contains("House Mouse"))
                                                    {
                                                        // Replaces every occurrence of the old entry, not
                                                        // only the first, before the single save.
                                                        for (int i = 0; i != cat.filesOnThisCategory.Length; i++)
                                                        {
                                                            if (cat.filesOnThisCategory[i] == "House Mouse")
                                                                cat.filesOnThisCategory[i] = "House mouse";
                                                        }
                                                        cat.Save(platformPathCat);
                                                    }
                                                    break;
                                                case "Geography":
                                                    if (cat.filesOnThisCategory.Contains("South African Flag"))
                                                    {
                                                        for (int i = 0; i != cat.filesOnThisCategory.Length; i++)
                                                        {
                                                            if (cat.filesOnThisCategory[i] == "South African Flag")
                                                                cat.filesOnThisCategory[i] = "South African flag";
                                                        }
                                                        cat.Save(platformPathCat);
                                                    }
                                                    break;
                                                case "Items":
                                                    if (cat.filesOnThisCategory.Contains("Asthma Inhaler"))
                                                    {
                                                        for (int i = 0; i != cat.filesOnThisCategory.Length; i++)
                                                        {
                                                            if (cat.filesOnThisCategory[i] == "Asthma Inhaler")
                                                                cat.filesOnThisCategory[i] = "Asthma inhaler";
                                                        }
                                                        cat.Save(platformPathCat);
                                                    }
                                                    break;
                                                case "Places":
                                                    if (cat.filesOnThisCategory.Contains("North Pole"))
                                                    {
                                                        for (int i = 0; i != cat.filesOnThisCategory.Length; i++)
                                                        {
                                                            if (cat.filesOnThisCategory[i] == "North Pole")
                                                                cat.filesOnThisCategory[i] = "North pole";
                                                        }
                                                        cat.Save(platformPathCat);
                                                    }
                                                    break;
                                                case "School":
                                                    if (cat.filesOnThisCategory.Contains("School Desk"))
                                                    {
                                                        for (int i = 0; i != cat.filesOnThisCategory.Length; i++)
                                                        {
                                                            if (cat.filesOnThisCategory[i] == "School Desk")
                                                                cat.filesOnThisCategory[i] = "School desk";
                                                        }
                                                        cat.Save(platformPathCat);
                                                    }
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            switch (cat.name)
                                            {
                                                case "Festivita'":
                                                    if (cat.filesOnThisCategory.Contains("Babbo natale.png"))
                                                    {
                                                        for (int i = 0; i != cat.filesOnThisCategory.Length; i++)
                                                        {
                                                            if (cat.filesOnThisCategory[i] == "Babbo natale.png")
                                                            {
                                                                cat.filesOnThisCategory[i] = "Babbo Natale.png";
                                                                Console.WriteLine("Babbo natale -> Babbbo Natale");
                                                            }
                                                        }
                                                        cat.Save(platformPathCat);
                                                    }
                                                    break;
                                                case "Giochi":
                                                    if (cat.filesOnThisCategory.Contains("Hola hoop.png"))
                                                    {
                                                        for (int i = 0; i != cat.filesOnThisCategory.Length; i++)
                                                        {
                                                            if (cat.filesOnThisCategory[i] == "Hola hoop.png")
                                                                cat.filesOnThisCategory[i] = "Hula hoop.png";
                                                        }
                                                        cat.Save(platformPathCat);
                                                    }
                                                    break;
                                                case "Sensazioni":
                                                    if (cat.filesOnThisCategory.Contains("Avere bisogno di aiuto.png"))
                                                    {
                                                        for (int i = 0; i != cat.filesOnThisCategory.Length; i++)
                                                        {
                                                            if (cat.filesOnThisCategory[i] == "Avere bisogno di aiuto.png")
                                                                cat.filesOnThisCategory[i] = "Aver bisogno di aiuto.png";
                                                        }
                                                        cat.Save(platformPathCat);
                                                    }
                                                    break;
                                                case "Sport":
                                                    if(cat.filesOnThisCategory.Contains("corsa ad ostacoli.png"))
                                                    {
                                                        for (int i = 0; i != cat.filesOnThisCategory.Length; i++)
                                                        {
                                                            if (cat.filesOnThisCategory[i] == "corsa ad ostacoli.png")
                                                                cat.filesOnThisCategory[i] = "Corsa ad ostacoli.png";
                                                        }
                                                        cat.Save(platformPathCat);
                                                    }
                                                    cat.Save(platformPathCat);
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                    // Besides clearing its own key, this block raises "PacsUpdateDB", which is
                    // left for other code to read. It is set even when no rename happened.
                    sett.PutValue<bool>("PacsUpdateDB", true);
                    sett.PutValue<bool>("PacsFix-1.4", false);
                    sett.Commit();
                }
                // The second block renames two Biancoenero files whose old names contain a double
                // space.
                if (sett.GetValue<bool>("PacsFix-1.1.7.2", true))
                {
                    Console.WriteLine("PacsFix-1.1.7.2 not done");
                    try
                    {
                        // Uses the same guard as the first block: an absent or empty PACS folder
                        // skips the renames but still clears the key.
                        if (Directory.Exists(path) && Directory.GetDirectories(path).Length != 0)
                        {

                            string platformPath = path + "PACS-It/";
                            if (Directory.Exists(platformPath))
                            {
                                Console.WriteLine("Exists");
                                List<PacsCategory> list = new List<PacsCategory>();
                                string platformPathBN = platformPath + "Biancoenero/";
                                if (Directory.Exists(platformPathBN))
                                {
                                    if (Directory.Exists(platformPathBN))
                                    {
                                        if (File.Exists(platformPathBN + "Un  euro BN.png"))
                                        {
                                            try
                                            {
                                                // The corrected name collapses the double space.
                                                // Overwrite is allowed, so an existing file with the
                                                // new name is replaced.
                                                File.Copy(platformPathBN + "Un  euro BN.png", platformPathBN + "Un euro BN.png", true);
                                            }
                                            catch
                                            {

                                            }
                                            finally
                                            {
                                                File.Delete(platformPathBN + "Un  euro BN.png");
                                            }
                                        }
                                    }
                                    if (File.Exists(platformPathBN + "Un  centesimo BN.png"))
                                    {
                                        try
                                        {
                                            File.Copy(platformPathBN + "Un  centesimo BN.png", platformPathBN + "Un centesimo BN.png", true);
                                        }
                                        catch
                                        {

                                        }
                                        finally
                                        {
                                            File.Delete(platformPathBN + "Un  centesimo BN.png");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                    // The key is cleared outside the try, so a failed copy or delete still marks
                    // this fix as done.
                    sett.PutValue<bool>("PacsFix-1.1.7.2", false);
                    sett.Commit();
                }
                // The third block renames five Biancoenero files. "Errore.png" gains the BN
                // suffix, one name gets an added letter, and the others change capitalization.
                if (sett.GetValue<bool>("PacsFix-1.1.7", true))
                {
                    Console.WriteLine("PACSFix 1.1.7 not done");
                    try
                    {
                        if (Directory.Exists(path) && Directory.GetDirectories(path).Length != 0)
                        {

                            string platformPath = path + "PACS-It/";
                            if (Directory.Exists(platformPath))
                            {
                                Console.WriteLine("Exists");
                                List<PacsCategory> list = new List<PacsCategory>();
                                string platformPathBN = platformPath + "Biancoenero/";
                                if (Directory.Exists(platformPathBN))
                                {
                                    // This is the only rename here that changes more than spelling
                                    // or case: it moves the file to the "BN"-suffixed name used by
                                    // the other black-and-white pictures.
                                    if (File.Exists(platformPathBN + "Errore.png"))
                                    {
                                        try
                                        {
                                            File.Copy(platformPathBN + "Errore.png", platformPathBN + "Errore BN.png", true);
                                        }
                                        catch
                                        {

                                        }
                                        finally
                                        {
                                            File.Delete(platformPathBN + "Errore.png");
                                        }
                                    }
                                }
                                if (Directory.Exists(platformPathBN))
                                {
                                    if (File.Exists(platformPathBN + "Interrutore BN.png"))
                                    {
                                        try
                                        {
                                            File.Copy(platformPathBN + "Interrutore BN.png", platformPathBN + "Interruttore BN.png", true);
                                        }
                                        catch
                                        {

                                        }
                                        finally
                                        {
                                            File.Delete(platformPathBN + "Interrutore BN.png");
                                        }
                                    }
                                }
                                if (Directory.Exists(platformPathBN))
                                {
                                    if (File.Exists(platformPathBN + "t-shirt BN.png"))
                                    {
                                        try
                                        {
                                            File.Copy(platformPathBN + "t-shirt BN.png", platformPathBN + "T-shirt BN.png", true);
                                        }
                                        catch
                                        {

                                        }
                                        finally
                                        {
                                            File.Delete(platformPathBN + "t-shirt BN.png");
                                        }
                                    }
                                }
                                if (Directory.Exists(platformPathBN))
                                {
                                    if (File.Exists(platformPathBN + "tuorlo BN.png"))
                                    {
                                        try
                                        {
                                            File.Copy(platformPathBN + "tuorlo BN.png", platformPathBN + "Tuorlo BN.png", true);
                                        }
                                        catch
                                        {

                                        }
                                        finally
                                        {
                                            File.Delete(platformPathBN + "tuorlo BN.png");
                                        }
                                    }
                                }
                                if (Directory.Exists(platformPathBN))
                                {
                                    if (File.Exists(platformPathBN + "Trentino Alto Adige BN.gif"))
                                    {
                                        try
                                        {
                                            File.Copy(platformPathBN + "Trentino Alto Adige BN.gif", platformPathBN + "Trentino alto adige BN.gif", true);
                                        }
                                        catch
                                        {

                                        }
                                        finally
                                        {
                                            File.Delete(platformPathBN + "Trentino Alto Adige BN.gif");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                    // Cleared after the try/catch, so this fix runs once even if it failed
                    // partway.
                    sett.PutValue<bool>("PacsFix-1.1.7", false);
                    sett.Commit();
                }
            }

            /// <summary>
            /// Builds a fresh lite task inside RunOnUiThread and executes it with no arguments.
            /// That satisfies the Android rule that AsyncTask instances are created and executed on
            /// the UI thread, and it reruns CheckStructureIntegrity through the constructor.
            /// </summary>
            protected override void Reload()
            {
                ((Android.App.Activity)parent).RunOnUiThread(() => new LiteSecondLoaderTask(loader, lblLoad, pb, parent).Execute());
            }

            /// <summary>
            /// Same as the parameterless Reload, except that when gotoenabled is true it passes 1
            /// as the task argument to Execute.
            /// </summary>
            protected override void Reload(bool gotoenabled)
            {
                if (gotoenabled)
                    ((Android.App.Activity)parent).RunOnUiThread(() => new LiteSecondLoaderTask(loader, lblLoad, pb, parent).Execute(1));
                else
                    ((Android.App.Activity)parent).RunOnUiThread(() => new LiteSecondLoaderTask(loader, lblLoad, pb, parent).Execute());
            }

            protected override bool ReleaseAvaiable()
            {
                return base.ReleaseAvaiable();
            }

            /// <summary>
            /// Ignores both incoming arguments and calls the base check with two fixed values, so
            /// the result depends only on those constants and the base logic.
            /// </summary>
            protected override int SomeProblemOffline(long crc, long sign)
            {
                return base.SomeProblemOffline(1753879526L, 2127346473L);
            }

            protected override void OnPostExecute(int result)
            {
                base.OnPostExecute(result);
            }
        }

        /// <summary>
        /// Two startup paths: a direct jump to the user side when the intent requests it, otherwise
        /// normal loading plus the ad banner.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            // Intents that carry IgnoraCaricamento set to true, along with Path and Nome extras,
            // bypass the loader entirely.
            bool ignoraCaricamento = Intent.GetBooleanExtra("IgnoraCaricamento", false);
            if (ignoraCaricamento)
            {
                base.OnCreate(bundle);
                DActivityManager.close();
                // AsShortuct must be set before ToUserSide, because the three-argument overload
                // below forwards it as the "AsShortcut" extra.
                AsShortuct = true;
                ToUserSide(false, Intent.GetStringExtra("Path"), Intent.GetStringExtra("Nome"));
                Finish();
            } else
            {
                base.OnCreate(bundle);
                // If base.OnCreate has already finished the activity, the banner setup and view
                // lookup are skipped.
                if (this.IsFinishing || ignoraCaricamento)
                    return;
                AdView mAdView = new AdView(this);
                mAdView.AdUnitId = "ca-app-pub-0000000000000000/0000000000";
                mAdView.AdSize = AdSize.FullBanner;
                // The ad request is tagged for child-directed treatment before the banner loads
                // it.
                AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
                mAdView.LoadAd(request);
                // Opens the installed APK at SourceDir, reads the CRC of its classes.dex entry,
                // and writes the value to the console.
                ZipFile applicationFile = new ZipFile(this.ApplicationInfo.SourceDir);
                ZipEntry dex = applicationFile.GetEntry("classes.dex");
                long crc = dex.Crc;
                Console.WriteLine("CRC: " + crc);
                // The adLayout view must exist in the layout set by base.OnCreate; if FindViewById
                // returns null, AddView throws. The banner fills the width and wraps its height.
                LinearLayout ll = FindViewById<LinearLayout>(Resource.Id.adLayout);
                ll.AddView(mAdView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
            }
        }

        /// <summary>
        /// Asks the launcher to add a home-screen shortcut through the INSTALL_SHORTCUT broadcast.
        /// The shortcut's intent targets this activity with ActionMain and no extras, so opening
        /// the app from it goes through the normal loading path, not the IgnoraCaricamento jump.
        /// </summary>
        public override void AddShortCut()
        {
            Intent shorcutIntent = new Intent(this, typeof(LiteMainLoadActivity));
            shorcutIntent.SetAction(Intent.ActionMain);
            Intent.ShortcutIconResource iconRes = Intent.ShortcutIconResource.FromContext(this, Resource.Drawable.IconLite);
            Intent intent = new Intent();
            intent.PutExtra("android.intent.extra.shortcut.INTENT", shorcutIntent);
            intent.PutExtra("android.intent.extra.shortcut.NAME", "Dialogo AAC");
            intent.PutExtra("android.intent.extra.shortcut.ICON_RESOURCE", iconRes);
            intent.SetAction("com.android.launcher.action.INSTALL_SHORTCUT");
            SendBroadcast(intent);
        }

        /// <summary>
        /// Returns a fixed name for the lite build instead of the base value.
        /// </summary>
        public override string GetVersionName()
        {
            return "LiteWeb";
        }

        /// <summary>
        /// The base loader starts first. The lite task is built and executed only after
        /// base.StartLoader returns, so its structure trimming follows whatever the base loader
        /// began.
        /// </summary>
        public override void StartLoader(ImageView loader, TextView lblLoad, ProgressBar pb, MainLoadActivity parent)
        {
            base.StartLoader(loader, lblLoad, pb, parent);
            new LiteSecondLoaderTask(loader, lblLoad, pb, parent).Execute();
        }

        /// <summary>
        /// Opens the lite main activity and finishes this one, so going back does not return to the
        /// loading screen.
        /// </summary>
        public override void ToMain()
        {
            Intent i = new Intent(this, typeof(LiteMainActivity));
            StartActivity(i);
            this.Finish();
        }

        /// <summary>
        /// Passes firstLoad as the "Loaded" extra to the lite user-side activity and finishes this
        /// activity.
        /// </summary>
        public override void ToUserSide(bool firstLoad)
        {
            Intent i = new Intent(this, typeof(LiteLatoUtente));
            i.PutExtra("Loaded", firstLoad);
            StartActivity(i);
            this.Finish();
        }

        /// <summary>
        /// Used by the shortcut path in OnCreate. It forwards AsShortuct, firstLoad, the structure
        /// path and the name as extras, then finishes this activity.
        /// </summary>
        public override void ToUserSide(bool firstLoad, string path, string name)
        {
            Intent i = new Intent(this, typeof(LiteLatoUtente));
            i.PutExtra("AsShortcut", AsShortuct);
            i.PutExtra("Loaded", firstLoad);
            i.PutExtra("Path", path);
            i.PutExtra("Nome", name);
            StartActivity(i);
            this.Finish();
        }

        /// <summary>
        /// Overrides the base first check with an empty body, so the lite build performs no such
        /// check.
        /// </summary>
        public override void CallFirstCheck()
        {
        }
    }
}
