/*
 * Offers text sizes from 10 to 70 in steps of 5 and passes the tapped value, as a string, to the
 * caller's callback. Building the dialog is left to the static ListaPopup helper, which WaitPopup
 * also uses with its own layout and values.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Views;
using Android.Widget;

using Base;
using DraveBex;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Sceglie la dimensione del testo per il comando "Dimensione Testo".
	/// </summary>
	public class SizeTextPopup : ActivityPopup
	{
		public static readonly string[] DIMENSIONI = { "10", "15", "20", "25", "30", "35", "40", "45", "50", "55", "60", "65", "70" };

		Action<string> callback;

		public SizeTextPopup(Activity parent, Action<string> callback) : base(parent)
		{
			this.callback = callback;
		}

		public override void Show()
		{
			ListaPopup.Show(parent, Resource.Layout.DimensioneTestoLayout, parent.Resources.GetString(Resource.String.sizeTextLayoutTitle), DIMENSIONI, callback);
		}
	}

	//popup con un titolo e una lista di valori: il valore toccato va alla callback
	static class ListaPopup
	{
		/// <summary>
		/// The layout must contain a title TextView, a ListView with id timescanlist and a close
		/// button, because their ids are looked up and used without checks.
		/// </summary>
		public static void Show(Activity parent, int layout, string titolo, string[] valori, Action<string> callback)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(parent, 2);
			View popupLayout = LayoutInflater.From(parent).Inflate(layout, null);
			builder.SetView(popupLayout);
			AlertDialog popup = builder.Create();

			TextView titleTV = popupLayout.FindViewById<TextView>(Resource.Id.title);
			titleTV.Text = titolo;
			DialogUtils.InitializeHeadFont(titleTV, DialogUtils.dm.WidthPixels * 2);

			ListView lista = popupLayout.FindViewById<ListView>(Resource.Id.timescanlist);
			lista.Adapter = new ArrayAdapter<string>(parent, Resource.Layout.SimpleSpinnerItemView, Resource.Id.spinnerItem, valori);
			lista.ItemClick += (sender, e) =>
			{
				// e.Position indexes the same array the adapter shows, so the tapped row maps to
				// its string. The dialog closes only after the callback returns.
				callback(valori[e.Position]);
				popup.Cancel();
				popup.Dismiss();
			};

			Button chiudi = popupLayout.FindViewById<Button>(Resource.Id.btnclose);
			chiudi.Click += (sender, e) =>
			{
				popup.Cancel();
				popup.Dismiss();
			};
			popup.Show();
		}
	}
}
