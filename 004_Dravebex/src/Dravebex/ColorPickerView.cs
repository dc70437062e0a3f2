/*
 * Draws a color picker with three parts: a ring painted by a sweep gradient through seven color
 * stops, a filled center circle in the current color, and a strip below that blends from
 * mRectColors[0] through the current color to white. Touch points are shifted into the same
 * translated space used for drawing. Dragging on the ring or the strip sets the center paint and
 * copies the color to line_colorsel's background and Tag. Lifting a press that began on the center
 * stores the color in curcolor. Only the four-argument constructor sets the sizes, paints and
 * layout that OnDraw and OnTouchEvent read.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Graphics;
using Android.Widget;
using Java.Lang;
using Android.Content.Res;

namespace DraveBex
{
  /// <summary>
  /// Il color picker classico...sempre di dutility
  /// </summary>
  public class ColorPickerView : View
  {
    // PRIVATE VARIABLES ===========================================================================
    private Paint mPaint1;
    public Paint mCenterPaint;
    private Paint mLinePaint;
    private Paint mRectPaint;
    private Shader rectShader;
    private float rectLeft;
    private float rectTop;
    private float rectRight;
    private float rectBottom;

    private Color[] mCircleColors;
    private Color[] mRectColors;

    private int[] mIntCircleColors;

    private int mHeight;
    private int mWidth;

    private float r;
    private float centerRadius;

    /// <summary>
    /// Starts true so the first OnDraw copies the center color into the strip's middle stop.
    /// </summary>
    public bool downInCircle = true;
    private bool downInRect;
    private bool highlightCenter;
    private bool highlightCenterLittle;

    private LinearLayout line_colorsel;

    public View.IOnTouchListener otclistener = null;

    /// <summary>
    /// Set only on touch-up over the center, and holds the center paint's packed ARGB int.
    /// </summary>
    public int curcolor = 0;

    // BASIC VIEW SETUP ============================================================================

    public ColorPickerView(Context context) : base(context) { Initialize(); }
    public ColorPickerView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(); }
    public ColorPickerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize(); }

    private void Initialize()
    {
      
    }
    // Overloaded view constructor
    public ColorPickerView(Context context, LinearLayout linecolor , int height, int width) : 
      base(context)
    {
      // 36 is taken off the given height for both the stored height and the minimum height.
      // Drawing later centers 50 above the middle of that reduced height.
      mHeight = height - 36;
      mWidth = width;
      line_colorsel = linecolor;
      // Give the view a default minimum size
      SetMinimumHeight(height - 36);
      SetMinimumWidth(width);

      // The first stop is repeated at the end so the sweep closes on the color it began with.
      // mIntCircleColors holds the same stops as ints for the shader, and interpCircleColor reads
      // mCircleColors.
      mCircleColors = new Color[]{ Color.ParseColor("#FFFF0000"), Color.ParseColor("#FFFF00FF"),
              Color.ParseColor("#FF0000FF"), Color.ParseColor("#FF00FFFF"), Color.ParseColor("#FF00FF00"),
                Color.ParseColor("#FFFFFF00"), Color.ParseColor("#FFFF0000") };

      mIntCircleColors = new int[] { unchecked((int)0xFFFF0000), unchecked((int)0xFFFF00FF), unchecked((int)0xFF0000FF),
              unchecked((int)0xFF00FFFF), unchecked((int)0xFF00FF00),
              unchecked((int)0xFFFFFF00), unchecked((int)0xFFFF0000) };

      Shader s = new SweepGradient(0, 0, mIntCircleColors, null);

      mPaint1 = new Paint();
      mPaint1.SetShader(s);
      mPaint1.SetStyle(Paint.Style.Stroke);
      mPaint1.StrokeWidth = 60;

      // The ring radius is measured to the middle of the 60-wide stroke. Width 600 gives 600 / 2 =
      // 300 (integer division), then 300 × 0.7 − 30 = 180, so the ring covers radii 150 to 210.
      r = width / 2 * 0.7f - mPaint1.StrokeWidth * 0.5f;
      mCenterPaint = new Paint();
      mCenterPaint.StrokeWidth = 5;

      // The center circle sits inside the ring's inner edge. With r = 180 its radius is (180 − 30)
      // × 0.7 = 105.
      centerRadius = (r - mPaint1.StrokeWidth / 2) * 0.7f;

      mLinePaint = new Paint();
      mLinePaint.Color = Color.ParseColor("#72A1D1");
      mLinePaint.StrokeWidth = 4;

      mRectColors = new Color[] { Color.ParseColor("#FF000000"), mCenterPaint.Color, Color.ParseColor("#FFFFFFFF") };

      mRectPaint = new Paint();
      mRectPaint.StrokeWidth = 5;

      // The strip matches the ring's outer width, from −210 to 210 when r = 180. Its top lies 15
      // plus half the line paint's miter limit beyond the ring's outer edge, so the ring and strip
      // hit tests can never both be true.
      rectLeft = -r - mPaint1.StrokeWidth * 0.5f;
      rectTop = r + mPaint1.StrokeWidth * 0.5f + mLinePaint.StrokeMiter * 0.5f + 15;
      rectRight = r + mPaint1.StrokeWidth * 0.5f;
      rectBottom = rectTop + 30;
    }

    // Sets the chosen paint of the picker equal to a custom color
    public void SetPaintColor(string colorname)
    {
      mCenterPaint.Color = Color.ParseColor(colorname);
    }

    // Overloaded function, equal to a color object
    public void SetPaintColor(Color color)
    {
      mCenterPaint.Color = color;
    }

    protected override void OnDraw(Canvas canvas)
    {
      // The origin moves to the horizontal center and 50 above the vertical center. OnTouchEvent
      // subtracts the same offsets so touch and drawing coordinates agree.
      canvas.Translate(mWidth / 2, mHeight / 2 - 50);

      canvas.DrawCircle(0, 0, centerRadius, mCenterPaint);

      //if color picked in custom function
      if (highlightCenter || highlightCenterLittle)
      {
        // The alpha change below alters the paint's color, so the color is saved here. Restoring
        // it after the ring is drawn also restores the original alpha, and the style is set back
        // to fill for the next frame.
        Color c = mCenterPaint.Color;
        mCenterPaint.SetStyle(Paint.Style.Stroke);

        if (highlightCenter)
        {
          mCenterPaint.Alpha = 255;
        }
        else if (highlightCenterLittle)
        {
          mCenterPaint.Alpha = 144;
        }

        canvas.DrawCircle(0, 0, centerRadius + mCenterPaint.StrokeWidth, mCenterPaint);

        mCenterPaint.SetStyle(Paint.Style.Fill);
        mCenterPaint.Color = c;
      }

      //draw the circle with the slider markers..
      canvas.DrawOval(new RectF(-r, -r, r, r), mPaint1);

      // While a drag that began on the ring is active, the strip's middle stop follows the center
      // color. A drag begun on the strip leaves the stop fixed, so picking from the strip does not
      // shift the gradient under the finger.
      if (downInCircle)
      {
        mRectColors[1] = mCenterPaint.Color;
      }

      //then draw the middle of the marker in the current color, based on the pickerview
      rectShader = new LinearGradient(rectLeft, 0, rectRight, 0, new int[]{mRectColors[0].ToArgb(), 
          mRectColors[1].ToArgb(), Color.White.ToArgb()}, null, Shader.TileMode.Mirror);

      mRectPaint.SetShader(rectShader);
      canvas.DrawRect(rectLeft, rectTop, rectRight, rectBottom, mRectPaint);

      float rectOffset = mLinePaint.StrokeWidth / 2;
      // Four lines frame the strip. Each is offset by half the line width so it sits just outside
      // the strip, and each runs a full line width past the ends so the corners meet.
      canvas.DrawLine(rectLeft - rectOffset, rectTop - rectOffset * 2, rectLeft - rectOffset, rectBottom + rectOffset * 2, mLinePaint);
      canvas.DrawLine(rectLeft - rectOffset * 2, rectTop - rectOffset, rectRight + rectOffset * 2, rectTop - rectOffset, mLinePaint);
      canvas.DrawLine(rectRight + rectOffset, rectTop - rectOffset * 2, rectRight + rectOffset, rectBottom + rectOffset * 2, mLinePaint);
      canvas.DrawLine(rectLeft - rectOffset * 2, rectBottom + rectOffset, rectRight + rectOffset * 2, rectBottom + rectOffset, mLinePaint);
    }

    // Determines the width of the view
    protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
    {
      // Passes the stored width and height as the measure specs in place of the ones the parent
      // supplied.
      base.OnMeasure(mWidth, mHeight);
    }

    // PICK COLOR LOGIC =============================================================================  

    private bool inColorCircle(float x, float y, float outRadius, float inRadius)
    {
      // Comparing areas gives the same result as comparing squared distances. A point counts only
      // if it lies strictly between the inner and outer radii.
      double outCircle = System.Math.PI * outRadius * outRadius;
      double inCircle = System.Math.PI * inRadius * inRadius;
      double fromCenter = System.Math.PI * (x * x + y * y);
      if (fromCenter < outCircle && fromCenter > inCircle)
      {
        return true;
      }
      return false;
    }

    private bool inColorCenter(float x, float y, float centerRadius)
    {
      double circleArea = System.Math.PI * centerRadius * centerRadius;
      double fromCenter = System.Math.PI * (x * x + y * y);
      if (fromCenter < circleArea)
      {
        return true;
      }
      return false;
    }

    private bool inColorRect(float x, float y)
    {
      if (x <= rectRight && x >= rectLeft && y <= rectBottom && y >= rectTop)
      {
        return true;
      }
      return false;
    }

    public override bool OnTouchEvent(MotionEvent ev)
    {
      // Undoes the canvas translation from OnDraw so x and y are relative to the drawn center.
      float x = ev.GetX() - (mWidth / 2);
      float y = ev.GetY() - (mHeight / 2) + 50;

      bool inCircle = inColorCircle(x, y, r + mPaint1.StrokeWidth / 2, r - mPaint1.StrokeWidth / 2);

      bool inCenter = inColorCenter(x, y, centerRadius);

      bool inRect = inColorRect(x, y);

      switch (ev.Action)
      {
        case MotionEventActions.Down:
          // The region where the press landed decides which region later Move events may pick
          // from.
          downInCircle = inCircle;
          downInRect = inRect;

          highlightCenter = inCenter;

          if (downInCircle && inCircle)
          {
            // Atan2 returns −PI..PI from the positive x axis, with y growing downward. A touch
            // straight below the center gives PI/2, so unit is 0.25. A touch straight above gives
            // −0.25, which becomes 0.75.
            float angle = (float)System.Math.Atan2(y, x);

            // need to turn angle [-PI ... PI] into unit [0....1]
            float unit = (float)(angle / (2 * System.Math.PI));
            if (unit < 0)
            {
              unit += 1;
            }

            mCenterPaint.Color = interpCircleColor(mCircleColors, unit);
            line_colorsel.Tag = interpCircleColor(mCircleColors, unit).ToString();
            line_colorsel.SetBackgroundColor(interpCircleColor(mCircleColors, unit));
          }
          else if (downInRect && inRect)
          {
            mCenterPaint.Color = interpRectColor(mRectColors, x);
            line_colorsel.Tag = interpRectColor(mRectColors, x).ToString();
            line_colorsel.SetBackgroundColor(interpRectColor(mRectColors, x));
          }
          // With the finger over the center and either flag set, the highlight is full. With a
          // flag set but the finger off the center, it drops to the faint ring at alpha 144. With
          // neither flag set there is none. On Down, only a press inside the center starts a
          // highlight.
          if ((highlightCenter && inCenter) || (highlightCenterLittle && inCenter))
          {
            highlightCenter = true;
            highlightCenterLittle = false;
          }
          else if (highlightCenter || highlightCenterLittle)
          {
            highlightCenter = false;
            highlightCenterLittle = true;
          }
          else
          {
            highlightCenter = false;
            highlightCenterLittle = false;
          }

          Invalidate();
          break;
        case MotionEventActions.Move:
          if (downInCircle && inCircle)
          {
            float angle = (float)System.Math.Atan2(y, x);

            // need to turn angle [-PI ... PI] into unit [0....1]
            float unit = (float)(angle / (2 * System.Math.PI));
            if (unit < 0)
            {
              unit += 1;
            }
            mCenterPaint.Color = interpCircleColor(mCircleColors, unit);
            line_colorsel.Tag = interpCircleColor(mCircleColors,unit).ToString();
            line_colorsel.SetBackgroundColor(interpCircleColor(mCircleColors, unit));
            
          }
          else if (downInRect && inRect)
          {
            mCenterPaint.Color = interpRectColor(mRectColors, x);
            line_colorsel.Tag = interpRectColor(mRectColors, x).ToString();
            line_colorsel.SetBackgroundColor(interpRectColor(mRectColors, x));
          }

          if ((highlightCenter && inCenter) || (highlightCenterLittle && inCenter))
          {
            highlightCenter = true;
            highlightCenterLittle = false;
          }
          else if (highlightCenter || highlightCenterLittle)
          {
            highlightCenter = false;
            highlightCenterLittle = true;
          }
          else
          {
            highlightCenter = false;
            highlightCenterLittle = false;
          }
          
          Invalidate();
          break;
        case MotionEventActions.Up:
          // The color is committed only when the press started on the center and is lifted there.
          // All drag and highlight flags are then cleared.
          if (highlightCenter && inCenter)
          {
            curcolor = (int)mCenterPaint.Color;
          }

          if (downInCircle)
          {
            downInCircle = false;
          }
          if (downInRect)
          {
            downInRect = false;
          }

          if (highlightCenter)
          {
            highlightCenter = false;
          }
          if (highlightCenterLittle)
          {
            highlightCenterLittle = false;
          }
          Invalidate();
          break;
      }
      return true;
    }

    // Returns the color interpolated between the circle colors of the picker
    private Color interpCircleColor(Color[] colors, float unit)
    {
      if (unit <= 0)
        return colors[0];
      if (unit >= 1)
        return colors[colors.Length - 1];
      // With seven stops, unit 0.25 gives f = 1.5, so segment c = 1 and fraction 0.5. Each channel
      // lands halfway between stops 1 and 2.
      float f = unit * (colors.Length - 1);
      int c = (int)f;
      f -= c;
      int r, g, b, a;

      int c0 = (int)colors[c];
      int c1 = (int)colors[c + 1];
      a = ave(Color.GetAlphaComponent(c0), Color.GetAlphaComponent(c1), f);
      r = ave(Color.GetRedComponent(c0), Color.GetRedComponent(c1), f);
      g = ave(Color.GetGreenComponent(c0), Color.GetGreenComponent(c1), f);
      b = ave(Color.GetBlueComponent(c0), Color.GetBlueComponent(c1), f);

      return Color.Argb(a, r, g, b);
    }

    private Color interpRectColor(Color[] colors, float x)
    {
      int a, r, g, b, c0, c1;
      float p;
      // Each half of the strip maps separately: the left half blends stop 0 into stop 1 and the
      // right half blends stop 1 into stop 2. With rectRight 210, x = −105 gives p = 0.5, and x =
      // 210 gives p = 1, which is stop 2. This relies on rectLeft being −rectRight.
      if (x < 0)
      {
        c0 = (int)colors[0];
        c1 = (int)colors[1];
        p = (x + rectRight) / rectRight;
      }
      else
      {
        c0 = (int)colors[1];
        c1 = (int)colors[2];
        p = x / rectRight;
      }
      a = ave(Color.GetAlphaComponent(c0), Color.GetAlphaComponent(c1), p);
      r = ave(Color.GetRedComponent(c0), Color.GetRedComponent(c1), p);
      g = ave(Color.GetGreenComponent(c0), Color.GetGreenComponent(c1), p);
      b = ave(Color.GetBlueComponent(c0), Color.GetBlueComponent(c1), p);

      return Color.Argb(a, r, g, b);
    }

    private int ave(int s, int d, float p)
    {
      // Moves from s toward d by fraction p and rounds the result. For example, s = 255, d = 0, p
      // = 0.25 gives 255 + round(−63.75) = 191.
      return s + (int)(System.Math.Round(p * (d - s)));
    }
  };
}
