/*
 * Acts as a media controller inside a FrameLayout. It shows a progress bar plus elapsed and total
 * times for an IMediaPlayerControl, and lets a SeekBar seek the player. progHandler drives the
 * updates: each SHOW_PROGRESS message calls setProgress and, while playing and not dragging,
 * queues the next message for the next whole second of playback. The views come either from its
 * own XML children, found in OnFinishInflate, or from DialogMediaControllerLayout inflated by
 * SetAnchorView. setMediaPlayer must be called before any progress appears.
 */
using System;
using Android.Widget;
using Android.Content;
using Android.Util;
using Android.Views;
using Java.Lang;
using Android.OS;
using System.Text;
using Java.Util;
using Android.Media;

namespace DraveBex
{
    public class DialogMediaController : FrameLayout, SeekBar.IOnSeekBarChangeListener
    {
        private MediaController.IMediaPlayerControl mPlayer;
        private Context mContext;
        private View mAnchor;
        private View mRoot;
        private LinearLayout mContainer;
        private ProgressBar mProgress;
        private TextView mEndTime;
        private TextView mCurrentTime;
        private bool mDragging;
        private const int FADE_OUT = 1;
        private const int SHOW_PROGRESS = 2;
        private bool mUseFastForward;
        private Java.Lang.StringBuilder mFormatBuilder;
        private Formatter mFormatter;
        private progHandler mHandler;

        public ProgressBar MProgress
        {
            get { return mProgress; }
        }

        public bool Stopped
        {
            get { return stopped; }
            set { stopped = value; }
        }

        private bool stopped = false;
        /// <summary>
        /// Starts true, so Show's positioning block runs only after HideReal has cleared it.
        /// </summary>
        private bool mShowing = true;

        public DialogMediaController(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {

            // When inflated from XML, the controller is its own root, and its children are looked
            // up in OnFinishInflate once inflation is done.
            mRoot = this;
            mContext = context;
            mUseFastForward = true;
            // A Handler built without a Looper binds to the constructing thread's looper, so these
            // constructors must run on a thread that has one.
            mHandler = new progHandler(this);
            Alpha = 0.8f;
        }

        protected override void OnFinishInflate()
        {
            if (mRoot != null)
                initControllerView(mRoot);
        }

        public DialogMediaController(Context context, bool useFastForward)
            : base(context)
        {
            mContext = context;
            mUseFastForward = useFastForward;
            mHandler = new progHandler(this);
            initFloatingWindow();
        }

        public DialogMediaController(Context context)
            : base(context)
        {
            mContext = context;
            mUseFastForward = true;
            mHandler = new progHandler(this);
            initFloatingWindow();
        }

        private void initFloatingWindow()
        {       
            Focusable = true;
            FocusableInTouchMode = true;
            DescendantFocusability = DescendantFocusability.AfterDescendants;
            RequestFocus();
        }
        
        public void setMediaPlayer(MediaController.IMediaPlayerControl player)
        {
            mPlayer = player;
        }
 
        public void SetAnchorView(View view)
        {
            mAnchor = view; 
            FrameLayout.LayoutParams frameParams = new FrameLayout.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            // Any previous children are dropped and replaced by a newly inflated layout, and a new
            // handler is made along with them.
            RemoveAllViews();
            View v = makeControllerView();
            mHandler = new progHandler(this);
            AddView(v, frameParams);
        }

        protected View makeControllerView()//MediaController inflate
        {
            LayoutInflater inflate = (LayoutInflater)mContext.GetSystemService(Context.LayoutInflaterService);
            mRoot = inflate.Inflate(Resource.Layout.DialogMediaControllerLayout, null);
            initControllerView(mRoot);
            return mRoot;
        }

        private void initControllerView(View v)
        {         
            mContainer = (LinearLayout)v.FindViewById(Resource.Id.lineCont);
            mProgress = (ProgressBar)v.FindViewById(Resource.Id.progress);

            if (mProgress != null)
            {
                if (mProgress is SeekBar)
                {
                    SeekBar seeker = (SeekBar)mProgress;
                    seeker.SetOnSeekBarChangeListener(this);
                }
                // Progress uses a fixed 0 to 1000 scale, whatever the media's length.
                mProgress.Max = 1000;
            }

            mEndTime = (TextView)v.FindViewById(Resource.Id.lblendtime);
            mCurrentTime = (TextView)v.FindViewById(Resource.Id.lblcurrenttime);
            mFormatBuilder = new Java.Lang.StringBuilder();
            // The formatter writes into mFormatBuilder, which stringForTime empties before each
            // use.
            mFormatter = new Formatter(mFormatBuilder, Locale.Default);
        }

        static int sDefaultTimeout = 3000;

        public void Show()
        {
            Show(sDefaultTimeout);
        }

        public void Show(int timeout)
        {
            if (mAnchor != null && mProgress != null)
            {
                // The anchor gets bottom padding equal to the bar's height so its content is not
                // covered.
                mAnchor.SetPadding(0, 0, 0, mProgress.Height);
            }     
            if (!mShowing && mAnchor != null)
            {
                setProgress();

                int[] location = new int[2];                
                mAnchor.GetLocationOnScreen(location);

                FrameLayout.LayoutParams lp = new FrameLayout.LayoutParams(mAnchor.Width,LayoutParams.WrapContent);

                if (mContainer != null)
                {
                    mContainer.LayoutParameters = lp;
                    mContainer.SetX(0);
                    // Lines the container's bottom edge up with the anchor's bottom, using the
                    // anchor's on-screen top from GetLocationOnScreen.
                    mContainer.SetY(location[1] + mAnchor.Height - mContainer.Height);
                }      
                mShowing = true;           
            }

            // Sent on every call, so each Show starts or restarts the handler's update loop.
            mHandler.SendEmptyMessage(SHOW_PROGRESS);
        }

        public void HideReal()
        {
            mShowing = false;
        }
        
        public bool isShowing()
        {
            return mShowing;
        }

        public void hide()
        {
        }

        private string stringForTime(int timeMs)
        {
            // 3725000 ms is 3725 s, which is 1 hour, 2 minutes and 5 seconds, shown as 1:02:05.
            // 65000 ms shows as 01:05.
            int totalSeconds = timeMs / 1000;

            int seconds = totalSeconds % 60;
            int minutes = (totalSeconds / 60) % 60;
            int hours = totalSeconds / 3600;

            // The formatter appends to the builder, so it is emptied first to keep earlier text
            // out of the result.
            mFormatBuilder.SetLength(0);
            if (hours > 0)
            {
                return mFormatter.Format("%d:%02d:%02d", hours, minutes, seconds).ToString();
            }
            else
            {
                return mFormatter.Format("%02d:%02d", minutes, seconds).ToString();
            }
        }

        private int setProgress()
        {
            // Returns 0 and leaves the views unchanged when there is no player, the user is
            // dragging, or the controller is not marked as showing.
            if (mPlayer == null || mDragging || !isShowing())
            {
                return 0;
            }

            try
            {
                int position = mPlayer.CurrentPosition;
                int duration = mPlayer.Duration;

                // A player that is stopped and not playing resets the bar and elapsed time to zero
                // while still showing the buffer level.
                if (!mPlayer.IsPlaying && Stopped && mProgress != null)
                {
                    mProgress.Progress = 0;

                    int percent = mPlayer.BufferPercentage;
                    mProgress.SecondaryProgress = percent * 10;
                }
                else
                {
                    if (mProgress != null)
                    {
                        if (duration > 0)
                        {
                            // Scales the position to 0..1000. Position 30000 of duration 120000
                            // gives 250, and the 1000L keeps the product in long arithmetic. A
                            // buffer percent of 40 gives secondary progress 400.
                            long pos = (long)(1000L * position / duration);
                            mProgress.Progress = (int)pos;
                        }
                        int percent = mPlayer.BufferPercentage;
                        mProgress.SecondaryProgress = percent * 10;
                    }
                }

                if (mEndTime != null)
                    mEndTime.Text = stringForTime(duration);
                if (mCurrentTime != null)
                    if (!Stopped)
                        mCurrentTime.Text = stringForTime(position);
                    else
                        mCurrentTime.Text = stringForTime(0);

                // The position is returned so the handler can align its next update to a whole
                // second.
                return position;
            }
            catch
            {
                // Any exception from the player yields 0, which the handler treats as position 0.
                return 0;
            }
        }



        public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
        {
            if (!fromUser)
            {
                // We're not interested in programmatically generated changes to
                // the progress bar's position.
                return;
            }

            long duration = mPlayer.Duration;
            // The inverse of setProgress: progress 250 on a 120000 ms duration seeks to 30000 ms.
            long newposition = (duration * progress) / 1000L;
            mPlayer.SeekTo((int)newposition);
            if (mCurrentTime != null)
                mCurrentTime.Text = stringForTime((int)newposition);
        }

  
        public void OnStartTrackingTouch(SeekBar seekBar)
        {
            mDragging = true;

            // By removing these pending progress messages we make sure
            // that a) we won't update the progress while the user adjusts
            // the seekbar and b) once the user is done dragging the thumb
            // we will post one of these messages to the queue again and
            // this ensures that there will be exactly one message queued up.
            mHandler.RemoveMessages(SHOW_PROGRESS);
        }

        public void OnStopTrackingTouch(SeekBar seekBar)
        {
            // Refreshes once at the released position, then restarts the update loop that
            // OnStartTrackingTouch stopped.
            mDragging = false;
            setProgress();
            Show(sDefaultTimeout);
            // Ensure that progress is properly updated in the future
            // the next time the user starts dragging the thumb.
            mHandler.SendEmptyMessage(SHOW_PROGRESS);
        }

        public class progHandler : Handler
        {            
            DialogMediaController parent;
            public progHandler(DialogMediaController dmc)
            {
                parent = dmc;
            }
            public override void HandleMessage(Message msg)
            {
                switch (msg.What)
                {
                    case FADE_OUT:
                        break;
                    case SHOW_PROGRESS:
                        int pos = parent.setProgress();
                        try
                        {
                            if (!parent.mDragging && parent.mPlayer.IsPlaying)
                            {
                                msg = ObtainMessage(SHOW_PROGRESS);
                                // The delay reaches the next whole second of playback: position
                                // 12345 gives 1000 − 345 = 655 ms. When the player is paused, the
                                // user is dragging or an exception occurs, nothing is queued, so
                                // the loop stays idle until Show or OnStopTrackingTouch sends
                                // SHOW_PROGRESS again.
                                SendMessageDelayed(msg, 1000 - (pos % 1000));
                            }
                            else
                            {
                            }
                        }
                        catch
                        {
                        }
                        break;
                }
            }
        }    
    }
}
