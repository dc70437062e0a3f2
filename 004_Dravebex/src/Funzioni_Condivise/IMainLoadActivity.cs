using Android.App;
using Android.Widget;

namespace DraveBex
{
	/// <summary>
	/// Base astratta dell'activity di caricamento: le versioni decidono dove andare dopo il caricamento.
	/// </summary>
	public abstract class IMainLoadActivity : Activity
	{
		public abstract void AddShortCut();
		public abstract void StartLoader(ImageView loader, TextView lblLoad, ProgressBar pb, MainLoadActivity parent);
		public abstract void ToUserSide(bool firstLoad);
		public abstract void ToUserSide(bool firstLoad, string path, string name);
		public abstract void ToMain();
	}
}
