namespace Base
{
	/// <summary>
	/// Nomi inglesi dei tipi di cella (TipoCella) usati dallo storico dell'editor (DialogoBuilderLib.OperationController).
	/// </summary>
	public static class TypeCell
	{
		/// <summary>
		/// English alias of TipoCella.Predizione (-2) for code that uses these names.
		/// </summary>
		public const TipoCella FIELDPREDICTIONTEXT = TipoCella.Predizione;
	}
}
