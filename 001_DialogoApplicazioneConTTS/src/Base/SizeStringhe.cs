using System.Collections.Generic;

namespace Base
{
	/// <summary>
	/// Misure delle righe (o colonne) di testo di una cella e posizione di partenza del testo.
	/// </summary>
	struct SizeStringhe
	{
		/// <summary>
		/// Offset at which the text starts inside the cell.
		/// </summary>
		public int posizione;
		/// <summary>
		/// One inner list of measures per row or column of text.
		/// </summary>
		public List<List<SizeStringa>> sizeStringhe;
	}
}
