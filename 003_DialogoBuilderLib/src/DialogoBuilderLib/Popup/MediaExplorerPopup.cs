using System;
using System.Collections.Generic;

using Android.App;

using DraveBex;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Sceglie un file audio, video o flash per un comando multimediale.
	/// </summary>
	public class MediaExplorerPopup : FileExplorerPopup
	{
		Action<string, AlertDialog> callback;

		public MediaExplorerPopup(Activity ctx, string title, string btnText, string startPath, MultimediaType tipo, Action<string, AlertDialog> callback)
			: base(ctx, title, btnText, startPath, true, new List<string>(SupportedMediaTypes.GetExtensionsForMediaType(tipo)))
		{
			this.callback = callback;
		}

		protected override void Conferma()
		{
			callback(Selection ?? "", popup);
		}
	}
}
