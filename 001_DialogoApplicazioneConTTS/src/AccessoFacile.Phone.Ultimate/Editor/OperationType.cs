/*
 * Numbers the kinds of operation kept in the editor's undo and redo history. Many members are
 * aliases that share one value, so a stored value cannot tell CreaCella from AGGIUNTO_CELLA.
 */
namespace Base
{
	/// <summary>
	/// Tipo di un'operazione nello storico annulla/ripeti dell'editor (IGrigliaActivity.AddOperation).
	/// </summary>
	public enum OperationType
	{
		NULLAPRIMA = 0,
		CreaCella = 1,
		AGGIUNTO_CELLA = CreaCella,
		CreaCellaAutomatica = 2,
		CREA_CELLA_AUTO = CreaCellaAutomatica,
		ELIMINATO_CELLA = 3,
		ModificaDimensioneCella = 4,
		MODIFICA_DIMENSIONE_CELLA = ModificaDimensioneCella,
		MODIFICA_CONTENUTI_CELLA = 5,
		CellModification = MODIFICA_CONTENUTI_CELLA,
		MODIFICA_OPZIONI_CELLA = 6,
		SelectOptionsCell = MODIFICA_OPZIONI_CELLA,
		MODIFICA_STILE = 7,
		OVERRIDE_SHAPE = MODIFICA_STILE,
		/// <summary>
		/// MODIFICA_STILE has three names: OVERRIDE_SHAPE and Sovrascrivi also resolve to 7.
		/// </summary>
		Sovrascrivi = MODIFICA_STILE,
		APPLICA_STILE = 8,
		CELL_STYLE = APPLICA_STILE,
		/// <summary>
		/// No member has the value 9; numbering resumes at 10.
		/// </summary>
		IMPOSTA_BANCO = 10,
		SetBench = IMPOSTA_BANCO,
		ChangeCellType = 11,
		CAMBIO_SFONDO = 12,
		ModBackground = CAMBIO_SFONDO,
		AGG_RIGA_BEFORE = 13,
		AGG_RIGA_AFTER = 14,
		AGG_COL_BEFORE = 15,
		AGG_COL_AFTER = 16,
		GRIGLIA_PREDEFINITA = 17,
		RESET_GRIGLIA = 18,
		changeGridOperation = GRIGLIA_PREDEFINITA // GrigliaActivity.CreatePredefinedGrid registra la griglia predefinita con questo nome
	}
}
