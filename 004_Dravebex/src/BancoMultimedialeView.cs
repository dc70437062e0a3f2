/*
 * Plays a playlist of audio, video or swf/HTML files inside a rectangle inset into a grid cell,
 * swapping its children among a track chooser list, an audio info panel, a video view and a
 * WebView. Callers either list device media with ElencaAudio or ElencaVideo and then call Play,
 * which takes the list and selection from the adapter, or queue paths directly through CaricaFile
 * or Riproduci. Play hands the current entry to PreparaFile, which builds the views and prepares
 * the media. OnPrepared then binds the controller, starts playback and hooks completion to
 * RiproduciSuccessivo. The playlist, index, mode, paused flag and actualMedia are shared across
 * all of these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Util;
using Android.Graphics;
using Android.Media;
using Android.OS;
using System.IO;
using Android.Widget;
using Android.Views;
using Android.Provider;
using Android.Database;
using Android.Views.Animations;
using Android.Webkit;
using Android.App;
using Base;

namespace DraveBex
{
    public class BancoMultimediaView : FrameLayout, MediaController.IMediaPlayerControl, MediaPlayer.IOnPreparedListener
    {
        /// <summary>
        /// Set only by Initialize(Activity, ...). It is the context used for the list views and for
        /// the cover and text views built in PreparaFile.
        /// </summary>
        Activity ctx;
        DialogMediaController mediaController;
        /// <summary>
        /// Replaced in OnPrepared by the player that reports preparation, so the
        /// IMediaPlayerControl members act on that instance.
        /// </summary>
        MediaPlayer mediaPlayerForAudio;
        ListView traksView;
        VideoBenchView bancoVideo;
        WebView bancoFlash;
        LinearLayout bancoAudio;
        /// <summary>
        /// Choosing after a listing call, Playing once CaricaFile runs or Play takes a selection
        /// from the list. Play reads this to decide whether to pull the playlist from the adapter.
        /// </summary>
        MediaBenchMode mode = MediaBenchMode.Nothing;
        public MediaPlayer BancoAudio { get { return mediaPlayerForAudio; } }
        /// <summary>
        /// Playlist of queued entries. actualFileToPlay indexes into it, and the previous and next
        /// methods move that index.
        /// </summary>
        List<MediaFileLoaded> filesLoaded;
        int actualFileToPlay;
        /// <summary>
        /// True only when the playlist exists and holds at least one entry.
        /// </summary>
        public bool HasFileLoaded
        {
            get
            {
                if (filesLoaded != null && filesLoaded.Count > 0)
                    return true;
                else return false;
            }
        }
        /// <summary>
        /// Used to post controller updates from the prepare callbacks so they run later on this
        /// thread's looper.
        /// </summary>
        Handler handler = new Handler();
        /// <summary>
        /// Set by TryPause for audio and video. Cleared by Stop and by a resume in Play, and it
        /// selects the resume branches in Play.
        /// </summary>
        bool paused = false;
        /// <summary>
        /// Chooses which player Stop and TryPause act on and which branch OnPrepared takes.
        /// </summary>
        MultimediaType actualMedia = MultimediaType.NoMedia;

        public BancoMultimediaView(Android.Content.Context context) : base(context)
        {
            Initialize();
        }

        public BancoMultimediaView(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }
        /// <summary>
        /// Only this constructor builds the controller, players and child views. The border is
        /// reduced here, then again here and once more in Initialize. With bordoBanco 20 and
        /// rapportoDimensioni 2 it becomes 12, then 8 (the value passed on), then 6 inside
        /// Initialize. The final size is the cell size minus 12, offset by 6.
        /// </summary>
        public BancoMultimediaView(Activity context, CellaView c, int bordoBanco) : base(context)
        {
            bordoBanco = bordoBanco / 2 + (int)DialogUtils.rapportoDimensioni;
            LayoutParameters = new LayoutParams(c.LayoutParameters.Width - bordoBanco * 2,c.LayoutParameters.Height - bordoBanco * 2);
            bordoBanco = bordoBanco / 2 + (int)DialogUtils.rapportoDimensioni;
            mediaController = new DialogMediaController(context,false);
            mediaPlayerForAudio = new MediaPlayer();
            bancoVideo = new VideoBenchView(context, c.Left, c.Right, c.Top, c.Bottom);
            bancoFlash = new WebView(context);
            bancoAudio = new LinearLayout(context);
            // Registered before any source is set, so a later Prepare on this player reaches
            // OnPrepared.
            mediaPlayerForAudio.SetOnPreparedListener(this);
            int ll = c.LayoutParameters.Width;
            int lal = c.LayoutParameters.Height;
            bancoFlash.SetPadding(0, 0, 0, 0);

            // this avoids redirecting to original browser
            bancoFlash.SetWebViewClient(new FlashWebClient());
            bancoFlash.SetWebChromeClient(new FlashWebChromeClient());
            bancoFlash.Settings.LoadWithOverviewMode = true;
            bancoFlash.Settings.JavaScriptEnabled = true;

            bancoFlash.Settings.SetSupportZoom(true);
            bancoFlash.Settings.AllowFileAccess = true;
            bancoFlash.Settings.SetPluginState(WebSettings.PluginState.On);

            // The controller spans the full width and sits at the bottom of this frame.
            FrameLayout.LayoutParams lay = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.WrapContent);
            lay.Gravity = GravityFlags.Bottom;
            mediaController.LayoutParameters = lay;
            bancoVideo.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.MatchParent);
            bancoFlash.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.MatchParent);
            bancoAudio.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            bancoAudio.Orientation = Orientation.Horizontal;
            bancoAudio.SetBackgroundColor(Color.Turquoise);
            bancoVideo.SetBackgroundColor(Color.Turquoise);
            SetBackgroundColor(Color.Turquoise);

            Initialize(context, c, bordoBanco);
        }
        public BancoMultimediaView(Android.Content.Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// The Context-based constructors call this, and it leaves the players, controller and
        /// child views unset.
        /// </summary>
        private void Initialize()
        {

        }
        /// <summary>
        /// Empties the playlist and clears the media type without stopping anything, so Riproduci
        /// calls Stop first.
        /// </summary>
        public void Svuota ()
        {
            filesLoaded = new List<MediaFileLoaded>();
            actualFileToPlay = 0;
            actualMedia = MultimediaType.NoMedia;
        }
        public void Hide()
        {
            mediaController.HideReal();
        }
        /// <summary>
        /// Sizes the view to the cell minus twice the adjusted border and offsets it by that border
        /// from the cell's X and Y, which centres it inside the cell.
        /// </summary>
        public void Initialize(Activity context,CellaView c, int bordoBanco)
        {
            ctx = context;
            bordoBanco = bordoBanco / 2 + (int)DialogUtils.rapportoDimensioni;
            LayoutParameters = new LayoutParams(c.LayoutParameters.Width - bordoBanco * 2, c.LayoutParameters.Height - bordoBanco * 2);
            SetForegroundGravity(GravityFlags.Center);
            SetX(c.GetX() + bordoBanco);
            SetY(c.GetY() + bordoBanco);
        }

        /// <summary>
        /// Hides the controller and stops playback before the controller, audio player and video
        /// view are disposed. After this the view itself is disposed and cannot be reused.
        /// </summary>
        public void Reset()
        {
            mediaController.hide();
            Stop();
            mediaController.Dispose();
            BancoAudio.Release();
            bancoVideo.Dispose();
            bancoFlash.FreeMemory();
            Dispose();
            global::System.GC.Collect();
        }


        #region MediaController.IMediaPlayerControl implementation

        /// <summary>
        /// The controller is shown after pausing so the user can resume from it.
        /// </summary>
        public void Pause()
        {
            mediaPlayerForAudio.Pause();
            mediaController.Show();
        }

        public bool CanPause()
        {
            return true;
        }

        public bool CanSeekBackward()
        {
            return false;
        }

        public bool CanSeekForward()
        {
            return false;
        }

        /// <summary>
        /// Used by the controller while the audio player is bound. For video the controller is
        /// bound to the video view instead.
        /// </summary>
        public void SeekTo(int pos)
        {
            mediaPlayerForAudio.SeekTo(pos);
        }

        public void Start()
        {

            mediaPlayerForAudio.Start();
            mediaController.Show();
        }

        public int AudioSessionId
        {
            get {
                return mediaPlayerForAudio.AudioSessionId; 
            }
        }

        /// <summary>
        /// Reported as zero, since only local paths are played here.
        /// </summary>
        public int BufferPercentage
        {
            get { return 0; }
        }

        public int CurrentPosition
        {
            get { return mediaPlayerForAudio.CurrentPosition;  }
        }

        public int Duration
        {
            get { return mediaPlayerForAudio.Duration; }
        }

        /// <summary>
        /// If the player is in a state where the query throws, such as after release, the exception
        /// is caught and false is returned.
        /// </summary>
        public bool IsPlaying
        {
            get 
            {
                try
                {
                    return mediaPlayerForAudio.IsPlaying;
                }
                catch
                {
                    return false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles both the video view's prepare callback and the audio player's. actualMedia, not
        /// the sender, picks the branch.
        /// </summary>
        public void OnPrepared(MediaPlayer mp)
        {

            if (actualMedia == MultimediaType.Video)
            {
                mediaController.setMediaPlayer(bancoVideo);
                mediaController.SetAnchorView(bancoVideo);
                bancoVideo.SetBackgroundColor(Color.Transparent);
                // Controller visibility and progress are posted rather than set inline, so they
                // apply after the current callback returns.
                handler.Post(delegate
                {
                    bancoVideo.DrawingCacheBackgroundColor = Color.Transparent;
                    mediaController.Enabled = true;
                    mediaController.Show();
                    mediaController.MProgress.Progress = 0;

                });
                bancoVideo.Start();
                bancoVideo.SetFitsSystemWindows(true);
                bancoVideo.RequestFitSystemWindows();
                
                // On completion the video is stopped and the next entry is played. The index wraps
                // to the first entry after the last one.
                mp.Completion += delegate
                {

                    bancoVideo.StopPlayback();
                    if (filesLoaded.Count > 0)
                        RiproduciSuccessivo();
                };

            }
            else
            {
                mediaPlayerForAudio = mp;
                // Binds the controller to this view, so its play and pause buttons reach Start and
                // Pause above.
                mediaController.setMediaPlayer(this);
                handler.Post(delegate
                {
                    mediaController.Enabled = true;
                });
                // AddView throws when the controller already has a parent, which happens when a
                // view is prepared again. That exception is ignored so the existing placement is
                // kept.
                try
                {
                    AddView(mediaController);
                }
                catch { }
                mediaController.SetAnchorView(bancoAudio);
                // Start begins audio output and shows the controller.
                Start();
                mediaController.MProgress.Progress = 0;
                mp.Completion += delegate
                {
                    if (filesLoaded.Count > 0)
                        RiproduciSuccessivo();
                };
            }
        }
        /// <summary>
        /// Queries the external audio store for file paths only and replaces this view's content
        /// with a selectable list. Each row is one fifth of this view's height. mode becomes
        /// Choosing whether or not any file was found.
        /// </summary>
        public void ElencaAudio(Activity act)
        {
            string[] proj = { MediaStore.Audio.Media.InterfaceConsts.Data };
            ICursor cursor = act.ManagedQuery(MediaStore.Audio.Media.ExternalContentUri,
                proj, null, null, null); 
            List<string> filePaths = new List<string>();
            if (cursor != null)
            {
                // The cursor is walked by position, one row per count, reading the single
                // projected column.
                cursor.MoveToFirst();           
                int dataColumn = cursor.GetColumnIndex(proj[0]);        
                for (int i = 0; i < cursor.Count; ++i)
                {            
                    filePaths.Add(cursor.GetString(dataColumn));
                    cursor.MoveToNext();        
                }
            }
            if (filePaths.Count > 0)
            {
                traksView = new ListView(ctx);
                traksView.LayoutParameters = new ViewGroup.LayoutParams(LayoutParameters.Width, LayoutParameters.Height);
                traksView.Adapter = new TrackListAdapter(ctx, Resource.Layout.CMDLayout, filePaths.ToArray(), LayoutParameters.Height / 5, TipoCella.MultimediaBench, MultimediaType.Audio);
                RemoveAllViews();
                AddView(traksView);
            }
            else
            {
                Toast.MakeText(act, Resource.String.tMsgNoSoundFileFounded, ToastLength.Short).Show();
            }
            mode = MediaBenchMode.Choosing;
        }
        /// <summary>
        /// Same as ElencaAudio, but reads the video store and tags the adapter as Video.
        /// </summary>
        public void ElencaVideo(Activity act)
        {
            string[] proj = { MediaStore.Video.Media.InterfaceConsts.Data };
            ICursor cursor = act.ManagedQuery(MediaStore.Video.Media.ExternalContentUri,
                proj, null, null, null); 
            List<string> filePaths = new List<string>();
            if (cursor != null)
            {
                cursor.MoveToFirst();
                int dataColumn = cursor.GetColumnIndex(proj[0]);
                for (int i = 0; i < cursor.Count; ++i)
                {
                    filePaths.Add(cursor.GetString(dataColumn));
                    cursor.MoveToNext();
                }
            }
            if (filePaths.Count > 0)
            {
                traksView = new ListView(ctx);
                traksView.LayoutParameters = new ViewGroup.LayoutParams(LayoutParameters.Width, LayoutParameters.Height);
                traksView.Adapter = new TrackListAdapter(ctx, Resource.Layout.CMDLayout, filePaths.ToArray(), LayoutParameters.Height / 5, TipoCella.MultimediaBench, MultimediaType.Video);
                RemoveAllViews();
                AddView(traksView);
            }
            else
            {
                Toast.MakeText(act, Resource.String.tMsgNoVideoFileFounded, ToastLength.Short).Show();

            }
            mode = MediaBenchMode.Choosing;
        }
        /// <summary>
        /// Moves the adapter selection up and scrolls to one row above it so that row stays in
        /// view. With sel 5 after selectUp, it scrolls to position 4. The same adapter is read
        /// through both casts.
        /// </summary>
        public void ScorriSu()
        {
            if (traksView != null)
            {
                ((TrackListAdapter)(traksView.Adapter)).selectUp();
                traksView.SmoothScrollToPosition(((DocumentsAdapter)(traksView.Adapter)).sel - 1);
            }
        }
        public void ScorriGiu()
        {
            if (traksView != null)
            {
                ((TrackListAdapter)(traksView.Adapter)).selectDown();
                // Scrolls one row past the new selection, so the row below it is visible.
                traksView.SmoothScrollToPosition(((DocumentsAdapter)(traksView.Adapter)).sel + 1);
            }
        }

        public MultimediaType decodeTypeFile(string path)
        {
            return MultimediaType.NoMedia;
        }

        public string CreaHtmlPerFlash(string pathSwf)
        {
            string abb = GrigliaUtils.pathStrutture + "/flashcontent.html";
            // The writer opens in append mode, so the old page is deleted first or the new markup
            // would be added after it.
            if (File.Exists(abb))
                File.Delete(abb);
            using (StreamWriter sw = new StreamWriter(abb, true))
            {
                pathSwf = "file://"+pathSwf;
                sw.Write("<html>"+
                    "<body>"+
                    "<object " +
                    "classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\"" +
                    "codebase=\"http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,40,0\"" +
                    "width=\"100%\" height=\"100%\" id=\"dialogflashcontent\">" +
                    "<param name=\"movie\"" +
                    "value=\""+pathSwf+"\" />" +
                    "<param name=\"quality\" value=\"autohigh\" />" +
                    "<PARAM NAME=\"SCALE\" VALUE=\"default\">"+
                  "<embed src=\""+pathSwf+"\" quality=\"autohigh\" bgcolor=\"#ffffff\"" +
                         "width=\"100%\" height=\"100%\"" +
                         "SCALE=\"default\""+
                         "name=\"mymoviename\" align=\"\" type=\"application/x-shockwave-flash\"" +
                         "pluginspage=\"http://www.macromedia.com/go/getflashplayer\"></embed>"+
                "</object>" +"</body>"+"</html>");
                sw.Close();

            }

            return abb;
        }
        /// <summary>
        /// Replaces this view's content for the given type and prepares the media. Errors in every
        /// branch are swallowed, so a bad path leaves the new views in place without playback.
        /// </summary>
        public void PreparaFile(string path, MultimediaType fileType, List<string> additionalInfo)
        {
            
            switch (fileType)
            {
                case MultimediaType.Audio:
                    RemoveAllViews();
                    try
                    {
                        // Stop and Reset return the player to idle so SetDataSource is accepted.
                        // The listener is set again after the reset.
                        if (mediaPlayerForAudio.IsPlaying)
                            mediaPlayerForAudio.Stop();
                        mediaPlayerForAudio.Reset();
                        mediaPlayerForAudio.SetOnPreparedListener(this);
                        // The info panel is built only when metadata exists. It reads the first
                        // three entries in order as artist, album and song.
                        if (additionalInfo != null && additionalInfo.Count > 0)
                        {
                            bancoAudio.RemoveAllViews();
                            ImageView image2 = new ImageView(ctx);
                            using (Bitmap b = global::DraveBex.MusicInformation.getCoverBitmap(path, ctx))
                            {
                                if (b != null)
                                    image2.SetImageBitmap(b);
                                else
                                    image2.SetImageResource(Resource.Drawable.cover);
                            }
                            // The cover is a square with a side of half this view's height.
                            image2.LayoutParameters = new ViewGroup.LayoutParams(LayoutParameters.Height / 2, LayoutParameters.Height / 2);
                            bancoAudio.AddView(image2);
                            LinearLayout linearLayout = new LinearLayout(ctx);
                            linearLayout.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                            linearLayout.SetPadding(10, 0, 0, 0);
                            linearLayout.Orientation = Orientation.Vertical;
                            for (int i = 0; i < 3; i++)
                            {
                                TextView tv = new TextView(ctx);
                                // a is how many leading characters of the row are set bold: 8, 6
                                // or 7 depending on the row.
                                int a = 6;
                                if (i == 0)
                                {
                                    tv.Text += ctx.Resources.GetString(Resource.String.vArtist);
                                    a = 8;
                                }
                                if (i == 1)
                                {
                                    tv.Text += ctx.Resources.GetString(Resource.String.vAlbum);
                                }
                                if (i == 2)
                                {
                                    tv.Text += ctx.Resources.GetString(Resource.String.vSong);
                                    a = 7;
                                }
                                tv.Text += ": ";
                                // Text size is one thirtieth of the longer side, so a 900 by 600
                                // view gets 30 px.
                                if (LayoutParameters.Width > LayoutParameters.Height)
                                {
                                    tv.SetTextSize (ComplexUnitType.Px, LayoutParameters.Width / 30);
                                }
                                else
                                {
                                    tv.SetTextSize(ComplexUnitType.Px, LayoutParameters.Height/ 30);
                                }
                                // An empty metadata value is shown as the unknown-value string.
                                if (additionalInfo[i] == "")
                                    tv.Text += ctx.Resources.GetString(Resource.String.vUnknown);
                                else
                                    tv.Text += additionalInfo[i];
					    
                                Android.Text.SpannableString st = new Android.Text.SpannableString(tv.Text);
                                st.SetSpan(new Android.Text.Style.StyleSpan(TypefaceStyle.Bold),0,a,Android.Text.SpanTypes.Composing);
                                tv.SetTextColor(Color.Black);
                                tv.SetText(st, TextView.BufferType.Spannable);
                                linearLayout.AddView(tv);
                            }
                            bancoAudio.AddView(linearLayout);
                        }
                        AddView(bancoAudio);
                        mediaPlayerForAudio.SetDataSource(path);
                        // Prepare is synchronous here. Playback is started from OnPrepared, not in
                        // this method.
                        mediaPlayerForAudio.Prepare();
                    }
                    catch { }
                    break;
                case MultimediaType.Video:
                    RemoveAllViews();
                    try
                    {
                        // Only the path is set here. Play registers OnPrepared on the video view
                        // after this returns.
                        bancoVideo.SetVideoPath(path);
                        AddView(bancoVideo);
                        AddView(mediaController);
                    }
                    catch { }
                    break;
                case MultimediaType.Flash:
                    try
                    {
                        string pathFlash = path;
                        // An swf is wrapped in a generated HTML page, and the current playlist
                        // entry is replaced by that page so Play loads it. The URL itself is
                        // loaded by Play, not here.
                        if (DialogUtils.GetEstensione(path) == "swf")
                        {
                           pathFlash= CreaHtmlPerFlash(path);
                           filesLoaded[actualFileToPlay] = new MediaFileLoaded(pathFlash, MultimediaType.Flash,null);
                        }
                        RemoveAllViews();
                        bancoFlash.LayoutParameters = new ViewGroup.LayoutParams(LayoutParameters.Width, LayoutParameters.Height);

                        AddView(bancoFlash);
                    }
                    catch(Exception ex)
                    {
                        ex.ToString();

                    }
                    break;
            }
        }
        /// <summary>
        /// Appends an entry to the playlist. Adding to an empty or null list resets the index and
        /// fixes actualMedia from this file's type. Audio files carry metadata from
        /// MusicInformation. The method returns true and sets mode to Playing.
        /// </summary>
        public bool CaricaFile(string path,MultimediaType fileType)
        {
            if (filesLoaded == null || filesLoaded.Count() == 0)
            {
                actualFileToPlay = 0;
                actualMedia = fileType;
                filesLoaded = new List<MediaFileLoaded>();
            }
            List<string> infos = null;
            if (fileType == MultimediaType.Audio)
            {
                infos = MusicInformation.RetrieveInfo(path,ctx);
            }

            filesLoaded.Add(new MediaFileLoaded(path,fileType,infos));
            
            mode = MediaBenchMode.Playing;
            return true;
        }
        /// <summary>
        /// Resolves what to play, in this order: a selection from the chooser list, a resume after
        /// a pause, an empty playlist, then a fresh preparation of the current entry.
        /// </summary>
        public bool Play()
        {
            mediaController.Stopped = false;
            if (mode == MediaBenchMode.Choosing)
            {
                // Anything running is stopped before the adapter's playlist and selected index
                // replace the current ones.
                Stop();
                filesLoaded = ((TrackListAdapter)(traksView.Adapter)).MediaFiles;
                actualFileToPlay = ((TrackListAdapter)(traksView.Adapter)).sel;
                mode = MediaBenchMode.Playing;
            }
            // A resume restarts the paused player without preparing it again.
            if (paused && mode != MediaBenchMode.Choosing &&  filesLoaded[actualFileToPlay].FileType == MultimediaType.Audio)
            {
                handler.Post(delegate
                {
                    mediaController.Enabled = true;

                });
                Start();
                paused = false;
                return true;
            }
            else if (paused && mode != MediaBenchMode.Choosing && filesLoaded[actualFileToPlay].FileType == MultimediaType.Video)
            {
                bancoVideo.Start();
                paused = false;
                return true;
            }
            else if (filesLoaded == null || filesLoaded.Count() == 0)
            {
                if (actualMedia != MultimediaType.NoMedia)
                    return true;
                else return false;
            }
            else
            {
                actualMedia = filesLoaded[actualFileToPlay].FileType;
                PreparaFile(filesLoaded[actualFileToPlay].FilePath, actualMedia, filesLoaded[actualFileToPlay].AdditionalInfo);
                switch (actualMedia)
                {
                    case MultimediaType.Audio:
                        return true;
                    case MultimediaType.Video:
                        // The listener is attached after PreparaFile has set the path. The video
                        // view prepares asynchronously and then reaches OnPrepared.
                        bancoVideo.SetZOrderOnTop(false);
                        mediaController.setMediaPlayer(bancoVideo);
                        bancoVideo.SetOnPreparedListener(this);
                        return true;
                    case MultimediaType.Flash:
                        try
                        {
                            // The Flash branch checks and loads the last playlist entry's path,
                            // not the entry at actualFileToPlay.
                            if (File.Exists(filesLoaded[filesLoaded.Count - 1].FilePath))
                            {
                                bancoFlash.LoadUrl("file://" + filesLoaded[filesLoaded.Count - 1].FilePath);
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        catch (Exception ex) { ex.ToString(); return false; }
                }
                return false;
            }
        }
        /// <summary>
        /// Replaces the playlist with the single given file and plays it.
        /// </summary>
        public bool Riproduci(string pathFile,MultimediaType tipo)
        {
            Stop();
            Svuota();
            CaricaFile(pathFile,tipo);
            return Play();
        }
        /// <summary>
        /// Flash returns true without pausing anything. NoMedia returns false.
        /// </summary>
        public bool TryPause()
        {
            switch (actualMedia)
            {
                case MultimediaType.Audio:
                    Pause();
                    paused = true;
                    return true;
                case MultimediaType.Video:
                    bancoVideo.Pause();
                    paused = true;
                    return true;
                case MultimediaType.Flash:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Audio returns true even when the player's Stop throws, and in that case the controller
        /// is not marked stopped.
        /// </summary>
        public bool Stop()
        {
            paused = false;
            switch (actualMedia)
            {
                case MultimediaType.Audio:
                    try
                    {
                        mediaPlayerForAudio.Stop();
                    }
                    catch
                    {
                        return true;
                    }
                    mediaController.Stopped = true;

                    return true;
                case MultimediaType.Video:
                    try
                    {
                        bancoVideo.StopPlayback();
                        mediaController.Stopped = true;
                    }
                    catch { }
                    return true;
                case MultimediaType.Flash:
                    // Loading an empty URL clears the page that was showing.
                    bancoFlash.LoadUrl("");
                    return true;
                default:

                    return false;
            }
        }
        /// <summary>
        /// Advances the index with wrap-around, then plays. With three entries at index 2, the next
        /// index is 0. The audio player is reset to idle so PreparaFile can set a new source.
        /// </summary>
        public void RiproduciSuccessivo()
        {
            Stop();
            mediaPlayerForAudio.Reset();
            if (filesLoaded.Count-1 > actualFileToPlay)
                actualFileToPlay++;
            else
                actualFileToPlay = 0;
            Play();
        }
        /// <summary>
        /// The index stops at 0 instead of wrapping, so at the first entry that entry plays again.
        /// </summary>
        public void RiproduciPrecedente()
        {
            Stop();
            if (actualFileToPlay > 0)
                actualFileToPlay--;
            Play();
        }
    }

    //Per webView
    public class FlashWebClient : WebViewClient
    {       
   
        public FlashWebClient() : base() 
        
        {   
        }
        /// <summary>
        /// Returning false lets the WebView load every requested URL itself.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }
    }

    //Per webView
    public class FlashWebChromeClient : WebChromeClient
    {
 
        public FlashWebChromeClient() : base() 
        {

        }
        public override void OnProgressChanged(WebView view, int newProgress)
        {
            newProgress.ToString();
        }
    }
    }
