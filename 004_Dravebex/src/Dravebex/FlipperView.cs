/*
 * Loads the saved structures from disk and shows their preview images as a diagonal stack of
 * cards, with the current structure (Attuale) at the front. Initialize sizes the previews and
 * fills the bitmap cache, then CalcolaEDisegna reloads the names through GetStructs and lays out
 * the cards at rest. OnTouchEvent recomputes each card's position as a vertical drag moves and
 * changes Attuale when a card passes a threshold, which raises AttualeChanged with the structure's
 * name. Draw paints the cards from the position dictionary shared by these methods, fading them by
 * their distance from the front slot.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using System.Collections.Generic;
using Base;
using System.Linq;
using System.IO;

namespace DraveBex
{
	public sealed class FlipperView : RelativeLayout
	{

		#region constants
		/// <summary>
		/// Offset added to a structure index to make a second dictionary key when the same
		/// structure must appear in two slots; Draw recovers the index with key % ADDFORLASTTAG, so
		/// this holds only while fewer than 1,000,000 structures are listed.
		/// </summary>
		private const int ADDFORLASTTAG = 1000000;
		/// <summary>
		/// Set by Initialize and read by Draw and OnAttualeChanged, so Initialize must run before
		/// the view is drawn or Attuale is set.
		/// </summary>
		private Android.App.Activity ctx;
		#endregion

		#region properties
		public event EventHandler<string> AttualeChanged;
		private LruCache StructCache = null;
		/// <summary>
		/// CalcolaEDisegna resets this to 4 to build the slot arrays, then lowers it to Count - 1
		/// when fewer structures exist, which shortens the window the touch handler walks.
		/// </summary>
		private int MaxStructuresVisualized = 4;
		/// <summary>
		/// Slot of the card being placed: -1 is the card below the front, 0 is the front card, and
		/// higher slots step up and to the right.
		/// </summary>
		private int posIndex;
		/// <summary>
		/// Index of the structure drawn with the magenta frame; it can differ from attuale, which
		/// is the front card.
		/// </summary>
		private int strutturaAttivaAttuale = 0;
		private int indiceTag;
		private int imgdimy = 0;
		private int imgdimx = 0;
		/// <summary>
		/// Top-left corner for each structure index, or for ADDFORLASTTAG + index; it is rebuilt on
		/// every layout pass and read by Draw.
		/// </summary>
		private Dictionary<int,Point> coordinatesForTag = new Dictionary<int,Point> ();
		/// <summary>
		/// Touch Y at the last Down, or at the last index switch, so Move offsets restart from the
		/// new layout.
		/// </summary>
		private float viewY = 0;
		private float stepy = 0;
		private float stepX = 0;
		private float oldPosY = 0;
		private float newPosY = 0;
		private float newPosX = 0;

		private Paint attivaPaint = new Paint ();
		private Paint anteprimaPaint = new Paint ();
		private Rect anteprimaRect = new Rect();

		public List<string> structureNames;

		private int attuale = 0;
		public int StrutturaAttivaAttuale {
			get {
				return strutturaAttivaAttuale;
			}
			set {
				strutturaAttivaAttuale = value;
				this.Invalidate ();
			}
		}
		public int Attuale {
			get {
				return attuale;
			}
			// Raises AttualeChanged even when the value is unchanged.
			set {
				attuale = value;
				this.OnAttualeChanged (value);
			}
		}

		private int[] positionsX;
		private int[] positionsY;
		private int positionOutDownY;
		private int positionOutUpY;
		private Color activeColor;
		private float newAlpha;
		private Point point;

		#endregion

		#region constructors

		public FlipperView (Context context) : base(context)
		{
		}

		public FlipperView (Context context, IAttributeSet attrs) : base (context, attrs)
		{

		}

		public FlipperView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
		}

		#endregion

		#region methods

		public void Initialize(Android.App.Activity context)
		{
			this.ctx = context;
			if(StructCache != null)
			{
				this.RemoveAllViews ();
				StructCache.EvictAll ();
			}
			// The cache limit is a fifth of the managed heap bytes that the GC reports at this
			// moment.
			int maxSize = (int)(System.GC.GetTotalMemory (false) / 5);
			StructCache = new LruCache (maxSize);
			// A height of 400 gives previews 300 tall and 480 wide (16:10). LayoutParameters must
			// already be assigned.
			imgdimy = (int)(this.LayoutParameters.Height * 0.75);
			imgdimx = imgdimy * 16 / 10;
			// The image sizes must be set before this call, because GetStructs resizes the
			// previews to them.
			this.CalcolaEDisegna ();
		}

		public void CalcolaEDisegna()
		{
			MaxStructuresVisualized = 4;
			structureNames = new List<string> ();
			this.GetStructs ();
			if (DialogUtils.principale.strutturaAttiva != "")
				strutturaAttivaAttuale = DialogUtils.principale.getIndiceStrutturaAttiva ();
			positionsX = new int[MaxStructuresVisualized];
			positionsY = new int[MaxStructuresVisualized];
			// This is the position of slot -1, where cards below the front fade out fully; with
			// Height 400 it is 100 + 30 = 130.
			positionOutDownY = (int)((this.LayoutParameters.Height*0.25f)-(this.LayoutParameters.Height*0.075f*-1));
			// This is the position of slot 4, where cards above the front fade out fully; with
			// Height 400 it is 100 - 120 = -20.
			positionOutUpY = (int)((this.LayoutParameters.Height*0.25f)-(this.LayoutParameters.Height*0.075f*(MaxStructuresVisualized)));
			for(int i = 0; i < MaxStructuresVisualized; i++){
				positionsX [i] = (int)(this.LayoutParameters.Width*0.075f*i);
				// With Width 800 and Height 400 the slots are X = 0, 60, 120, 180 and Y = 100, 70,
				// 40, 10.
				positionsY [i] = (int)((this.LayoutParameters.Height*0.25f)-(this.LayoutParameters.Height*0.075f*i));
			}
			coordinatesForTag.Clear ();
			Attuale = strutturaAttivaAttuale;
			if (attuale == -1)
				Attuale = 0;
			posIndex = -1;
			// The loop walks from the structure before attuale to MaxStructuresVisualized cards
			// behind it, wrapping indices around the list's ends.
			for (int i = attuale-1; i < attuale+MaxStructuresVisualized+1; i++) {
				// DEFINING TAG
				indiceTag = i;
				if (posIndex == structureNames.Count)
					indiceTag = attuale-1;
				if (i <= -1)
					indiceTag = structureNames.Count + i;
				if (i >= structureNames.Count)
					indiceTag = i-structureNames.Count;
				if (indiceTag >= structureNames.Count)
					indiceTag -= structureNames.Count;
				// The loop stops when wrapping leaves the index out of range, as with an empty
				// list.
				if (indiceTag < 0 || indiceTag > structureNames.Count-1)
					break;
				// DEFINING PROPERTIES
				stepy = positionsY[1] - positionsY[0];
				newPosY = 0;
				oldPosY = (int)((this.LayoutParameters.Height*0.25f)-(this.LayoutParameters.Height*0.075f*(posIndex)));
				newPosY += oldPosY;
				newPosX = (int)(this.LayoutParameters.Width*0.075f*posIndex);
				// Slot -1 would start left of the view, so it is pinned to the left edge.
				if (newPosX < positionsX [0])
					newPosX = positionsX [0];
				// ADDING DEFINED TAG
				if (!coordinatesForTag.ContainsKey (indiceTag))
					coordinatesForTag.Add (indiceTag, new Point ((int)newPosX, (int)newPosY));
				else {
					// Indices repeat when the list is shorter than the window. Only the structure
					// before attuale gets a second entry. With 3 structures and attuale 0,
					// structure 2 sits at slot -1 and again at slot 2 under key 1000002.
					int indicetemp = attuale-1 ;
					if (indicetemp < 0)
						indicetemp = structureNames.Count - 1;
					if (indiceTag == indicetemp && !coordinatesForTag.ContainsKey (ADDFORLASTTAG+indiceTag)) {
						coordinatesForTag.Add (ADDFORLASTTAG+indiceTag, new Point ((int)newPosX, (int)newPosY));
					}
				}
				posIndex++;
			}
			if (structureNames.Count < MaxStructuresVisualized)
				MaxStructuresVisualized = structureNames.Count - 1;
			if (structureNames.Count == 0) {
				this.OnAttualeChanged (-1);
			}
			this.Invalidate ();
		}

		#region momentTouch

		/// <summary>
		/// Down records the start Y. Move shifts every card along the diagonal by a third of the
		/// drag and may switch Attuale. Up, Cancel and Outside snap the cards back to their rest
		/// slots.
		/// </summary>
		public override bool OnTouchEvent (MotionEvent e)
		{
			if (structureNames.Count <= 1)
				return true;
			switch (e.Action) {
			case MotionEventActions.Down:
				viewY = e.GetY();
				break;
			case MotionEventActions.Move:
				posIndex = -1;
				coordinatesForTag.Clear ();
				for (int i = attuale-1; i < attuale+MaxStructuresVisualized+1; i++) {
					// DEFINING TAG
					indiceTag = i;
					if (posIndex == structureNames.Count)
						indiceTag = attuale-1;
					if (i <= -1)
						indiceTag = structureNames.Count + i;
					if (i >= structureNames.Count)
						indiceTag = i-structureNames.Count;
					if (indiceTag >= structureNames.Count)
						indiceTag -= structureNames.Count;
					if (indiceTag < 0 || indiceTag > structureNames.Count-1)
						return true;
					// DEFINING PROPERTIES
					newPosY = (e.GetY()-viewY)/3;
					oldPosY = (int)((this.LayoutParameters.Height*0.25f)-(this.LayoutParameters.Height*0.075f*(posIndex)));
					newPosY += oldPosY;
					stepX = positionsX[1] - positionsX[0];
					// The X shift follows the Y shift along the diagonal. With Width 800 and
					// Height 400, dragging down 90 px moves each card 30 px down and 60 px left,
					// exactly one slot forward.
					newPosX = (int)(this.LayoutParameters.Width*0.075f*posIndex) - stepX*(oldPosY-newPosY)/stepy ;
					if(newPosX < positionsX [0])
					{
						newPosX = positionsX[0];
						// When the front card is dragged below slot -1, the next structure becomes
						// current. Returning without repainting leaves the next Move to lay out
						// around the new index.
						if(newPosY > positionOutDownY && posIndex == 0)
						{
							Attuale = indiceTag + 1;
							if (attuale == -1)
								Attuale = structureNames.Count-1;
							if (attuale == structureNames.Count)
								Attuale = 0;
							viewY = e.GetY ();
							return true;
						}
						// When the card below the front rises to within 10 px of the front slot,
						// that previous structure becomes current.
						if(newPosY <= positionsY [0]+10 && posIndex == -1)
						{
							Attuale = indiceTag;
							if (attuale == -1)
								Attuale = structureNames.Count-1;
							if (attuale == structureNames.Count)
								Attuale = 0;
							viewY = e.GetY ();
							Console.WriteLine ("Attuale = " + structureNames[attuale]);
							return true;
						}
					}
					else{
						if(newPosY <= positionsY [0]+10 && posIndex == -1)
						{
							Attuale = indiceTag;
							if (attuale == -1)
								Attuale = structureNames.Count-1;
							if (attuale == structureNames.Count)
								Attuale = 0;
							viewY = e.GetY ();
							return true;
						}
					}
					// ADDING DEFINED TAG
					if (!coordinatesForTag.ContainsKey (indiceTag)) {
						coordinatesForTag.Add (indiceTag, new Point ((int)newPosX, (int)newPosY));
					} else {
						int indicetemp = attuale-1 ;
						if (indicetemp < 0)
							indicetemp = structureNames.Count - 1;
						if (indiceTag == indicetemp && !coordinatesForTag.ContainsKey (ADDFORLASTTAG+indiceTag)) {
							coordinatesForTag.Add (ADDFORLASTTAG+indiceTag, new Point ((int)newPosX, (int)newPosY));
						}
					}
					posIndex++;
				}
				this.Invalidate ();
				break;
			case MotionEventActions.Up:
			case MotionEventActions.Cancel:
			case MotionEventActions.Outside:
				// This rebuilds the rest layout exactly as CalcolaEDisegna does.
				posIndex = -1;
				coordinatesForTag.Clear ();
				for (int i = attuale-1; i < attuale+MaxStructuresVisualized+1; i++) {
					// DEFINING TAG
					indiceTag = i;
					if (posIndex == structureNames.Count)
						indiceTag = attuale-1;
					if (i <= -1)
						indiceTag = structureNames.Count + i;
					if (i >= structureNames.Count)
						indiceTag = i-structureNames.Count;
					if (indiceTag >= structureNames.Count)
						indiceTag -= structureNames.Count;
					if (indiceTag < 0 || indiceTag > structureNames.Count-1)
						return true;
					// DEFINING PROPERTIES
					newPosY = 0;
					oldPosY = (int)((this.LayoutParameters.Height*0.25f)-(this.LayoutParameters.Height*0.075f*(posIndex)));
					newPosY += oldPosY;
					newPosX = (int)(this.LayoutParameters.Width*0.075f*posIndex);
					if (newPosX < positionsX [0])
						newPosX = positionsX [0];
					// ADDING DEFINED TAG
					if (!coordinatesForTag.ContainsKey (indiceTag)) {
						coordinatesForTag.Add (indiceTag, new Point ((int)newPosX, (int)newPosY));
					} else {
						int indicetemp = attuale-1 ;
						if (indicetemp < 0)
							indicetemp = structureNames.Count - 1;
						if (indiceTag == indicetemp && !coordinatesForTag.ContainsKey (ADDFORLASTTAG+indiceTag)) {
							coordinatesForTag.Add (ADDFORLASTTAG+indiceTag, new Point ((int)newPosX, (int)newPosY));
						}
					}
					posIndex++;
				}
				this.Invalidate ();
				break;
			}
			return true;
		}

		#endregion



		#region draw
		public override void Draw (Canvas canvas)
		{
			// Nothing is drawn while the activity is closing.
			if (ctx.IsFinishing)
				return;
			base.Draw (canvas);
			newAlpha = 1;
			attivaPaint.SetStyle (Paint.Style.FillAndStroke);
			attivaPaint.StrokeWidth = 4;
			activeColor = Color.ParseColor ("#ff1591");
			activeColor.A = (byte)(newAlpha * 255);
			attivaPaint.Color = activeColor;
			// A single structure has no stack, so it is drawn at the front slot from attuale
			// alone.
			if (structureNames.Count == 1) {
				anteprimaPaint.Alpha = (int)(newAlpha * 255);
				if (attuale == strutturaAttivaAttuale) {
					// The active structure gets a frame inset 2 px, and its image is inset 4 px so
					// the frame shows around it.
					canvas.DrawRect ((positionsX [0]+2), (positionsY [0]+2), (positionsX [0] + imgdimx-2), (positionsY [0] + imgdimy-2), attivaPaint);
					anteprimaRect.Set(positionsX [0]+4, positionsY [0]+4, positionsX [0] + imgdimx-4, positionsY [0] + imgdimy-4);
				}
				else
					anteprimaRect.Set(positionsX [0], positionsY [0], positionsX [0] + imgdimx, positionsY [0] + imgdimy);
				if (StructCache.Get (structureNames [attuale]) != null)
					canvas.DrawBitmap ((Bitmap)StructCache.Get (structureNames [attuale]), null, anteprimaRect, anteprimaPaint);
			} else {
				List<int> keys = new List<int>();
				keys = coordinatesForTag.Keys.ToList();
				// Keys are walked from the last enumerated to the first. With insertion order,
				// this paints the back slots first and leaves the front card on top.
				for (int i = keys.Count-1; i >= 0; i--) {
					newAlpha = 1;
					if (coordinatesForTag.TryGetValue (keys [i], out point)) {
						keys [i] = keys [i] % ADDFORLASTTAG;
						if (point.Y <= positionsY [0]) {
							if (point.Y <= positionOutUpY)
								newAlpha = 0;
							else
								newAlpha = ((Math.Abs ((float)positionsY [0] - (float)positionOutUpY)) - (Math.Abs (positionsY [0] - point.Y))) / Math.Abs (positionsY [0] - positionOutUpY);
						} else {
							if (point.Y >= positionOutDownY)
								newAlpha = 0;
							else {
								// Below the front, the range is only one slot (30 px for Height
								// 400). A card at Y 115 gets 0.5, and values of 0.6 or more stay
								// fully opaque.
								newAlpha = ((Math.Abs ((float)positionsY [0] - (float)positionOutDownY)) - (Math.Abs (positionsY [0] - point.Y))) / Math.Abs (positionsY [0] - positionOutDownY);
								if (newAlpha >= 0.6){
									newAlpha = 1f;
								}
							}
						}
						activeColor.A = (byte)(newAlpha*255);
						attivaPaint.Color = activeColor;
						anteprimaPaint.Alpha = (int)(newAlpha*255);
						if (keys [i] == strutturaAttivaAttuale) {
							canvas.DrawRect ((point.X+2), (point.Y+2), (point.X + imgdimx-2), (point.Y + imgdimy-2), attivaPaint);
							anteprimaRect.Set(point.X+4, point.Y+4, point.X + imgdimx-4, point.Y + imgdimy-4);
						}
						else
							anteprimaRect.Set(point.X, point.Y, point.X+imgdimx, point.Y+imgdimy);
						// A preview that has been evicted from the cache is skipped, so that card
						// is left blank.
						if (StructCache.Get (structureNames [keys [i]]) != null)
							canvas.DrawBitmap ((Bitmap)StructCache.Get (structureNames [keys [i]]), null, anteprimaRect, anteprimaPaint);
					}
				}
			}
		}
		#endregion

		#region getter
		/// <summary>
		/// Each subfolder of Strutture is a structure named after the folder. Folders are listed in
		/// the order Directory.GetDirectories returns them, and that order defines the indices used
		/// everywhere else.
		/// </summary>
		public void GetStructs ()
		{
			Java.IO.File root = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/");
			root.Mkdirs ();
			var folderArray = Directory.GetDirectories (root.Path);
			if (folderArray.Length > 0) {
				foreach (var folder in folderArray) {
					string name = folder.Replace (root.Path + "/", "");
					try {
						// A preview image in Griglie is preferred. Without one, the structure is
						// listed only if its .dsrt file loads, and it gets a placeholder image.
						if (File.Exists(folder+"/Griglie/" + name + "/" + name + ".png")){
							structureNames.Add (name);
							string imageFile = (folder+"/Griglie/" + name + "/" + name + ".png");
							using (Android.Graphics.Bitmap b = BitmapHelpers.LoadAndResizeBitmap (imageFile,
								                                   imgdimx, imgdimy)) {
								StructCache.Put (name, b);
								b.Dispose ();
							}
						}
						else{
							try {
								Structure str = Structure.Carica (folder + "/" + name + ".dsrt");
								if (str != null) {
									structureNames.Add (name);
									StructCache.Put (name, BitmapFactory.DecodeResource (this.Resources, Resource.Drawable.noimage));
								}
								else{
									str = Structure.CaricaSoloXml(folder + "/" + name + ".dsrt");
									if (str != null) {
										structureNames.Add (name);
										StructCache.Put (name, BitmapFactory.DecodeResource (this.Resources, Resource.Drawable.noimage));
									} else {
										// A folder whose .dsrt loads neither fully nor as XML only
										// is deleted with all its contents.
										Directory.Delete (folder, true);
									}
								}
							} catch (System.Exception) {
							}
						}
					} catch {
					}
				}
			}
			// The same list object is shared, and each CalcolaEDisegna replaces it with a new one.
			DialogUtils.nomiStrutture = structureNames;
		}
		#endregion
		#endregion
		#region dispose

		protected override void Dispose (bool disposing)
		{
			// Errors while clearing the cache are ignored, so the base disposal still runs.
			if (StructCache != null) {
				try {
					StructCache.EvictAll ();
					StructCache.Dispose ();
				} catch (Exception ex) {

				}
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Raises the attuale changed event.
		/// </summary>
		/// <param name="newAttuale">New attuale.</param>
		public void OnAttualeChanged(int newAttuale) {
			if (AttualeChanged != null) {
				// In-range indices send the structure's name, and -1 sends the vEmpty resource
				// string. Any other value raises nothing.
				if (newAttuale >= 0 && newAttuale < structureNames.Count)
					AttualeChanged (this, structureNames [newAttuale]);
				if (newAttuale == -1)
					AttualeChanged (this, ctx.Resources.GetString (Resource.String.vEmpty));
			}
		}
		#endregion

	}

}
