namespace Base
{
	/// <summary>
	/// Posizione del testo all'interno di una cella.
	/// </summary>
	public enum Position
	{
		Up = 0,
		/// <summary>
		/// The lower-case names are aliases of the same values. BottomSquare has no alias.
		/// </summary>
		top = Up,
		Down = 1,
		bottom = Down,
		Left = 2,
		left = Left,
		Right = 3,
		right = Right,
		Center = 4,
		center = Center,
		// testo nel riquadro in basso (celle predizione)
		BottomSquare = 5
	}
}
