/*
 * An AlertDialog that ignores Dismiss calls until Completed is set to true, so it stays open until
 * then.
 */
using Android.Content;
using Android.App;

namespace Base
{
	public class AlertDialogo:AlertDialog
	{
		bool completed = false;
		public AlertDialogo(Context context) : base(context)
		{
		}

		public bool Completed
		{
			get
			{
				return completed;
			}

			set
			{
				completed = value;
			}
		}

		public override void Dismiss()
		{
			if (completed)
				base.Dismiss();
		}

	}
}
