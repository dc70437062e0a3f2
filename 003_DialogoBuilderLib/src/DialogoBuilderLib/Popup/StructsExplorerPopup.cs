using System;
using System.Collections.Generic;

using Android.App;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Sceglie l'archivio di una struttura (.dlgs) da importare, o la cartella in cui esportarla.
	/// La callback riceve il file scelto (vuoto se nessuno) e la cartella in cui si trova.
	/// </summary>
	public class StructsExplorerPopup : FileExplorerPopup
	{
		StructExplorerOperation operazione;
		Action<string, string, AlertDialog> callback;

		public StructsExplorerPopup(Activity ctx, string title, string btnText, string startPath, StructExplorerOperation op, Action<string, string, AlertDialog> callback)
			: base(ctx, title, btnText, startPath, op == StructExplorerOperation.Importa, new List<string>() { SupportedMediaTypes.DIALOGO_STRUCT })
		{
			operazione = op;
			this.callback = callback;
		}

		protected override void Conferma()
		{
			string cartella = Location.Text.TrimEnd('/');
			if (operazione == StructExplorerOperation.Importa)
			{
				string scelta = Selection ?? "";
				if (scelta != "")
					cartella = System.IO.Path.GetDirectoryName(scelta);
				callback(scelta, cartella, popup);
			}
			else
				callback("", cartella, popup);
		}
	}
}
