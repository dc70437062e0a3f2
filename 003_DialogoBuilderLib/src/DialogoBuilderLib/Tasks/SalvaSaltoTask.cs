/*
 * Imports a grid or a whole structure into the shared grid folder under
 * GrigliaUtils.pathStrutture, giving each copied grid a free folder name, and then links it to the
 * grid being edited in CreaStrutturaActivity through a jump command. OnPreExecute shows the
 * progress dialog and picks the free name for the target. RunInBackground copies the folders,
 * renames files, rewrites jump references and optionally cloned style IDs, and then updates either
 * the child or the parent side of the editor. OnPostExecute closes the dialog. The lists
 * collegamenti and collegamentiRinominati hold old and new grid names at matching indices, and
 * oldIdStili and newIdStili do the same for style IDs, so every rewrite step depends on that index
 * pairing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Base;
using DraveBex;

namespace DialogoBuilderLib
{

    /// <summary>
    /// RunInBackground always returns 0, so OnPostExecute only closes the dialog; the int
    /// parameters and progress values are never read.
    /// </summary>
    public class SalvaSaltoCSTask : AsyncTask<int, int, int>
    {

        DialogProgress pd;
        Context ctx;
        CreaStrutturaActivity parent;
        string basicPath;
        string path;
        /// <summary>
        /// nuovoNome starts equal to nome and gets a "(n)" suffix in OnPreExecute when that folder
        /// name is taken; AggiornaStatoPadre may later set both to the structure name.
        /// </summary>
        string nome;
        string nuovoNome;
        /// <summary>
        /// Original names of the grids to import, filled by OnPreExecute, CopyNeededFiles and the
        /// recursive link walk; entry i pairs with collegamentiRinominati[i].
        /// </summary>
        public List<String> collegamenti;
        /// <summary>
        /// Folder names actually used under pathStrutture/Griglie, index-aligned with collegamenti;
        /// equal to the old name when no folder of that name existed.
        /// </summary>
        List<String> collegamentiRinominati;
        /// <summary>
        /// Style IDs referenced by the copied grids; newIdStili holds, at the same index, the ID to
        /// write instead, which stays equal until RinominaStili saves a clone. Both lists are
        /// created in OnPreExecute, so GetShapeLinks and RinominaStili must not run before it.
        /// </summary>
        List<int> oldIdStili;
        List<int> newIdStili;
        /// <summary>
        /// SaltaAGrigliaSenzaLink copies one grid and strips its jumps, SaltaAGrigliaConLink copies
        /// a grid plus every grid reachable through its jumps, SaltaAStruttura copies every grid
        /// folder under path.
        /// </summary>
        TypeOfJump mode;
        /// <summary>
        /// True makes RunInBackground end with AggiornaStatoFiglio, false with AggiornaStatoPadre.
        /// </summary>
        bool figlioOpadre;
        bool importaStili;

        /// <summary>
        /// The activity is kept both as parent, for editor state, and as ctx, for resources and the
        /// dialog.
        /// </summary>
        public SalvaSaltoCSTask(CreaStrutturaActivity pcontext, string basicPath, string path, string nome, TypeOfJump mode, bool bfiglio, bool importaStili)
        {
            this.parent = pcontext;
            this.ctx = pcontext;
            this.basicPath = basicPath;
            this.path = path;
            this.nome = nome;
            this.mode = mode;
            this.figlioOpadre = bfiglio;
            this.importaStili = importaStili;
            this.nuovoNome = nome;
            collegamenti = new List<string>();
            collegamentiRinominati = new List<string>();
        }

        /// <summary>
        /// Depth-first walk over Jumps folders under pathStrutture that appends each grid reachable
        /// from nomeGriglia once, with a free target name. The Contains check before recursing
        /// stops cycles: a grid already listed, including the one added in OnPreExecute, is neither
        /// added again nor walked again. A null or empty name ends the branch.
        /// </summary>
        public void recursiveGetLinks(String nomeGriglia)
        {
            if (nomeGriglia != null && nomeGriglia != "")
            {
                string linkDirectory = GrigliaUtils.pathStrutture + "/Griglie/" + nomeGriglia + "/Jumps/";
                // The folder is created when missing so the link reader always gets an existing
                // directory; as a side effect the walk leaves empty Jumps folders behind.
                if (!Directory.Exists(linkDirectory)) Directory.CreateDirectory(linkDirectory);
                List<String> nomiGriglie = JumpLinkManager.NamesOfLinkedGrids(linkDirectory);
                foreach (string nomeGriglia1 in nomiGriglie)
                {
                    string nuovoNomeGriglia = nomeGriglia1;
                    // Finds the first free "(j)" suffix: if Griglie/A and Griglie/A(1) both exist,
                    // the loop stops at j = 2 and the new name is A(2). Only folders already on
                    // disk count as taken.
                    if (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNomeGriglia))
                    {
                        int j = 1;
                        String appendix = "(" + j.ToString() + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNomeGriglia + appendix))
                        {
                            j = j + 1;
                            appendix = "(" + j.ToString() + ")";
                        }
                        nuovoNomeGriglia = nuovoNomeGriglia + appendix;
                    }
                    if (!collegamenti.Contains(nomeGriglia1))
                    {
                        collegamentiRinominati.Add(nuovoNomeGriglia);
                        collegamenti.Add(nomeGriglia1);
                        recursiveGetLinks(nomeGriglia1);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the overload above, but the link folders are read from pathStruttura, the
        /// source structure, while free names are checked against pathStrutture, the destination.
        /// </summary>
        public void recursiveGetLinks(string pathStruttura, String nomeGriglia)
        {
            if (nomeGriglia != null && nomeGriglia != "")
            {
                string linkDirectory = pathStruttura + "/Griglie/" + nomeGriglia + "/Jumps/";
                if (!Directory.Exists(linkDirectory)) Directory.CreateDirectory(linkDirectory);
                List<String> nomiGriglie = JumpLinkManager.NamesOfLinkedGrids(linkDirectory);
                foreach (string nomeGriglia1 in nomiGriglie)
                {
                    string nuovoNomeGriglia = nomeGriglia1;
                    if (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNomeGriglia))
                    {
                        int j = 1;
                        String appendix = "(" + j.ToString() + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNomeGriglia + appendix))
                        {
                            j = j + 1;
                            appendix = "(" + j.ToString() + ")";
                        }
                        nuovoNomeGriglia = nuovoNomeGriglia + appendix;
                    }
                    if (!collegamenti.Contains(nomeGriglia1))
                    {
                        collegamentiRinominati.Add(nuovoNomeGriglia);
                        collegamenti.Add(nomeGriglia1);
                        recursiveGetLinks(pathStruttura, nomeGriglia1);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the distinct style IDs listed in the Shapes folder of each named grid under
        /// pathStrutture, adding each new ID to both oldIdStili and newIdStili so the pair starts
        /// as an identity mapping. A null list adds nothing. It reads the new folder names, so it
        /// must run after the copy.
        /// </summary>
        protected void GetShapeLinks(List<string> nomiGriglie)
        {
            if (nomiGriglie != null)
            {
                foreach (String nomeGriglia in nomiGriglie)
                {
                    string shapeLinkDirectory = GrigliaUtils.pathStrutture + "/Griglie/" + nomeGriglia + "/Shapes/";
                    if (!Directory.Exists(shapeLinkDirectory)) Directory.CreateDirectory(shapeLinkDirectory);
                    List<int> Ids = ShapeLinkManager.NamesOfLinkedShapes(shapeLinkDirectory);
                    foreach (int ID in Ids)
                    {
                        if (!oldIdStili.Contains(ID))
                        {
                            oldIdStili.Add(ID);
                            newIdStili.Add(ID);
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Runs before the background work: shows the dialog, resets both style lists and chooses
        /// nuovoNome.
        /// </summary>
        protected override void OnPreExecute()
        {
            this.pd = new DialogProgress(ctx);
            this.pd.SetMessage(ctx.Resources.GetString(Resource.String.pdMsgImporting));
            this.pd.Show();
            oldIdStili = new List<int>();
            newIdStili = new List<int>();
            switch (this.mode)
            {
                // In both grid modes the target grid becomes the first old/new pair, so later link
                // walks skip it and the rename loops treat it like any other copied grid.
                case TypeOfJump.SaltaAGrigliaSenzaLink:
                    if (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome))
                    {
                        int i = 1;
                        String appendix = "(" + i.ToString() + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + appendix))
                        {
                            i = i + 1;
                            appendix = "(" + i.ToString() + ")";
                        }
                        nuovoNome = nuovoNome + appendix;
                    }
                    collegamenti.Add(nome);
                    collegamentiRinominati.Add(nuovoNome);

                    break;
                case TypeOfJump.SaltaAGrigliaConLink:
                    if (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome))
                    {
                        int i = 1;
                        String appendix = "(" + i.ToString() + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + appendix))
                        {
                            i = i + 1;
                            appendix = "(" + i.ToString() + ")";
                        }
                        nuovoNome = nuovoNome + appendix;
                    }
                    collegamenti.Add(nome);
                    collegamentiRinominati.Add(nuovoNome);
                    break;
                // For a structure only the name is reserved here; the pairs come from
                // CopyNeededFiles, one per subfolder.
                case TypeOfJump.SaltaAStruttura:
                    if (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome))
                    {
                        int i = 1;
                        String appendix = "(" + i.ToString() + ")";
                        while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + appendix))
                        {
                            i = i + 1;
                            appendix = "(" + i.ToString() + ")";
                        }
                        nuovoNome = nuovoNome + appendix;
                    }
                    break;
            }
        }
        protected override void OnProgressUpdate(params int[] o)
        {
        }

        public void CopyNeededFiles()
        {
            switch (mode)
            {

                case TypeOfJump.SaltaAGrigliaSenzaLink:
                    // In this mode path is the grid folder itself; the preview image keeps its old
                    // file name after the copy, so it is renamed to match nuovoNome when the names
                    // differ.
                    DialogUtils.DirectoryCopy(path, GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, true);
                    if(nome!=nuovoNome && File.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nome + ".png")){
                        File.Move(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nome + ".png",
                            GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nuovoNome + ".png");
                    }
                    break;
                case TypeOfJump.SaltaAGrigliaConLink:
                    // In this mode path holds grid folders and basicPath is where jump links are
                    // read from. The loop then goes over every pair, index 0 being the target grid
                    // itself.
                    DialogUtils.DirectoryCopy(path + "/" + nome, GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, true);
                    recursiveGetLinks(basicPath, nome);
                    for (int i = 0; i < collegamenti.Count; i = i + 1)
                    {
                        string oldLink = collegamenti[i];
                        string newLink = collegamentiRinominati[i];
                        DialogUtils.DirectoryCopy(path + "/" + oldLink, GrigliaUtils.pathStrutture + "/Griglie/" + newLink, true);
                    }
                    break;
                case TypeOfJump.SaltaAStruttura:

                    // Each subfolder of path is one grid; its free name and pair are recorded
                    // here, and AggiornaTutto later renames the .dgr and .png files and the
                    // references among all of them.
                    DirectoryInfo d = new DirectoryInfo(path);
                    DirectoryInfo[] Griglie = d.GetDirectories();
                    foreach (DirectoryInfo di in Griglie)
                    {
                        string newnomeGriglia = di.Name;
                        if (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + newnomeGriglia))
                        {
                            int i = 1;
                            String appendix = "(" + i.ToString() + ")";
                            while (Directory.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + newnomeGriglia + appendix))
                            {
                                i = i + 1;
                                appendix = "(" + i.ToString() + ")";
                            }
                            newnomeGriglia = newnomeGriglia + appendix;
                        }
                        DialogUtils.DirectoryCopy(di.FullName, GrigliaUtils.pathStrutture + "/Griglie/" + newnomeGriglia, true);
                        collegamenti.Add(di.Name);
                        collegamentiRinominati.Add(newnomeGriglia);
                    }
                    break;
            }

        }

        /// <summary>
        /// For every style loaded from basicPath whose ID is in oldIdStili, saves a clone under an
        /// unused name and stores the clone's ID at the matching index of newIdStili. For a style
        /// "Bordo" when "Bordo" and "Bordo(1)" exist, counter reaches 2 and the clone is saved as
        /// "Bordo(2)"; if "Bordo" is free no suffix is added. Null entries are skipped.
        /// </summary>
        public void RinominaStili()
        {
            List<Shape> stili = DialogUtils.GetListaStili(basicPath);
            foreach (Shape Stile in stili)
            {
                if (Stile != null)
                {
                    for (int i = 0; i < oldIdStili.Count; i = i + 1)
                    {
                        if (oldIdStili[i] == Stile.ID)
                        {
                            // This local shadows the nuovoNome field and holds only the suffix.
                            String nuovoNome = "";
                            int counter = 0;
                            while (DialogUtils.getNomiStili().Contains(Stile.name + nuovoNome))
                            {
                                counter = counter + 1;
                                nuovoNome = "(" + counter.ToString() + ")";
                            }
                            Shape newShape = Stile.Clone();
                            newShape.Salva(Stile.name + nuovoNome);

                            // The ID read after Salva is what ReplaceShapes later writes into the
                            // copied grids in place of the old one.
                            newIdStili[i] = newShape.ID;
                        }
                    }

                }

            }
        }


        /// <summary>
        /// Rewrites references inside the folder nuovoNome only: with links kept, each old grid
        /// name becomes its new name and each old style ID its new ID; without links, all jumps are
        /// removed. Then nome.dgr is renamed to nuovoNome.dgr when present.
        /// </summary>
        public void AggiornaFiglio()
        {
            if (mode != TypeOfJump.SaltaAGrigliaSenzaLink)
            {
                for (int i = 0; i < collegamentiRinominati.Count; i++)
                {
                    string nomeSalto = collegamenti[i];
                    string nomeSaltoModificato = collegamentiRinominati[i];
                    JumpLinkManager.ReplaceJump(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, nomeSalto, nomeSaltoModificato);
                }
                for (int i = 0; i < newIdStili.Count; i = i + 1)
                {
                    int oldIndex = oldIdStili[i];
                    int newIndex = newIdStili[i];
                    ShapeLinkManager.ReplaceShape(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, oldIndex, newIndex);
                }
                
            }
            else
            {
                JumpLinkManager.DeleteAllJumps(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome);
            }
            String griglia = GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nome + ".dgr";
            String griglia1 = GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nuovoNome + ".dgr";
            if (File.Exists(griglia))
                File.Move(griglia,
                    griglia1);
        }

        /// <summary>
        /// Performs the same steps as AggiornaFiglio.
        /// </summary>
        public void AggiornaPadre()
        {
            if (mode != TypeOfJump.SaltaAGrigliaSenzaLink)
            {
                for (int i = 0; i < collegamentiRinominati.Count; i++)
                {
                    string nomeSalto = collegamenti[i];
                    string nomeSaltoModificato = collegamentiRinominati[i];
                    JumpLinkManager.ReplaceJump(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, nomeSalto, nomeSaltoModificato);
                }
                for (int i = 0; i < newIdStili.Count; i = i + 1)
                {
                    int oldIndex = oldIdStili[i];
                    int newIndex = newIdStili[i];
                    ShapeLinkManager.ReplaceShape(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome, oldIndex, newIndex);
                }
            }
            else
            {
                JumpLinkManager.DeleteAllJumps(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome);
            }
            String griglia = GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nome + ".dgr";
            String griglia1 = GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nuovoNome + ".dgr";
            if (File.Exists(griglia))
                File.Move(griglia,
                    griglia1);
        }

        /// <summary>
        /// Fixes up every copied grid after CopyNeededFiles: optionally clones referenced styles,
        /// renames each grid's .dgr and .png to its folder name, rewrites jumps and style IDs
        /// inside it, and adds its name to the editor's current structure.
        /// </summary>
        public void AggiornaTutto()
        {
            // The style step comes first because ReplaceShapes below reads both ID lists; with
            // importaStili false they stay empty.
            if (importaStili)
            {
                GetShapeLinks(collegamentiRinominati);
                RinominaStili();
            }
            for (int i = 0; i < collegamentiRinominati.Count; i++)
            {
                String nome1 = collegamentiRinominati[i];
                String nome2 = collegamenti[i];
                // A renamed folder still holds files with the old name: folder A(1) contains A.dgr
                // and A.png, which become A(1).dgr and A(1).png.
                if (nome1 != nome2)
                {
                    String directorygriglia = GrigliaUtils.pathStrutture + "/Griglie/" + nome1 + "/" + nome2 + ".dgr";
                    String directorygriglia1 = GrigliaUtils.pathStrutture + "/Griglie/" + nome1 + "/" + nome1 + ".dgr";
                    String imagegriglia = GrigliaUtils.pathStrutture + "/Griglie/" + nome1 + "/" + nome2 + ".png";
                    String imagegriglia1 = GrigliaUtils.pathStrutture + "/Griglie/" + nome1 + "/" + nome1 + ".png";
                    if (File.Exists(directorygriglia))
                        File.Move(directorygriglia,
                            directorygriglia1);
                    if (File.Exists(imagegriglia))
                        File.Move(imagegriglia,
                            imagegriglia1);
                }
                // Any copied grid may jump to any other, so each grid is checked against all
                // pairs; pairs with unchanged names are skipped.
                for (int j = 0; j < collegamentiRinominati.Count; j++)
                {
                    String nomeSalto = collegamenti[j];
                    String nomeSaltoModificato = collegamentiRinominati[j];
                    if(nomeSaltoModificato!=nomeSalto)

                        JumpLinkManager.ReplaceJump(GrigliaUtils.pathStrutture + "/Griglie/" + nome1, nomeSalto, nomeSaltoModificato);
                }
                ShapeLinkManager.ReplaceShapes(oldIdStili, newIdStili, GrigliaUtils.pathStrutture + "/Griglie/" + nome1);
                parent.attuale.griglie.Add(nome1);
            }
            // In this mode only the grid itself was copied, so its jumps are removed.
            if (mode == TypeOfJump.SaltaAGrigliaSenzaLink)
            {
                JumpLinkManager.DeleteAllJumps(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome);
            }
        }

        /// <summary>
        /// Runs off the UI thread. The order matters: the folders must exist before AggiornaTutto
        /// renames inside them, and the style list is recomputed after new styles may have been
        /// saved.
        /// </summary>
        protected override int RunInBackground(params int[] o)
        {
            CopyNeededFiles();
            AggiornaTutto();
            DialogUtils.CalcolaListaStili(GrigliaUtils.pathStrutture);
            if (figlioOpadre)
            {
                AggiornaStatoFiglio();
            }
            else
            {
                AggiornaStatoPadre();
            }
            return 0;

        }
        /// <summary>
        /// Adds or replaces the jump on the selected cell of the current parent grid so it points
        /// at nuovoNome, saves and reloads that grid, then loads the imported grid into the child
        /// preview.
        /// </summary>
        public void AggiornaStatoFiglio()
        {
            // requestCode defaults to the current child index; when the selected cell already has
            // a jump, it becomes the index of the grid that jump targets, so the import takes that
            // slot.
            int requestCode = parent.FiglioAttuale;
            if (parent.selectionHistory[parent.PadreAttuale].haSalta())
            {
                requestCode = parent.attuale.IndexOf(parent.selectionHistory[parent.PadreAttuale].getSalto());
                // A jump command is a two-item list: the label, then the target name.
                if (mode == TypeOfJump.SaltaAGrigliaSenzaLink || mode == TypeOfJump.SaltaAGrigliaConLink)
                    parent.selectionHistory[parent.PadreAttuale].rimpiazzaSalto(new List<String>() { "Salta a Griglia", nuovoNome });
                else
                    parent.selectionHistory[parent.PadreAttuale].rimpiazzaSalto(new List<String>() { "Salta a Struttura", nuovoNome });
            }
            else
            {
                if (mode == TypeOfJump.SaltaAGrigliaSenzaLink || mode == TypeOfJump.SaltaAGrigliaConLink)
                    parent.selectionHistory[parent.PadreAttuale].comandi.Add(new List<String>() { "Salta a Griglia", nuovoNome });
                else
                    parent.selectionHistory[parent.PadreAttuale].comandi.Add(new List<String>() { "Salta a Struttura", nuovoNome });
            }
            // The parent preview's GrigliaView is child 1 of the first child of
            // anteprime[PadreAttuale]; its Id serves as an index into attuale.griglie.
            GrigliaView gr = (GrigliaView)(((ViewGroup)(LinearLayout)((ViewGroup)parent.anteprime[parent.PadreAttuale]).GetChildAt(0)).GetChildAt(1));

            // The same change is made on the matching CellaView, found by cell ID, so the saved
            // grid and selectionHistory agree.
            foreach (CellaView c in parent.attuale.griglie[gr.Id].viewCelle)
            {
                if (c.ID == parent.selectionHistory[parent.PadreAttuale].ID)
                {
                    if (c.haSalta())
                    {
                        if (mode == TypeOfJump.SaltaAGrigliaSenzaLink || mode == TypeOfJump.SaltaAGrigliaConLink)
                            c.rimpiazzaSalto(new List<string>() { "Salta a Griglia", nuovoNome });
                        else
                            c.rimpiazzaSalto(new List<string>() { "Salta a Struttura", nuovoNome });
                    }
                    else
                    {
                        if (mode == TypeOfJump.SaltaAGrigliaSenzaLink || mode == TypeOfJump.SaltaAGrigliaConLink)
                            c.comandi.Add(new List<String>() { "Salta a Griglia", nuovoNome });
                        else
                            c.comandi.Add(new List<String>() { "Salta a Struttura", nuovoNome });
                    }
                    break;
                }
            }
            parent.attuale.griglie[gr.Id].Salva();
            // Reloads the parent grid from its .dgr so the in-memory grid matches what was saved.
            parent.attuale.griglie[gr.Id] = Base.Grid.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + parent.attuale.griglie[gr.Id].name + "/" + parent.attuale.griglie[gr.Id].name + ".dgr", parent);
            Grid nuovo = Grid.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nuovoNome + ".dgr", parent);
            if (nuovo != null)
            {
                // At -1 there is no slot to reuse: the grid is appended and gets a new empty
                // preview.
                if (requestCode == -1)
                {
                    parent.attuale.griglie.Add(nuovo);
                    parent.FiglioAttuale = parent.attuale.griglie.Count - 1;
                    parent.RunOnUiThread(() => { new CaricaGrigliaInTask(parent, parent.attuale.IndexOf(nuovoNome), nuovoNome, nuovo, parent.AggiungiGrigliaVuota(parent.attuale.IndexOf(nuovoNome), nuovo.name, parent.selectionHistory[parent.PadreAttuale].ID), parent.selectionHistory[parent.PadreAttuale].ID).Execute(); });
                }
                else
                {
                    // Otherwise the grid replaces the old jump target and is loaded into the
                    // existing view of the next preview level, found through the old FiglioAttuale
                    // before it is updated.
                    parent.attuale.griglie[requestCode] = nuovo;
                    parent.RunOnUiThread(() =>
                    {
                        LinearLayout outer = ((LinearLayout)((ViewGroup)parent.anteprime[parent.PadreAttuale+1]).GetChildAt(0));
                        GrigliaView griglia1 = (GrigliaView)outer.FindViewById(parent.FiglioAttuale);
                        new CaricaGrigliaInTask(parent, parent.attuale.IndexOf(nuovoNome), nuovoNome, nuovo, griglia1,parent.selectionHistory[parent.selectionHistory.Count-1].ID).Execute();
                        parent.FiglioAttuale = requestCode;
                    });
                }
                parent.RunOnUiThread(() => { parent.ImpostaBottoni(true, true); });
            }
            else
            {
                parent.RunOnUiThread(() => { Toast.MakeText(parent, Resource.String.tMsgUnknownError, ToastLength.Short).Show(); });
            }
        }

        /// <summary>
        /// Links the imported grid from the level above the current one or, at the root level,
        /// makes it the structure's root grid.
        /// </summary>
        public void AggiornaStatoPadre()
        {
            int requestCode;
            if (parent.PadreAttuale != 0)
            {
                // requestCode defaults to the Id of the current preview's grid view; the cell at
                // the previous selection level receives the jump.
                requestCode = (((ViewGroup)(LinearLayout)((ViewGroup)parent.anteprime[parent.PadreAttuale]).GetChildAt(0)).GetChildAt(1)).Id;
                if (parent.selectionHistory[parent.PadreAttuale - 1].haSalta())
                {
                    requestCode = parent.attuale.IndexOf(parent.selectionHistory[parent.PadreAttuale - 1].getSalto());
                    if (mode == TypeOfJump.SaltaAGrigliaSenzaLink || mode == TypeOfJump.SaltaAGrigliaConLink)
                        parent.selectionHistory[parent.PadreAttuale - 1].rimpiazzaSalto(new List<string>() { "Salta a Griglia", nuovoNome });
                    else
                        parent.selectionHistory[parent.PadreAttuale - 1].rimpiazzaSalto(new List<string>() { "Salta a Struttura", nuovoNome });
                }
                else
                {
                    if (mode == TypeOfJump.SaltaAGrigliaSenzaLink || mode == TypeOfJump.SaltaAGrigliaConLink)
                        parent.selectionHistory[parent.PadreAttuale - 1].comandi.Add(new List<String>() { "Salta a Griglia", nuovoNome });
                    else
                        parent.selectionHistory[parent.PadreAttuale - 1].comandi.Add(new List<String>() { "Salta a Struttura", nuovoNome });
                }
                // Saves the grid one level up after its cell was edited.
                GrigliaView gr = (GrigliaView)(((ViewGroup)(LinearLayout)((ViewGroup)parent.anteprime[parent.PadreAttuale - 1]).GetChildAt(0)).GetChildAt(1));
                parent.attuale.griglie[gr.Id].Salva();
            }
            else
            {
                Console.WriteLine("Ok, siamo nel caso fatidico in cui la griglia caricata è il padre dell'intera struttura.");
                // At level 0 the imported folder is renamed to the structure name, its name field
                // is set and saved, and nome and nuovoNome follow so the load below reads the
                // renamed file. If that load returns null the names stay unchanged.
                requestCode = 0;
                DialogUtils.rinominaGriglia(GrigliaUtils.pathStrutture, nuovoNome, parent.attuale.Name, true);
                Grid tmp = Base.Grid.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + parent.attuale.Name + "/" + parent.attuale.Name + ".dgr", parent);
                Console.WriteLine("tmp caricato.");
                if (tmp != null) {
                    Console.WriteLine("tmp!=null");
                    tmp.name = parent.attuale.Name;
                    tmp.Salva();
                    nuovoNome = parent.attuale.Name;
                    nome = parent.attuale.Name;
                    
                }
                parent.attuale.Salva();
                
            }
            
            Grid nuovo = Grid.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + nuovoNome + "/" + nuovoNome + ".dgr", parent);
            // At the root requestCode is 0, so this branch runs; otherwise it depends on the index
            // found above.
            if (requestCode != -1)
            {
                Console.WriteLine("requestcode != -1");
                parent.attuale.griglie.Add(nuovo);
                parent.RunOnUiThread(() =>
                {
                    LinearLayout outer = ((LinearLayout)((ViewGroup)parent.anteprime[parent.PadreAttuale]).GetChildAt(0));
                    GrigliaView griglia1 = (GrigliaView)((ViewGroup)outer).GetChildAt(1);
                    // With an empty selection history the view's Id is set to the grid's index and
                    // the grid is loaded directly, passing -1.
                    if (parent.selectionHistory.Count != 0)
                    {
                        
                        new CaricaGrigliaInTask(parent, parent.attuale.IndexOf(nuovoNome), nuovoNome, nuovo, griglia1, parent.selectionHistory[parent.selectionHistory.Count-1].ID).Execute();
                        Console.WriteLine("selectionHistory.Count!=0");
                    }
                    else
                    {
                        griglia1.Id = parent.attuale.IndexOf(nuovoNome);
                        parent.CaricaGrigliaIn(nuovo, griglia1, -1);
                        Console.WriteLine("selectionHistory.Count==0");
                    }
                });
            }

            parent.RunOnUiThread(() =>
           {
               parent.ImpostaBottoni(false, true);
           });
        }

        /// <summary>
        /// Runs on the UI thread after RunInBackground; the dialog is marked complete before it is
        /// dismissed.
        /// </summary>
        protected override void OnPostExecute(int result)
        {
            pd.Completed = true;
            pd.Dismiss();
        }
    }
}
