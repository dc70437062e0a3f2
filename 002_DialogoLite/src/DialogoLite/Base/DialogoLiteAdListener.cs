using System;
using Android.Gms.Ads;

namespace DialogoLite
{
	/// <summary>
	/// Ascoltatore delle pubblicita' della versione Lite: alla chiusura dell'annuncio esegue l'azione data
	/// </summary>
	public class DialogoLiteAdListener : AdListener
	{
		private Action onClosed;

		public DialogoLiteAdListener(Action onClosed)
		{
			this.onClosed = onClosed;
		}

		public override void OnAdClosed()
		{
			if (onClosed != null)
				onClosed();
		}
	}
}
