using Android.App;
using Android.Content;
using Android.Content.PM;
using DialogoBuilderLib;

namespace DialogoLite
{
	/// <summary>
	/// Versione Lite dell'editor del testo della cella: porta ai comandi della versione Lite
	/// </summary>
	[Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Landscape)]
	public class LiteTestoActivity : TestoActivity
	{
		protected override void GoToComandi()
		{
			SalvaCella();
			Intent intent = new Intent(this, typeof(LiteComandiActivity));
			intent.PutExtra("From", 0);
			this.StartActivity(intent);
			this.Finish();
		}
	}
}
