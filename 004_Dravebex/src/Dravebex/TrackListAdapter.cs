/*
 * Adapts a list of media file paths to rows that show a name, and for audio also the artist, album
 * and cover art. The constructor builds one MediaFileLoaded per path in the same order as the
 * strings array, so mediaFiles[position] matches mstrings[position]. It queries media-store
 * metadata up front for audio and stores null for video. GetView inflates a new row on each call,
 * dims every row except the one at sel, fills the row according to type, and forwards taps on the
 * row to performClick with its position.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Base;
using Java.Lang;
using String = System.String;

namespace DraveBex
{
    public class TrackListAdapter : DocumentsAdapter
    {

        public System.Collections.Generic.List<MediaFileLoaded> mediaFiles;
        private MultimediaType type;
        private Context context;

        public System.Collections.Generic.List<MediaFileLoaded> MediaFiles => mediaFiles;

        public TrackListAdapter(Context ctx, int viewResourceId, string[] strings, int dim, Base.TipoCella tipo, MultimediaType type) : base(ctx, viewResourceId, strings, dim, tipo)
        {
            mediaFiles = new System.Collections.Generic.List<MediaFileLoaded>();
            context = ctx;
            this.type = type;

            // A type that is neither Audio nor Video leaves mediaFiles empty; GetView only indexes
            // it on the Audio path.
            if (type == MultimediaType.Audio)
            {
                foreach (string s in strings)
                {
                    mediaFiles.Add(new MediaFileLoaded(s, type, MusicInformation.RetrieveInfo(s, ctx)));
                }
            }

            if (type == MultimediaType.Video)
            {
                foreach (string s in strings)
                {
                    mediaFiles.Add(new MediaFileLoaded(s, type, null));
                }
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            convertView = mInflater.Inflate(mViewResourceId, null);
            LinearLayout cmdline;
            // Positions outside 0 to mstrings.Length - 1 get the bare inflated row with no content
            // and no click handler.
            if (position < 0 || position > mstrings.Length -1)
                return convertView;

            cmdline = (LinearLayout)convertView.FindViewById(Resource.Id.cmdline);
            cmdline.SetBackgroundColor(Color.DarkTurquoise);

            // The selected row is drawn fully opaque and is remembered in selectedView; every
            // other row is drawn at half opacity.
            if (position == sel)
            {
                cmdline.Alpha = 1;
                selectedView = convertView;
            }
            else
            {
                cmdline.Alpha = 0.5f;
            }
                

            if (type == MultimediaType.Audio)
            {
                ImageView view = (ImageView)convertView.FindViewById(Resource.Id.cmdimage);
                // Sizes derive from dimensione: with 120 the cover is 120 by 120, each text line
                // is 60 high, the title text is 40 px and the details text is 24 px.
                view.LayoutParameters.Width = dimensione;
                view.LayoutParameters.Height = dimensione;

                TextView title = (TextView) convertView.FindViewById(Resource.Id.cmdname);
                title.LayoutParameters.Height = dimensione/2;
                title.Gravity = GravityFlags.Left;
                title.Text = "";
                title.SetTextColor(Color.Black);
                title.SetTextSize(ComplexUnitType.Px, dimensione/3);

                TextView options = (TextView) convertView.FindViewById(Resource.Id.cmdoptions);
                options.LayoutParameters.Height = dimensione / 2;
                options.Gravity = GravityFlags.Left;
                options.SetTextColor(Color.Black);
                options.SetTextSize(ComplexUnitType.Px, dimensione / 5);

                if (mediaFiles[position].AdditionalInfo != null && mediaFiles[position].AdditionalInfo.Count > 0)
                {
                    // The indexes follow the MusicInformation.TrackInfoMin projection order: 2 is
                    // the title, 0 the artist and 1 the album.
                    title.Text = mediaFiles[position].AdditionalInfo[2];
                    options.Text = "Artista: " + mediaFiles[position].AdditionalInfo[0] + "\nAlbum: " +
                                   mediaFiles[position].AdditionalInfo[1];
                    // The cover is queried again on every GetView call; when it cannot be loaded,
                    // the bundled cover drawable is shown.
                    using (var bitmap = MusicInformation.getCoverBitmap(mstrings[position], context))
                        if(bitmap != null)
                            view.SetImageBitmap(bitmap);
                        else view.SetImageResource(Resource.Drawable.cover);

                }
                else
                {
                    view.SetImageResource(Resource.Drawable.cover);
                    // Without metadata the title is the last path segment, so
                    // /sdcard/Music/song.mp3 shows song.mp3, and the artist and album are shown as
                    // unknown.
                    String[] arr = mstrings[position].Split('/');
                    title.Text = arr[arr.Length-1];
                    options.Text = "Artista: Sconosciuto\nAlbum: Sconosciuto";
                }
            }
            else
            {
                TextView title = (TextView)convertView.FindViewById(Resource.Id.cmdname);
                // Non-audio rows have no details line, so the title takes the full dimensione
                // height.
                title.LayoutParameters.Height = dimensione;
                title.Gravity = GravityFlags.Left;
                title.Text = "";
                title.SetTextColor(Color.Black);
                title.SetTextSize(ComplexUnitType.Px, dimensione / 3);

                String[] arr = mstrings[position].Split('/');
                title.Text = arr[arr.Length - 1];

            }

            cmdline.Click += delegate
            {
                performClick(position);
            };

            return convertView;

        }

    }
}
