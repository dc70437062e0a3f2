/*
 * Draws the eye-scan progress indicator chosen in Scansione.scansioneAttiva.oculare: a clock wedge
 * that sweeps from twelve o'clock, a dot that grows, or a dot that shrinks. ScanView sets the
 * scansione paint and the progress and then invalidates this view.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Graphics;
using Base;

namespace Base
{
public class ClockView : View
{
	public Paint scansione;
	private int progress = 0;
	
	public ClockView(Context context) : base(context)
	{
		Initialize();
	}
	
	public ClockView(Context context, IAttributeSet attrs) : base(context, attrs)
	{ 
		Initialize();
	}
	
	public ClockView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
	{
		Initialize();
	}
	
	private void Initialize()
	{
	}
		
	/// <summary>
	/// SetStyle(Fill) below changes the paint shared with ScanView, which restores its own style in
	/// OnDraw.
	/// </summary>
	public override void Draw(Canvas canvas)
	{
		base.Draw(canvas);
		float diameter = Width;
			
		switch (Scansione.scansioneAttiva.oculare)
		{
			case EffettoOculare.Orologio:
				if (progress < 100)
				{
					if (scansione != null)
					{
						Path path = new Path();
						path.MoveTo(Width/2f, Height/2f);
						path.LineTo(Width/2f, 0);
						// The sweep starts at −90 degrees, which is straight up, and runs
						// clockwise; progress 25 sweeps 90 degrees.
						path.ArcTo(new RectF(0, 0, Width, Height), -90, ((progress * 360f)/100f));
						path.Close();

						scansione.AntiAlias = true;
						scansione.SetStyle(Paint.Style.Fill);
						canvas.DrawPath(path, scansione);
					}
				}
				else
				{
					// From 100 upward a full circle in the selection color is drawn, even when
					// scansione is still null.
					Paint pennello = new Paint();
					pennello.SetStyle(Paint.Style.Fill);
					pennello.AntiAlias =true;
					pennello.Color = Scansione.scansioneAttiva.coloreSel;
					canvas.DrawCircle(Width/2f, Height/2f, Width/2f, pennello);
				}
				break;
			case EffettoOculare.IngrandimentoPunto:
				if (scansione != null)
				{
					scansione.SetStyle(Paint.Style.Fill);
					// Example: Width 200 and progress 30 give a 60-pixel dot; RestringimentoPunto
					// below would give 140.
					diameter = Width * progress / 100.0f;
					canvas.DrawCircle(Width/2f, Height/2f, diameter / 2, scansione);
				}
				break;
			case EffettoOculare.RestringimentoPunto:
				if (scansione != null)
				{
					scansione.SetStyle(Paint.Style.Fill);
					diameter = Width - Width * progress / 100.0f;
					canvas.DrawCircle(Width/2f, Height/2f, diameter / 2, scansione);
				}
				break;
		}
	}
	
	public void setScanProgress(int scanProgress)
	{
		progress = scanProgress;
	}
}
}
