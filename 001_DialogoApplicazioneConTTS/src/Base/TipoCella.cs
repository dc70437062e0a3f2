namespace Base
{
	/// <summary>
	/// Tipo di contenuto di una cella (CellaView.tipo).
	/// Le celle normali valgono 0, i banchi sono positivi, LiveView -1 e Predizione -2;
	/// Vuota (cella in modifica) e Salta (cella dell'anteprima dei livelli) sono la cella normale. Nomi diversi con lo stesso significato condividono il valore.
	/// </summary>
	public enum TipoCella
	{
		// celle con contenuti e comandi
		Normale = 0,
		/// <summary>
		/// Aliases share one value, so ToString or Enum.Parse may yield any name of the group.
		/// Compare by value, not by name.
		/// </summary>
		Normal = Normale,
		Cella = Normale,
		Generica = Normale,
		libera = Normale,
		Vuota = Normale,
		Salta = Normale,

		// banchi di lavoro
		BancoTesto = 1,
		TextBench = BancoTesto,
		Textbench = BancoTesto,
		Testo = BancoTesto,
		BancoTesti = BancoTesto,
		/// <summary>
		/// Capital Libera is a text bench (1), unlike lowercase libera, which is a normal cell (0).
		/// </summary>
		Libera = BancoTesto,

		BancoSimboli = 2,
		SymbolBench = BancoSimboli,
		Simboli = BancoSimboli,
		Simbolo = BancoSimboli,

		BancoCalcoli = 3,
		CalcBench = BancoCalcoli,
		Calcoli = BancoCalcoli,
		Fonte = BancoCalcoli,

		BancoMultimedia = 4,
		MediaBench = BancoMultimedia,
		Media = BancoMultimedia,
		Multimediale = BancoMultimedia,
		MultimediaBench = BancoMultimedia,
		MultimediaContents = BancoMultimedia,

		// celle speciali
		LiveView = -1,
		/// <summary>
		/// -3 has no name here.
		/// </summary>
		Predizione = -2,
		StampaCancella = -4,
		Eyetracker = -5,
		Button = -6,
		Header = -7,
		dallaCartella = -8,
		dalMicrofono = -9,
		vocaleTTSAndroid = -10,
		testoEvidenziato = -11,
		audioDaFile = -12,
		navigazione = -13
	}
}
