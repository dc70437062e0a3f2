/*
 * Lite viewer of structures and grids: it overrides the base popup's actions to open the Lite
 * editors, export a structure archive, install a home-screen shortcut and duplicate a structure or
 * grid within the Lite quotas. The popup, parent activity, wantStructures flag, back button and
 * callback all come from the base class. Each action first builds file paths from a folder path
 * and a structure name, then starts an activity or changes files on disk. Editor state such as the
 * structures path and the selected cell is written through the GrigliaUtils alias, so it lands in
 * Base.GrigliaUtils.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Widget;
using Base;
using DialogoBuilderLib;
using DraveBex;
using GrigliaUtils = Base.GrigliaUtils; // Base e DialogoBuilderLib hanno entrambi un GrigliaUtils: lo stato dell'editor è quello di Base

namespace DialogoLite
{
    /// <summary>
    /// Visualizzatore di strutture e griglie della versione Lite
    /// </summary>
    public class LiteViewStructPopup : BuilderViewStructPopup
    {
        /// <summary>
        /// All arguments go to the base popup unchanged; the Lite class adds no state of its own.
        /// </summary>
        public LiteViewStructPopup(Activity parentActivity, string title, string subtitle, bool showGrids, Action<Result> callback) : base(parentActivity, title, subtitle, showGrids, callback)
        {
        }

        //la struttura si apre nell'editor delle strutture, la griglia nell'editor delle griglie
        protected override void ModificaClick(string nome, string path, string griglia)
        {
            // The popup is closed before the next activity starts, on both branches.
            popup.Dismiss();
            if (wantStructures)
            {
                // The editor state gets the structure's folder before the editor opens.
                GrigliaUtils.pathStrutture = path + "/" + nome;
                Intent intent = new Intent(parent, typeof(LiteCreaStrutturaActivity));
                // The structure file sits inside a folder of the same name: path "/s" and nome
                // "Casa" give "/s/Casa/Casa.dsrt".
                intent.PutExtra("PathXML", path + "/" + nome + "/" + nome + ".dsrt");
                intent.PutExtra("Mode", 1);
                parent.StartActivity(intent);
                // Only the structure branch finishes the parent activity; the grid branch leaves
                // it on the back stack.
                parent.Finish();
            }
            else
            {
                Intent intent = new Intent(parent, typeof(LiteGrigliaActivity));
                intent.PutExtra("NomeStruttura", nome);
                intent.PutExtra("Padre", 0);
                intent.PutExtra("NomeGriglia", griglia);
                intent.PutExtra("Mode", 1);
                // The previous cell selection is cleared so the grid editor starts with no cell
                // selected.
                GrigliaUtils.cellaSelezionata = null;
                parent.StartActivity(intent);
            }
        }

        protected override void EsportaClick(string path, string nome)
        {
            EsportaStruttura(parent, path + "/" + nome, nome);
        }

        //l'archivio .dlgs va nella memoria esterna, dove lo trova l'importazione
        protected override void EsportaStruttura(Context ctx, string sourcePath, string nome)
        {
            // The archive is named after the structure with the DIALOGO_STRUCT extension, at the
            // root of external storage.
            string dest = Android.OS.Environment.ExternalStorageDirectory.Path + "/" + nome + "." + SupportedMediaTypes.DIALOGO_STRUCT;
            // The app's version string goes into the export; the boolean result chooses the toast,
            // and a success toast shows the full destination.
            if (DialogUtils.esportaStruttura(sourcePath, dest, ctx.Resources.GetString(Resource.String.versionvalue)))
                Toast.MakeText(ctx, ctx.Resources.GetString(Resource.String.tMsgExportSuccessOn) + " " + dest, ToastLength.Short).Show();
            else
                Toast.MakeText(ctx, Resource.String.tMsgExportFail, ToastLength.Short).Show();
        }

        //collegamento sulla home: avvia la struttura saltando il caricamento
        protected override void CreateShortcutForStructure(string path, string nome)
        {
            // This launch intent opens the Lite loader straight onto the structure, with
            // IgnoraCaricamento set to true.
            Intent shortcutIntent = new Intent(parent, typeof(LiteMainLoadActivity));
            shortcutIntent.SetAction(Intent.ActionMain);
            shortcutIntent.PutExtra("IgnoraCaricamento", true);
            shortcutIntent.PutExtra("Path", path + "/" + nome);
            shortcutIntent.PutExtra("Nome", nome);
            // The outer intent carries the launch intent, label and icon and is broadcast to the
            // launcher's install-shortcut action.
            Intent intent = new Intent();
            intent.PutExtra("android.intent.extra.shortcut.INTENT", shortcutIntent);
            intent.PutExtra("android.intent.extra.shortcut.NAME", nome);
            intent.PutExtra("android.intent.extra.shortcut.ICON_RESOURCE", Intent.ShortcutIconResource.FromContext(parent, Resource.Drawable.IconLite));
            intent.SetAction("com.android.launcher.action.INSTALL_SHORTCUT");
            parent.SendBroadcast(intent);
            Toast.MakeText(parent, Resource.String.shortcutCreated, ToastLength.Short).Show();
        }

        //chiede il nome della copia con i controlli della creazione e i limiti della Lite (5 strutture, 15 griglie)
        protected override void ShowNuovoNomeDuplica(bool struttura, string griglia, string structPath)
        {
            // Splits the structure path: "/a/Casa" gives path "/a" and nome "Casa".
            string path = Path.GetDirectoryName(structPath), nome = Path.GetFileName(structPath);
            // The quotas are checked before the name popup opens, and each one returns early; the
            // structure count comes from the in-memory list nomiStrutture.
            if (struttura && DialogUtils.nomiStrutture.Count >= LiteCreaStrutturaActivity.MAXSTRUCTS)
            {
                DialogUtils.AlertStoreLite(parent.Resources.GetString(Resource.String.AppName), parent.Resources.GetString(Resource.String.QuoteReached), (res) =>
                {
                    // The purchase page opens only if the user answers Ok.
                    if (res == Result.Ok)
                        parent.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.vendor.example/acquista-dialogo-full-android.html")));
                }, parent);
                return;
            }
            // Grid quota counts the subfolders of the structure's Griglie folder.
            if (!struttura && Directory.GetDirectories(structPath + "/Griglie").Length >= LiteCreaStrutturaActivity.MAXGRIDS)
            {
                DialogUtils.AlertStoreLite(parent.Resources.GetString(Resource.String.versioneLite), parent.Resources.GetString(Resource.String.etichetta_limitiLite), (res) =>
                {
                    if (res == Result.Ok)
                        parent.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.vendor-aids.example/")));
                }, parent);
                return;
            }
            // When a name is rejected, the name popup stays open so the user can type another.
            new NamePopup(parent, parent.Resources.GetString(struttura ? Resource.String.popupTitleStructClonedName : Resource.String.popupTitleGridClonedName), parent.Resources.GetString(Resource.String.popupBtnClone), true, (nuovoNome, namePopup) =>
            {
                string titolo = parent.Resources.GetString(struttura ? Resource.String.AppName : Resource.String.alertGenericTitle);
                // A structure name clashes with the in-memory name list; a grid name clashes only
                // when its folder already exists on disk.
                bool esiste = struttura ? DialogUtils.nomiStrutture.Contains(nuovoNome) : Directory.Exists(structPath + "/Griglie/" + nuovoNome);
                // Checks run in order: empty, already existing, invalid characters; only the first
                // failure is reported.
                if (string.IsNullOrEmpty(nuovoNome))
                    DialogUtils.UndismissableAlert(titolo, parent.Resources.GetString(struttura ? Resource.String.AletBadNameStruttura : Resource.String.alertMsgInvalidGridName), false, (res) => { }, parent);
                else if (esiste)
                    DialogUtils.UndismissableAlert(titolo, parent.Resources.GetString(struttura ? Resource.String.AletNomeStrutturaEsistente : Resource.String.alertMsgGridAlreadyExists), false, (res) => { }, parent);
                else if (!RegularExpressionUtils.IsValidGridNameString(nuovoNome))
                    DialogUtils.UndismissableAlert(titolo, parent.Resources.GetString(struttura ? Resource.String.AletCharactersNameGrid : Resource.String.alertMsgHasSpecialChar), false, (res) => { }, parent);
                else
                {
                    // The name popup closes only after every check has passed.
                    namePopup.Dismiss();
                    try
                    {
                        if (struttura)
                        {
                            // A structure is copied as a whole folder tree, then renamed inside
                            // the copy from the old name to the new one.
                            DialogUtils.DirectoryCopy(structPath, path + "/" + nuovoNome, true);
                            DialogUtils.rinominaStruttura(path + "/" + nuovoNome, nome, nuovoNome, true);
                        }
                        else
                        {
                            // A grid is copied inside the same Griglie folder, then renamed within
                            // the structure.
                            DialogUtils.DirectoryCopy(structPath + "/Griglie/" + griglia, structPath + "/Griglie/" + nuovoNome, true);
                            DialogUtils.rinominaGriglia(structPath, griglia, nuovoNome, false);
                        }
                        Toast.MakeText(parent, struttura ? Resource.String.tMsgCloneSuccess : Resource.String.tMsgGridCloned, ToastLength.Short).Show();
                    }
                    catch (Exception e)
                    {
                        // A failed copy is logged and shown as a toast; the flow still goes on to
                        // the back step.
                        DialogUtils.SaveError("LiteViewStructPopup ShowNuovoNomeDuplica", e.Message);
                        Toast.MakeText(parent, Resource.String.tMsgCloneError, ToastLength.Short).Show();
                    }
                    // Back runs whether the copy worked or not; the callback gets Ok only for
                    // structure copies.
                    btnBack.CallOnClick();
                    if (struttura)
                        callback(Result.Ok);
                }
            }).Show();
        }
    }
}
