/*
 * Lists the grid editor's states; several names share one value, such as Normale, NORMALE and
 * noSelection, which are all 0.
 */
namespace Base
{
	/// <summary>
	/// Stato dell'editor di griglia (GrigliaUtils.state).
	/// </summary>
	public enum ModalitàCreaGriglia
	{
		Normale = 0,
		NORMALE = Normale,
		noSelection = Normale,
		cellSelected = 1,
		ModificaDimensioniCella = 2,
		SelezioneCelleMultipla = 3,
		PiuCelle = SelezioneCelleMultipla,
		MOD_STYLE = 4,
		permDisableButtonMode = 5,
		postDeleteGridMode = 6
	}
}
