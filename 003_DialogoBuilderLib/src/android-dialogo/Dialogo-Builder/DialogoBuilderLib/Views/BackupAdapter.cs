/*
 * Backs a list of backup names in which each row shows a name and can be selected with a tap. The
 * selected row is highlighted and shows a delete icon. Tapping the icon removes mainpath/name.dlgb
 * and asks the popup to rebuild the list. Text and icon sizes follow the screen size.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Graphics;
using Android.Media;
using System.IO;
using Android.Graphics.Drawables;
using Base;
using Java.Lang;
using DraveBex;

namespace DialogoBuilderLib  
{
    public class BackupAdapter : ArrayAdapter<string>
    {
        private string[] names;
        Context context;
        private LayoutInflater mInflater;
        int mViewResourceId;
        string mainpath;
        BackupPopup popup;

        public int selection = -1;

        public BackupAdapter(Context ctx, int viewResourceId, string[] strings, string mainpath, BackupPopup bpopup) :
            base(ctx, viewResourceId, strings)
        {
            this.names = strings;
            context = ctx;
            this.popup = bpopup;
            mInflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);
            mViewResourceId = viewResourceId;
            this.mainpath = mainpath;
        }

        public string GetItem()
        {
            // selection starts at -1, so calling this before any row is tapped indexes out of
            // range.
            return names[selection];
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A new row is inflated on every call instead of reusing convertView, so click
            // handlers are never added twice to the same recycled row.
            convertView = mInflater.Inflate(mViewResourceId, null);
            if (convertView != null)
            {
                // Positions outside names get the empty inflated row.
                if (position < 0 || position > names.Length - 1)
                {
                    return convertView;
                }
                TextView fname = convertView.FindViewById<TextView>(Resource.Id.nome);
                // Text height in pixels is one thirtieth of the screen height; 1920 gives 64.
                fname.SetTextSize(Android.Util.ComplexUnitType.Px, DialogUtils.dm.HeightPixels / 30);
                fname.Text = names[position];
                convertView.Click += delegate
                {
                    // Stores the tapped position and refreshes all rows so the highlight and
                    // delete icon move to it.
                    selection = position;
                    NotifyDataSetChanged();
                };

                ImageView iB = convertView.FindViewById<ImageView>(Resource.Id.delete);
                iB.LayoutParameters.Height = DialogUtils.dm.HeightPixels / 30;
                iB.LayoutParameters.Width = DialogUtils.dm.WidthPixels / 30;
                
                if(position == selection)
                {
                    convertView.SetBackgroundColor(Color.Blue);
                    iB.Visibility = ViewStates.Visible;
                    iB.Click += delegate
                    {
                        
                        // Deletes the file for the selected name at click time; for a name such as
                        // backup1 this is mainpath/backup1.dlgb. After deleting, it shows a toast
                        // and calls popup.calcolaListaBackup.
                        if (System.IO.File.Exists(mainpath + "/" +  names[selection] + ".dlgb"))
                        {
                            File.Delete(mainpath + "/" + names[selection] + ".dlgb");
                            Toast.MakeText(context, context.Resources.GetString(Resource.String.tMsgBackupDel1) + names[selection] + context.Resources.GetString(Resource.String.tMsgBackupDel2), ToastLength.Short).Show();
                            popup.calcolaListaBackup();
                        }
                        else
                            Toast.MakeText(context, Resource.String.tMsgBackupDelError, ToastLength.Short).Show();

                    };
                }
                else
                {
                    convertView.SetBackgroundColor(Color.Transparent);
                    iB.Visibility = ViewStates.Gone;
                }

                return convertView;
            }

            // Reached only when inflation returns null.
            return new Android.Views.View(context);
        }

    }
}
