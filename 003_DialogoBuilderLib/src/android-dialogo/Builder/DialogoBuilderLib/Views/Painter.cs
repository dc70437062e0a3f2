/*
 * Implements a drawing surface that layers an optional background image, an offscreen bitmap
 * holding committed strokes, and a live preview of the stroke in progress. Touch events go to the
 * current IPainterTool. Down and move drive the preview drawn in OnDraw. Up pushes the tool onto
 * SketchPadUndoStack and paints it into m_foreBitmap through m_canvas. In RIEMPI mode a touch up
 * starts a FillTask, and in CONTAGOCCE mode touches read a pixel from the drawing cache into the
 * stroke color. Undo and redo wipe the offscreen bitmap and replay every tool left in the undo
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Graphics;
using Android.Util;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.OS;
using Android.Provider;
//using Base.Modify;
using Base;
using Android.Media;
using DialogoBuilderLib;
using DraveBex;
using Object = Java.Lang.Object;
using Android.App;


namespace DialogoBuilderLib
{
    public class Painter : View, IUndoComand
    {
        /// <summary>
        /// Pen width used until setStrokeSize changes it; it is static and not const, so it can be
        /// reassigned at run time.
        /// </summary>
        public static int SMALL_PEN_WIDTH = 5;
        public static int MIDDLE_ERASER_WIDTH = 10;

        /// <summary>
        /// Tool modes used by setStrokeType, currTool and m_strokeType; STROKE_ERASER has no case
        /// in setStrokeType, so choosing it changes only m_strokeType.
        /// </summary>
        public const int STROKE_NONE = 0;
        public const int STROKE_PEN = 1;
        public const int LINE = 3;
        public const int SQUARE = 4;
        public const int OVAL = 5;
        public const int CONTAGOCCE = 6;
        public const int RIEMPI = 7;	
        public const int STROKE_ERASER = 2;

        /// <summary>
        /// Set through setParent; used for toasts, RunOnUiThread and HideEstendi, so it must be set
        /// before the first stroke is committed.
        /// </summary>
        PaintActivity pa;

        //valori per l'opzione "a tutto schermo"
        public int sfondox;
        /// <summary>
        /// With sfondox, the pixel size of the rectangle the background is drawn into; OnDraw
        /// centres that rectangle in the view unless estesa is true.
        /// </summary>
        public int sfondoy;

        private bool m_isEnableDraw = true;
        private bool m_isDirty = false;
        /// <summary>
        /// True once a stroke has been committed on touch up; OnDraw then stops drawing the
        /// preview, so the stroke is not painted twice over the offscreen bitmap.
        /// </summary>
        private bool m_isTouchUp = false;
        private bool m_isSetForeBmp = false;

        private Color m_bkColor = Color.White;

        /// <summary>
        /// Last type requested, including STROKE_ERASER; currTool only follows types that
        /// setStrokeType handles.
        /// </summary>
        private int m_strokeType = STROKE_PEN;
        private Color m_strokeColor = Color.Black;
        private int m_penSize = SMALL_PEN_WIDTH;
        private int m_eraserSize = MIDDLE_ERASER_WIDTH;

        private int m_canvasWidth = 100;
        private int m_canvasHeight = 100;
        /// <summary>
        /// Lets clearAllStrokes run once; it is set again only after a move or up actually draws.
        /// </summary>
        private bool m_canClear = true;

        /// <summary>
        /// When true, OnDraw stretches the background over the whole view and ignores sfondox and
        /// sfondoy.
        /// </summary>
        public bool estesa = false;

        private Paint m_bitmapPaint = null;

        /// <summary>
        /// Offscreen layer for committed strokes, bound to m_canvas; a new one replaces it on
        /// resize, clear, undo, redo and the first push.
        /// </summary>
        private Bitmap m_foreBitmap = null;

        private SketchPadUndoStack m_undoStack = null;

        private Bitmap bgDrawable = null;

        private Canvas m_canvas = null;
        public int currTool = 0;

        /// <summary>
        /// A fresh tool object is made on every touch down, so each stroke is a separate object the
        /// undo list can keep and redraw.
        /// </summary>
        IPainterTool m_curTool = null;
        IPainterCallback m_callback = null;
        /// <summary>
        /// Progress dialog handed to FillTask, whose constructor calls SetMessage on it, so setPd
        /// must be called before RIEMPI mode is used.
        /// </summary>
        DialogProgress pdfill = null;

        public Painter(Context context) : base(context)
        {
            this.Initialize(context);
        }

        public Painter(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.Initialize(context);
        }

        public Painter(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            this.Initialize(context);

        }

        public void Initialize(Context context)
        {
            // The canvas has no bitmap yet; createStrokeBitmap attaches one once a size is known.
            m_canvas = new Canvas();
            m_bitmapPaint = new Paint(PaintFlags.Dither);

            m_undoStack = new SketchPadUndoStack(this);

            this.setStrokeType(STROKE_PEN);
            this.SetBackgroundColor(Color.White);
        }

        public void setPd(DialogProgress pdf)
        {
            pdfill = pdf;
        }

        public bool isDirty()
        {
            return m_isDirty;
        }

        public void setDrawStrokeEnable(bool isEnable)
        {
            m_isEnableDraw = isEnable;
        }

        public Bitmap getForeBitmap()
        {
            return m_foreBitmap;
        }

        public void setBkBitmap(String PathBmp, int sfx, int sfy)
        {
            
            // Reads only the image bounds first, then fits the image inside sfx by sfy keeping its
            // aspect ratio. For example, 2000x1000 into 800x600: the width pass gives 800x400, the
            // height pass then gives 1200x600, and because 1200 exceeds 800 it rescales back to
            // 800x400. An image that already fits keeps its own size and is not enlarged.
            try
            {
                GC.Collect();
                if (PathBmp != null)
                {
                        BitmapFactory.Options ds = new BitmapFactory.Options();
                        ds.InJustDecodeBounds = true;
                        BitmapFactory.DecodeFile(PathBmp, ds);
                        int immaginex = ds.OutWidth;
                        int immaginey = ds.OutHeight;
                        int spezzo = sfx;
                        int spezzo2 = sfy;
                        if (immaginex > sfx || immaginey > sfy)
                        {
                            if (immaginex > sfx)
                            {
                                float occ = (float)immaginex / (float)sfx;
                                spezzo = (int)(immaginex / occ);
                                spezzo2 = (int)(immaginey / occ);
                                if (spezzo2 > sfy)
                                {
                                    float occ3 = (float)immaginey / (float)sfy;
                                    spezzo = (int)(immaginex / occ3);
                                    spezzo2 = (int)(immaginey / occ3);
                                }
                            }
                            if (immaginey > sfy)
                            {
                                float occ2 = (float)immaginey / (float)sfy;
                                spezzo = (int)(immaginex / occ2);
                                spezzo2 = (int)(immaginey / occ2);
                                if (spezzo > sfx)
                                {
                                    float occ3 = (float)immaginex / (float)sfx;
                                    spezzo = (int)(immaginex / (float)occ3);
                                    spezzo2 = (int)(immaginey / (float)occ3);
                                }
                            }
                        }
                        else
                        {
                            spezzo = immaginex;
                            spezzo2 = immaginey;
                        }

                        sfondox = spezzo;
                        sfondoy = spezzo2;

                        bgDrawable = BitmapHelpers.LoadAndResizeBitmap(PathBmp, spezzo, spezzo2);

                        // Renders the whole view, background included, into the offscreen stroke
                        // canvas.
                        this.Draw(m_canvas);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while measuring or loading shows an error toast with pa as the
                // context.
                Toast.MakeText(pa, Resource.String.tMsgErrorLoadingImage, ToastLength.Short).Show();
            }

        }

        public void setBkBitmap(String PathBmp, int sfx, int sfy, float sw, float sh)
        {
            // sw and sh are not used; the fit is done against a rectangle at the origin of size
            // sfx by sfy.
            RectF rect = new RectF(0, 0, sfx, sfy);
            CalcolaPaddingImmagine(rect, PathBmp);
            
        }

        
        // stroke
        public void setStrokeType(int type)
        {
            // Pen, line, square and oval build a new tool with the current size and colour.
            // CONTAGOCCE and RIEMPI only switch currTool and keep the old m_curTool. Because
            // OnTouchEvent calls this on every down, size and colour changes take effect on the
            // next stroke.
            switch (type)
            {
                case STROKE_PEN:
                    m_curTool = new PainterPen(m_penSize, m_strokeColor);
                    currTool = type;
                    break;
                case LINE:
                    m_curTool = new PainterLine(m_penSize, m_strokeColor);
                    currTool = type;
                    break;
                case SQUARE:
                    m_curTool = new PainterSquare(m_penSize, m_strokeColor);
                    currTool = type;
                    break;
                case OVAL:
                    m_curTool = new PainterOval(m_penSize, m_strokeColor);
                    currTool = type;
                    break;
                case CONTAGOCCE:
                    currTool = type;
                    break;
                case RIEMPI:
                    currTool = type;
                    break;
            }
            m_strokeType = type;
        }

        public void setStrokeSize(int size, int type)
        {
            // Only pen and eraser sizes are stored; any other type is ignored.
            switch (type)
            {
                case STROKE_PEN:
                    m_penSize = size;
                    break;
                case STROKE_ERASER:
                    m_eraserSize = size;
                    break;
            }
        }

        public void setStrokeColor(Color color)
        {
            m_strokeColor = color;
        }

        public int getStrokeSize()
        {
            return m_penSize;
        }

        public int getStrokeColor()
        {
            // Returns the colour packed as an ARGB integer.
            return (int)m_strokeColor;
        }

        // clear
        public void clearAllStrokes()
        {
            // Empties both undo and redo lists and swaps in a blank bitmap of the current size.
            // m_canClear then blocks further clears until something is drawn again. m_foreBitmap
            // must already exist.
            if (m_canClear)
            {
                m_undoStack.clearAll();
                m_foreBitmap.Recycle();

                createStrokeBitmap(m_canvasWidth, m_canvasHeight);

                Invalidate();
                m_isDirty = true;
                m_canClear = false;
            }
        }

        public Bitmap getCanvasSnapshot()
        {

            // Returns the view's drawing cache, not a copy; if it comes back null, a collection is
            // requested but null is still returned.
            this.DrawingCacheEnabled = true;

            var bm = this.GetDrawingCache(false);

            if (bm == null)
            {
                GC.Collect();
            }

            return bm;
        }

        public void setCallback(IPainterCallback callback)
        {
            m_callback = callback;
        }

        public IPainterCallback getCallback()
        {
            return m_callback;
        }


        /// <summary>
        /// Members required by IUndoComand; both bodies are empty here.
        /// </summary>
        public void OnDeleteFromRedoStack()
        {

        }

        public void OnDeleteFromUndoStack()
        {

        }

        public void redo()
        {
            if (m_undoStack != null)
            {
                m_undoStack.redo();
            }
        }

        public void undo()
        {
            if (m_undoStack != null)
            {
                m_undoStack.undo();
            }

        }

        public bool canUndo()
        {
            if (m_undoStack != null)
            {
                return m_undoStack.canUndo();
            }

            return false;
        }

        public bool canRedo()
        {
            if (m_undoStack != null)
            {
                return m_undoStack.canRedo();
            }

            return false;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // The callback hears down and up in every mode except CONTAGOCCE.
            if (m_callback != null && currTool != CONTAGOCCE)
            {
                if (e.Action == MotionEventActions.Down)
                {
                    m_callback.OnTouchDown(this, e);
                }
                else if (MotionEventActions.Up == e.Action)
                {
                    m_callback.OnTouchUp(this, e);
                }
            }

            // stroke
            if (m_isEnableDraw && currTool != CONTAGOCCE)
            {
                // Cleared on every event so OnDraw shows the preview again while a new stroke is
                // in progress.
                m_isTouchUp = false;
                switch (e.Action)
                {
                    case MotionEventActions.Down:
                        if (currTool != RIEMPI)
                        {
                            // Recreates the tool before touchDown so the previous stroke object,
                            // which may sit in the undo list, is not reused.
                            this.setStrokeType(m_strokeType);
                            m_curTool.touchDown(e.GetX(), e.GetY());
                            Invalidate();
                        } 
                            break;
                    case MotionEventActions.Move:
                        if (currTool != RIEMPI)
                        {
                            m_curTool.touchMove(e.GetX(), e.GetY());
                            // OnDraw never previews in eraser mode, so each eraser move is painted
                            // straight into the offscreen bitmap.
                            if (STROKE_ERASER == m_strokeType)
                            {
                                m_curTool.draw(m_canvas);
                            }
                            Invalidate();

                            m_isDirty = true;
                            m_canClear = true;
                        }
                        break;
                    case MotionEventActions.Up:
                        if (currTool == RIEMPI)
                        {
                            // In RIEMPI mode nothing is drawn on down or move; the fill runs once
                            // on up at the release point, in a background task.
                            new FillTask(e.GetX(), e.GetY(), m_strokeColor, m_canvas, this, m_undoStack, pdfill, m_curTool, pa).Execute();
                        }
                        else
                        {
                            m_isTouchUp = true;
                            // The push comes before the draw. A push onto an empty list replaces
                            // the offscreen bitmap, so drawing first would wipe the first stroke.
                            // Tools that drew nothing are not recorded.
                            if (m_curTool.hasDraw())
                            {
                                m_undoStack.push(m_curTool);
                            }
                            m_curTool.touchUp(e.GetX(), e.GetY());
                            m_curTool.draw(m_canvas);
                            DrawingCacheEnabled = false;
                            Invalidate();

                            m_isDirty = true;
                            m_canClear = true;
                        }
                        break;
                }

            }

            // color picker
            if(currTool == CONTAGOCCE) {
			    DrawingCacheEnabled = true;
			    // Reads the pixel only inside the view bounds, for example x from 0 to Width minus
			    // 1.
			    if((int)e.GetX() >= 0 && (int)e.GetY() >= 0 && (int)e.GetX() < Width && (int)e.GetY() < Height) {
				    try {
				    int cache = GetDrawingCache(true).GetPixel((int)e.GetX(), (int)e.GetY());
                    System.Console.WriteLine(cache);
					// Splits the packed ARGB pixel and drops alpha; 0xFF3366CC gives red 0x33,
					// green 0x66 and blue 0xCC.
					int redValue = cache >> 16 & 0xFF;
				 	int greenValue = cache >> 8 & 0xFF;
                    int blueValue = cache & 0xFF;

                    Color newcolor = Color.Rgb(redValue, greenValue, blueValue);

                    m_strokeColor = newcolor;

                    // Also repaints the colour icon shown by PaintActivity.
                    PaintActivity.line_colore_icon.SetBackgroundColor(newcolor);
				    }
				    catch{

				    }
			    }
                		
 			
		    }
		    else
			    DrawingCacheEnabled = false;

            // Returning true keeps move and up events coming to this view after a down.
            return true;
        }

        // private
        protected void setCanvasSize(int width, int height)
        {
            // Zero or negative sizes, or the current size, are ignored. Otherwise a new blank
            // bitmap is made and earlier strokes are not copied into it.
            if (width > 0 && height > 0)
            {
                if (m_canvasWidth != width || m_canvasHeight != height)
                {
                    m_canvasWidth = width;
                    m_canvasHeight = height;

                    createStrokeBitmap(m_canvasWidth, m_canvasHeight);
                }

            }
        }

        // metodo che calcola il padding dell'immagine in basso 
        public void CalcolaPaddingImmagine(RectF rectImage, String pathImmagine)
        {
            
            // Uses the same aspect-preserving fit as setBkBitmap, against the rectangle's width
            // and height.
            try
            {
                BitmapFactory.Options ds = new BitmapFactory.Options();
                ds.InJustDecodeBounds = true;
                BitmapFactory.DecodeFile(pathImmagine, ds);
                int immaginex = ds.OutWidth;
                int immaginey = ds.OutHeight;
                int spezzo = (int)rectImage.Width();
                int spezzo2 = (int)rectImage.Height();
                if (immaginex > rectImage.Width() || immaginey > rectImage.Height()) {
                    if (immaginex > rectImage.Width())
                    {
                        float occ = immaginex / rectImage.Width();
                        spezzo = (int)(immaginex / occ);
                        spezzo2 = (int)(immaginey / occ);
                        if (spezzo2 > rectImage.Height())
                        {
                            float occ2 = immaginey / rectImage.Height();
                            spezzo = (int)(immaginex / occ2);
                            spezzo2 = (int)(immaginey / occ2);
                        }
                    }
                    if (immaginey > rectImage.Height())
                    {
                        float occ3 = immaginey / rectImage.Height();
                        spezzo = (int)(immaginex / occ3);
                        spezzo2 = (int)(immaginey / occ3);
                        if (spezzo > rectImage.Width())
                        {
                            float occ4 = immaginex / rectImage.Width();
                            spezzo = (int)(immaginex / occ4);
                            spezzo2 = (int)(immaginey / occ4);
                        }
                    }
                } else {
				    spezzo = immaginex;
				    spezzo2 = immaginey;
			    }
            
                sfondox = spezzo;
                sfondoy = spezzo2;

                // When the fitted image is more than a pixel smaller than the rectangle on both
                // axes, both sides are divided by ModificaContenutiActivity.c.sw and c.sh. The
                // result is then clamped back inside the rectangle keeping its ratio. For example,
                // 1000x500 in 800x600 becomes 800x400.
                if (sfondox < rectImage.Width() - 1 && sfondoy < rectImage.Height() - 1)
                {
                    sfondox = (int)(spezzo / ModificaContenutiActivity.c.sw / ModificaContenutiActivity.c.sh);
                    sfondoy = (int)(spezzo2 / ModificaContenutiActivity.c.sw / ModificaContenutiActivity.c.sh);


                    if (sfondox > rectImage.Width() || sfondoy > rectImage.Height())
                    {
                        if (sfondox > rectImage.Width())
                        {
                            int old = sfondox;
                            sfondox = (int)(rectImage.Width());
                            sfondoy = (int)(sfondoy * (float)((float)sfondox / old));
                            if (sfondoy > rectImage.Height())
                            {
                                old = sfondoy;
                                sfondoy = (int)rectImage.Height();
                                sfondox = (int)(sfondox * (float)((float)sfondoy / old));
                            }
                        }
                        if (sfondoy > rectImage.Height())
                        {
                            int old = sfondoy;
                            sfondoy = (int)(rectImage.Height());
                            sfondox = (int)(sfondox * (float)((float)sfondoy / old));
                            if (sfondox > rectImage.Width())
                            {
                                old = sfondox;
                                sfondox = (int)rectImage.Width();
                                sfondoy = (int)(sfondoy * (float)((float)sfondox / old));
                            }
                        }
                    }

                }

                // The bitmap is loaded at the rectangle's size; OnDraw scales it into the sfondox
                // by sfondoy area.
                bgDrawable = BitmapHelpers.LoadAndResizeBitmap(pathImmagine, (int)rectImage.Width(), (int)rectImage.Height());
            }
            catch{
                // On any failure the background fills the whole rectangle, and loading is tried
                // once more.
                sfondoy = (int)(rectImage.Height());
                sfondox = (int)rectImage.Width();
                bgDrawable = BitmapHelpers.LoadAndResizeBitmap(pathImmagine, (int)rectImage.Width(), (int)rectImage.Height());
            }

            
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (bgDrawable != null)
            {
                // Centres the background; for a view 1080 wide and sfondox 800, x is 140.
                int x = (Width - sfondox) / 2;
                int y = (Height - sfondoy) / 2;
                System.Console.WriteLine("Width: "+Width+", sfondox ="+sfondox);
                System.Console.WriteLine("Height: " + Height + ", sfondoy =" + sfondoy);
                if(!estesa)
                canvas.DrawBitmap(bgDrawable, null, new Android.Graphics.Rect(x, y, x + sfondox, y + sfondoy), null);
                else
                    canvas.DrawBitmap(bgDrawable, null, new Android.Graphics.Rect(0,0, Width, Height), null);
            }

            if (m_foreBitmap != null)
            {
                // Exceptions from drawing the stroke layer are ignored, so the background still
                // shows.
                try
                {
                    canvas.DrawBitmap(m_foreBitmap, 0f, 0f, m_bitmapPaint);
                }
                catch
                {

                }
            }

            if (m_curTool != null)
            {
                // The live preview is drawn only while a stroke is in progress and never in eraser
                // mode.
                if (STROKE_ERASER != m_strokeType)
                {
                    if (!m_isTouchUp)
                    {
                        m_curTool.draw(canvas);
                    }
                }
            }
        }


        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            // Unless m_isSetForeBmp is set, the stroke bitmap is reallocated to the new size. The
            // stored size starts at 100x100, so a first layout of exactly 100x100 creates no
            // bitmap here.
            if (!m_isSetForeBmp)
            {
                setCanvasSize(w, h);
            }

            m_canvasWidth = w;
            m_canvasHeight = h;

            m_isSetForeBmp = false;
        }

        protected void createStrokeBitmap(int w, int h)
        {
            m_canvasWidth = w;
            m_canvasHeight = h;
            try
            {
                // Creates a transparent ARGB_8888 bitmap and binds m_canvas to it. If creation
                // fails, the exception is ignored and m_foreBitmap keeps its previous value.
                m_foreBitmap = Bitmap.CreateBitmap(m_canvasWidth, m_canvasHeight, Bitmap.Config.Argb8888);
                m_canvas.SetBitmap(m_foreBitmap);
            }
            catch (Exception ex)
            { 
            }

        }

        public void setParent(PaintActivity pa)
        {
            this.pa = pa;
        }

        /// <summary>
        /// Runs a flood fill off the UI thread. OnPreExecute shows the dialog and builds a
        /// PainterFill from a snapshot of the current view. RunInBackground queues the undo push on
        /// the UI thread and runs the fill at the touch point. OnPostExecute paints the result into
        /// the offscreen canvas and closes the dialog.
        /// </summary>
        private class FillTask : AsyncTask<int, int, int>
        {
            float x;
            float y;
            Canvas mcanvas;
            SketchPadUndoStack spus;
            DialogProgress pdfill;

            Color replacementColor;

            IPainterTool filler;

            Painter painter;
            PaintActivity pa;

            public FillTask(float x, float y, Color sc, Canvas mcanvas, Painter p, SketchPadUndoStack spus, DialogProgress pd, IPainterTool fill, PaintActivity pa)
            {
                painter = p;
                this.pa = pa;
                this.x = x;
                this.y = y;
                replacementColor = sc;
                this.mcanvas = mcanvas;
                this.spus = spus;
                pdfill = pd;
                filler = fill;
                // Runs on the calling thread, so pdfill and pa must both be set.
                pdfill.SetMessage(pa.Resources.GetString(Resource.String.pdMsgFilling));
                pdfill.SetIcon(Resource.Drawable.dialog_icon);
                
            }

            protected override void OnPreExecute()
            {
                pdfill.Show();
                painter.DrawingCacheEnabled = true;
                // Replaces the tool passed to the constructor; the fill works on the view's
                // drawing cache, which includes the background.
                filler = new PainterFill(painter.GetDrawingCache(true), replacementColor);
            }

            protected override void OnProgressUpdate(params int[] o)
            {

            }

            protected override int RunInBackground(params int[] o)
            {
                pa.RunOnUiThread(() =>
                {
                    spus.push(filler);
                });
                filler.touchUp(x, y);

                return 0;
            }

            protected override void OnPostExecute(int result)
            {
                pa.RunOnUiThread(() =>
                {
                    filler.draw(mcanvas);
                    painter.Invalidate();
                    painter.DrawingCacheEnabled = false;
                });

                pdfill.Completed = true;
                pdfill.Dismiss();
            }
        }

        /// <summary>
        /// Two lists used as stacks, with the top at the end. Every committed tool goes into the
        /// undo list, and undone tools wait in the redo list.
        /// </summary>
        public class SketchPadUndoStack
        {
            private Painter m_sketchPad = null;

            private System.Collections.Generic.List<IPainterTool> m_undoStack = new System.Collections.Generic.List<IPainterTool>();
            private System.Collections.Generic.List<IPainterTool> m_redoStack = new System.Collections.Generic.List<IPainterTool>();

            public SketchPadUndoStack(Painter sketchPad)
            {
                m_sketchPad = sketchPad;
            }

            public void push(IPainterTool sketchPadTool)
            {
                // A null tool is ignored. The first push onto an empty list calls
                // HideEstendi(true) and starts from a blank bitmap.
                if (sketchPadTool != null)
                {
                    if (m_undoStack.Count() == 0)
                    {
                        m_sketchPad.pa.HideEstendi(true);
                        m_sketchPad.createStrokeBitmap(m_sketchPad.m_canvasWidth, m_sketchPad.m_canvasHeight);
                    }

                    m_undoStack.Add(sketchPadTool);
                    // Any new push drops the redo history; after undoing twice and drawing again,
                    // the two undone strokes cannot be redone.
                    m_redoStack = new System.Collections.Generic.List<IPainterTool>();
                    m_sketchPad.Invalidate();
                }
            }

            public void clearAll()
            {
                m_redoStack.Clear();
                m_undoStack.Clear();
            }

            public void undo()
            {
                if (canUndo())
                {
                    if (m_sketchPad != null)
                    {
                        // pop
                        IPainterTool sketchPadTool = m_undoStack[m_undoStack.Count() - 1];
                        // Removing the only remaining tool calls HideEstendi(false).
                        if (m_undoStack.Count() == 1)
                            m_sketchPad.pa.HideEstendi(false);
                        m_redoStack.Add(sketchPadTool);
                        m_undoStack.RemoveAt(m_undoStack.Count() - 1);

                        // draw
                        m_sketchPad.m_foreBitmap.Recycle();
                        // Rebuilds the layer by replaying every remaining tool in push order, so
                        // each tool must be able to redraw itself any number of times.
                        m_sketchPad.createStrokeBitmap(m_sketchPad.m_canvasWidth, m_sketchPad.m_canvasHeight);

                        foreach (IPainterTool tool in m_undoStack)
                        {
                            tool.draw(m_sketchPad.m_canvas);
                        }

                        m_sketchPad.Invalidate();
                    }
                }
            }

            public void redo()
            {
                if (canRedo())
                {
                    if (m_sketchPad != null)
                    {
                        // pop
                        m_sketchPad.pa.HideEstendi(true);
                        IPainterTool sketchPadTool = m_redoStack[m_redoStack.Count() - 1];
                        m_undoStack.Add(sketchPadTool);
                        m_redoStack.RemoveAt(m_redoStack.Count() - 1);

                        // draw
                        m_sketchPad.m_foreBitmap.Recycle();
                        m_sketchPad.createStrokeBitmap(m_sketchPad.m_canvasWidth, m_sketchPad.m_canvasHeight);

                        foreach (IPainterTool tool in m_undoStack)
                        {
                            tool.draw(m_sketchPad.m_canvas);
                        }

                        m_sketchPad.Invalidate();
                    }
                }
            }

            public bool canUndo()
            {
                return m_undoStack.Count() > 0;
            }

            public bool canRedo()
            {
                return m_redoStack.Count() > 0;
            }

        }

    }
}
