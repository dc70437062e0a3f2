#pragma warning disable 1591

namespace DialogoLite
{
	/// <summary>
	/// Versione di Resource della versione Lite
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		public partial class String
		{
			// Strings the Lite code uses that the other designer pieces lack
			// aapt resource value: 0x7f06041a
			public const int AppName = 2131100698;
			
			// aapt resource value: 0x7f06041b
			public const int DCloudBuyNewVersion_Msg = 2131100699;
			
			// aapt resource value: 0x7f06041c
			public const int BuyNewVersion_Msg = 2131100700;
			
			// aapt resource value: 0x7f06041d
			public const int QuoteReached = 2131100701;
			
			// aapt resource value: 0x7f06041e
			public const int SceltaStruttura = 2131100702;
			
			// aapt resource value: 0x7f06041f
			public const int Indietro = 2131100703;
			
			// aapt resource value: 0x7f060420
			public const int appVersion = 2131100704;
			
			// aapt resource value: 0x7f060421
			public const int AletVersioneImportDLS = 2131100705;
			
			// aapt resource value: 0x7f060422
			public const int AletNoGrid = 2131100706;
			
			// aapt resource value: 0x7f060423
			public const int AletImportStruttura = 2131100707;
			
			// aapt resource value: 0x7f060424
			public const int SceltaNomeStruttura = 2131100708;
			
			// aapt resource value: 0x7f060425
			public const int AletCharactersNameGrid = 2131100709;
			
			// aapt resource value: 0x7f060426
			public const int AletNomeStrutturaEsistente = 2131100710;
			
			// aapt resource value: 0x7f060427
			public const int AletBadNameStruttura = 2131100711;
			
			// aapt resource value: 0x7f060428
			public const int ModificaStrutturaTitle = 2131100712;
			
			// aapt resource value: 0x7f060429
			public const int AvviaStrutturaTitle = 2131100713;
			
			// aapt resource value: 0x7f06042a
			public const int AletNoGrid2 = 2131100714;
			
			// aapt resource value: 0x7f06042b
			public const int ShowStrutturaTitle = 2131100715;
			
			// aapt resource value: 0x7f06042c
			public const int ShowStrutturaIndietro = 2131100716;
			
			// aapt resource value: 0x7f06042d
			public const int ShowGrigliaTitle = 2131100717;
			
			// aapt resource value: 0x7f06042e
			public const int ShowGrigliaIndietro = 2131100718;
			
			// aapt resource value: 0x7f06042f
			public const int ScegliNomeStruttura = 2131100719;
			
			// aapt resource value: 0x7f060430
			public const int Annulla = 2131100720;
			
			// aapt resource value: 0x7f060431
			public const int AskBored_Title = 2131100721;
			
			// aapt resource value: 0x7f060432
			public const int AskBored_Msg = 2131100722;
			
			// aapt resource value: 0x7f060433
			public const int dialoguniversal_nome_struttura_manager = 2131100723;
			
			// aapt resource value: 0x7f060434
			public const int dialoguniversal_nomestruttura_manager = 2131100724;
			
			// aapt resource value: 0x7f060435
			public const int dialoguniversal_nome_griglia_manager = 2131100725;
			
			// aapt resource value: 0x7f060436
			public const int dialoguniversal_nomegriglia_manager = 2131100726;
			
			// aapt resource value: 0x7f060437
			public const int dialoguniversal_nuova_versione = 2131100727;
			
			// aapt resource value: 0x7f060438
			public const int dialoguniversal_nuova_versione_completa = 2131100728;
			
			// aapt resource value: 0x7f060439
			public const int dialoguniversal_chiedi_recensione_software_titolo = 2131100729;
			
			// aapt resource value: 0x7f06043a
			public const int dialoguniversal_chiedi_recensione_software_detail = 2131100730;
			
			// aapt resource value: 0x7f06043b
			public const int dialoguniversal_pacchetto_full_sottotitolo = 2131100731;
			
			// aapt resource value: 0x7f06043c
			public const int dialoguniversal_caratteri_limitati_versione_lite = 2131100732;
			
			// aapt resource value: 0x7f06043d
			public const int dialoguniversal_nome_griglia = 2131100733;
			
			// aapt resource value: 0x7f06043e
			public const int nuova_struttura = 2131100734;
			
			// aapt resource value: 0x7f06043f
			public const int informationStruttura = 2131100735;
			
			// aapt resource value: 0x7f060440
			public const int nuova_griglia = 2131100736;
			
			// aapt resource value: 0x7f060441
			public const int informationgriglia = 2131100737;
			
			// aapt resource value: 0x7f060442
			public const int versioneLite = 2131100738;
			
			// aapt resource value: 0x7f060443
			public const int etichetta_limitiLite = 2131100739;
			
			// aapt resource value: 0x7f060444
			public const int etichettaBored = 2131100740;
			
			// aapt resource value: 0x7f060445
			public const int insert_password = 2131100741;
			
			// aapt resource value: 0x7f060446
			public const int no_pass_shortcut = 2131100742;
			
			// aapt resource value: 0x7f060447
			public const int password_non_corretta = 2131100743;
			
			// aapt resource value: 0x7f060448
			public const int etichetta_password_sbagliata = 2131100744;
			
			// aapt resource value: 0x7f060449
			public const int etichetta_modifica = 2131100745;
			
			// aapt resource value: 0x7f06044a
			public const int vai_a_strutture = 2131100746;
			

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}
		public class Style
		{

			// aapt resource value: 0x7f090000
			public const int Theme_IAPTheme = 2131296256;

			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}

		public class Xml
		{
			// aapt resource value: 0x7f040000
			public const int device_filter = 2130968576;

			// aapt resource value: 0x7f040001
			public const int preferences = 2130968577;

			// aapt resource value: 0x7f040002
			public const int searchable = 2130968578;

			// aapt resource value: 0x7f040003
			public const int widgetconf = 2130968579;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Xml()
			{
			}
		}
		public class Styleable
		{
			public static int[] AdsAttrs = new int[] {
				2130771971,
				2130771972,
				2130771973};
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;

			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;

			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			public static int[] LoadingImageView = new int[] {
				2130771968,
				2130771969,
				2130771970};
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;

			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;

			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
