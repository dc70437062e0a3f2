/*
 * Imports a grid, or a whole structure folder, into GrigliaUtils.pathStrutture/Griglie under names
 * that do not collide with existing folders. A taken name gets a "(n)" suffix. Each source folder
 * name is kept in collegamenti, and its destination name sits at the same index in
 * collegamentiRinominati; shape IDs are paired the same way in oldIdStili/newIdStili. OnPreExecute
 * picks the main destination name. RunInBackground copies files, then rewrites jump links, shape
 * IDs and file names inside the copies. OnPostExecute records the new name in the parent's command
 * list and closes the progress dialog. The TypeOfJump mode decides what is copied and whether
 * links are kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Base;
using DraveBex;
using Newtonsoft.Json;
using static DraveBex.DialogProgress;

namespace DialogoBuilderLib
{
    /// <summary>
    /// AsyncTask that runs the import with a progress dialog shown from OnPreExecute until
    /// OnPostExecute.
    /// </summary>
    public class SalvaSaltoCTask : AsyncTask<int, int, int>
    {
        DialogProgress pd;
        ComandiActivity parent;
        string path;
        string nomeStruttura;
        string nome;
        string nuovoNome;
        /// <summary>
        /// Source grid folder names; index i matches collegamentiRinominati[i], and both lists must
        /// stay the same length.
        /// </summary>
        List<string> collegamenti;
        List<string> collegamentiRinominati;
        /// <summary>
        /// Shape IDs found in the copied grids; newIdStili[i] holds the replacement for
        /// oldIdStili[i].
        /// </summary>
        List<int> oldIdStili;
        List<int> newIdStili;
        TextView t;
        string comando;
        /// <summary>
        /// Index of a child in parent.comandiSceltiCont to delete after a new command is added; -1
        /// means none.
        /// </summary>
        int eliminazione;
        bool modifica;
        TypeOfJump mode;


        public SalvaSaltoCTask(ComandiActivity pcontext, String path, String nomeStruttura, String nome, bool modifica, int eliminazione, String cmd, TextView t, TypeOfJump mode)
        {
            this.parent = pcontext;
            this.path = path;
            this.nome = nome;
            this.eliminazione = eliminazione;
            this.comando = cmd;
            this.modifica = modifica;
            this.t = t;
            this.mode = mode;
            // Starts equal to the requested name; OnPreExecute adds a suffix if a folder with that
            // name already exists.
            nuovoNome = nome;
            collegamenti = new List<string>();
            collegamentiRinominati = new List<string>();
            this.oldIdStili = new List<int>();
            this.newIdStili = new List<int>();
            this.nomeStruttura = nomeStruttura;
        }

        /// <summary>
        /// Walks jump links depth first, starting from the grid's Jumps folder under pathStrutture.
        /// Each grid not yet in collegamenti is recorded with a free destination name and then
        /// followed. The Contains check stops cycles between grids that link to each other.
        /// </summary>
        protected void recursiveGetLinks(String nomeGriglia)
        {
            if (nomeGriglia != null && nomeGriglia != "")
            {
                string pathCollegamento = GrigliaUtils.pathStrutture + "/Griglie/" + nomeGriglia + "/Jumps/";

                // Creates the Jumps folder when it is missing, so the link lookup always has a
                // folder to read.
                if (!Directory.Exists(pathCollegamento))
                    Directory.CreateDirectory(pathCollegamento);

                List<string> names = JumpLinkManager.NamesOfLinkedGrids(pathCollegamento);
                foreach (string name in names)
                {
                    string newName = name;
                    // Finds a free name by trying "(1)", "(2)" and so on. For example, if "A" and
                    // "A(1)" exist, the result is "A(2)".
                    if (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + newName))
                    {
                        int i = 1;
                        string suffiso = "(" + i + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + newName + suffiso))
                        {
                            i++;
                            suffiso = "(" + i + ")";
                        }
                        newName = newName + suffiso;
                    }

                    // The suffixed name computed above is discarded for grids already recorded.
                    if (!collegamenti.Contains(name))
                    {
                        this.collegamentiRinominati.Add(newName);
                        this.collegamenti.Add(name);
                        recursiveGetLinks(name);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the one-argument overload, but it reads links from the source structure at
        /// pathStruttura. Free names are still checked against the destination pathStrutture, where
        /// the copies will go.
        /// </summary>
        public void recursiveGetLinks(string pathStruttura, String nomeGriglia)
        {
            if (nomeGriglia != null && nomeGriglia != "")
            {
                string pathCollegamento = pathStruttura + "/Griglie/" + nomeGriglia + "/Jumps/";

                if (!Directory.Exists(pathCollegamento))
                    Directory.CreateDirectory(pathCollegamento);

                List<string> names = JumpLinkManager.NamesOfLinkedGrids(pathCollegamento);
                foreach (string name in names)
                {
                    string newName = name;
                    // Name clashes are checked in the destination tree, not in the source
                    // structure.
                    if (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + newName))
                    {
                        int i = 1;
                        string suffiso = "(" + i + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + newName + suffiso))
                        {
                            i++;
                            suffiso = "(" + i + ")";
                        }
                        newName = newName + suffiso;
                    }

                    if (!collegamenti.Contains(name))
                    {
                        this.collegamentiRinominati.Add(newName);
                        this.collegamenti.Add(name);
                        recursiveGetLinks(pathStruttura, name);
                    }
                }
            }
        }
        /// <summary>
        /// Collects the distinct shape IDs referenced by the given grids' Shapes folders under
        /// pathStrutture.
        /// </summary>
        protected void GetShapeLinks(List<string> nomiGriglie)
        {
            if (nomiGriglie != null)
            {
                foreach (string nomeGriglia in nomiGriglie)
                {
                    string pathCollegamento = GrigliaUtils.pathStrutture + "/Griglie/" + nomeGriglia + "/Shapes/";

                    if (!Directory.Exists(pathCollegamento))
                        Directory.CreateDirectory(pathCollegamento);

                    List<int> names = ShapeLinkManager.NamesOfLinkedShapes(pathCollegamento);
                    foreach (int name in names)
                    {
                        if (!oldIdStili.Contains(name))
                        {
                            oldIdStili.Add(name);
                            // The new ID starts equal to the old one; RinominaStili replaces it
                            // only for shapes it saves again.
                            newIdStili.Add(name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the progress dialog and resets the shape lists. It then picks the main destination
        /// name, before RunInBackground uses nuovoNome for every path.
        /// </summary>
        protected override void OnPreExecute()
        {
            pd = new DialogProgress(parent);
            pd.SetMessage(parent.Resources.GetString(Resource.String.pdMsgImporting));
            pd.Show();

            this.oldIdStili = new List<int>();
            this.newIdStili = new List<int>();

            switch (mode)
            {
                case TypeOfJump.SaltaAGrigliaSenzaLink:
                    if (System.IO.Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome))
                    {
                        int i = 1;
                        string suffisso = "(" + i + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + suffisso))
                        {
                            i++;
                            suffisso = "(" + i + ")";
                        }
                        nuovoNome = nuovoNome + suffisso;
                    }

                    // In both grid modes the main grid becomes the first name pair, so the later
                    // loops rename and relink it like any linked grid.
                    this.collegamenti.Add(this.nome);
                    this.collegamentiRinominati.Add(this.nuovoNome);
                    break;
                case TypeOfJump.SaltaAGrigliaConLink:
                    if (System.IO.Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome))
                    {
                        int i = 1;
                        string suffisso = "(" + i + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + suffisso))
                        {
                            i++;
                            suffisso = "(" + i + ")";
                        }
                        nuovoNome = nuovoNome + suffisso;
                    }

                    this.collegamenti.Add(this.nome);
                    this.collegamentiRinominati.Add(this.nuovoNome);
                    break;
                // For a whole structure only nuovoNome is suffixed here; the name pairs come from
                // the subfolders in CopyNeededFiles.
                case TypeOfJump.SaltaAStruttura:
                    if (System.IO.Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome))
                    {
                        int i = 1;
                        string suffisso = "(" + i + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + suffisso))
                        {
                            i++;
                            suffisso = "(" + i + ")";
                        }
                        nuovoNome = nuovoNome + suffisso;
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies source folders into the destination tree; the copy depends on mode. It must run
        /// before AggiornaTutto, which works on the copied folders under their new names.
        /// </summary>
        public void CopyNeededFiles()
        {
            switch (mode)
            {
                case TypeOfJump.SaltaAGrigliaSenzaLink:
                    DialogUtils.DirectoryCopy(path, GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, true);
                    // Here path is the grid folder itself. After copying, its image named after
                    // the old grid is renamed to match the new folder.
                    if (nome != nuovoNome && File.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nome + ".png"))
                    {
                        File.Move(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nome + ".png", GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nuovoNome + ".png");
                    }
                    break;
                case TypeOfJump.SaltaAGrigliaConLink:
                    DialogUtils.DirectoryCopy(path + "/" + nome, GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, true);
                    // Removing "/Griglie" from path gives the source structure root that the
                    // two-argument recursiveGetLinks expects.
                    string s = path.Replace("/Griglie", "");
                    recursiveGetLinks(s, nome);

                    // The pair list starts with the main grid added in OnPreExecute, so that
                    // folder is copied again, over the copy just made.
                    for (int i = 0; i < this.collegamenti.Count; i++)
                    {
                        string colleg = this.collegamenti[i];
                        string newColleg = this.collegamentiRinominati[i];
                        DialogUtils.DirectoryCopy(path + "/" + colleg, GrigliaUtils.pathStrutture + "/Griglie/" + newColleg, true);
                    }
                    break;
                case TypeOfJump.SaltaAStruttura:
                    // Each subfolder of path is copied under a free name, and its pair is recorded
                    // for the relinking in AggiornaTutto.
                    DirectoryInfo d = new DirectoryInfo(this.path);
                    DirectoryInfo[] dirs = d.GetDirectories();
                    foreach (DirectoryInfo di in dirs)
                    {
                        string newFzName = di.Name;
                        if (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + newFzName))
                        {
                            int i = 1;
                            string suffisso = "(" + i + ")";
                            while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + newFzName + suffisso))
                            {
                                i++;
                                suffisso = "(" + i + ")";
                            }
                            newFzName = newFzName + suffisso;
                        }

                        DialogUtils.DirectoryCopy(di.FullName, GrigliaUtils.pathStrutture + "/Griglie/" + newFzName, true);
                        this.collegamenti.Add(di.Name);
                        this.collegamentiRinominati.Add(newFzName);
                    }
                    break;
            }
        }

        /// <summary>
        /// Saves every shape of the structure whose ID was collected, under a name not yet in
        /// getNomiStili. It stores the ID the shape holds after saving as the replacement. The
        /// suffix starts empty, then "(1)", "(2)" and so on.
        /// </summary>
        public void RinominaStili()
        {
            List<Shape> allShapes = DialogUtils.GetListaStili(GrigliaUtils.pathBase + "/Strutture/" + this.nomeStruttura);
            foreach (Shape sh in allShapes)
            {
                for (int j = 0; j < this.oldIdStili.Count; j++)
                {
                    if (this.oldIdStili[j] == sh.ID)
                    {
                        string suffiso = "";
                        int count = 0;

                        while (DialogUtils.getNomiStili().Contains(sh.name + suffiso))
                        {
                            count++;
                            suffiso = "(" + count + ")";
                        }

                        sh.Salva(sh.name + suffiso);
                        // The index j ties the saved shape's ID to the same slot as its old ID in
                        // oldIdStili.
                        this.newIdStili[j] = sh.ID;
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites only the main copied grid. In SenzaLink mode all its jumps are removed;
        /// otherwise every name pair and shape ID pair is applied to it. Finally its .dgr file is
        /// renamed from the old grid name to nuovoNome.
        /// </summary>
        public void AggiornaFiglio()
        {
            if (mode == TypeOfJump.SaltaAGrigliaSenzaLink)
            {
                JumpLinkManager.DeleteAllJumps(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome);
            }
            else
            {
                for (int i = 0; i < this.collegamentiRinominati.Count; i++)
                {
                    string colleg = this.collegamenti[i];
                    string newColleg = this.collegamentiRinominati[i];

                    JumpLinkManager.ReplaceJump(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, colleg, newColleg);
                }

                for (int i = 0; i < this.newIdStili.Count; i++)
                {
                    int old = this.oldIdStili[i];
                    int newid = this.newIdStili[i];

                    ShapeLinkManager.ReplaceShape(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, old, newid);
                }
            }

            // The .dgr file is renamed only if a file with the old name is there.
            string from = GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + this.nome + ".dgr";
            String to = GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nuovoNome + ".dgr";

            if (System.IO.File.Exists(from))
                System.IO.File.Move(from, to);
        }

        /// <summary>
        /// Performs the same steps as AggiornaFiglio on the main copied grid nuovoNome.
        /// </summary>
        public void AggiornaPadre()
        {
            if (mode == TypeOfJump.SaltaAGrigliaSenzaLink)
            {
                JumpLinkManager.DeleteAllJumps(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome);
            }
            else
            {
                for (int i = 0; i < this.collegamentiRinominati.Count; i++)
                {
                    string colleg = this.collegamenti[i];
                    string newColleg = this.collegamentiRinominati[i];

                    JumpLinkManager.ReplaceJump(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, colleg, newColleg);
                }

                for (int i = 0; i < this.newIdStili.Count; i++)
                {
                    int old = this.oldIdStili[i];
                    int newid = this.newIdStili[i];

                    ShapeLinkManager.ReplaceShape(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, old, newid);
                }
            }

            string from = GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + this.nome + ".dgr";
            String to = GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nuovoNome + ".dgr";

            if (System.IO.File.Exists(from))
                System.IO.File.Move(from, to);
        }

        /// <summary>
        /// Runs after the copy. It settles shape IDs first, then fixes every copied grid: it
        /// renames the .dgr and .png files to the folder name, points jumps at renamed grids, and
        /// replaces shape IDs.
        /// </summary>
        public void AggiornaTutto()
        {
            if (mode != TypeOfJump.SaltaAGrigliaSenzaLink)
            {
                // GetShapeLinks must fill oldIdStili before RinominaStili can assign new IDs to
                // those slots.
                GetShapeLinks(this.collegamentiRinominati);
                this.RinominaStili();
            }
            else
            {
                // Without links, the main copy drops its shape links, and the shape ID lists stay
                // empty.
                ShapeLinkManager.DeleteAllShapeLink(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome);
            }

            for (int row = 0; row < this.collegamentiRinominati.Count; row++)
            {
                string newColleg = this.collegamentiRinominati[row];
                string colleg = this.collegamenti[row];

                // Files inside a renamed folder still carry the old grid name, so they are moved
                // to match the folder.
                if (newColleg != colleg)
                {
                    string from = GrigliaUtils.pathStrutture + "/Griglie/" + newColleg + "/" + colleg + ".dgr";
                    String to = GrigliaUtils.pathStrutture + "/Griglie/" + newColleg + "/" + newColleg + ".dgr";

                    string from2 = GrigliaUtils.pathStrutture + "/Griglie/" + newColleg + "/" + colleg + ".png";
                    String to2 = GrigliaUtils.pathStrutture + "/Griglie/" + newColleg + "/" + newColleg + ".png";

                    if (System.IO.File.Exists(from))
                        System.IO.File.Move(from, to);
                    if (System.IO.File.Exists(from2))
                        System.IO.File.Move(from2, to2);
                }

                // Jumps in this grid that point to any renamed grid are changed to the new name;
                // pairs with unchanged names are skipped.
                for (int i = 0; i < this.collegamentiRinominati.Count; i++)
                {
                    string colleg2 = this.collegamenti[i];
                    string newColleg2 = this.collegamentiRinominati[i];

                    if (newColleg2 != colleg2)
                        JumpLinkManager.ReplaceJump(GrigliaUtils.pathStrutture + "/Griglie/" + newColleg, colleg2, newColleg2);
                }

                //Reinserisce tutti gli stili relativi (sostituisce tutti gli id con quelli nuovi)
                ShapeLinkManager.ReplaceShapes(this.oldIdStili, this.newIdStili, GrigliaUtils.pathStrutture + "/Griglie/" + newColleg);
            }
        }

        /// <summary>
        /// The order is fixed: copy, then relink and rename, then recompute the style list from the
        /// destination tree.
        /// </summary>
        protected override int RunInBackground(params int[] o)
        {
            this.CopyNeededFiles();
            this.AggiornaTutto();

            DialogUtils.CalcolaListaStili(GrigliaUtils.pathStrutture);

            // Jumps are cleared again at the end, so the imported grid keeps no links in this
            // mode.
            if (this.mode == TypeOfJump.SaltaAGrigliaSenzaLink)
                JumpLinkManager.DeleteAllJumps(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome);

            return 0;
        }

        /// <summary>
        /// Runs after the import. When editing, it renames the command; otherwise it adds a new
        /// command and optionally deletes the one at eliminazione.
        /// </summary>
        protected override void OnPostExecute(int result)
        {
            if (this.modifica)
            {
                t.Text = nuovoNome;
                // Every temporary command whose first element equals comando gets nuovoNome as its
                // second element.
                for (int j = 0; j < parent.comandiTemporanei.Count; j++)
                {
                    if (parent.comandiTemporanei[j][0] == comando)
                        parent.comandiTemporanei[j][1] = nuovoNome;
                }
            }
            else
            {
                // A new entry of [comando, nuovoNome] is added to the end of comandiTemporanei.
                parent.comandiTemporanei.Add(new List<string>());
                parent.comandiTemporanei[parent.comandiTemporanei.Count - 1].Add(comando);
                parent.comandiTemporanei[parent.comandiTemporanei.Count - 1].Add(nuovoNome);
                // Passing the current child count as the position adds the command view after the
                // existing ones.
                parent.aggiungiComando(parent.comandiTemporanei[parent.comandiTemporanei.Count - 1].ToArray(), parent.comandiSceltiCont.ChildCount);
                if (!(eliminazione == -1))
                {
                    Android.Views.View view = parent.comandiSceltiCont.GetChildAt(eliminazione);
                    // The removal is done by calling EliminaComandoTask.OnPostExecute directly, on
                    // the view found at the index given in the constructor.
                    new ComandiActivity.EliminaComandoTask(view, parent, parent).OnPostExecute();
                }
            }
            // The dialog is marked completed before it is dismissed.
            pd.Completed = true;
            pd.Dismiss();
        }
    }
}
