/*
 * Offers wait times from half a second to sixty seconds through the shared ListaPopup and hands
 * the chosen value to the callback as a string, such as "0.5".
 */
using System;

using Android.App;

using DraveBex;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Sceglie quanti secondi aspettare per il comando "Attendi".
	/// </summary>
	public class WaitPopup : ActivityPopup
	{
		public static readonly string[] SECONDI = { "0.5", "1", "2", "3", "4", "5", "10", "15", "20", "30", "60" };

		Action<string> callback;

		public WaitPopup(Activity parent, Action<string> callback) : base(parent)
		{
			this.callback = callback;
		}

		public override void Show()
		{
			ListaPopup.Show(parent, Resource.Layout.AttendiLayout, parent.Resources.GetString(Resource.String.waitLayoutTitle), SECONDI, callback);
		}
	}
}
