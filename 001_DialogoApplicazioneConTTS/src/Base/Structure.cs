/*
 * Structure keeps a structure's metadata (author, name, id, creation time, share info) and a list
 * of its grids, and saves and loads itself as an encrypted file through CryptedSerializator.
 * Saving writes to GrigliaUtils.pathBase + "/Strutture/<Name>/<Name>.dsrt". The griglie list is
 * never written to that file, so each loader that fills it rebuilds it by scanning the subfolders
 * of a "Griglie" directory. The loaders return null when the file is missing or deserialization
 * throws, and some of them add a ShareInfo when the stored one is null. Two small structs pair a
 * displayed string with its rectangle or its size.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Provider;
using Android.Widget;
using Java.Lang;
using Directory=System.IO.Directory;

namespace Base
{
	[Serializable()]
	public class Structure: Java.Lang.Object
	{
		public string Author;
        public string Name;
        public string Id;
        public DateTime CreationTime;
        public ShareInfo ShareInfo;
		/// <summary>
		/// Marked XmlIgnore, so this list is null after deserialization until a loader or
		/// AggiornaGriglie sets it.
		/// </summary>
		[XmlIgnore()]
		public GridList griglie = null;

        /// <summary>
        /// Opens a Settings store named "DATA", built from SecurityController.Salt, the package
        /// name and the device's Android ID. It reads "serial" first and falls back to "uid" when
        /// that is empty. If neither exists, Id stays "".
        /// </summary>
        public void InitializeId(Context ctx)
        {
            var m = new Settings(ctx, "DATA", new SettingsOb(SecurityController.Salt, ctx.PackageName, Android.Provider.Settings.Secure.GetString(ctx.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
            Id = m.GetValue<string>("serial", "");
            if (Id == "")
                Id = m.GetString("uid", "");
        }

		/// <summary>
		/// A public parameterless constructor is what XmlSerializer needs in CaricaOldXML. It
		/// leaves ShareInfo and griglie null.
		/// </summary>
		public Structure()
        {
            CreationTime = DateTime.Now;
            Author = "";
            Name = "";
            Id = "";
        }

        /// <summary>
        /// This is the only constructor that creates ShareInfo, stamped with the same CreationTime
        /// given to the structure.
        /// </summary>
        public Structure(Context ctx)
        {
            InitializeId(ctx);
            CreationTime = DateTime.Now;
            ShareInfo = new ShareInfo();
            ShareInfo.Created(CreationTime);
            Author = "";
        }

        /// <summary>
        /// Name and ShareInfo keep their defaults here. Carica fills a null ShareInfo later and
        /// saves it.
        /// </summary>
        public Structure(Context ctx, string aut)
        {
            InitializeId(ctx);
            CreationTime = DateTime.Now;
            Author = aut;
        }
        public Structure(Context ctx, string newName, string newAutore)
        {
            InitializeId(ctx);
            CreationTime = DateTime.Now;
            Author = newAutore;
            Name = newName;
        }
        /// <summary>
        /// Makes sure the Griglie folder exists, then loads each subfolder as a full Grid object.
        /// Example: ".../Griglie/Home" gives d = "Home" and loads ".../Griglie/Home/Home.dgr".
        /// </summary>
        public void AggiornaGriglie(Context ctx)
        {
            Java.IO.File f2 = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/" + Name + "/Griglie");
            if (!Directory.Exists(f2.Path))
                f2.Mkdirs();
            this.griglie = new GridList(ctx,GrigliaUtils.pathBase + "/Strutture/" + Name);
            foreach (string dir in Directory.GetDirectories(f2.Path))
            {
                // Strips the parent path so that only the folder name is left.
                string d = dir.Replace(f2.Path + "/", "");
                griglie.Add(Grid.Carica(f2.Path + "/" + d + "/" + d + ".dgr",ctx));
            }
        }

        /// <summary>
        /// Needs griglie to be loaded first. For each grid name, it passes that grid's folder to
        /// JumpLinkManager.ReplaceJump to change oldName to newName.
        /// </summary>
        public void RinominaCollegamenti(string pathStruttura, string oldName, string newName)
        {
            foreach(string nomeGriglia in griglie.ListaNomi)
            {
                JumpLinkManager.ReplaceJump(pathStruttura + "/Griglie/" + nomeGriglia, oldName, newName);
            }
        }

        /// <summary>
        /// Follows the same steps as Salva below.
        /// </summary>
        public void SalvaSoloXML()
        {
            var folder = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture");
            folder.Mkdirs();
            // Joins the invalid filename and path characters of the platform, so that Name can be
            // used both as a folder name and as a file name.
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars().Concat(System.IO.Path.GetInvalidPathChars()).ToArray(); // illegal characters
            for (int i = 0; i < invalidFileNameChars.Length; i++)
                Name = Name.Replace(invalidFileNameChars[i], '_');
            string dir = folder.Path;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            dir += "/" + Name;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            // Any old .dsrt file is deleted first, so the serializer always writes a new file.
            if (File.Exists(dir + "/" + Name + ".dsrt"))
                File.Delete(dir + "/" + Name + ".dsrt");
            CryptedSerializator.Serialize(dir + "/" + Name + ".dsrt", this);
        }

		/// <summary>
		/// Cleans Name, creates Strutture/&lt;Name&gt;, replaces &lt;Name&gt;.dsrt and writes this
		/// object into it in encrypted form.
		/// </summary>
		public void Salva()
        {
            var folder = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture");
            folder.Mkdirs();
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars().Concat(System.IO.Path.GetInvalidPathChars()).ToArray(); // illegal characters
            for (int i = 0; i < invalidFileNameChars.Length; i++)
                Name = Name.Replace(invalidFileNameChars[i], '_');
            string dir = folder.Path;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            dir += "/" + Name;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            if (File.Exists(dir + "/" + Name + ".dsrt"))
                File.Delete(dir + "/" + Name + ".dsrt");
            CryptedSerializator.Serialize(dir + "/" + Name + ".dsrt", this);
        }

        /// <summary>
        /// Reads a plain-XML file with XmlSerializer instead of the encrypted format. The grid list
        /// is built from the given structure path, and any exception gives null.
        /// </summary>
        public static Structure CaricaOldXML(string pathStruttura, string fileXML)
        {
            if (File.Exists(fileXML))
            {
                try {
                    XmlSerializer ser = new XmlSerializer(typeof(Structure));
                    StreamReader reader = new StreamReader(fileXML);
                    Structure s = (Structure)ser.Deserialize(reader);
                    reader.Close();
                    s.griglie = s.GetListOfGrids(pathStruttura);
                    return s;
                }
                catch
                {
                    return null;
                }
            }

            return null;
        }
		
		/// <summary>
		/// Unlike Carica, this leaves a null ShareInfo as it is. Grid names come from
		/// GrigliaUtils.pathStrutture.
		/// </summary>
		public static Structure CaricaInContext(string fileXML, Activity ctx)
        {
            if (File.Exists(fileXML))
            {
                try {
                    Structure t;
                    t = CryptedSerializator.Deserialize<Structure>(fileXML);
                    t.griglie = t.GetListOfGridsInContext(ctx);
                    return t;
                }
                catch
                {
                    // The toast is posted with RunOnUiThread, so it still shows when this loader
                    // runs off the UI thread.
                    ctx.RunOnUiThread(() => {Toast.MakeText(ctx,Resource.String.tMsgErrorLoadingStructure, ToastLength.Short).Show();});
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// This has no catch of its own. If the Griglie folder is missing, GetDirectories throws,
        /// and the catch in CaricaInContext turns that into a null result.
        /// </summary>
        private GridList GetListOfGridsInContext(Context ctx)
        {
            GridList gl = new GridList(ctx,GrigliaUtils.pathStrutture);
            string[] gridDir;
            gridDir = Directory.GetDirectories(GrigliaUtils.pathStrutture + "/Griglie/");
            foreach (string dir in gridDir)
            {
                if (Directory.Exists(dir))
                {
                    // Only the folder name is stored, not a loaded Grid.
                    gl.Add(dir.Replace(GrigliaUtils.pathStrutture + "/Griglie/", ""));
                }
            }
            return gl;
        }

        /// <summary>
        /// Loads the encrypted file. If ShareInfo is missing, it creates one and saves at once with
        /// Salva. The inner catch keeps a failed save from stopping the load.
        /// </summary>
        public static Structure Carica(string fileXML)
        {
            if (File.Exists(fileXML))
            {
                try {
                    Structure t;
                    t = CryptedSerializator.Deserialize<Structure>(fileXML);
                    try
                    {
                        if (t.ShareInfo == null)
                        {
                            t.ShareInfo = new ShareInfo();
                            t.ShareInfo.Created(DateTime.Now);
                            t.Salva();
                        }
                    }
                    catch { }
                    // Grid names come from the shared GrigliaUtils.pathStrutture, not from a path
                    // built from Name.
                    t.griglie = t.GetListOfGrids();
                    return t;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Like Carica, but it does not save again, and it reads grid names from the given path,
        /// for structures stored outside the usual folder.
        /// </summary>
        public static Structure CaricaEsterna(string fileXML, string path)
        {
            if (File.Exists(fileXML))
            {
                try {
                    Structure t;
                    t = CryptedSerializator.Deserialize<Structure>(fileXML);
                    try
                    {
                        if (t.ShareInfo == null)
                        {
                            t.ShareInfo = new ShareInfo();
                            t.ShareInfo.Created(DateTime.Now);
                        }
                    }
                    catch { }
                    t.griglie = t.GetListOfGrids(path);
					return t;
                }
                catch
                {
                    return null;
                }
            }
			return null;
        }

		/// <summary>
		/// Gives only the metadata. Here griglie stays null, so IndexOf returns -1 and
		/// RinominaCollegamenti cannot be used until griglie is filled.
		/// </summary>
		public static Structure CaricaSoloXml(string fileXML)
        {
            if (File.Exists(fileXML))
            {
                try {
                    Structure t;
                    t = CryptedSerializator.Deserialize<Structure>(fileXML);
                    if (t.ShareInfo == null)
					{
                        t.ShareInfo = new ShareInfo();
						t.ShareInfo.Created(DateTime.Now);
					}
                    return t;
                }
                catch
                {
                    return null;
                }
            }

            return null;
        }


        /// <summary>
        /// Lists the subfolder names under pathStrutture/Griglie. Example: ".../Griglie/Menu" is
        /// stored as "Menu". A missing folder or any other error gives an empty list instead of an
        /// exception.
        /// </summary>
        public GridList GetListOfGrids()
        {
            GridList gl = new GridList(GrigliaUtils.pathStrutture);
            try
            {
                string[] gridDir;
                gridDir = Directory.GetDirectories(GrigliaUtils.pathStrutture + "/Griglie/");
                foreach (string dir in gridDir)
                {
                    if (Directory.Exists(dir))
                    {
                        gl.Add(dir.Replace(GrigliaUtils.pathStrutture + "/Griglie/", ""));
                    }
                }
            }
            catch
            {
            }
            return gl;
        }
        /// <summary>
        /// pathStruttura should have no trailing slash, because "/Griglie/" is added and then
        /// removed by exact text match.
        /// </summary>
        public GridList GetListOfGrids(string pathStruttura)
        {
            GridList gl = new GridList(pathStruttura);
            try
            {
                string[] gridDir;
                gridDir = Directory.GetDirectories(pathStruttura + "/Griglie/");
                foreach (string dir in gridDir)
                {
                    if (Directory.Exists(dir))
                    {
                        gl.Add(dir.Replace(pathStruttura + "/Griglie/", ""));
                    }
                }
            }
            catch
            {
            }
            return gl;
        }

        /// <summary>
        /// Turns each serializable cell into a CellaView for this grid's name and stores it at the
        /// same index. viewCelle must already have at least cells.Count slots.
        /// </summary>
        private void ControllaDatiGriglia(Grid griglia, Context ctx)
        {
            for (int i = 0; i < griglia.cells.Count; i++)
            {
                CellaView c = griglia.cells[i].SerializableCellaToCella(ctx,griglia.name);
                griglia.viewCelle[i] = c;
            }
        }

        /// <summary>
        /// Looks through griglie by position and compares ListaNomi[i] to the name exactly, case
        /// included. It returns -1 when there is no match or when an exception occurs, such as
        /// griglie being null.
        /// </summary>
        public int IndexOf(string NomeGriglia)
        {
            if (EsisteGriglia(NomeGriglia))
            {
                try
                {
                    for (int i = 0; i < griglie.Count; i++)
                        if (griglie.ListaNomi != null && griglie.ListaNomi[i] == NomeGriglia)
                            return i;
                    return -1;
                }
                catch { return -1; }
            }
            else
                return -1;
        }

        public bool EsisteGriglia(string nome)
        {
            return true;
        }
    }
    /// <summary>
    /// Pairs a displayed string with the RectF where it is drawn.
    /// </summary>
    struct PosizioneStringa
    {
        public string stringa;
        public RectF rettangolo;
        public PosizioneStringa(string stringaVisualizzata, RectF rettangolo)
        {
            this.rettangolo = rettangolo;
            this.stringa = stringaVisualizzata;
        }
    }

    /// <summary>
    /// Pairs a displayed string with its measured System.Drawing.Size. The constructor argument
    /// named rettangolo holds that size.
    /// </summary>
    struct SizeStringa
    {
        public System.Drawing.Size size;
        public string stringaVisualizzata;
        public SizeStringa(string stringaVisualizzata, System.Drawing.Size rettangolo)
        {
            size = rettangolo;
            this.stringaVisualizzata = stringaVisualizzata;
        }
    }
}
