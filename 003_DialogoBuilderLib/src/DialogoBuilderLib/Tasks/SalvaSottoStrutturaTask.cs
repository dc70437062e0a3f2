/*
 * Saves, in the background, a sub-structure made of a starting grid and every grid reachable from
 * it through jump links, under a new name, then reports the outcome with a toast. RunInBackground
 * seeds the list with the start grid, walks the Jumps folders depth first and passes the list to
 * DialogUtils.salvaSottostruttura; a false result becomes -1, which OnPostExecute turns into the
 * failure message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using DraveBex;
using Android.Widget;
using Base;

namespace DialogoBuilderLib
{
    public class SalvaSottoStrutturaTask : AsyncTask<int, int, int>
    {
        DialogProgress pd;
        Activity context;
        string nuovoNome;
        string nuovoPadre;
        /// <summary>
        /// Grid names to save: the start grid first, then each reachable grid once, in discovery
        /// order.
        /// </summary>
        List<String> nomiGriglie = new List<string>();

        public SalvaSottoStrutturaTask(Activity pcontext, string grigliaDiPartenza, string nome)
        {
            context = pcontext;
            nuovoPadre = grigliaDiPartenza;
            nuovoNome = nome;
        }
        /// <summary>
        /// The local list shadows the field; the Contains check on the field stops cycles, and
        /// seeding the start grid first keeps a link back to it from adding it twice.
        /// </summary>
        protected void recursiveGetLinks(String nomeGriglia)
        {
            if (nomeGriglia != null && nomeGriglia != "")
            {
                string linkDirectory = GrigliaUtils.pathStrutture + "/Griglie/" + nomeGriglia + "/Jumps/";
                if (!Directory.Exists(linkDirectory)) Directory.CreateDirectory(linkDirectory);
                List<String> nomiGriglie = JumpLinkManager.NamesOfLinkedGrids(linkDirectory);
                foreach (String nomeGriglia1 in nomiGriglie)
                {
                    if (!this.nomiGriglie.Contains(nomeGriglia1))
                    {
                        this.nomiGriglie.Add(nomeGriglia1);
                        recursiveGetLinks(nomeGriglia1);
                    }
                }
            }
        }

        protected override void OnPreExecute()
        {
            pd = new DialogProgress(context);
            pd.SetMessage(context.Resources.GetString(Resource.String.pdMsgSavingSubstructure));
            pd.Show();
        }

        protected override void OnProgressUpdate(params int[] o) { }

        protected override int RunInBackground(params int[] o)
        {
            nomiGriglie.Add(nuovoPadre);
            recursiveGetLinks(nuovoPadre);
            bool result = DialogUtils.salvaSottostruttura(nuovoNome, nuovoPadre, nomiGriglie, context);
            if (result) return 0;
            else return -1;
        }

        protected override void OnPostExecute(int result)
        {
            pd.Completed = true;
            pd.Dismiss();
            if (result == -1) Toast.MakeText(context, Resource.String.tMsgSaveFailed, ToastLength.Short).Show();
               
            else Toast.MakeText(context, context.Resources.GetString(Resource.String.structure) + " " + nuovoNome + context.Resources.GetString(Resource.String.tMsgSaveSuccess), ToastLength.Short).Show();
        }
    }
}
