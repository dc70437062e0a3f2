/*
 * Shows a change-password dialog inflated from cambiaPassLayout and sizes its controls from the
 * screen metrics held in DialogUtils.dm. If a hardware keyboard is attached, it also offers the
 * input-method picker. On confirm, it checks in this order: all three fields filled, no reserved
 * characters, old password equal to DialogUtils.principale.pass, and new equal to confirm. Only
 * after all four pass does it store the new password and call principale.Salva(). Each failed
 * check opens an alert and leaves the dialog open.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.OS;
using Android.Views.Animations;
using Android.Text;
using Android.Content.Res;
using Java.Lang;
using System.IO;
using System.Linq;
using Java.Util;
using Java.IO;
using Base;

namespace DraveBex {
	public class ChangePassPopup : ITextEditPopup
	{
		private Context ctx;

		public ChangePassPopup(Context ctx)
		{
			this.ctx = ctx;
		}

		public void Show()
		{
			Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(ctx, 2);
			var inflater = LayoutInflater.From(ctx);
			var view = inflater.Inflate(Resource.Layout.cambiaPassLayout, null);

			builder.SetView(view);
			// The dialog is created before it is shown so that its window attributes can be
			// changed first.
			var doToClose = builder.Create();

			var metrics = DialogUtils.dm;

			var windowParams = doToClose.Window.Attributes;
			windowParams.Gravity = GravityFlags.Top;
			// Anchors the dialog near the top of the screen. With a 1080-pixel screen height, it
			// sits 108 pixels down.
			windowParams.Y = (int)(metrics.HeightPixels * 0.1);

			var txtTitle = view.FindViewById<TextView>(Resource.Id.title);
			txtTitle.Text = ctx.Resources.GetString(Resource.String.popupTitleEditPass);

			var txtOld = view.FindViewById<TextView>(Resource.Id.oldPass);
			var txtNew = view.FindViewById<TextView>(Resource.Id.newPass);
			var txtNewConfirm = view.FindViewById<TextView>(Resource.Id.newPassConfirm);

			var editTextOld = view.FindViewById<EditText>(Resource.Id.txtold);
			var editTextNew = view.FindViewById<EditText>(Resource.Id.txtnew);
			var editTextNewConfirm = view.FindViewById<EditText>(Resource.Id.txtconfirm);

			var btnConfirm = view.FindViewById<Button>(Resource.Id.btnsalva);
			var btnCancel = view.FindViewById<Button>(Resource.Id.btnannulla);
			// The cancel button becomes a square 3% of the screen width on each side. On a
			// 1920-pixel-wide screen that is 57 pixels.
			btnCancel.LayoutParameters.Width = (int)(metrics.WidthPixels * 0.03);
			btnCancel.LayoutParameters.Height = (int)(metrics.WidthPixels * 0.03);

			// The title gets twice the screen width as its size argument, while the three labels
			// get the plain width.
			DialogUtils.InitializeHeadFont(txtTitle, metrics.WidthPixels * 2);
			DialogUtils.InitializeHeadFont(txtOld, metrics.WidthPixels);
			DialogUtils.InitializeHeadFont(txtNew, metrics.WidthPixels);
			DialogUtils.InitializeHeadFont(txtNewConfirm, metrics.WidthPixels);

			editTextOld.LayoutParameters.Width = (int)(metrics.WidthPixels * 0.4);
			editTextOld.SetMaxWidth(editTextOld.LayoutParameters.Width - 20);
			// Integer division: 1080 / 5 gives a maximum height of 216 pixels.
			editTextOld.SetMaxHeight((int)(metrics.HeightPixels / 5));

			editTextNew.LayoutParameters.Width = (int)(metrics.WidthPixels * 0.4);
			editTextNew.SetMaxWidth(editTextOld.LayoutParameters.Width - 20);
			editTextNew.SetMaxHeight((int)(metrics.HeightPixels / 5));

			editTextNewConfirm.LayoutParameters.Width = (int)(metrics.WidthPixels * 0.4);
			editTextNewConfirm.SetMaxWidth(editTextNewConfirm.LayoutParameters.Width - 20);
			editTextNewConfirm.SetMaxHeight((int)(metrics.HeightPixels / 5));

			// The password variation masks the typed characters in all three fields.
			editTextOld.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
			editTextNew.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
			editTextNewConfirm.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;

			DialogUtils.initializeButtonFont(btnConfirm, metrics.WidthPixels);

			doToClose.Show();

			// HardKeyboardHidden.No means a physical keyboard is available. The picker opens only
			// if the user answers the alert with Ok.
			if (ctx.Resources.Configuration.HardKeyboardHidden == HardKeyboardHidden.No)
			{
				DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle), ctx.Resources.GetString(Resource.String.alertMsgKeyboard), true, (res) =>
				{
					if(res == Result.Ok) InputMethodManager.FromContext(ctx).ShowInputMethodPicker();
				}, ctx);
			}



			btnConfirm.Click += delegate (object sender, EventArgs e)
			{
				// Only a completely empty field fails this test; a field holding just spaces
				// counts as filled.
				if (editTextOld.Text != "" && editTextNew.Text != "" && editTextNewConfirm.Text != "")
				{
					bool hasSpecialChar = false;
					// The loop does not stop early. A reserved character in any of the three
					// fields sets the flag.
					foreach (char c in DialogUtils.reservedChars)
					{
						if (editTextOld.Text.Contains(c.ToString()) || editTextNew.Text.Contains(c.ToString()) || editTextNewConfirm.Text.Contains(c.ToString())) hasSpecialChar = true;
					}

					if (hasSpecialChar)
						DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle), ctx.Resources.GetString(Resource.String.alertMsgPasswordHasSpecialChar), false, (res) =>
						{
						}, ctx);
					else
					{
						// C# string equality is ordinal and case-sensitive, so "Abc" does not
						// match "abc".
						if (editTextOld.Text == DialogUtils.principale.pass)
						{
							if (editTextNew.Text == editTextNewConfirm.Text)
							{
								// The new value must be assigned before Salva() so that the saved
								// state holds it. The toast and dialog closing come only after
								// that.
								DialogUtils.principale.pass = editTextNew.Text;
								DialogUtils.principale.Salva();
								Toast.MakeText(ctx, Resource.String.tMsgPasswordSaved, ToastLength.Short).Show();
								doToClose.Cancel();
								doToClose.Dismiss();
							}
							else
								DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle), ctx.Resources.GetString(Resource.String.alertMsgPasswordNotMatch), false, (res) =>
								{
								}, ctx);
						}
						else
							DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle), ctx.Resources.GetString(Resource.String.alertMsgPasswordOldInvalid), false, (res) =>
							{
							}, ctx);
					}
				}
				else
				{
					DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle), ctx.Resources.GetString(Resource.String.alertMsgFieldsIncomplete), false, (res) =>
					{
					}, ctx);
				}

			};

			// Closes the dialog without touching the stored password.
			btnCancel.Click += delegate (object sender, EventArgs e)
			{
				doToClose.Cancel();
				doToClose.Dismiss();
			};
		}
	}
}
