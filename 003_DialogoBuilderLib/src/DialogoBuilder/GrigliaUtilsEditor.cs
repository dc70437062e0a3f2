/*
 * Gives code in DialogoBuilderLib a GrigliaUtils whose members hold no storage: each property
 * reads and writes the member of the same name in Base.GrigliaUtils. A value set through either
 * name is therefore seen through the other, so the selection, clipboard, current grid, editing
 * mode, cursor position and arrow images are one shared state. The list properties return the same
 * list objects Base holds, so adding to or clearing them changes the shared lists. Setting a list
 * replaces Base's reference for every reader.
 */
using System.Collections.Generic;

using Android.Widget;

using Base;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Dentro DialogoBuilderLib il nome GrigliaUtils indica questa classe: lo stato dell'editor che i file
	/// della libreria leggono senza prefisso è quello di Base.GrigliaUtils, a cui questi membri rimandano.
	/// </summary>
	public static partial class GrigliaUtils
	{
		/// <summary>
		/// Root and structures paths forward to Base; setting pathStrutture here is the same as
		/// setting it on Base.GrigliaUtils.
		/// </summary>
		public static string pathBase { get { return Base.GrigliaUtils.pathBase; } set { Base.GrigliaUtils.pathBase = value; } }
		public static string pathStrutture { get { return Base.GrigliaUtils.pathStrutture; } set { Base.GrigliaUtils.pathStrutture = value; } }
		/// <summary>
		/// Selected and copied cells are the single shared instances; setting cellaSelezionata to
		/// null clears the selection for all editors.
		/// </summary>
		public static CellaView cellaSelezionata { get { return Base.GrigliaUtils.cellaSelezionata; } set { Base.GrigliaUtils.cellaSelezionata = value; } }
		public static CellaView copiata { get { return Base.GrigliaUtils.copiata; } set { Base.GrigliaUtils.copiata = value; } }
		/// <summary>
		/// The getters return Base's list objects themselves, so changes to their contents are
		/// shared with Base.
		/// </summary>
		public static List<CellaView> celleSelezionate { get { return Base.GrigliaUtils.celleSelezionate; } set { Base.GrigliaUtils.celleSelezionate = value; } }
		public static List<Appunto> celleCopiate { get { return Base.GrigliaUtils.celleCopiate; } set { Base.GrigliaUtils.celleCopiate = value; } }
		public static List<LinearLayout> celleCopiateLL { get { return Base.GrigliaUtils.celleCopiateLL; } set { Base.GrigliaUtils.celleCopiateLL = value; } }
		public static int copiataAttuale { get { return Base.GrigliaUtils.copiataAttuale; } set { Base.GrigliaUtils.copiataAttuale = value; } }
		public static GrigliaView grigliaViewAttuale { get { return Base.GrigliaUtils.grigliaViewAttuale; } set { Base.GrigliaUtils.grigliaViewAttuale = value; } }
		/// <summary>
		/// Editing mode and the currX and currY coordinates read and write Base's values directly.
		/// </summary>
		public static ModalitàCreaGriglia state { get { return Base.GrigliaUtils.state; } set { Base.GrigliaUtils.state = value; } }
		public static int currX { get { return Base.GrigliaUtils.currX; } set { Base.GrigliaUtils.currX = value; } }
		public static int currY { get { return Base.GrigliaUtils.currY; } set { Base.GrigliaUtils.currY = value; } }
		/// <summary>
		/// The four arrow ImageViews are the views stored in Base; they are forwarded like the
		/// other members.
		/// </summary>
		public static ImageView top { get { return Base.GrigliaUtils.top; } set { Base.GrigliaUtils.top = value; } }
		public static ImageView down { get { return Base.GrigliaUtils.down; } set { Base.GrigliaUtils.down = value; } }
		public static ImageView left { get { return Base.GrigliaUtils.left; } set { Base.GrigliaUtils.left = value; } }
		public static ImageView right { get { return Base.GrigliaUtils.right; } set { Base.GrigliaUtils.right = value; } }
	}
}
