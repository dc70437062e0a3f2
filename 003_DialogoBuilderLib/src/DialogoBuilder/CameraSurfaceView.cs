/*
 * Shows a live eye-tracker camera feed on an Android surface, with red and cyan markers for the
 * right and left pupils and a frames-per-second label. OnResumeSurfaceView starts the device and a
 * worker thread running Run, and OnPauseSurfaceView clears the running flag and joins that thread.
 * Run pulls each frame and turns its one-byte pixels into an ARGB bitmap, scaling through
 * m_scaleMatrix when the surface is smaller than the frame. It then mirrors and centres the bitmap
 * on the canvas. When the frame's scale factor is below 1, only pupil circles on black are drawn.
 * SurfaceChanged supplies the m_width and m_height that these scaling decisions read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.OS;
using Android.Views;

using Com.Eyetechds.Quicklink;

using Java.Lang;
using Java.Text;

namespace DialogoBuilderLib
{
	public class CameraSurfaceView
		: SurfaceView, IRunnable, ISurfaceHolderCallback
	{
		public int pupilSizeRadiusMM = 4;
		/// <summary>
		/// Radius of the pupil circles in pixels, converted from 4 millimetres with the shared
		/// display metrics.
		/// </summary>
		public float pupilSizeRadiusDp = TypedValue.ApplyDimension (ComplexUnitType.Mm, 4, Base.DialogUtils.dm);//px
		float scaleHeight = 1;

		readonly Matrix m_scaleMatrix = new Matrix ();
		readonly Matrix m_drawMatrix = new Matrix ();

		/// <summary>
		/// Surface size from SurfaceChanged. While it is still 0, frames take the scaling path, but
		/// calculateMatrix leaves the matrix untouched.
		/// </summary>
		int m_width = 0;
		int m_height = 0;

		QLDevice qlDevice = null;
		Thread thread = null;
		ISurfaceHolder surfaceHolder = null;
		/// <summary>
		/// Written by the caller's thread and read by the worker loop; volatile so the loop sees
		/// the change and exits.
		/// </summary>
		volatile bool running = false;

		Paint paint = new Paint ();
		bool isStarted = false;

		public CameraSurfaceView(Context context, QLDevice att)
			: base(context)
		{
			qlDevice = att;

			surfaceHolder = Holder;
			surfaceHolder.AddCallback (this);
		}

		/// <summary>
		/// Starts the device, if any, and then a new worker thread running Run. isStarted is set
		/// last, and Run skips its loop body until it is true.
		/// </summary>
		public void OnResumeSurfaceView() {
			if(qlDevice!=null)
				qlDevice.Start();

			running = true;
			thread = new Thread(this);
			thread.Start();

			isStarted = true;
		}

		/// <summary>
		/// Clearing running lets Run finish its current iteration and leave the loop; Join then
		/// blocks until the worker ends. An exception from Join also stops the retry loop.
		/// </summary>
		public void OnPauseSurfaceView() {
			bool retry = true;
			running = false;
			while (retry) {
				try {
					thread.Join();//aspetta che il thread muoia
					retry = false;
				} catch (System.Exception) {
					retry = false;
				}
			}
		}

		public void Run()
		{
			long startMs;
			long endMs = 0;
			int frameCount = 0;
			string fpsLabel = "~10";
			List<long> intervals = new List<long>();

			int fn = 0;

			Bitmap drawBitmap = null;
			Bitmap rotated = null;
			Bitmap displayedFrameB = null;
			Java.Nio.ByteBuffer displayedFrameBytes = null;
			QLFrameData data = null;

			DecimalFormat df = new DecimalFormat("#");

			int textSizeDips = 20;
			float textSizePixels = TypedValue.ApplyDimension(ComplexUnitType.Dip, textSizeDips, this.Resources.DisplayMetrics);
			while (running) {
				if(!isStarted) continue;
				data = qlDevice.GetFrame(1000);
				if(data == null) {
					continue;
				}

				fn = data.ImageData.FrameNumber;

				// The first frame only seeds endMs. The last ten inter-frame intervals are kept,
				// and every tenth frame the label is rebuilt from their mean: a 100 ms mean gives
				// 1000/100 = 10, formatted with "#" as "10".
				startMs = endMs;
				endMs = SystemClock.ElapsedRealtime();
				if (startMs != 0) {
					intervals.Add(endMs-startMs);
					if(intervals.Count>10) intervals.RemoveAt(0);

					frameCount = (frameCount+1)%10;
					if(frameCount==0) {
						int sum = 0;
						for(int i=0;i<intervals.Count;i++) sum+= (int)intervals[i];
						float avg = sum/(float)intervals.Count;
						fpsLabel = df.Format(1000/avg);
					}
				}

				bool toDraw = false;
				int rightEyeX = 0;
				int rightEyeY = 0;
				int leftEyeX = 0;
				int leftEyeY = 0;

				if (data != null
					&& data.ImageData != null
					&& data.ImageData.PixelData != null
					&& data.ImageData.Width > 0
					&& data.ImageData.Height > 0
					&& data.ImageData.ScaleFactor >= 1
				) {
					Java.Nio.ByteBuffer imageBuffer = null;
					int imageWidth = 0;
					int imageHeight = 0;

					// The frame fits on the surface, so its bytes are used as they are, and any
					// scaling bitmap from earlier frames is released.
					if (m_width >= data.ImageData.Width && m_height >= data.ImageData.Height) {
						// ok, no scale needed
						imageBuffer = data.ImageData.PixelData;
						imageWidth = data.ImageData.Width;
						imageHeight = data.ImageData.Height;

						if (drawBitmap != null) {
							drawBitmap.Recycle ();
							drawBitmap = null;
						}
					} else {
						// we need to scale

						if (drawBitmap == null || drawBitmap.Width != data.ImageData.Width || drawBitmap.Height != data.ImageData.Height) {
							// The Alpha8 bitmap and the scale matrix are rebuilt only when the
							// frame size changes. Alpha8 holds one byte per pixel, the same size
							// as the frame data copied into it.
							if (drawBitmap != null)
								drawBitmap.Recycle ();
							drawBitmap = Bitmap.CreateBitmap (data.ImageData.Width, data.ImageData.Height, Bitmap.Config.Alpha8);

							calculateMatrix (data.ImageData.Width, data.ImageData.Height);
						}
						drawBitmap.CopyPixelsFromBuffer (data.ImageData.PixelData);

						// The scaled copy sets the displayed size: a 1280x960 frame on an 800x480
						// surface uses factor 0.5 and gives 640x480.
						rotated = Bitmap.CreateBitmap (drawBitmap, 0, 0, data.ImageData.Width, data.ImageData.Height, m_scaleMatrix, false);

						imageBuffer = null;
						imageWidth = rotated.Width;
						imageHeight = rotated.Height;
					}

					// Four bytes per output pixel for ARGB_8888, e.g. 640x480 needs 1,228,800
					// bytes.
					int totalBitmapSizeInBytes = (int)((imageWidth*imageHeight )*4);

					displayedFrameBytes = Java.Nio.ByteBuffer.Wrap(new byte[totalBitmapSizeInBytes]);

					if (imageBuffer == null) {
						// On the scaling path, the scaled one-byte pixels are written into the
						// last quarter of the output buffer, starting at width*height*3. The
						// expansion loop reads them from an array copy before that region is
						// overwritten.
						displayedFrameBytes.Position (imageWidth*imageHeight*3);
						imageBuffer = displayedFrameBytes.Slice ();
						imageBuffer.Rewind ();
						try {
							rotated.CopyPixelsToBuffer (imageBuffer);
						} catch (System.Exception) {
							continue;
						}
					}
					
					if (rotated != null)
					{
						rotated.Recycle ();
						rotated = null;
					}

					try {
						imageBuffer.Rewind();
						displayedFrameBytes.Rewind();
					} catch (System.Exception) {}




					// Both buffers are copied byte by byte into managed arrays, and their
					// positions are reset to 0 for the later reads.
					List<sbyte> lista2ByteArray = new List<sbyte> ();
					while (displayedFrameBytes.Position() < displayedFrameBytes.Limit ())
						lista2ByteArray.Add (displayedFrameBytes.Get ());
					sbyte[] DFB = lista2ByteArray.ToArray();
					displayedFrameBytes.Position(0);


					int offsetDFB = displayedFrameBytes.ArrayOffset();
					List<sbyte> lista3ByteArray = new List<sbyte> ();
					while (imageBuffer.Position() < imageBuffer.Limit ())
						lista3ByteArray.Add (imageBuffer.Get ());
					sbyte[] IB = lista3ByteArray.ToArray();
					imageBuffer.Position(0);

					int offsetIB = imageBuffer.ArrayOffset();
					int offsetIBForPixels = 0;
					sbyte salva;
					// Each grey byte becomes four output bytes: the same value three times, then
					// 0. Pixel i lands at output index 4*i.
					for (int i = 0; i < imageHeight*imageWidth - offsetIB; i++)
					{
						salva = IB[offsetIB+i];

						DFB[offsetDFB + offsetIBForPixels] = salva;
						DFB[offsetDFB + offsetIBForPixels+1] = salva;
						DFB[offsetDFB + offsetIBForPixels+2] = salva;
						DFB[offsetDFB + offsetIBForPixels+3] = 0; // mask alpha

						offsetIBForPixels += 4;
					}
					for (int i = 0; i < DFB.Length; i++)
						displayedFrameBytes.Put (i, DFB[i]);



					// The display bitmap is reused across frames and recreated only when its size
					// changes.
					if (displayedFrameB == null
						||displayedFrameB.Width != imageWidth
						|| displayedFrameB.Height != imageHeight)
					{
						if(displayedFrameB != null)
							displayedFrameB.Recycle();
						displayedFrameB = Bitmap.CreateBitmap (imageWidth, imageHeight, Bitmap.Config.Argb8888);
					}
					displayedFrameB.CopyPixelsFromBuffer (displayedFrameBytes);
				} else if (data != null) {
					// Only pupil markers are placed here, on the surface size held by
					// GrigliaUtils.attualeCSV, with X mirrored. A width of 1280, a frame width of
					// 640 and a pupil X of 100 give 1280 - 2*100 = 1080. Any zero size disables
					// drawing for this frame.
					if (data.ImageData.ScaleFactor < 1) {
						toDraw = true;

						int width = GrigliaUtils.attualeCSV.Width;
						int height = GrigliaUtils.attualeCSV.Height;
						int frameWidth = data.ImageData.Width;
						int frameHeight = data.ImageData.Height;
						if (width == 0 || height == 0 || frameWidth == 0 || frameHeight == 0) {
							toDraw = false;
						} else {
							float scaleX = ((float)width / frameWidth);
							float scaleY = ((float)height / frameHeight);

							rightEyeX = (int)(width - (scaleX * data.RightEye.Pupil.X));
							rightEyeY = (int)(scaleY * data.RightEye.Pupil.Y);

							leftEyeX = (int)(width - (scaleX * data.LeftEye.Pupil.X));
							leftEyeY = (int)(scaleY * data.LeftEye.Pupil.Y);
						}
					}
					else continue;
				} else if (data == null) {
					continue;
				}

				// Drawing happens only while the surface is valid, and each locked canvas is
				// posted back at the end.
				if (surfaceHolder.Surface.IsValid) {
					Canvas canvas = surfaceHolder.LockCanvas();

					if (toDraw) {
						canvas.DrawColor(Color.Black);

						paint.Flags = PaintFlags.AntiAlias;
						paint.SetStyle(Paint.Style.Stroke);
						paint.StrokeWidth = 2f;

						if (data.RightEye.Found) {
							paint.Color = Color.Red;
							canvas.DrawCircle(rightEyeX, rightEyeY, pupilSizeRadiusDp, paint);
						}
						if (data.LeftEye.Found) {
							paint.Color = Color.Cyan;
							canvas.DrawCircle(leftEyeX, leftEyeY, pupilSizeRadiusDp, paint);
						}

						paint.TextSize = textSizePixels;
						paint.Color = Color.White;
						paint.StrokeWidth = 0;
						canvas.DrawText(fpsLabel, 30, 90, paint);
					} else if(displayedFrameB != null){
						// draw here
						canvas.DrawColor(Color.Black);

						// Translating and then scaling by -1 maps source x to dx + width - x. This
						// flips the image horizontally and centres it.
						int dx = (canvas.Width - displayedFrameB.Width)/2;
						int dy = (canvas.Height - displayedFrameB.Height)/2;
						m_drawMatrix.Reset();
						m_drawMatrix.PostTranslate(-dx-displayedFrameB.Width, dy);
						m_drawMatrix.PostScale(-1f, 1f);
						canvas.DrawBitmap (displayedFrameB, m_drawMatrix, paint);

						// Pupil coordinates are in frame pixels. The scale is the ratio of surface
						// width to frame width, capped at 1. Because stretch is true, x is
						// mirrored to match the flipped image, and each cross arm is a tenth of
						// the bitmap height.
						float scale = System.Math.Min((float)m_width/(float)data.ImageData.Width, 1);
						double crossSize = displayedFrameB.Height/10;
						bool stretch = true;

						paint.Flags = PaintFlags.AntiAlias;
						paint.SetStyle(Paint.Style.Stroke);

						if (data.RightEye.Found) {
							double x = dx + (stretch ? data.ImageData.Width - data.RightEye.Pupil.X : data.RightEye.Pupil.X) * scale;
							double y = dy + data.RightEye.Pupil.Y * scale;
							paint.Color = Color.Red;
							canvas.DrawLine((float)(x - crossSize / 2), (float)(y), (float)(x + crossSize / 2), (float)(y), paint);
							canvas.DrawLine((float)(x), (float)(y - crossSize / 2), (float)(x), (float)(y + crossSize / 2), paint);
						}
						if (data.LeftEye.Found) {
							double x = dx + (stretch ? data.ImageData.Width - data.LeftEye.Pupil.X : data.LeftEye.Pupil.X) * scale;
							double y = dy + data.LeftEye.Pupil.Y * scale;
							paint.Color = Color.Cyan;
							canvas.DrawLine((float)(x - crossSize / 2), (float)(y), (float)(x + crossSize / 2), (float)y, paint);
							canvas.DrawLine((float)(x), (float)(y - crossSize / 2), (float)(x), (float)(y + crossSize / 2), paint);
						}

						paint.TextSize = textSizePixels;
						paint.Color = Color.White;
						paint.StrokeWidth = 0;
						canvas.DrawText(fpsLabel, dx+30, dy + 90, paint);
					}

					surfaceHolder.UnlockCanvasAndPost(canvas);
				}
			}
		}

		/// <summary>
		/// Sets the pixels of a horizontal and a vertical line through (x, y), clipping each arm at
		/// the bitmap edges. For crossW 20 at x 5, w is 10 and cutXLeft is 5, so columns 0 to 14
		/// are set.
		/// </summary>
		public void plotCross(Bitmap bit, int crossW, int crossH, int x, int y,  int color) {

			int width = bit.Width;
			int height = bit.Height;

			int i = 0;
			int w = crossW/2;
			int h = crossH/2;

			int cutXLeft = 0;
			int cutXRight = 0;
			int cutYBottom = 0;
			int cutYUp = 0;

			if(x<w)
				cutXLeft = w-x;
			else if(x>width-w)
				cutXRight = x-(width-w);

			if(y<h)
				cutYBottom = h-y;
			else if(y>height-h)
				cutYUp = y-(height-h);

			int xTmp = 0;
			int yTmp = 0;

			for( i = -w+cutXLeft; i < w-cutXRight; i++){   //draw the x coordinates appear on the screen
				xTmp = x+i;
				yTmp = y;

				if(xTmp>=0 && yTmp>=0 && xTmp<width && yTmp<height)
					bit.SetPixel(xTmp, yTmp, Color.ParseColor(Java.Lang.String.Format("#%08X", (0xFFFFFFFFL  & color))));
			}
			for( i = -h+cutYBottom; i < h-cutYUp; i++){
				xTmp = x;
				yTmp = y+i;

				if(xTmp>=0 && yTmp>=0 && xTmp<width && yTmp<height)
					bit.SetPixel(xTmp, yTmp, Color.ParseColor(Java.Lang.String.Format("#%08X", (0xFFFFFFFFL  & color))));
			}
		}

		/// <summary>
		/// Takes the smaller of the two ratios so the frame keeps its aspect ratio and fits the
		/// surface, and post-multiplies that uniform scale onto m_scaleMatrix. Returns without
		/// change while any size is 0.
		/// </summary>
		void calculateMatrix(int frameWidth, int frameHeight) {
			int width = m_width;
			int height = m_height;
			if(width == 0 || height == 0 || frameWidth==0 || frameHeight==0) {
				return;
			}

			float scaleX = ((float)width / frameWidth);
			float scaleY = ((float)height / frameHeight);

			if (scaleX < scaleY) {
				m_scaleMatrix.PostScale(scaleX, scaleX);
			} else {
				m_scaleMatrix.PostScale(scaleY, scaleY);
			}
		}

		public void SurfaceCreated(ISurfaceHolder holder)
		{

		}

		/// <summary>
		/// Records the surface size that Run and calculateMatrix compare frames against.
		/// </summary>
		public void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height)
		{
			m_width = width;
			m_height = height;
		}

		public void SurfaceDestroyed(ISurfaceHolder holder)
		{

		}
	}
}
