namespace Base
{
	/// <summary>
	/// Contesto in cui la cella è visualizzata (CellaView.cellaIn).
	/// (CellaIn)(-1) indica il primo accesso ad un'anteprima.
	/// </summary>
	public enum CellaIn
	{
		creaGriglia = 0,
		creaStruttura = 1,
		/// <summary>
		/// Struttura and grigliaDentroGriglia equal creaStruttura, and Griglia equals latoUtente,
		/// so comparisons cannot tell them apart.
		/// </summary>
		Struttura = creaStruttura,
		grigliaDentroGriglia = creaStruttura, // cella dell'anteprima nell'editor della struttura (CreaStrutturaActivity.CaricaGrigliaIn)
		latoUtente = 3,
		Griglia = latoUtente,
		Scansione = 4,
		anteprimaNormale = 5,
		anteprimaAppunti = 6,
		BlackCell = 7,
		NON_CAMBIARE = 8,
		nothing = 9
	}
}
