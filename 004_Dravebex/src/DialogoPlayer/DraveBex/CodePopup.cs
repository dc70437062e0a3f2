/*
 * Shows a dialog, inflated from activationLayout, for entering a serial or promo code. The
 * dialog's type sets the input width and a length cap: 27 characters for a serial code, 4 for a
 * promo code. The confirm button passes the raw text and this popup to the caller's callback.
 * While CanDismiss is false, any dismissal shows the dialog again, so the callback is the code
 * that must set CanDismiss to true before closing Popup. The cancel button is hidden, so the
 * dialog offers no way to back out.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Text;
using Android.Content.Res;
using Base;

namespace DraveBex
{
	public class CodePopup : ITextEditPopup
	{
		/// <summary>
		/// Selects both the field width and the maximum length applied while typing.
		/// </summary>
		public enum TypeOfCodePopup
		{
			SerialCode,
			PromoCode
		}

		protected Context ctx;
		protected Action<string, CodePopup> callback;
		protected String title;
		protected String btn_msg;
		protected TypeOfCodePopup type;

		protected AlertDialog popup;

		public AlertDialog Popup { get { return popup; } }

		/// <summary>
		/// Starts false, so the DismissEvent handler in Show re-shows the popup until a caller sets
		/// CanDismiss to true.
		/// </summary>
		protected bool canDismiss = false;

		public bool CanDismiss { get { return canDismiss; } set { canDismiss = value; } }
		

		public CodePopup(Context ctx, TypeOfCodePopup type, String title, String btn_msg, Action<string, CodePopup> callback)
		{
			this.ctx = ctx;
			this.title = title;
			this.btn_msg = btn_msg;
			this.type = type;
			this.callback = callback;
		}

		public void Show()
		{
			Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(ctx, 2);
			var inflater = LayoutInflater.From(ctx);
			var view = inflater.Inflate(Resource.Layout.activationLayout, null);

			builder.SetView(view);
			popup = builder.Create();

			// The root view is sized to half the screen width and 40% of its height.
			view.LayoutParameters = new ViewGroup.LayoutParams((int)(DialogUtils.dm.WidthPixels * 0.5), (int)(DialogUtils.dm.HeightPixels * 0.4));

			var metrics = DialogUtils.dm;

			var windowParams = popup.Window.Attributes;
			windowParams.Gravity = GravityFlags.Top;
			windowParams.Y = (int)(metrics.HeightPixels * 0.1);

			var txtTitle = view.FindViewById<TextView>(Resource.Id.title);
			txtTitle.Text = title;

			var editTextNome = view.FindViewById<EditText>(Resource.Id.txtnome);
			if (type==TypeOfCodePopup.SerialCode)
			{
				editTextNome.LayoutParameters.Width = (int)(metrics.WidthPixels * 0.35);
				editTextNome.TextChanged += (sender, e) =>
				{
					editTextNome.Text.Trim();
					// Text longer than 27 characters, such as a 30-character paste, is cut to its
					// first 27 and the caret moves to the end. Assigning Text raises TextChanged
					// again, but that second pass finds length 27 and stops.
					if (editTextNome.Text.Length > 27)
					{
						editTextNome.Text = editTextNome.Text.Substring(0, 27);
						editTextNome.SetSelection(editTextNome.Text.Length);
					}
				};
			}
			else
			{
				editTextNome.LayoutParameters.Width = (int)(metrics.WidthPixels * 0.2);
				editTextNome.TextChanged += (sender, e) =>
				{
					editTextNome.Text.Trim();
					// Same truncation as for serial codes, but capped at 4 characters.
					if (editTextNome.Text.Length > 4)
					{
						editTextNome.Text = editTextNome.Text.Substring(0, 4);
						editTextNome.SetSelection(editTextNome.Text.Length);
					}
				};
			}
			
			editTextNome.SetMaxWidth(editTextNome.LayoutParameters.Width - 20);
			editTextNome.SetMaxHeight((int)(metrics.HeightPixels / 4));
			
			var btnConfirm = view.FindViewById<Button>(Resource.Id.btnsalva);
			var btnCancel = view.FindViewById<Button>(Resource.Id.btnannulla);
			btnConfirm.Text = btn_msg;
			
			btnCancel.LayoutParameters.Width = (int)(metrics.WidthPixels * 0.03);
			btnCancel.LayoutParameters.Height = (int)(metrics.WidthPixels * 0.03);

			DialogUtils.InitializeHeadFont(txtTitle, metrics.WidthPixels * 2);

			popup.Show();

			if (ctx.Resources.Configuration.HardKeyboardHidden == HardKeyboardHidden.No)
			{
				// Unlike the password dialog, the callback opens the input-method picker whatever
				// result the alert returns.
				DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle), ctx.Resources.GetString(Resource.String.alertMsgKeyboard), false, (res) =>
				{
					InputMethodManager.FromContext(ctx).ShowInputMethodPicker();
				}, ctx);
			}

			// Re-shows the dialog whenever it is dismissed while canDismiss is false, including
			// back presses and outside taps.
			popup.DismissEvent += (b, c) => 
			{
				if (!canDismiss)
				{
					popup.Show();
				}
			};

			btnConfirm.Click += delegate (object sender, EventArgs e)
			{
				// The callback receives this popup so it can set CanDismiss and dismiss Popup once
				// the code is accepted.
				callback(editTextNome.Text, this);
			};

			btnCancel.Visibility = ViewStates.Gone;
		}

	}
}
