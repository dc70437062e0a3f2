#pragma warning disable 1591

namespace DraveBex {
	
	
	/// <summary>
	///  Fornisce l'accesso alle risorse dell'applicazione.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public class Array {
			
			// aapt resource value: 0x7f080000
			public static int calibration_type_entries = 2131230720;
			
			// aapt resource value: 0x7f080001
			public static int calibration_type_entry_values = 2131230721;
			
			// aapt resource value: 0x7f080005
			public static int display_downsample_entries = 2131230725;
			
			// aapt resource value: 0x7f080006
			public static int display_downsample_entry_values = 2131230726;
			
			// aapt resource value: 0x7f080008
			public static int gain_mode_entries = 2131230728;
			
			// aapt resource value: 0x7f080007
			public static int gain_mode_values = 2131230727;
			
			// aapt resource value: 0x7f08000a
			public static int gain_value_entries = 2131230730;
			
			// aapt resource value: 0x7f080009
			public static int gain_value_values = 2131230729;
			
			// aapt resource value: 0x7f080002
			public static int gaze_point_filter_mode_entries = 2131230722;
			
			// aapt resource value: 0x7f080003
			public static int gaze_point_filter_mode_entry_values = 2131230723;
			
			// aapt resource value: 0x7f080004
			public static int gaze_point_filter_values = 2131230724;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f06000a
			public static int Gray = 2131099658;
			
			// aapt resource value: 0x7f060000
			public static int bg_white = 2131099648;
			
			// aapt resource value: 0x7f060002
			public static int bg_white2 = 2131099650;
			
			// aapt resource value: 0x7f060004
			public static int black_color = 2131099652;
			
			// aapt resource value: 0x7f060005
			public static int blue = 2131099653;
			
			// aapt resource value: 0x7f060007
			public static int contentblue = 2131099655;
			
			// aapt resource value: 0x7f060009
			public static int contentred = 2131099657;
			
			// aapt resource value: 0x7f060001
			public static int dialog = 2131099649;
			
			// aapt resource value: 0x7f060003
			public static int font_enabled = 2131099651;
			
			// aapt resource value: 0x7f060006
			public static int red = 2131099654;
			
			// aapt resource value: 0x7f060008
			public static int rigaditesto_color = 2131099656;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f070000
			public static int activity_horizontal_margin = 2131165184;
			
			// aapt resource value: 0x7f070001
			public static int activity_vertical_margin = 2131165185;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public static int alertdialog_icon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int anteprimaBorder = 2130837505;
			
			// aapt resource value: 0x7f020002
			public static int anteprimaBorderAttiva = 2130837506;
			
			// aapt resource value: 0x7f020003
			public static int automatica = 2130837507;
			
			// aapt resource value: 0x7f020004
			public static int backanteprime = 2130837508;
			
			// aapt resource value: 0x7f020005
			public static int backgroundseekfill = 2130837509;
			
			// aapt resource value: 0x7f020006
			public static int backup = 2130837510;
			
			// aapt resource value: 0x7f020007
			public static int barratonda = 2130837511;
			
			// aapt resource value: 0x7f020008
			public static int bgbody = 2130837512;
			
			// aapt resource value: 0x7f020009
			public static int blackCursor = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public static int borderanteprime = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public static int borderbg = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public static int borderblue = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public static int bordercellyellow = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public static int bordercmdsel = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public static int borderdvi = 2130837519;
			
			// aapt resource value: 0x7f020010
			public static int borderdvic = 2130837520;
			
			// aapt resource value: 0x7f020011
			public static int borderdvicheck = 2130837521;
			
			// aapt resource value: 0x7f020012
			public static int borderdvicshadow = 2130837522;
			
			// aapt resource value: 0x7f020013
			public static int borderdvis = 2130837523;
			
			// aapt resource value: 0x7f020014
			public static int borderdvischeck = 2130837524;
			
			// aapt resource value: 0x7f020015
			public static int borderdvishadow = 2130837525;
			
			// aapt resource value: 0x7f020016
			public static int borderred = 2130837526;
			
			// aapt resource value: 0x7f020017
			public static int borderscavato = 2130837527;
			
			// aapt resource value: 0x7f020018
			public static int borderscavatometallo = 2130837528;
			
			// aapt resource value: 0x7f020019
			public static int bordersdvicmd = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public static int bordersdvicmdmoving = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public static int bottone_vuoto = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public static int bottone_vuotop = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public static int bottoneverde = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public static int bottoneverdep = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public static int buttonclose = 2130837535;
			
			// aapt resource value: 0x7f020020
			public static int buttondialog = 2130837536;
			
			// aapt resource value: 0x7f020021
			public static int buttondialogdisallowed = 2130837537;
			
			// aapt resource value: 0x7f020022
			public static int buttoninfo = 2130837538;
			
			// aapt resource value: 0x7f020023
			public static int buttonsensore = 2130837539;
			
			// aapt resource value: 0x7f020024
			public static int @checked = 2130837540;
			
			// aapt resource value: 0x7f020025
			public static int close = 2130837541;
			
			// aapt resource value: 0x7f020026
			public static int closep = 2130837542;
			
			// aapt resource value: 0x7f020027
			public static int controlloTattile = 2130837543;
			
			// aapt resource value: 0x7f020028
			public static int copia = 2130837544;
			
			// aapt resource value: 0x7f020029
			public static int cover = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public static int cursor = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public static int DCloud = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public static int dialog_icon = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public static int dialogcheckbox = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public static int dir = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public static int dlgfile = 2130837551;
			
			// aapt resource value: 0x7f020030
			public static int down = 2130837552;
			
			// aapt resource value: 0x7f020031
			public static int empty_bg = 2130837553;
			
			// aapt resource value: 0x7f020032
			public static int estendi = 2130837554;
			
			// aapt resource value: 0x7f020033
			public static int greeneye = 2130837555;
			
			// aapt resource value: 0x7f020034
			public static int head_bg = 2130837556;
			
			// aapt resource value: 0x7f020035
			public static int homew = 2130837557;
			
			// aapt resource value: 0x7f020036
			public static int iconAudio = 2130837558;
			
			// aapt resource value: 0x7f020037
			public static int iconSwf = 2130837559;
			
			// aapt resource value: 0x7f020038
			public static int iconVideo = 2130837560;
			
			// aapt resource value: 0x7f020039
			public static int img_icon = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public static int info = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public static int infos = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public static int label = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public static int left = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public static int load1 = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public static int load11 = 2130837567;
			
			// aapt resource value: 0x7f020040
			public static int load13 = 2130837568;
			
			// aapt resource value: 0x7f020041
			public static int load15 = 2130837569;
			
			// aapt resource value: 0x7f020042
			public static int load17 = 2130837570;
			
			// aapt resource value: 0x7f020043
			public static int load19 = 2130837571;
			
			// aapt resource value: 0x7f020044
			public static int load21 = 2130837572;
			
			// aapt resource value: 0x7f020045
			public static int load23 = 2130837573;
			
			// aapt resource value: 0x7f020046
			public static int load25 = 2130837574;
			
			// aapt resource value: 0x7f020047
			public static int load27 = 2130837575;
			
			// aapt resource value: 0x7f020048
			public static int load29 = 2130837576;
			
			// aapt resource value: 0x7f020049
			public static int load3 = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public static int load31 = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public static int load33 = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public static int load35 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public static int load5 = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public static int load7 = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public static int load9 = 2130837583;
			
			// aapt resource value: 0x7f020050
			public static int loadingimage = 2130837584;
			
			// aapt resource value: 0x7f020051
			public static int logo = 2130837585;
			
			// aapt resource value: 0x7f020052
			public static int logo_dialog = 2130837586;
			
			// aapt resource value: 0x7f020053
			public static int logo_dialog_trasparente = 2130837587;
			
			// aapt resource value: 0x7f020054
			public static int logoloading = 2130837588;
			
			// aapt resource value: 0x7f020055
			public static int longlabel = 2130837589;
			
			// aapt resource value: 0x7f020056
			public static int Mano = 2130837590;
			
			// aapt resource value: 0x7f020057
			public static int modifica = 2130837591;
			
			// aapt resource value: 0x7f020058
			public static int nav_chiudi = 2130837592;
			
			// aapt resource value: 0x7f020059
			public static int nav_comando = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public static int nav_fatto = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public static int nav_immagine = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public static int nav_indietro = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public static int nav_indietro_right = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public static int nav_informativa = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public static int nav_nome = 2130837599;
			
			// aapt resource value: 0x7f020060
			public static int nav_reset = 2130837600;
			
			// aapt resource value: 0x7f020061
			public static int noimage = 2130837601;
			
			// aapt resource value: 0x7f020062
			public static int notchecked = 2130837602;
			
			// aapt resource value: 0x7f020063
			public static int oculare = 2130837603;
			
			// aapt resource value: 0x7f020064
			public static int path3980 = 2130837604;
			
			// aapt resource value: 0x7f020065
			public static int piccolo_normale = 2130837605;
			
			// aapt resource value: 0x7f020066
			public static int piccolo_normale1 = 2130837606;
			
			// aapt resource value: 0x7f020067
			public static int piccolo_normale1s = 2130837607;
			
			// aapt resource value: 0x7f020068
			public static int play = 2130837608;
			
			// aapt resource value: 0x7f020069
			public static int pointer = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public static int popupBackground = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public static int progressseek = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public static int progressseekfill = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public static int redeye = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public static int redo = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public static int riduci = 2130837615;
			
			// aapt resource value: 0x7f020070
			public static int right = 2130837616;
			
			// aapt resource value: 0x7f020071
			public static int sapiologo = 2130837617;
			
			// aapt resource value: 0x7f020072
			public static int scanautomatica = 2130837618;
			
			// aapt resource value: 0x7f020073
			public static int scanautomatica2 = 2130837619;
			
			// aapt resource value: 0x7f020074
			public static int scanmanuale = 2130837620;
			
			// aapt resource value: 0x7f020075
			public static int scanmanuale2 = 2130837621;
			
			// aapt resource value: 0x7f020076
			public static int scansionabileOff = 2130837622;
			
			// aapt resource value: 0x7f020077
			public static int scritturaBancoOff = 2130837623;
			
			// aapt resource value: 0x7f020078
			public static int scritturaBancoOfft = 2130837624;
			
			// aapt resource value: 0x7f020079
			public static int scrubber_control_normal_holo = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public static int selezionabileOff = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public static int selezionaStruttura = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public static int sfondoadmin = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public static int sfondolabel = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public static int sound = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public static int stampa = 2130837631;
			
			// aapt resource value: 0x7f020080
			public static int stop = 2130837632;
			
			// aapt resource value: 0x7f020081
			public static int structSelector = 2130837633;
			
			// aapt resource value: 0x7f020082
			public static int taglia = 2130837634;
			
			// aapt resource value: 0x7f020083
			public static int target = 2130837635;
			
			// aapt resource value: 0x7f020084
			public static int testo = 2130837636;
			
			// aapt resource value: 0x7f020085
			public static int thumbseek = 2130837637;
			
			// aapt resource value: 0x7f020086
			public static int top = 2130837638;
			
			// aapt resource value: 0x7f020087
			public static int transparent = 2130837639;
			
			// aapt resource value: 0x7f020088
			public static int uf_icon = 2130837640;
			
			// aapt resource value: 0x7f020089
			public static int undo = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public static int unittestprogress = 2130837642;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f0a0137
			public static int StartUnitTestBtn = 2131362103;
			
			// aapt resource value: 0x7f0a0138
			public static int TryReconnectBtn = 2131362104;
			
			// aapt resource value: 0x7f0a0135
			public static int UnitTestProgress = 2131362101;
			
			// aapt resource value: 0x7f0a0134
			public static int UnitTestTextView = 2131362100;
			
			// aapt resource value: 0x7f0a013b
			public static int action_settings = 2131362107;
			
			// aapt resource value: 0x7f0a0073
			public static int actuallanguage = 2131361907;
			
			// aapt resource value: 0x7f0a0012
			public static int all = 2131361810;
			
			// aapt resource value: 0x7f0a0007
			public static int ant = 2131361799;
			
			// aapt resource value: 0x7f0a0066
			public static int anteprimastrutture = 2131361894;
			
			// aapt resource value: 0x7f0a0006
			public static int antname = 2131361798;
			
			// aapt resource value: 0x7f0a007e
			public static int askpass = 2131361918;
			
			// aapt resource value: 0x7f0a0077
			public static int autoLearn = 2131361911;
			
			// aapt resource value: 0x7f0a0071
			public static int avvioauto = 2131361905;
			
			// aapt resource value: 0x7f0a00b6
			public static int blocchi = 2131361974;
			
			// aapt resource value: 0x7f0a0112
			public static int bloccoAttivo = 2131362066;
			
			// aapt resource value: 0x7f0a0094
			public static int body = 2131361940;
			
			// aapt resource value: 0x7f0a011f
			public static int bodyScroll = 2131362079;
			
			// aapt resource value: 0x7f0a0016
			public static int btnAttiva = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public static int btnCompra = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public static int btnConfirm = 2131361816;
			
			// aapt resource value: 0x7f0a0079
			public static int btnLettersLess = 2131361913;
			
			// aapt resource value: 0x7f0a007b
			public static int btnLettersMore = 2131361915;
			
			// aapt resource value: 0x7f0a00e1
			public static int btnNorma = 2131362017;
			
			// aapt resource value: 0x7f0a00e0
			public static int btnRegistra = 2131362016;
			
			// aapt resource value: 0x7f0a0001
			public static int btnannulla = 2131361793;
			
			// aapt resource value: 0x7f0a00d3
			public static int btnattiva = 2131362003;
			
			// aapt resource value: 0x7f0a00d4
			public static int btnavviastruttura = 2131362004;
			
			// aapt resource value: 0x7f0a0099
			public static int btnback = 2131361945;
			
			// aapt resource value: 0x7f0a00cb
			public static int btnbackup = 2131361995;
			
			// aapt resource value: 0x7f0a0074
			public static int btncambialingua = 2131361908;
			
			// aapt resource value: 0x7f0a007f
			public static int btncambiapass = 2131361919;
			
			// aapt resource value: 0x7f0a00cd
			public static int btncambiapassword = 2131361997;
			
			// aapt resource value: 0x7f0a0013
			public static int btnclose = 2131361811;
			
			// aapt resource value: 0x7f0a00cc
			public static int btncondividi = 2131361996;
			
			// aapt resource value: 0x7f0a00c6
			public static int btncreastruttura = 2131361990;
			
			// aapt resource value: 0x7f0a0105
			public static int btndown = 2131362053;
			
			// aapt resource value: 0x7f0a00ff
			public static int btnesegui = 2131362047;
			
			// aapt resource value: 0x7f0a005f
			public static int btnfatt = 2131361887;
			
			// aapt resource value: 0x7f0a009c
			public static int btnfw = 2131361948;
			
			// aapt resource value: 0x7f0a0111
			public static int btngestionesensori = 2131362065;
			
			// aapt resource value: 0x7f0a011e
			public static int btnhardkey = 2131362078;
			
			// aapt resource value: 0x7f0a00fc
			public static int btnleft = 2131362044;
			
			// aapt resource value: 0x7f0a00c8
			public static int btnmodificagriglia = 2131361992;
			
			// aapt resource value: 0x7f0a00c7
			public static int btnmodificastrutture = 2131361991;
			
			// aapt resource value: 0x7f0a010c
			public static int btnplay = 2131362060;
			
			// aapt resource value: 0x7f0a011b
			public static int btnprint = 2131362075;
			
			// aapt resource value: 0x7f0a007c
			public static int btnresetdictionary = 2131361916;
			
			// aapt resource value: 0x7f0a0102
			public static int btnright = 2131362050;
			
			// aapt resource value: 0x7f0a0004
			public static int btnsalva = 2131361796;
			
			// aapt resource value: 0x7f0a00d5
			public static int btnselezionescansione = 2131362005;
			
			// aapt resource value: 0x7f0a00f3
			public static int btnsensore = 2131362035;
			
			// aapt resource value: 0x7f0a010f
			public static int btnstop = 2131362063;
			
			// aapt resource value: 0x7f0a00f8
			public static int btnsu = 2131362040;
			
			// aapt resource value: 0x7f0a0010
			public static int buttonSaveScoreRender = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public static int buttonStartCal = 2131361809;
			
			// aapt resource value: 0x7f0a000f
			public static int buttonUpdateCal = 2131361807;
			
			// aapt resource value: 0x7f0a0139
			public static int cleanupBtn = 2131362105;
			
			// aapt resource value: 0x7f0a0020
			public static int cmdimage = 2131361824;
			
			// aapt resource value: 0x7f0a001f
			public static int cmdline = 2131361823;
			
			// aapt resource value: 0x7f0a0022
			public static int cmdname = 2131361826;
			
			// aapt resource value: 0x7f0a0023
			public static int cmdoptions = 2131361827;
			
			// aapt resource value: 0x7f0a00dd
			public static int decreto = 2131362013;
			
			// aapt resource value: 0x7f0a00a9
			public static int effettoSfondo = 2131361961;
			
			// aapt resource value: 0x7f0a0127
			public static int etCity = 2131362087;
			
			// aapt resource value: 0x7f0a0125
			public static int etEmail = 2131362085;
			
			// aapt resource value: 0x7f0a0121
			public static int etName = 2131362081;
			
			// aapt resource value: 0x7f0a012c
			public static int etPromo = 2131362092;
			
			// aapt resource value: 0x7f0a012a
			public static int etSerial = 2131362090;
			
			// aapt resource value: 0x7f0a0123
			public static int etSurname = 2131362083;
			
			// aapt resource value: 0x7f0a00e3
			public static int fontname = 2131362019;
			
			// aapt resource value: 0x7f0a0005
			public static int fragment_container = 2131361797;
			
			// aapt resource value: 0x7f0a00ce
			public static int generale = 2131361998;
			
			// aapt resource value: 0x7f0a0008
			public static int geoloc_anim = 2131361800;
			
			// aapt resource value: 0x7f0a0109
			public static int grandezzaPunto = 2131362057;
			
			// aapt resource value: 0x7f0a00d6
			public static int gsa = 2131362006;
			
			// aapt resource value: 0x7f0a0133
			public static int hand = 2131362099;
			
			// aapt resource value: 0x7f0a0088
			public static int head = 2131361928;
			
			// aapt resource value: 0x7f0a0009
			public static int imageView1 = 2131361801;
			
			// aapt resource value: 0x7f0a006b
			public static int imgFile = 2131361899;
			
			// aapt resource value: 0x7f0a00e9
			public static int imgauto = 2131362025;
			
			// aapt resource value: 0x7f0a00c2
			public static int imgbu = 2131361986;
			
			// aapt resource value: 0x7f0a0092
			public static int imgchiudi = 2131361938;
			
			// aapt resource value: 0x7f0a00bf
			public static int imgdcloud = 2131361983;
			
			// aapt resource value: 0x7f0a008c
			public static int imgfatto = 2131361932;
			
			// aapt resource value: 0x7f0a008f
			public static int imgindietro = 2131361935;
			
			// aapt resource value: 0x7f0a00ec
			public static int imgmanuale = 2131362028;
			
			// aapt resource value: 0x7f0a00ef
			public static int imgoculare = 2131362031;
			
			// aapt resource value: 0x7f0a00e6
			public static int imgtouch = 2131362022;
			
			// aapt resource value: 0x7f0a00de
			public static int infoprivacy = 2131362014;
			
			// aapt resource value: 0x7f0a0118
			public static int ingrandisci = 2131362072;
			
			// aapt resource value: 0x7f0a00bd
			public static int jeval = 2131361981;
			
			// aapt resource value: 0x7f0a0072
			public static int language = 2131361906;
			
			// aapt resource value: 0x7f0a011a
			public static int lblAltro = 2131362074;
			
			// aapt resource value: 0x7f0a0126
			public static int lblCity = 2131362086;
			
			// aapt resource value: 0x7f0a00a1
			public static int lblColore1 = 2131361953;
			
			// aapt resource value: 0x7f0a00a5
			public static int lblColore2 = 2131361957;
			
			// aapt resource value: 0x7f0a00aa
			public static int lblColoreSfondo = 2131361962;
			
			// aapt resource value: 0x7f0a00a8
			public static int lblEffettoSfondo = 2131361960;
			
			// aapt resource value: 0x7f0a0124
			public static int lblEmail = 2131362084;
			
			// aapt resource value: 0x7f0a012e
			public static int lblFacoltativa = 2131362094;
			
			// aapt resource value: 0x7f0a00bb
			public static int lblImp = 2131361979;
			
			// aapt resource value: 0x7f0a00df
			public static int lblMessage = 2131362015;
			
			// aapt resource value: 0x7f0a0120
			public static int lblName = 2131362080;
			
			// aapt resource value: 0x7f0a00b9
			public static int lblNumBlocchi = 2131361977;
			
			// aapt resource value: 0x7f0a0113
			public static int lblNumero = 2131362067;
			
			// aapt resource value: 0x7f0a012b
			public static int lblPromo = 2131362091;
			
			// aapt resource value: 0x7f0a00b1
			public static int lblS = 2131361969;
			
			// aapt resource value: 0x7f0a0129
			public static int lblSerial = 2131362089;
			
			// aapt resource value: 0x7f0a0122
			public static int lblSurname = 2131362082;
			
			// aapt resource value: 0x7f0a012d
			public static int lblValida = 2131362093;
			
			// aapt resource value: 0x7f0a0095
			public static int lblanteprima = 2131361941;
			
			// aapt resource value: 0x7f0a00ea
			public static int lblauto = 2131362026;
			
			// aapt resource value: 0x7f0a010d
			public static int lblavvia = 2131362061;
			
			// aapt resource value: 0x7f0a00c3
			public static int lblbu = 2131361987;
			
			// aapt resource value: 0x7f0a0093
			public static int lblchiudi = 2131361939;
			
			// aapt resource value: 0x7f0a0061
			public static int lblcurrenttime = 2131361889;
			
			// aapt resource value: 0x7f0a00c0
			public static int lbldcloud = 2131361984;
			
			// aapt resource value: 0x7f0a0063
			public static int lblendtime = 2131361891;
			
			// aapt resource value: 0x7f0a0100
			public static int lblesegui = 2131362048;
			
			// aapt resource value: 0x7f0a008d
			public static int lblfatto = 2131361933;
			
			// aapt resource value: 0x7f0a0110
			public static int lblferma = 2131362064;
			
			// aapt resource value: 0x7f0a0106
			public static int lblgiu = 2131362054;
			
			// aapt resource value: 0x7f0a0108
			public static int lblgrandezza = 2131362056;
			
			// aapt resource value: 0x7f0a0090
			public static int lblindietro = 2131361936;
			
			// aapt resource value: 0x7f0a00fd
			public static int lblleft = 2131362045;
			
			// aapt resource value: 0x7f0a00ed
			public static int lblmanuale = 2131362029;
			
			// aapt resource value: 0x7f0a00f0
			public static int lbloculare = 2131362032;
			
			// aapt resource value: 0x7f0a0103
			public static int lblright = 2131362051;
			
			// aapt resource value: 0x7f0a005b
			public static int lblselecttitle = 2131361883;
			
			// aapt resource value: 0x7f0a00f4
			public static int lblsensore = 2131362036;
			
			// aapt resource value: 0x7f0a011d
			public static int lblsensorecollegato = 2131362077;
			
			// aapt resource value: 0x7f0a00f9
			public static int lblsu = 2131362041;
			
			// aapt resource value: 0x7f0a00e7
			public static int lbltouch = 2131362023;
			
			// aapt resource value: 0x7f0a0119
			public static int leggi = 2131362073;
			
			// aapt resource value: 0x7f0a0078
			public static int lettersToPredict = 2131361912;
			
			// aapt resource value: 0x7f0a00bc
			public static int libraries = 2131361980;
			
			// aapt resource value: 0x7f0a0086
			public static int licenze = 2131361926;
			
			// aapt resource value: 0x7f0a0115
			public static int lineAltro = 2131362069;
			
			// aapt resource value: 0x7f0a00b4
			public static int lineBlocchi = 2131361972;
			
			// aapt resource value: 0x7f0a0015
			public static int lineButtons = 2131361813;
			
			// aapt resource value: 0x7f0a0060
			public static int lineCont = 2131361888;
			
			// aapt resource value: 0x7f0a006a
			public static int lineFile = 2131361898;
			
			// aapt resource value: 0x7f0a00e2
			public static int lineGooglePlus = 2131362018;
			
			// aapt resource value: 0x7f0a006d
			public static int lineGriglie = 2131361901;
			
			// aapt resource value: 0x7f0a006f
			public static int lineInfo = 2131361903;
			
			// aapt resource value: 0x7f0a0014
			public static int lineLingua = 2131361812;
			
			// aapt resource value: 0x7f0a0067
			public static int lineMessage = 2131361895;
			
			// aapt resource value: 0x7f0a009d
			public static int lineOpzioni = 2131361949;
			
			// aapt resource value: 0x7f0a00ac
			public static int lineS = 2131361964;
			
			// aapt resource value: 0x7f0a011c
			public static int lineSensori = 2131362076;
			
			// aapt resource value: 0x7f0a0128
			public static int lineSerial = 2131362088;
			
			// aapt resource value: 0x7f0a009f
			public static int lineSfondo = 2131361951;
			
			// aapt resource value: 0x7f0a0024
			public static int line_all = 2131361828;
			
			// aapt resource value: 0x7f0a0114
			public static int line_altro = 2131362068;
			
			// aapt resource value: 0x7f0a0097
			public static int line_anteprime = 2131361943;
			
			// aapt resource value: 0x7f0a00e8
			public static int line_auto = 2131362024;
			
			// aapt resource value: 0x7f0a0003
			public static int line_b = 2131361795;
			
			// aapt resource value: 0x7f0a00b3
			public static int line_blocchi = 2131361971;
			
			// aapt resource value: 0x7f0a0130
			public static int line_body = 2131362096;
			
			// aapt resource value: 0x7f0a00c5
			public static int line_btn1 = 2131361989;
			
			// aapt resource value: 0x7f0a00ca
			public static int line_btn2 = 2131361994;
			
			// aapt resource value: 0x7f0a00d2
			public static int line_btn3 = 2131362002;
			
			// aapt resource value: 0x7f0a00c4
			public static int line_btns = 2131361988;
			
			// aapt resource value: 0x7f0a00c1
			public static int line_bu = 2131361985;
			
			// aapt resource value: 0x7f0a00a3
			public static int line_cattuale1 = 2131361955;
			
			// aapt resource value: 0x7f0a00a7
			public static int line_cattuale2 = 2131361959;
			
			// aapt resource value: 0x7f0a005c
			public static int line_cattualeb = 2131361884;
			
			// aapt resource value: 0x7f0a00a2
			public static int line_cattualeb1 = 2131361954;
			
			// aapt resource value: 0x7f0a00a6
			public static int line_cattualeb2 = 2131361958;
			
			// aapt resource value: 0x7f0a00fa
			public static int line_centerpos = 2131362042;
			
			// aapt resource value: 0x7f0a0091
			public static int line_chiudi = 2131361937;
			
			// aapt resource value: 0x7f0a00a0
			public static int line_colorSfondo = 2131361952;
			
			// aapt resource value: 0x7f0a0059
			public static int line_color_fatt = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public static int line_color_fatt1 = 2131361882;
			
			// aapt resource value: 0x7f0a005e
			public static int line_color_fatt2 = 2131361886;
			
			// aapt resource value: 0x7f0a0025
			public static int line_color_left = 2131361829;
			
			// aapt resource value: 0x7f0a0058
			public static int line_color_right = 2131361880;
			
			// aapt resource value: 0x7f0a005d
			public static int line_colorsel = 2131361885;
			
			// aapt resource value: 0x7f0a00be
			public static int line_dcloud = 2131361982;
			
			// aapt resource value: 0x7f0a00cf
			public static int line_extcont = 2131361999;
			
			// aapt resource value: 0x7f0a010e
			public static int line_f = 2131362062;
			
			// aapt resource value: 0x7f0a008b
			public static int line_fatto = 2131361931;
			
			// aapt resource value: 0x7f0a0045
			public static int line_five_five = 2131361861;
			
			// aapt resource value: 0x7f0a0044
			public static int line_five_four = 2131361860;
			
			// aapt resource value: 0x7f0a0041
			public static int line_five_one = 2131361857;
			
			// aapt resource value: 0x7f0a0047
			public static int line_five_sev = 2131361863;
			
			// aapt resource value: 0x7f0a0046
			public static int line_five_six = 2131361862;
			
			// aapt resource value: 0x7f0a0043
			public static int line_five_three = 2131361859;
			
			// aapt resource value: 0x7f0a0042
			public static int line_five_two = 2131361858;
			
			// aapt resource value: 0x7f0a003d
			public static int line_four_five = 2131361853;
			
			// aapt resource value: 0x7f0a003c
			public static int line_four_four = 2131361852;
			
			// aapt resource value: 0x7f0a0039
			public static int line_four_one = 2131361849;
			
			// aapt resource value: 0x7f0a003f
			public static int line_four_sev = 2131361855;
			
			// aapt resource value: 0x7f0a003e
			public static int line_four_six = 2131361854;
			
			// aapt resource value: 0x7f0a003b
			public static int line_four_three = 2131361851;
			
			// aapt resource value: 0x7f0a003a
			public static int line_four_two = 2131361850;
			
			// aapt resource value: 0x7f0a008a
			public static int line_headbtn = 2131361930;
			
			// aapt resource value: 0x7f0a00e4
			public static int line_headbtnsx = 2131362020;
			
			// aapt resource value: 0x7f0a0116
			public static int line_impAltro = 2131362070;
			
			// aapt resource value: 0x7f0a00b5
			public static int line_impBlocchi = 2131361973;
			
			// aapt resource value: 0x7f0a008e
			public static int line_indietro = 2131361934;
			
			// aapt resource value: 0x7f0a0131
			public static int line_info = 2131362097;
			
			// aapt resource value: 0x7f0a00d0
			public static int line_intcont = 2131362000;
			
			// aapt resource value: 0x7f0a00d1
			public static int line_list = 2131362001;
			
			// aapt resource value: 0x7f0a0089
			public static int line_logo = 2131361929;
			
			// aapt resource value: 0x7f0a00eb
			public static int line_manuale = 2131362027;
			
			// aapt resource value: 0x7f0a0132
			public static int line_move = 2131362098;
			
			// aapt resource value: 0x7f0a0098
			public static int line_nomi = 2131361944;
			
			// aapt resource value: 0x7f0a00b7
			public static int line_numBlocchi = 2131361975;
			
			// aapt resource value: 0x7f0a00d9
			public static int line_nuvola = 2131362009;
			
			// aapt resource value: 0x7f0a00ee
			public static int line_oculare = 2131362030;
			
			// aapt resource value: 0x7f0a010b
			public static int line_p = 2131362059;
			
			// aapt resource value: 0x7f0a010a
			public static int line_play = 2131362058;
			
			// aapt resource value: 0x7f0a00f6
			public static int line_positioninterno = 2131362038;
			
			// aapt resource value: 0x7f0a0096
			public static int line_principale = 2131361942;
			
			// aapt resource value: 0x7f0a00f1
			public static int line_sensori = 2131362033;
			
			// aapt resource value: 0x7f0a0055
			public static int line_sev_five = 2131361877;
			
			// aapt resource value: 0x7f0a0054
			public static int line_sev_four = 2131361876;
			
			// aapt resource value: 0x7f0a0051
			public static int line_sev_one = 2131361873;
			
			// aapt resource value: 0x7f0a0057
			public static int line_sev_sev = 2131361879;
			
			// aapt resource value: 0x7f0a0056
			public static int line_sev_six = 2131361878;
			
			// aapt resource value: 0x7f0a0053
			public static int line_sev_three = 2131361875;
			
			// aapt resource value: 0x7f0a0052
			public static int line_sev_two = 2131361874;
			
			// aapt resource value: 0x7f0a009e
			public static int line_sfondo = 2131361950;
			
			// aapt resource value: 0x7f0a00f2
			public static int line_simula = 2131362034;
			
			// aapt resource value: 0x7f0a00f5
			public static int line_simulaManuale = 2131362037;
			
			// aapt resource value: 0x7f0a0107
			public static int line_simulaOculare = 2131362055;
			
			// aapt resource value: 0x7f0a004d
			public static int line_six_five = 2131361869;
			
			// aapt resource value: 0x7f0a004c
			public static int line_six_four = 2131361868;
			
			// aapt resource value: 0x7f0a0049
			public static int line_six_one = 2131361865;
			
			// aapt resource value: 0x7f0a004f
			public static int line_six_sev = 2131361871;
			
			// aapt resource value: 0x7f0a004e
			public static int line_six_six = 2131361870;
			
			// aapt resource value: 0x7f0a004b
			public static int line_six_three = 2131361867;
			
			// aapt resource value: 0x7f0a004a
			public static int line_six_two = 2131361866;
			
			// aapt resource value: 0x7f0a00ad
			public static int line_sizelist = 2131361965;
			
			// aapt resource value: 0x7f0a0035
			public static int line_three_five = 2131361845;
			
			// aapt resource value: 0x7f0a0034
			public static int line_three_four = 2131361844;
			
			// aapt resource value: 0x7f0a0031
			public static int line_three_one = 2131361841;
			
			// aapt resource value: 0x7f0a0037
			public static int line_three_sev = 2131361847;
			
			// aapt resource value: 0x7f0a0036
			public static int line_three_six = 2131361846;
			
			// aapt resource value: 0x7f0a0033
			public static int line_three_three = 2131361843;
			
			// aapt resource value: 0x7f0a0032
			public static int line_three_two = 2131361842;
			
			// aapt resource value: 0x7f0a00ab
			public static int line_time = 2131361963;
			
			// aapt resource value: 0x7f0a00e5
			public static int line_touch = 2131362021;
			
			// aapt resource value: 0x7f0a002d
			public static int line_two_five = 2131361837;
			
			// aapt resource value: 0x7f0a002c
			public static int line_two_four = 2131361836;
			
			// aapt resource value: 0x7f0a0029
			public static int line_two_one = 2131361833;
			
			// aapt resource value: 0x7f0a002f
			public static int line_two_sev = 2131361839;
			
			// aapt resource value: 0x7f0a002e
			public static int line_two_six = 2131361838;
			
			// aapt resource value: 0x7f0a002b
			public static int line_two_three = 2131361835;
			
			// aapt resource value: 0x7f0a002a
			public static int line_two_two = 2131361834;
			
			// aapt resource value: 0x7f0a0026
			public static int linecolorselect = 2131361830;
			
			// aapt resource value: 0x7f0a0040
			public static int linefive = 2131361856;
			
			// aapt resource value: 0x7f0a0038
			public static int linefour = 2131361848;
			
			// aapt resource value: 0x7f0a0021
			public static int lineinfo = 2131361825;
			
			// aapt resource value: 0x7f0a0027
			public static int lineone = 2131361831;
			
			// aapt resource value: 0x7f0a0050
			public static int linesev = 2131361872;
			
			// aapt resource value: 0x7f0a0048
			public static int linesix = 2131361864;
			
			// aapt resource value: 0x7f0a0030
			public static int linethree = 2131361840;
			
			// aapt resource value: 0x7f0a00db
			public static int linetitolo = 2131362011;
			
			// aapt resource value: 0x7f0a0028
			public static int linetwo = 2131361832;
			
			// aapt resource value: 0x7f0a009a
			public static int listCategorie = 2131361946;
			
			// aapt resource value: 0x7f0a013a
			public static int load = 2131362106;
			
			// aapt resource value: 0x7f0a00d7
			public static int loader = 2131362007;
			
			// aapt resource value: 0x7f0a0084
			public static int mail = 2131361924;
			
			// aapt resource value: 0x7f0a0082
			public static int manual = 2131361922;
			
			// aapt resource value: 0x7f0a00b8
			public static int menoBlocchi = 2131361976;
			
			// aapt resource value: 0x7f0a00c9
			public static int menustrutt = 2131361993;
			
			// aapt resource value: 0x7f0a0068
			public static int message = 2131361896;
			
			// aapt resource value: 0x7f0a00a4
			public static int nascosto = 2131361956;
			
			// aapt resource value: 0x7f0a001b
			public static int newPass = 2131361819;
			
			// aapt resource value: 0x7f0a001d
			public static int newPassConfirm = 2131361821;
			
			// aapt resource value: 0x7f0a007a
			public static int nletters = 2131361914;
			
			// aapt resource value: 0x7f0a006c
			public static int nomeFile = 2131361900;
			
			// aapt resource value: 0x7f0a0065
			public static int nomeStrutturaAttuale = 2131361893;
			
			// aapt resource value: 0x7f0a009b
			public static int nomi = 2131361947;
			
			// aapt resource value: 0x7f0a0085
			public static int number = 2131361925;
			
			// aapt resource value: 0x7f0a0019
			public static int oldPass = 2131361817;
			
			// aapt resource value: 0x7f0a00dc
			public static int opzioni = 2131362012;
			
			// aapt resource value: 0x7f0a0076
			public static int orderByUsing = 2131361910;
			
			// aapt resource value: 0x7f0a00ba
			public static int piuBlocchi = 2131361978;
			
			// aapt resource value: 0x7f0a0104
			public static int posbottom = 2131362052;
			
			// aapt resource value: 0x7f0a00fe
			public static int poscenter = 2131362046;
			
			// aapt resource value: 0x7f0a00da
			public static int position = 2131362010;
			
			// aapt resource value: 0x7f0a00fb
			public static int posleft = 2131362043;
			
			// aapt resource value: 0x7f0a0101
			public static int posright = 2131362049;
			
			// aapt resource value: 0x7f0a00f7
			public static int postop = 2131362039;
			
			// aapt resource value: 0x7f0a0075
			public static int prediction = 2131361909;
			
			// aapt resource value: 0x7f0a0087
			public static int privacy = 2131361927;
			
			// aapt resource value: 0x7f0a0062
			public static int progress = 2131361890;
			
			// aapt resource value: 0x7f0a0069
			public static int progressBar = 2131361897;
			
			// aapt resource value: 0x7f0a00d8
			public static int progressText = 2131362008;
			
			// aapt resource value: 0x7f0a00b2
			public static int provaaa = 2131361970;
			
			// aapt resource value: 0x7f0a000e
			public static int radio16pt = 2131361806;
			
			// aapt resource value: 0x7f0a000c
			public static int radio5pt = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public static int radio9pt = 2131361805;
			
			// aapt resource value: 0x7f0a000b
			public static int radioGroupCalType = 2131361803;
			
			// aapt resource value: 0x7f0a0117
			public static int riempi = 2131362071;
			
			// aapt resource value: 0x7f0a007d
			public static int security = 2131361917;
			
			// aapt resource value: 0x7f0a0070
			public static int software = 2131361904;
			
			// aapt resource value: 0x7f0a012f
			public static int spinnerItem = 2131362095;
			
			// aapt resource value: 0x7f0a006e
			public static int structs = 2131361902;
			
			// aapt resource value: 0x7f0a0136
			public static int tableRow3 = 2131362102;
			
			// aapt resource value: 0x7f0a000a
			public static int textView1 = 2131361802;
			
			// aapt resource value: 0x7f0a00af
			public static int timescanBack = 2131361967;
			
			// aapt resource value: 0x7f0a00b0
			public static int timescanS = 2131361968;
			
			// aapt resource value: 0x7f0a00ae
			public static int timescanlist = 2131361966;
			
			// aapt resource value: 0x7f0a0000
			public static int title = 2131361792;
			
			// aapt resource value: 0x7f0a001e
			public static int txtconfirm = 2131361822;
			
			// aapt resource value: 0x7f0a001c
			public static int txtnew = 2131361820;
			
			// aapt resource value: 0x7f0a0002
			public static int txtnome = 2131361794;
			
			// aapt resource value: 0x7f0a001a
			public static int txtold = 2131361818;
			
			// aapt resource value: 0x7f0a0081
			public static int valutation = 2131361921;
			
			// aapt resource value: 0x7f0a0080
			public static int versionInfo = 2131361920;
			
			// aapt resource value: 0x7f0a0083
			public static int website = 2131361923;
			
			// aapt resource value: 0x7f0a0064
			public static int widget = 2131361892;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public static int activationLayout = 2130903040;
			
			// aapt resource value: 0x7f030001
			public static int activity_tab_main = 2130903041;
			
			// aapt resource value: 0x7f030002
			public static int AdminSideLayout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public static int antperimaTemplate = 2130903043;
			
			// aapt resource value: 0x7f030004
			public static int BenchVideoView = 2130903044;
			
			// aapt resource value: 0x7f030005
			public static int calibration_tab = 2130903045;
			
			// aapt resource value: 0x7f030006
			public static int CambiaLinguaLayout = 2130903046;
			
			// aapt resource value: 0x7f030007
			public static int cambiaPassLayout = 2130903047;
			
			// aapt resource value: 0x7f030008
			public static int CMDLayout = 2130903048;
			
			// aapt resource value: 0x7f030009
			public static int ColorPalette = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public static int DialogMediaController = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public static int DialogMediaControllerLayout = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public static int dialogwidgetlayout = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public static int downloadPopupLayout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public static int FileLayout = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public static int impostazioniLayout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public static int InfoLayout = 2130903056;
			
			// aapt resource value: 0x7f030011
			public static int InputLayout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public static int LatoUtenteLayout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public static int licenceLayout = 2130903059;
			
			// aapt resource value: 0x7f030014
			public static int Main = 2130903060;
			
			// aapt resource value: 0x7f030015
			public static int MainLoaderLayout = 2130903061;
			
			// aapt resource value: 0x7f030016
			public static int MenuLayout = 2130903062;
			
			// aapt resource value: 0x7f030017
			public static int NomeLayout = 2130903063;
			
			// aapt resource value: 0x7f030018
			public static int privacyLayout = 2130903064;
			
			// aapt resource value: 0x7f030019
			public static int RegistrationLayout = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public static int RowTemplate = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public static int ScansioneLayout = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public static int SelezionaStrutturaLayout = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public static int SensoriLayout = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public static int SignInLayout = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public static int SimpleSpinnerItemView = 2130903071;
			
			// aapt resource value: 0x7f030020
			public static int TutorialLayout = 2130903072;
			
			// aapt resource value: 0x7f030021
			public static int unit_test_tab = 2130903073;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f090000
			public static int tab_main = 2131296256;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f0503d4
			public static int UnitTestBtnText = 2131035092;
			
			// aapt resource value: 0x7f0503d5
			public static int UnitTestText = 2131035093;
			
			// aapt resource value: 0x7f0503d3
			public static int action_settings = 2131035091;
			
			// aapt resource value: 0x7f050108
			public static int actuallanguage = 2131034376;
			
			// aapt resource value: 0x7f0501b2
			public static int alertAlreadyRunned = 2131034546;
			
			// aapt resource value: 0x7f0501b3
			public static int alertAvaiableVoiceTitle = 2131034547;
			
			// aapt resource value: 0x7f0501b5
			public static int alertBanTitle = 2131034549;
			
			// aapt resource value: 0x7f0501b4
			public static int alertBannedAccount = 2131034548;
			
			// aapt resource value: 0x7f0501b6
			public static int alertBtnAccept = 2131034550;
			
			// aapt resource value: 0x7f0501b7
			public static int alertBtnDecline = 2131034551;
			
			// aapt resource value: 0x7f0500e7
			public static int alertBtnDemoVersion = 2131034343;
			
			// aapt resource value: 0x7f0500e5
			public static int alertBtnDontSave = 2131034341;
			
			// aapt resource value: 0x7f050053
			public static int alertBtnLoginWithGoogleP = 2131034195;
			
			// aapt resource value: 0x7f0500e1
			public static int alertBtnNegative = 2131034337;
			
			// aapt resource value: 0x7f0500e3
			public static int alertBtnNo = 2131034339;
			
			// aapt resource value: 0x7f0500e8
			public static int alertBtnPlayerVersion = 2131034344;
			
			// aapt resource value: 0x7f0500e0
			public static int alertBtnPositive = 2131034336;
			
			// aapt resource value: 0x7f0500e6
			public static int alertBtnProVersion = 2131034342;
			
			// aapt resource value: 0x7f0500e4
			public static int alertBtnSave = 2131034340;
			
			// aapt resource value: 0x7f0500e2
			public static int alertBtnYes = 2131034338;
			
			// aapt resource value: 0x7f0501b8
			public static int alertCantApplyTitle = 2131034552;
			
			// aapt resource value: 0x7f0500d4
			public static int alertCantCreateTitle = 2131034324;
			
			// aapt resource value: 0x7f0501b9
			public static int alertCantEditTitle = 2131034553;
			
			// aapt resource value: 0x7f0501ba
			public static int alertCantPrintTitle = 2131034554;
			
			// aapt resource value: 0x7f0501bb
			public static int alertCantRunTitle = 2131034555;
			
			// aapt resource value: 0x7f0501bc
			public static int alertCantSaveTitle = 2131034556;
			
			// aapt resource value: 0x7f0501bd
			public static int alertCodeTitle = 2131034557;
			
			// aapt resource value: 0x7f0501be
			public static int alertConnectionErrorTitle = 2131034558;
			
			// aapt resource value: 0x7f0501bf
			public static int alertContactAssistance = 2131034559;
			
			// aapt resource value: 0x7f0501c0
			public static int alertDefaultGridNotFound = 2131034560;
			
			// aapt resource value: 0x7f0501c1
			public static int alertDefaultStructureNotFound = 2131034561;
			
			// aapt resource value: 0x7f0501c2
			public static int alertDownloadErrorTitle = 2131034562;
			
			// aapt resource value: 0x7f0501c3
			public static int alertDownloadRequestTitle = 2131034563;
			
			// aapt resource value: 0x7f0501c4
			public static int alertErrorTitle = 2131034564;
			
			// aapt resource value: 0x7f0501c5
			public static int alertEulaTitle = 2131034565;
			
			// aapt resource value: 0x7f0501c6
			public static int alertExitTitle = 2131034566;
			
			// aapt resource value: 0x7f0500d1
			public static int alertGenericTitle = 2131034321;
			
			// aapt resource value: 0x7f0501c7
			public static int alertInvalidCodeTitle = 2131034567;
			
			// aapt resource value: 0x7f0501c8
			public static int alertInvalidLicenceTitle = 2131034568;
			
			// aapt resource value: 0x7f0501c9
			public static int alertLiveViewAlreadyExist = 2131034569;
			
			// aapt resource value: 0x7f0501ca
			public static int alertLoginRequestTitle = 2131034570;
			
			// aapt resource value: 0x7f0501cb
			public static int alertMissingFiles = 2131034571;
			
			// aapt resource value: 0x7f0501cc
			public static int alertMsgBackClick = 2131034572;
			
			// aapt resource value: 0x7f0501cd
			public static int alertMsgBackupCleansAll = 2131034573;
			
			// aapt resource value: 0x7f0501ce
			public static int alertMsgBackupCreationFailed = 2131034574;
			
			// aapt resource value: 0x7f0501cf
			public static int alertMsgBackupCreationSuccess = 2131034575;
			
			// aapt resource value: 0x7f0501d0
			public static int alertMsgBackupDeleteFailed = 2131034576;
			
			// aapt resource value: 0x7f0501d1
			public static int alertMsgBackupLoadFailed = 2131034577;
			
			// aapt resource value: 0x7f0501d2
			public static int alertMsgBackupLoadSuccess = 2131034578;
			
			// aapt resource value: 0x7f0501d3
			public static int alertMsgBackupNotSelected = 2131034579;
			
			// aapt resource value: 0x7f0501d4
			public static int alertMsgBanned = 2131034580;
			
			// aapt resource value: 0x7f0501d5
			public static int alertMsgCantEditContentsMoreCell = 2131034581;
			
			// aapt resource value: 0x7f0501d6
			public static int alertMsgCantEditDinamicJumps = 2131034582;
			
			// aapt resource value: 0x7f0501d7
			public static int alertMsgCantJumpItself = 2131034583;
			
			// aapt resource value: 0x7f0501d8
			public static int alertMsgCantPrint = 2131034584;
			
			// aapt resource value: 0x7f0500d5
			public static int alertMsgCantRemoveColumn = 2131034325;
			
			// aapt resource value: 0x7f0500d6
			public static int alertMsgCantRemoveRow = 2131034326;
			
			// aapt resource value: 0x7f0501d9
			public static int alertMsgCantRenameWithoutFather = 2131034585;
			
			// aapt resource value: 0x7f0501da
			public static int alertMsgCantResizeMoreCell = 2131034586;
			
			// aapt resource value: 0x7f0501db
			public static int alertMsgCantTypedMoreCell = 2131034587;
			
			// aapt resource value: 0x7f0501dc
			public static int alertMsgCheckConnection = 2131034588;
			
			// aapt resource value: 0x7f0501dd
			public static int alertMsgCodeSended = 2131034589;
			
			// aapt resource value: 0x7f0501de
			public static int alertMsgConfigurationLoadingError = 2131034590;
			
			// aapt resource value: 0x7f0501df
			public static int alertMsgConnectionError = 2131034591;
			
			// aapt resource value: 0x7f0500d8
			public static int alertMsgCreatingMoreCell = 2131034328;
			
			// aapt resource value: 0x7f0501e0
			public static int alertMsgDefaultServerError = 2131034592;
			
			// aapt resource value: 0x7f0501e1
			public static int alertMsgDeleteGrid = 2131034593;
			
			// aapt resource value: 0x7f0501e2
			public static int alertMsgDeleteMainGrid = 2131034594;
			
			// aapt resource value: 0x7f0501e3
			public static int alertMsgDeleteStruct1 = 2131034595;
			
			// aapt resource value: 0x7f0501e4
			public static int alertMsgDeleteStruct2 = 2131034596;
			
			// aapt resource value: 0x7f0500ff
			public static int alertMsgDictionaryReset = 2131034367;
			
			// aapt resource value: 0x7f0501e5
			public static int alertMsgDirOpeningFailed = 2131034597;
			
			// aapt resource value: 0x7f0501e6
			public static int alertMsgDocsNotFound = 2131034598;
			
			// aapt resource value: 0x7f0501e7
			public static int alertMsgDownloadDefaultStructError = 2131034599;
			
			// aapt resource value: 0x7f0501e8
			public static int alertMsgDownloadFail = 2131034600;
			
			// aapt resource value: 0x7f0501e9
			public static int alertMsgDownloadPacsError = 2131034601;
			
			// aapt resource value: 0x7f0501ea
			public static int alertMsgDownloadResources = 2131034602;
			
			// aapt resource value: 0x7f0501eb
			public static int alertMsgDownloadSomeResources = 2131034603;
			
			// aapt resource value: 0x7f0501ec
			public static int alertMsgDuplicatioCompleted = 2131034604;
			
			// aapt resource value: 0x7f0501ed
			public static int alertMsgErrorSavingImage = 2131034605;
			
			// aapt resource value: 0x7f0501ee
			public static int alertMsgExit = 2131034606;
			
			// aapt resource value: 0x7f0501ef
			public static int alertMsgExitShort = 2131034607;
			
			// aapt resource value: 0x7f0501f0
			public static int alertMsgFieldsIncomplete = 2131034608;
			
			// aapt resource value: 0x7f0501f1
			public static int alertMsgFileAlreadyExist = 2131034609;
			
			// aapt resource value: 0x7f0501f2
			public static int alertMsgFileNotFound = 2131034610;
			
			// aapt resource value: 0x7f0501f3
			public static int alertMsgFinishEdit = 2131034611;
			
			// aapt resource value: 0x7f0501f4
			public static int alertMsgFirstAccessPass = 2131034612;
			
			// aapt resource value: 0x7f0501f5
			public static int alertMsgGridAlreadyExists = 2131034613;
			
			// aapt resource value: 0x7f0501f6
			public static int alertMsgGridNotFound = 2131034614;
			
			// aapt resource value: 0x7f0501f7
			public static int alertMsgHasSpecialChar = 2131034615;
			
			// aapt resource value: 0x7f0501f8
			public static int alertMsgImageAlreadyExist = 2131034616;
			
			// aapt resource value: 0x7f0501f9
			public static int alertMsgImpossibleDownloadImage = 2131034617;
			
			// aapt resource value: 0x7f0501fa
			public static int alertMsgImpossibleDuplicateStructure = 2131034618;
			
			// aapt resource value: 0x7f0501fb
			public static int alertMsgImpossibleRenameGrid = 2131034619;
			
			// aapt resource value: 0x7f0501fc
			public static int alertMsgImpossibleRenameStructure = 2131034620;
			
			// aapt resource value: 0x7f0501fd
			public static int alertMsgInstallDLGSError = 2131034621;
			
			// aapt resource value: 0x7f0501fe
			public static int alertMsgInvalidCode = 2131034622;
			
			// aapt resource value: 0x7f0501ff
			public static int alertMsgInvalidEmail = 2131034623;
			
			// aapt resource value: 0x7f050200
			public static int alertMsgInvalidGridName = 2131034624;
			
			// aapt resource value: 0x7f050201
			public static int alertMsgInvalidLicence = 2131034625;
			
			// aapt resource value: 0x7f050202
			public static int alertMsgInvalidName = 2131034626;
			
			// aapt resource value: 0x7f050203
			public static int alertMsgInvalidSerial = 2131034627;
			
			// aapt resource value: 0x7f050204
			public static int alertMsgInvalidStructName = 2131034628;
			
			// aapt resource value: 0x7f050205
			public static int alertMsgInvalidSurname = 2131034629;
			
			// aapt resource value: 0x7f050206
			public static int alertMsgInvalidText = 2131034630;
			
			// aapt resource value: 0x7f0500da
			public static int alertMsgJustOneBench = 2131034330;
			
			// aapt resource value: 0x7f050207
			public static int alertMsgKeyAlreadyUsed = 2131034631;
			
			// aapt resource value: 0x7f050208
			public static int alertMsgKeyboard = 2131034632;
			
			// aapt resource value: 0x7f0500dd
			public static int alertMsgLargeToPaste = 2131034333;
			
			// aapt resource value: 0x7f050209
			public static int alertMsgLinkAlreadyExist = 2131034633;
			
			// aapt resource value: 0x7f05020a
			public static int alertMsgLinkAlreadyExist2 = 2131034634;
			
			// aapt resource value: 0x7f05020b
			public static int alertMsgLoadFileFailed = 2131034635;
			
			// aapt resource value: 0x7f05020c
			public static int alertMsgLoginRequest = 2131034636;
			
			// aapt resource value: 0x7f05020d
			public static int alertMsgMaxDevice = 2131034637;
			
			// aapt resource value: 0x7f05020e
			public static int alertMsgMaxDeviceReached = 2131034638;
			
			// aapt resource value: 0x7f05020f
			public static int alertMsgMaxLogin = 2131034639;
			
			// aapt resource value: 0x7f050210
			public static int alertMsgMaxSignIn = 2131034640;
			
			// aapt resource value: 0x7f050211
			public static int alertMsgMediaNotFound = 2131034641;
			
			// aapt resource value: 0x7f050212
			public static int alertMsgNeedInstallDefaultStruct = 2131034642;
			
			// aapt resource value: 0x7f050213
			public static int alertMsgNoCameraFound = 2131034643;
			
			// aapt resource value: 0x7f050214
			public static int alertMsgNoCellSelectToPaste = 2131034644;
			
			// aapt resource value: 0x7f050215
			public static int alertMsgNoConnection = 2131034645;
			
			// aapt resource value: 0x7f050216
			public static int alertMsgNoDxGrid = 2131034646;
			
			// aapt resource value: 0x7f050217
			public static int alertMsgNoEditSaved = 2131034647;
			
			// aapt resource value: 0x7f050218
			public static int alertMsgNoFileChoose = 2131034648;
			
			// aapt resource value: 0x7f050219
			public static int alertMsgNoFileChooseToListen = 2131034649;
			
			// aapt resource value: 0x7f05021a
			public static int alertMsgNoGridFound = 2131034650;
			
			// aapt resource value: 0x7f05021b
			public static int alertMsgNoImageToSave = 2131034651;
			
			// aapt resource value: 0x7f05021c
			public static int alertMsgNoInternetConnession = 2131034652;
			
			// aapt resource value: 0x7f05021d
			public static int alertMsgNoManagedSensor = 2131034653;
			
			// aapt resource value: 0x7f05021e
			public static int alertMsgNoOptionSelected = 2131034654;
			
			// aapt resource value: 0x7f05021f
			public static int alertMsgNoPermission = 2131034655;
			
			// aapt resource value: 0x7f050220
			public static int alertMsgNoPrintFeature = 2131034656;
			
			// aapt resource value: 0x7f050221
			public static int alertMsgNoReadModeSelected = 2131034657;
			
			// aapt resource value: 0x7f050222
			public static int alertMsgNoShapeSelected = 2131034658;
			
			// aapt resource value: 0x7f050223
			public static int alertMsgNoSoundRecorded = 2131034659;
			
			// aapt resource value: 0x7f050224
			public static int alertMsgNoStruct = 2131034660;
			
			// aapt resource value: 0x7f050225
			public static int alertMsgNoStructActived = 2131034661;
			
			// aapt resource value: 0x7f050226
			public static int alertMsgNoStructSelected = 2131034662;
			
			// aapt resource value: 0x7f050227
			public static int alertMsgNoValidLicence = 2131034663;
			
			// aapt resource value: 0x7f050228
			public static int alertMsgNoVoiceFounded = 2131034664;
			
			// aapt resource value: 0x7f0500df
			public static int alertMsgOccupated = 2131034335;
			
			// aapt resource value: 0x7f050229
			public static int alertMsgOnlyOneBench = 2131034665;
			
			// aapt resource value: 0x7f05022a
			public static int alertMsgOnlyOneLiveView = 2131034666;
			
			// aapt resource value: 0x7f0500de
			public static int alertMsgOutOfLimits = 2131034334;
			
			// aapt resource value: 0x7f05022b
			public static int alertMsgOverrideShape1 = 2131034667;
			
			// aapt resource value: 0x7f05022c
			public static int alertMsgOverrideShape2 = 2131034668;
			
			// aapt resource value: 0x7f05022d
			public static int alertMsgOverwriteFailed = 2131034669;
			
			// aapt resource value: 0x7f05022e
			public static int alertMsgPasswordHasSpecialChar = 2131034670;
			
			// aapt resource value: 0x7f05022f
			public static int alertMsgPasswordNotMatch = 2131034671;
			
			// aapt resource value: 0x7f050230
			public static int alertMsgPasswordOldInvalid = 2131034672;
			
			// aapt resource value: 0x7f050231
			public static int alertMsgPrintDestDirCreationError = 2131034673;
			
			// aapt resource value: 0x7f050232
			public static int alertMsgPrintDestDirNotFound = 2131034674;
			
			// aapt resource value: 0x7f050233
			public static int alertMsgPrintDocumentFailed = 2131034675;
			
			// aapt resource value: 0x7f050234
			public static int alertMsgPrintErrorOnGrid = 2131034676;
			
			// aapt resource value: 0x7f050236
			public static int alertMsgPrintFinished = 2131034678;
			
			// aapt resource value: 0x7f050237
			public static int alertMsgPrintPrinterNotValid = 2131034679;
			
			// aapt resource value: 0x7f050235
			public static int alertMsgPrintersNotFound = 2131034677;
			
			// aapt resource value: 0x7f050238
			public static int alertMsgProtectedDirectory = 2131034680;
			
			// aapt resource value: 0x7f050239
			public static int alertMsgResetCommands = 2131034681;
			
			// aapt resource value: 0x7f05023a
			public static int alertMsgResetGrid = 2131034682;
			
			// aapt resource value: 0x7f05023b
			public static int alertMsgResetImage = 2131034683;
			
			// aapt resource value: 0x7f05023c
			public static int alertMsgResetText = 2131034684;
			
			// aapt resource value: 0x7f05023d
			public static int alertMsgSaveSubStructure = 2131034685;
			
			// aapt resource value: 0x7f0500dc
			public static int alertMsgSelectBoxToPaste = 2131034332;
			
			// aapt resource value: 0x7f0500db
			public static int alertMsgSelectCellToPaste = 2131034331;
			
			// aapt resource value: 0x7f05023e
			public static int alertMsgSensorAlreadyUsed = 2131034686;
			
			// aapt resource value: 0x7f05023f
			public static int alertMsgServerProblem = 2131034687;
			
			// aapt resource value: 0x7f050240
			public static int alertMsgShapeAlreadyExist = 2131034688;
			
			// aapt resource value: 0x7f050241
			public static int alertMsgShapeOfBench = 2131034689;
			
			// aapt resource value: 0x7f0500d7
			public static int alertMsgSides = 2131034327;
			
			// aapt resource value: 0x7f0500d9
			public static int alertMsgSidesEdit = 2131034329;
			
			// aapt resource value: 0x7f050242
			public static int alertMsgSignInError = 2131034690;
			
			// aapt resource value: 0x7f050243
			public static int alertMsgStructAlreadyExists = 2131034691;
			
			// aapt resource value: 0x7f0500ed
			public static int alertMsgStructAlreadyExists2 = 2131034349;
			
			// aapt resource value: 0x7f050244
			public static int alertMsgStructureVersion = 2131034692;
			
			// aapt resource value: 0x7f050247
			public static int alertMsgTTSVoiceNotAvaible = 2131034695;
			
			// aapt resource value: 0x7f050246
			public static int alertMsgTooManyFiles = 2131034694;
			
			// aapt resource value: 0x7f050248
			public static int alertMsgUpdateFounded = 2131034696;
			
			// aapt resource value: 0x7f050249
			public static int alertMsgWantOverrideShape = 2131034697;
			
			// aapt resource value: 0x7f05024a
			public static int alertMsgWantOverrideStruct = 2131034698;
			
			// aapt resource value: 0x7f05024b
			public static int alertMsgWrongPass = 2131034699;
			
			// aapt resource value: 0x7f050245
			public static int alertMsgtInitBackupFailed = 2131034693;
			
			// aapt resource value: 0x7f05024c
			public static int alertNoConnectionTitle = 2131034700;
			
			// aapt resource value: 0x7f05024d
			public static int alertNoFeatureTitle = 2131034701;
			
			// aapt resource value: 0x7f05024e
			public static int alertPasswordTitle = 2131034702;
			
			// aapt resource value: 0x7f0500d3
			public static int alertPasteTitle = 2131034323;
			
			// aapt resource value: 0x7f05024f
			public static int alertResetTitle = 2131034703;
			
			// aapt resource value: 0x7f0500d2
			public static int alertSidesTitle = 2131034322;
			
			// aapt resource value: 0x7f050250
			public static int alertStructureMustBeActivacted = 2131034704;
			
			// aapt resource value: 0x7f050251
			public static int alertTmpBannedAccount = 2131034705;
			
			// aapt resource value: 0x7f050252
			public static int alertUpdateFoundedTitle = 2131034706;
			
			// aapt resource value: 0x7f0503c5
			public static int allow = 2131035077;
			
			// aapt resource value: 0x7f050351
			public static int anteprima = 2131034961;
			
			// aapt resource value: 0x7f050377
			public static int appInfoTitle = 2131034999;
			
			// aapt resource value: 0x7f050115
			public static int appLayoutTitle = 2131034389;
			
			// aapt resource value: 0x7f050378
			public static int appName = 2131035000;
			
			// aapt resource value: 0x7f0503c2
			public static int app_name = 2131035074;
			
			// aapt resource value: 0x7f0503c6
			public static int application_error = 2131035078;
			
			// aapt resource value: 0x7f0503bf
			public static int bold = 2131035071;
			
			// aapt resource value: 0x7f05010d
			public static int btnActiveLanguage = 2131034381;
			
			// aapt resource value: 0x7f050170
			public static int btnActiveStruct = 2131034480;
			
			// aapt resource value: 0x7f050171
			public static int btnAdd = 2131034481;
			
			// aapt resource value: 0x7f050172
			public static int btnApply = 2131034482;
			
			// aapt resource value: 0x7f050173
			public static int btnBeginRec = 2131034483;
			
			// aapt resource value: 0x7f05010c
			public static int btnBuyLanguage = 2131034380;
			
			// aapt resource value: 0x7f050174
			public static int btnCameraSource = 2131034484;
			
			// aapt resource value: 0x7f050109
			public static int btnChangeLang = 2131034377;
			
			// aapt resource value: 0x7f050175
			public static int btnChangePass = 2131034485;
			
			// aapt resource value: 0x7f050176
			public static int btnConfirm = 2131034486;
			
			// aapt resource value: 0x7f050177
			public static int btnCreateCell = 2131034487;
			
			// aapt resource value: 0x7f050178
			public static int btnCreateCellAuto = 2131034488;
			
			// aapt resource value: 0x7f050179
			public static int btnDelete = 2131034489;
			
			// aapt resource value: 0x7f05017a
			public static int btnDeleteImage = 2131034490;
			
			// aapt resource value: 0x7f05017b
			public static int btnDownloadStruct = 2131034491;
			
			// aapt resource value: 0x7f05017c
			public static int btnEditBg = 2131034492;
			
			// aapt resource value: 0x7f05017d
			public static int btnEditColor = 2131034493;
			
			// aapt resource value: 0x7f05017e
			public static int btnEditContents = 2131034494;
			
			// aapt resource value: 0x7f05017f
			public static int btnEditGrid = 2131034495;
			
			// aapt resource value: 0x7f050180
			public static int btnEditProperties = 2131034496;
			
			// aapt resource value: 0x7f050181
			public static int btnEditShape = 2131034497;
			
			// aapt resource value: 0x7f050182
			public static int btnEditSize = 2131034498;
			
			// aapt resource value: 0x7f050183
			public static int btnEditStruct = 2131034499;
			
			// aapt resource value: 0x7f050184
			public static int btnGridCommands = 2131034500;
			
			// aapt resource value: 0x7f050185
			public static int btnImportStruct = 2131034501;
			
			// aapt resource value: 0x7f050186
			public static int btnInputOptions = 2131034502;
			
			// aapt resource value: 0x7f050112
			public static int btnInsertLangCode = 2131034386;
			
			// aapt resource value: 0x7f050187
			public static int btnListen = 2131034503;
			
			// aapt resource value: 0x7f050188
			public static int btnLoad = 2131034504;
			
			// aapt resource value: 0x7f050189
			public static int btnLoadShape = 2131034505;
			
			// aapt resource value: 0x7f05018a
			public static int btnLocalSource = 2131034506;
			
			// aapt resource value: 0x7f05018b
			public static int btnManageSensors = 2131034507;
			
			// aapt resource value: 0x7f05018c
			public static int btnNewStructure = 2131034508;
			
			// aapt resource value: 0x7f05018d
			public static int btnOptions = 2131034509;
			
			// aapt resource value: 0x7f05018e
			public static int btnPaint = 2131034510;
			
			// aapt resource value: 0x7f05018f
			public static int btnRemakeCell = 2131034511;
			
			// aapt resource value: 0x7f050190
			public static int btnRemoveJump = 2131034512;
			
			// aapt resource value: 0x7f0500fe
			public static int btnResetDictionary = 2131034366;
			
			// aapt resource value: 0x7f050191
			public static int btnRicercaWEB = 2131034513;
			
			// aapt resource value: 0x7f050192
			public static int btnRunStruct = 2131034514;
			
			// aapt resource value: 0x7f050193
			public static int btnSave = 2131034515;
			
			// aapt resource value: 0x7f050194
			public static int btnSaveAs = 2131034516;
			
			// aapt resource value: 0x7f05010e
			public static int btnSaveLanguage = 2131034382;
			
			// aapt resource value: 0x7f050195
			public static int btnScattoFOTO = 2131034517;
			
			// aapt resource value: 0x7f050196
			public static int btnScegliCamera = 2131034518;
			
			// aapt resource value: 0x7f050197
			public static int btnSelectDirSaveImage = 2131034519;
			
			// aapt resource value: 0x7f050199
			public static int btnSetType = 2131034521;
			
			// aapt resource value: 0x7f050198
			public static int btnSettings = 2131034520;
			
			// aapt resource value: 0x7f05019a
			public static int btnUseHardKeys = 2131034522;
			
			// aapt resource value: 0x7f05019b
			public static int btnUseUsbKeys = 2131034523;
			
			// aapt resource value: 0x7f05019c
			public static int btnViewGrids = 2131034524;
			
			// aapt resource value: 0x7f05019d
			public static int btnViewStructure = 2131034525;
			
			// aapt resource value: 0x7f05019e
			public static int btnWebSource = 2131034526;
			
			// aapt resource value: 0x7f05019f
			public static int cbAndroidView = 2131034527;
			
			// aapt resource value: 0x7f0501a0
			public static int cbAnimation = 2131034528;
			
			// aapt resource value: 0x7f05010a
			public static int cbAskPass = 2131034378;
			
			// aapt resource value: 0x7f0500f7
			public static int cbAutoLearn = 2131034359;
			
			// aapt resource value: 0x7f0501a1
			public static int cbAutorun = 2131034529;
			
			// aapt resource value: 0x7f0501a2
			public static int cbBlocks = 2131034530;
			
			// aapt resource value: 0x7f0501a3
			public static int cbDecrease = 2131034531;
			
			// aapt resource value: 0x7f0501a4
			public static int cbExtend = 2131034532;
			
			// aapt resource value: 0x7f0501a5
			public static int cbFillBg = 2131034533;
			
			// aapt resource value: 0x7f0501a6
			public static int cbFillContent = 2131034534;
			
			// aapt resource value: 0x7f0501a7
			public static int cbFillShape = 2131034535;
			
			// aapt resource value: 0x7f0501a8
			public static int cbIncrease = 2131034536;
			
			// aapt resource value: 0x7f0501a9
			public static int cbKeepProportion = 2131034537;
			
			// aapt resource value: 0x7f0501aa
			public static int cbManual = 2131034538;
			
			// aapt resource value: 0x7f0500f6
			public static int cbOrderByUsing = 2131034358;
			
			// aapt resource value: 0x7f0501ab
			public static int cbOverImage = 2131034539;
			
			// aapt resource value: 0x7f0501ac
			public static int cbReadContent = 2131034540;
			
			// aapt resource value: 0x7f0501ad
			public static int cbRecord = 2131034541;
			
			// aapt resource value: 0x7f0501ae
			public static int cbSintesi = 2131034542;
			
			// aapt resource value: 0x7f0501af
			public static int cbVerticalText = 2131034543;
			
			// aapt resource value: 0x7f0501b0
			public static int cbZoomCell = 2131034544;
			
			// aapt resource value: 0x7f050006
			public static int cellTypeCalculatorBench = 2131034118;
			
			// aapt resource value: 0x7f05000d
			public static int cellTypeCalculatorBenchU = 2131034125;
			
			// aapt resource value: 0x7f050002
			public static int cellTypeLiveView = 2131034114;
			
			// aapt resource value: 0x7f050009
			public static int cellTypeLiveViewU = 2131034121;
			
			// aapt resource value: 0x7f050007
			public static int cellTypeMultimediaBench = 2131034119;
			
			// aapt resource value: 0x7f05000e
			public static int cellTypeMultimediaBenchU = 2131034126;
			
			// aapt resource value: 0x7f050001
			public static int cellTypeNormal = 2131034113;
			
			// aapt resource value: 0x7f050008
			public static int cellTypeNormalU = 2131034120;
			
			// aapt resource value: 0x7f050003
			public static int cellTypePrediction = 2131034115;
			
			// aapt resource value: 0x7f05000a
			public static int cellTypePredictionU = 2131034122;
			
			// aapt resource value: 0x7f050005
			public static int cellTypeSymbolBench = 2131034117;
			
			// aapt resource value: 0x7f05000c
			public static int cellTypeSymbolBenchU = 2131034124;
			
			// aapt resource value: 0x7f050004
			public static int cellTypeTextBench = 2131034116;
			
			// aapt resource value: 0x7f05000b
			public static int cellTypeTextBenchU = 2131034123;
			
			// aapt resource value: 0x7f050117
			public static int changePassLayoutTitle = 2131034391;
			
			// aapt resource value: 0x7f0503c8
			public static int chooseImage = 2131035080;
			
			// aapt resource value: 0x7f05006e
			public static int cmdAddAudio = 2131034222;
			
			// aapt resource value: 0x7f05006f
			public static int cmdAddFlash = 2131034223;
			
			// aapt resource value: 0x7f05006d
			public static int cmdAddVideo = 2131034221;
			
			// aapt resource value: 0x7f050046
			public static int cmdAddition = 2131034182;
			
			// aapt resource value: 0x7f05003d
			public static int cmdAlignLeft = 2131034173;
			
			// aapt resource value: 0x7f05003c
			public static int cmdAlignRight = 2131034172;
			
			// aapt resource value: 0x7f050075
			public static int cmdAudioList = 2131034229;
			
			// aapt resource value: 0x7f050060
			public static int cmdBase = 2131034208;
			
			// aapt resource value: 0x7f050057
			public static int cmdBaseU = 2131034199;
			
			// aapt resource value: 0x7f050040
			public static int cmdBold = 2131034176;
			
			// aapt resource value: 0x7f050058
			public static int cmdCalculator = 2131034200;
			
			// aapt resource value: 0x7f050052
			public static int cmdCalculatorU = 2131034194;
			
			// aapt resource value: 0x7f05001b
			public static int cmdCalibration = 2131034139;
			
			// aapt resource value: 0x7f05003b
			public static int cmdCentered = 2131034171;
			
			// aapt resource value: 0x7f050036
			public static int cmdChangeCalculatorBech = 2131034166;
			
			// aapt resource value: 0x7f050048
			public static int cmdChangeCalculatorBench = 2131034184;
			
			// aapt resource value: 0x7f050037
			public static int cmdChangeMediaBech = 2131034167;
			
			// aapt resource value: 0x7f050033
			public static int cmdChangeMediaBench = 2131034163;
			
			// aapt resource value: 0x7f050035
			public static int cmdChangeSymbolBech = 2131034165;
			
			// aapt resource value: 0x7f050066
			public static int cmdChangeSymbolBench = 2131034214;
			
			// aapt resource value: 0x7f050034
			public static int cmdChangeTextBech = 2131034164;
			
			// aapt resource value: 0x7f05004d
			public static int cmdChangeTextBench = 2131034189;
			
			// aapt resource value: 0x7f050063
			public static int cmdChangeWorkBench = 2131034211;
			
			// aapt resource value: 0x7f050054
			public static int cmdChangeWorkBenchU = 2131034196;
			
			// aapt resource value: 0x7f050070
			public static int cmdClearPlayTail = 2131034224;
			
			// aapt resource value: 0x7f050024
			public static int cmdDeleteAll = 2131034148;
			
			// aapt resource value: 0x7f050022
			public static int cmdDeleteChar = 2131034146;
			
			// aapt resource value: 0x7f050031
			public static int cmdDeleteDocument = 2131034161;
			
			// aapt resource value: 0x7f050023
			public static int cmdDeleteWord = 2131034147;
			
			// aapt resource value: 0x7f0500bf
			public static int cmdDescAddAudio = 2131034303;
			
			// aapt resource value: 0x7f0500c0
			public static int cmdDescAddFlash = 2131034304;
			
			// aapt resource value: 0x7f0500be
			public static int cmdDescAddVideo = 2131034302;
			
			// aapt resource value: 0x7f0500b6
			public static int cmdDescAddition = 2131034294;
			
			// aapt resource value: 0x7f0500ad
			public static int cmdDescAlignLeft = 2131034285;
			
			// aapt resource value: 0x7f0500ac
			public static int cmdDescAlignRight = 2131034284;
			
			// aapt resource value: 0x7f0500c6
			public static int cmdDescAudioList = 2131034310;
			
			// aapt resource value: 0x7f0500b0
			public static int cmdDescBold = 2131034288;
			
			// aapt resource value: 0x7f05008e
			public static int cmdDescCalibration = 2131034254;
			
			// aapt resource value: 0x7f0500ab
			public static int cmdDescCentered = 2131034283;
			
			// aapt resource value: 0x7f0500a7
			public static int cmdDescChangeCalculatorBench = 2131034279;
			
			// aapt resource value: 0x7f050059
			public static int cmdDescChangeMediaBench = 2131034201;
			
			// aapt resource value: 0x7f0500a8
			public static int cmdDescChangeSymbolBench = 2131034280;
			
			// aapt resource value: 0x7f0500a6
			public static int cmdDescChangeTextBench = 2131034278;
			
			// aapt resource value: 0x7f0500c1
			public static int cmdDescClearPlayTail = 2131034305;
			
			// aapt resource value: 0x7f050080
			public static int cmdDescDefault = 2131034240;
			
			// aapt resource value: 0x7f050097
			public static int cmdDescDeleteAll = 2131034263;
			
			// aapt resource value: 0x7f050095
			public static int cmdDescDeleteChar = 2131034261;
			
			// aapt resource value: 0x7f0500a4
			public static int cmdDescDeleteDocument = 2131034276;
			
			// aapt resource value: 0x7f050096
			public static int cmdDescDeleteWord = 2131034262;
			
			// aapt resource value: 0x7f0500b9
			public static int cmdDescDivision = 2131034297;
			
			// aapt resource value: 0x7f050049
			public static int cmdDescFlashList = 2131034185;
			
			// aapt resource value: 0x7f05009d
			public static int cmdDescGoBegin = 2131034269;
			
			// aapt resource value: 0x7f05009a
			public static int cmdDescGoDown = 2131034266;
			
			// aapt resource value: 0x7f05009e
			public static int cmdDescGoEnd = 2131034270;
			
			// aapt resource value: 0x7f05009c
			public static int cmdDescGoLeft = 2131034268;
			
			// aapt resource value: 0x7f0500c8
			public static int cmdDescGoListDown = 2131034312;
			
			// aapt resource value: 0x7f0500c7
			public static int cmdDescGoListUp = 2131034311;
			
			// aapt resource value: 0x7f05009b
			public static int cmdDescGoRight = 2131034267;
			
			// aapt resource value: 0x7f050099
			public static int cmdDescGoUp = 2131034265;
			
			// aapt resource value: 0x7f050081
			public static int cmdDescHeader = 2131034241;
			
			// aapt resource value: 0x7f0500af
			public static int cmdDescItalic = 2131034287;
			
			// aapt resource value: 0x7f050085
			public static int cmdDescJumpBack = 2131034245;
			
			// aapt resource value: 0x7f050083
			public static int cmdDescJumpGrid = 2131034243;
			
			// aapt resource value: 0x7f050084
			public static int cmdDescJumpHome = 2131034244;
			
			// aapt resource value: 0x7f050086
			public static int cmdDescJumpNext = 2131034246;
			
			// aapt resource value: 0x7f050082
			public static int cmdDescJumpStruct = 2131034242;
			
			// aapt resource value: 0x7f0500a2
			public static int cmdDescLoadDocument = 2131034274;
			
			// aapt resource value: 0x7f0500aa
			public static int cmdDescLowcase = 2131034282;
			
			// aapt resource value: 0x7f0500b8
			public static int cmdDescMoltiplication = 2131034296;
			
			// aapt resource value: 0x7f050065
			public static int cmdDescMuteSystemVolume = 2131034213;
			
			// aapt resource value: 0x7f0500a1
			public static int cmdDescNewDocument = 2131034273;
			
			// aapt resource value: 0x7f0500b3
			public static int cmdDescNewLine = 2131034291;
			
			// aapt resource value: 0x7f0500c3
			public static int cmdDescPause = 2131034307;
			
			// aapt resource value: 0x7f05008b
			public static int cmdDescPauseRead = 2131034251;
			
			// aapt resource value: 0x7f0500c2
			public static int cmdDescPlay = 2131034306;
			
			// aapt resource value: 0x7f0500bc
			public static int cmdDescPlayAudio = 2131034300;
			
			// aapt resource value: 0x7f0500ca
			public static int cmdDescPlayBack = 2131034314;
			
			// aapt resource value: 0x7f0500bd
			public static int cmdDescPlayFlash = 2131034301;
			
			// aapt resource value: 0x7f0500c9
			public static int cmdDescPlayNext = 2131034313;
			
			// aapt resource value: 0x7f05008c
			public static int cmdDescPlayRead = 2131034252;
			
			// aapt resource value: 0x7f050089
			public static int cmdDescPlaySound = 2131034249;
			
			// aapt resource value: 0x7f0500bb
			public static int cmdDescPlayVideo = 2131034299;
			
			// aapt resource value: 0x7f0500cd
			public static int cmdDescPredictionAddWord = 2131034317;
			
			// aapt resource value: 0x7f0500cf
			public static int cmdDescPredictionNextResults = 2131034319;
			
			// aapt resource value: 0x7f0500d0
			public static int cmdDescPredictionPreviousResults = 2131034320;
			
			// aapt resource value: 0x7f0500ce
			public static int cmdDescPredictionRemoveWord = 2131034318;
			
			// aapt resource value: 0x7f050094
			public static int cmdDescPrint = 2131034260;
			
			// aapt resource value: 0x7f050090
			public static int cmdDescRead = 2131034256;
			
			// aapt resource value: 0x7f050092
			public static int cmdDescReadSelectingPhrase = 2131034258;
			
			// aapt resource value: 0x7f050091
			public static int cmdDescReadSelectingWord = 2131034257;
			
			// aapt resource value: 0x7f05008a
			public static int cmdDescReadText = 2131034250;
			
			// aapt resource value: 0x7f0500a5
			public static int cmdDescRenameDocument = 2131034277;
			
			// aapt resource value: 0x7f0500ba
			public static int cmdDescSaveCounter = 2131034298;
			
			// aapt resource value: 0x7f0500a3
			public static int cmdDescSaveDocument = 2131034275;
			
			// aapt resource value: 0x7f050068
			public static int cmdDescSaveDocumentAs = 2131034216;
			
			// aapt resource value: 0x7f05009f
			public static int cmdDescSaveReport = 2131034271;
			
			// aapt resource value: 0x7f05008f
			public static int cmdDescSleep = 2131034255;
			
			// aapt resource value: 0x7f0500b5
			public static int cmdDescSolve = 2131034293;
			
			// aapt resource value: 0x7f0500b4
			public static int cmdDescSpace = 2131034292;
			
			// aapt resource value: 0x7f050088
			public static int cmdDescStartApp = 2131034248;
			
			// aapt resource value: 0x7f0500c4
			public static int cmdDescStop = 2131034308;
			
			// aapt resource value: 0x7f05008d
			public static int cmdDescStopRead = 2131034253;
			
			// aapt resource value: 0x7f0500b2
			public static int cmdDescStrikeout = 2131034290;
			
			// aapt resource value: 0x7f0500b7
			public static int cmdDescSubtraction = 2131034295;
			
			// aapt resource value: 0x7f0500ae
			public static int cmdDescTextSize = 2131034286;
			
			// aapt resource value: 0x7f050038
			public static int cmdDescTurnDownSystemVolume = 2131034168;
			
			// aapt resource value: 0x7f05005a
			public static int cmdDescTurnDownVoiceVolume = 2131034202;
			
			// aapt resource value: 0x7f0500cc
			public static int cmdDescTurnDownVol = 2131034316;
			
			// aapt resource value: 0x7f05005f
			public static int cmdDescTurnUpSystemVolume = 2131034207;
			
			// aapt resource value: 0x7f050055
			public static int cmdDescTurnUpVoiceVolume = 2131034197;
			
			// aapt resource value: 0x7f0500cb
			public static int cmdDescTurnUpVol = 2131034315;
			
			// aapt resource value: 0x7f0500b1
			public static int cmdDescUnderline = 2131034289;
			
			// aapt resource value: 0x7f050098
			public static int cmdDescUndoDelete = 2131034264;
			
			// aapt resource value: 0x7f050047
			public static int cmdDescUpSystemVolume = 2131034183;
			
			// aapt resource value: 0x7f0500a9
			public static int cmdDescUppercase = 2131034281;
			
			// aapt resource value: 0x7f0500c5
			public static int cmdDescVideoList = 2131034309;
			
			// aapt resource value: 0x7f0500a0
			public static int cmdDescViewDocument = 2131034272;
			
			// aapt resource value: 0x7f050087
			public static int cmdDescWait = 2131034247;
			
			// aapt resource value: 0x7f050093
			public static int cmdDescWrite = 2131034259;
			
			// aapt resource value: 0x7f05004c
			public static int cmdDivision = 2131034188;
			
			// aapt resource value: 0x7f050067
			public static int cmdFlashList = 2131034215;
			
			// aapt resource value: 0x7f05002a
			public static int cmdGoBegin = 2131034154;
			
			// aapt resource value: 0x7f050027
			public static int cmdGoDown = 2131034151;
			
			// aapt resource value: 0x7f05002b
			public static int cmdGoEnd = 2131034155;
			
			// aapt resource value: 0x7f050029
			public static int cmdGoLeft = 2131034153;
			
			// aapt resource value: 0x7f050077
			public static int cmdGoListDown = 2131034231;
			
			// aapt resource value: 0x7f050076
			public static int cmdGoListUp = 2131034230;
			
			// aapt resource value: 0x7f050028
			public static int cmdGoRight = 2131034152;
			
			// aapt resource value: 0x7f050026
			public static int cmdGoUp = 2131034150;
			
			// aapt resource value: 0x7f05003f
			public static int cmdItalic = 2131034175;
			
			// aapt resource value: 0x7f050012
			public static int cmdJumpBack = 2131034130;
			
			// aapt resource value: 0x7f050010
			public static int cmdJumpGrid = 2131034128;
			
			// aapt resource value: 0x7f050011
			public static int cmdJumpHome = 2131034129;
			
			// aapt resource value: 0x7f050013
			public static int cmdJumpNext = 2131034131;
			
			// aapt resource value: 0x7f05000f
			public static int cmdJumpStruct = 2131034127;
			
			// aapt resource value: 0x7f05002f
			public static int cmdLoadDocument = 2131034159;
			
			// aapt resource value: 0x7f05003a
			public static int cmdLowcase = 2131034170;
			
			// aapt resource value: 0x7f05004b
			public static int cmdMoltiplication = 2131034187;
			
			// aapt resource value: 0x7f05004e
			public static int cmdMultimedia = 2131034190;
			
			// aapt resource value: 0x7f05004f
			public static int cmdMultimediaU = 2131034191;
			
			// aapt resource value: 0x7f050056
			public static int cmdMuteSystemVolume = 2131034198;
			
			// aapt resource value: 0x7f05002e
			public static int cmdNewDocument = 2131034158;
			
			// aapt resource value: 0x7f050043
			public static int cmdNewLine = 2131034179;
			
			// aapt resource value: 0x7f050072
			public static int cmdPause = 2131034226;
			
			// aapt resource value: 0x7f050018
			public static int cmdPauseRead = 2131034136;
			
			// aapt resource value: 0x7f050071
			public static int cmdPlay = 2131034225;
			
			// aapt resource value: 0x7f05006b
			public static int cmdPlayAudio = 2131034219;
			
			// aapt resource value: 0x7f050079
			public static int cmdPlayBack = 2131034233;
			
			// aapt resource value: 0x7f05006c
			public static int cmdPlayFlash = 2131034220;
			
			// aapt resource value: 0x7f050078
			public static int cmdPlayNext = 2131034232;
			
			// aapt resource value: 0x7f050019
			public static int cmdPlayRead = 2131034137;
			
			// aapt resource value: 0x7f050016
			public static int cmdPlaySound = 2131034134;
			
			// aapt resource value: 0x7f05006a
			public static int cmdPlayVideo = 2131034218;
			
			// aapt resource value: 0x7f0500f3
			public static int cmdPrediction = 2131034355;
			
			// aapt resource value: 0x7f05007c
			public static int cmdPredictionAddWord = 2131034236;
			
			// aapt resource value: 0x7f05007e
			public static int cmdPredictionNextResults = 2131034238;
			
			// aapt resource value: 0x7f05007f
			public static int cmdPredictionPreviousResults = 2131034239;
			
			// aapt resource value: 0x7f05007d
			public static int cmdPredictionRemoveWord = 2131034237;
			
			// aapt resource value: 0x7f0500f4
			public static int cmdPredictionU = 2131034356;
			
			// aapt resource value: 0x7f050021
			public static int cmdPrint = 2131034145;
			
			// aapt resource value: 0x7f05001d
			public static int cmdRead = 2131034141;
			
			// aapt resource value: 0x7f05001f
			public static int cmdReadSelectingPhrase = 2131034143;
			
			// aapt resource value: 0x7f05001e
			public static int cmdReadSelectingWord = 2131034142;
			
			// aapt resource value: 0x7f050017
			public static int cmdReadText = 2131034135;
			
			// aapt resource value: 0x7f050032
			public static int cmdRenameDocument = 2131034162;
			
			// aapt resource value: 0x7f050069
			public static int cmdSaveCounter = 2131034217;
			
			// aapt resource value: 0x7f050030
			public static int cmdSaveDocument = 2131034160;
			
			// aapt resource value: 0x7f05005d
			public static int cmdSaveDocumentAs = 2131034205;
			
			// aapt resource value: 0x7f05002c
			public static int cmdSaveReport = 2131034156;
			
			// aapt resource value: 0x7f05001c
			public static int cmdSleep = 2131034140;
			
			// aapt resource value: 0x7f050045
			public static int cmdSolve = 2131034181;
			
			// aapt resource value: 0x7f050044
			public static int cmdSpace = 2131034180;
			
			// aapt resource value: 0x7f050015
			public static int cmdStartApp = 2131034133;
			
			// aapt resource value: 0x7f050073
			public static int cmdStop = 2131034227;
			
			// aapt resource value: 0x7f05001a
			public static int cmdStopRead = 2131034138;
			
			// aapt resource value: 0x7f050042
			public static int cmdStrikeout = 2131034178;
			
			// aapt resource value: 0x7f05004a
			public static int cmdSubtraction = 2131034186;
			
			// aapt resource value: 0x7f050050
			public static int cmdText = 2131034192;
			
			// aapt resource value: 0x7f05003e
			public static int cmdTextSize = 2131034174;
			
			// aapt resource value: 0x7f050051
			public static int cmdTextU = 2131034193;
			
			// aapt resource value: 0x7f05005c
			public static int cmdTurnDownSystemVolume = 2131034204;
			
			// aapt resource value: 0x7f050064
			public static int cmdTurnDownVoiceVolume = 2131034212;
			
			// aapt resource value: 0x7f05007b
			public static int cmdTurnDownVol = 2131034235;
			
			// aapt resource value: 0x7f050061
			public static int cmdTurnUpSystemVolume = 2131034209;
			
			// aapt resource value: 0x7f05005e
			public static int cmdTurnUpVoiceVolume = 2131034206;
			
			// aapt resource value: 0x7f05007a
			public static int cmdTurnUpVol = 2131034234;
			
			// aapt resource value: 0x7f050041
			public static int cmdUnderline = 2131034177;
			
			// aapt resource value: 0x7f050025
			public static int cmdUndoDelete = 2131034149;
			
			// aapt resource value: 0x7f050039
			public static int cmdUppercase = 2131034169;
			
			// aapt resource value: 0x7f050074
			public static int cmdVideoList = 2131034228;
			
			// aapt resource value: 0x7f05002d
			public static int cmdViewDocument = 2131034157;
			
			// aapt resource value: 0x7f050014
			public static int cmdWait = 2131034132;
			
			// aapt resource value: 0x7f050062
			public static int cmdWorkBench = 2131034210;
			
			// aapt resource value: 0x7f05005b
			public static int cmdWorkBenchU = 2131034203;
			
			// aapt resource value: 0x7f050020
			public static int cmdWrite = 2131034144;
			
			// aapt resource value: 0x7f050379
			public static int copyright = 2131035001;
			
			// aapt resource value: 0x7f0503c4
			public static int creacella = 2131035076;
			
			// aapt resource value: 0x7f050385
			public static int decreto = 2131035013;
			
			// aapt resource value: 0x7f0503c7
			public static int dont_allow = 2131035079;
			
			// aapt resource value: 0x7f05037d
			public static int email = 2131035005;
			
			// aapt resource value: 0x7f0501b1
			public static int etTextBenchPreview = 2131034545;
			
			// aapt resource value: 0x7f050387
			public static int eula = 2131035015;
			
			// aapt resource value: 0x7f050103
			public static int expversioncode = 2131034371;
			
			// aapt resource value: 0x7f050102
			public static int featureComingSoon = 2131034370;
			
			// aapt resource value: 0x7f05011a
			public static int fileChoiceTitle = 2131034394;
			
			// aapt resource value: 0x7f050356
			public static int grid = 2131034966;
			
			// aapt resource value: 0x7f05035c
			public static int hidden = 2131034972;
			
			// aapt resource value: 0x7f05039d
			public static int info_attivastruttura = 2131035037;
			
			// aapt resource value: 0x7f05039e
			public static int info_avviastruttura = 2131035038;
			
			// aapt resource value: 0x7f05039f
			public static int info_cancellasalto = 2131035039;
			
			// aapt resource value: 0x7f0503a0
			public static int info_caricaconlink = 2131035040;
			
			// aapt resource value: 0x7f0503a1
			public static int info_caricasenzalink = 2131035041;
			
			// aapt resource value: 0x7f0503a2
			public static int info_comandigriglia = 2131035042;
			
			// aapt resource value: 0x7f0503a3
			public static int info_creacella = 2131035043;
			
			// aapt resource value: 0x7f0503a4
			public static int info_creacellaauto = 2131035044;
			
			// aapt resource value: 0x7f0503a5
			public static int info_creacollegamento = 2131035045;
			
			// aapt resource value: 0x7f0503a6
			public static int info_creastruttura = 2131035046;
			
			// aapt resource value: 0x7f0503a7
			public static int info_duplicagriglia = 2131035047;
			
			// aapt resource value: 0x7f0503a8
			public static int info_duplicastruttura = 2131035048;
			
			// aapt resource value: 0x7f0503a9
			public static int info_elimina = 2131035049;
			
			// aapt resource value: 0x7f0503aa
			public static int info_eliminagriglia = 2131035050;
			
			// aapt resource value: 0x7f0503ab
			public static int info_eliminastruttura = 2131035051;
			
			// aapt resource value: 0x7f0503ac
			public static int info_esportastruttura = 2131035052;
			
			// aapt resource value: 0x7f0503ad
			public static int info_importastrutture = 2131035053;
			
			// aapt resource value: 0x7f0503ae
			public static int info_impostabanco = 2131035054;
			
			// aapt resource value: 0x7f0503af
			public static int info_impostazioni = 2131035055;
			
			// aapt resource value: 0x7f0503b0
			public static int info_modificacontenuti = 2131035056;
			
			// aapt resource value: 0x7f0503b1
			public static int info_modificadimensioni = 2131035057;
			
			// aapt resource value: 0x7f0503b2
			public static int info_modificagriglia = 2131035058;
			
			// aapt resource value: 0x7f0503b3
			public static int info_modificagrigliadx = 2131035059;
			
			// aapt resource value: 0x7f0503b4
			public static int info_modificagrigliasx = 2131035060;
			
			// aapt resource value: 0x7f0503b5
			public static int info_modificasfondo = 2131035061;
			
			// aapt resource value: 0x7f0503b6
			public static int info_modificastile = 2131035062;
			
			// aapt resource value: 0x7f0503b7
			public static int info_modificastruttura = 2131035063;
			
			// aapt resource value: 0x7f0500ee
			public static int info_opzioneCellaNascosta = 2131034350;
			
			// aapt resource value: 0x7f0500f2
			public static int info_opzioneCellaScansionabile = 2131034354;
			
			// aapt resource value: 0x7f0500ef
			public static int info_opzioneCellaScritturaBanco = 2131034351;
			
			// aapt resource value: 0x7f0500f1
			public static int info_opzioneCellaSelezionabile = 2131034353;
			
			// aapt resource value: 0x7f0503be
			public static int info_opzionicella = 2131035070;
			
			// aapt resource value: 0x7f0503b8
			public static int info_opzioniinput = 2131035064;
			
			// aapt resource value: 0x7f0503b9
			public static int info_sensori = 2131035065;
			
			// aapt resource value: 0x7f0503ba
			public static int info_stampagriglia = 2131035066;
			
			// aapt resource value: 0x7f0503bb
			public static int info_stampastruttura = 2131035067;
			
			// aapt resource value: 0x7f0503bc
			public static int info_visgriglia = 2131035068;
			
			// aapt resource value: 0x7f0503bd
			public static int info_visstruttura = 2131035069;
			
			// aapt resource value: 0x7f050386
			public static int infoprivacy = 2131035014;
			
			// aapt resource value: 0x7f050111
			public static int insertLangCodeTitle = 2131034385;
			
			// aapt resource value: 0x7f0503c0
			public static int italic = 2131035072;
			
			// aapt resource value: 0x7f050383
			public static int jeval = 2131035011;
			
			// aapt resource value: 0x7f050106
			public static int language = 2131034374;
			
			// aapt resource value: 0x7f05010b
			public static int languagePopupTitle = 2131034379;
			
			// aapt resource value: 0x7f05011d
			public static int lblActColor = 2131034397;
			
			// aapt resource value: 0x7f05011e
			public static int lblActualPath = 2131034398;
			
			// aapt resource value: 0x7f05011f
			public static int lblAllDesel = 2131034399;
			
			// aapt resource value: 0x7f050120
			public static int lblAllSel = 2131034400;
			
			// aapt resource value: 0x7f050121
			public static int lblAutoScan = 2131034401;
			
			// aapt resource value: 0x7f050122
			public static int lblBack = 2131034402;
			
			// aapt resource value: 0x7f050123
			public static int lblBackup = 2131034403;
			
			// aapt resource value: 0x7f050124
			public static int lblBg = 2131034404;
			
			// aapt resource value: 0x7f050125
			public static int lblBgColor = 2131034405;
			
			// aapt resource value: 0x7f050126
			public static int lblBlockNumber = 2131034406;
			
			// aapt resource value: 0x7f050127
			public static int lblBlocks = 2131034407;
			
			// aapt resource value: 0x7f050128
			public static int lblBorder = 2131034408;
			
			// aapt resource value: 0x7f050129
			public static int lblChoisedColor = 2131034409;
			
			// aapt resource value: 0x7f05012a
			public static int lblClipboard = 2131034410;
			
			// aapt resource value: 0x7f05012b
			public static int lblClose = 2131034411;
			
			// aapt resource value: 0x7f05012c
			public static int lblColonne = 2131034412;
			
			// aapt resource value: 0x7f05012d
			public static int lblColor = 2131034413;
			
			// aapt resource value: 0x7f05012e
			public static int lblColors = 2131034414;
			
			// aapt resource value: 0x7f05012f
			public static int lblCommands = 2131034415;
			
			// aapt resource value: 0x7f050130
			public static int lblConfirmPass = 2131034416;
			
			// aapt resource value: 0x7f050131
			public static int lblCopy = 2131034417;
			
			// aapt resource value: 0x7f050132
			public static int lblCurrentCommands = 2131034418;
			
			// aapt resource value: 0x7f050133
			public static int lblCut = 2131034419;
			
			// aapt resource value: 0x7f050134
			public static int lblDimension = 2131034420;
			
			// aapt resource value: 0x7f050135
			public static int lblDone = 2131034421;
			
			// aapt resource value: 0x7f050136
			public static int lblEdit = 2131034422;
			
			// aapt resource value: 0x7f050137
			public static int lblEffect = 2131034423;
			
			// aapt resource value: 0x7f050138
			public static int lblEmptyClipboard = 2131034424;
			
			// aapt resource value: 0x7f050139
			public static int lblExecute = 2131034425;
			
			// aapt resource value: 0x7f05013a
			public static int lblExtend = 2131034426;
			
			// aapt resource value: 0x7f05013b
			public static int lblEyeScan = 2131034427;
			
			// aapt resource value: 0x7f05013c
			public static int lblFastCmd = 2131034428;
			
			// aapt resource value: 0x7f05013d
			public static int lblFont = 2131034429;
			
			// aapt resource value: 0x7f05013e
			public static int lblGoBack = 2131034430;
			
			// aapt resource value: 0x7f05013f
			public static int lblGoDown = 2131034431;
			
			// aapt resource value: 0x7f050140
			public static int lblGoNext = 2131034432;
			
			// aapt resource value: 0x7f050141
			public static int lblGoUp = 2131034433;
			
			// aapt resource value: 0x7f050142
			public static int lblHome = 2131034434;
			
			// aapt resource value: 0x7f050143
			public static int lblImage = 2131034435;
			
			// aapt resource value: 0x7f050144
			public static int lblInfo = 2131034436;
			
			// aapt resource value: 0x7f050145
			public static int lblInputSimulation = 2131034437;
			
			// aapt resource value: 0x7f050146
			public static int lblInsertText = 2131034438;
			
			// aapt resource value: 0x7f050147
			public static int lblLoading = 2131034439;
			
			// aapt resource value: 0x7f050148
			public static int lblMainColor = 2131034440;
			
			// aapt resource value: 0x7f050149
			public static int lblManualScan = 2131034441;
			
			// aapt resource value: 0x7f05014a
			public static int lblMenuGeneral = 2131034442;
			
			// aapt resource value: 0x7f05014b
			public static int lblMenuStruct = 2131034443;
			
			// aapt resource value: 0x7f05014c
			public static int lblMenuStructManage = 2131034444;
			
			// aapt resource value: 0x7f05014d
			public static int lblMultiSel = 2131034445;
			
			// aapt resource value: 0x7f05014e
			public static int lblNewPass = 2131034446;
			
			// aapt resource value: 0x7f05014f
			public static int lblOldPass = 2131034447;
			
			// aapt resource value: 0x7f050150
			public static int lblOtherColor = 2131034448;
			
			// aapt resource value: 0x7f050151
			public static int lblPaste = 2131034449;
			
			// aapt resource value: 0x7f050152
			public static int lblPasteCell = 2131034450;
			
			// aapt resource value: 0x7f050153
			public static int lblPasteContents = 2131034451;
			
			// aapt resource value: 0x7f050154
			public static int lblRecInfo = 2131034452;
			
			// aapt resource value: 0x7f050155
			public static int lblRedo = 2131034453;
			
			// aapt resource value: 0x7f050156
			public static int lblRename = 2131034454;
			
			// aapt resource value: 0x7f050157
			public static int lblReset = 2131034455;
			
			// aapt resource value: 0x7f050158
			public static int lblResetCell = 2131034456;
			
			// aapt resource value: 0x7f050159
			public static int lblResetGrid = 2131034457;
			
			// aapt resource value: 0x7f05015a
			public static int lblRighe = 2131034458;
			
			// aapt resource value: 0x7f05015b
			public static int lblSave = 2131034459;
			
			// aapt resource value: 0x7f05015c
			public static int lblSavingIn = 2131034460;
			
			// aapt resource value: 0x7f05015d
			public static int lblScan = 2131034461;
			
			// aapt resource value: 0x7f05015f
			public static int lblSelectVoice = 2131034463;
			
			// aapt resource value: 0x7f05015e
			public static int lblSelection = 2131034462;
			
			// aapt resource value: 0x7f050160
			public static int lblShape = 2131034464;
			
			// aapt resource value: 0x7f050161
			public static int lblSingleSel = 2131034465;
			
			// aapt resource value: 0x7f050162
			public static int lblSize = 2131034466;
			
			// aapt resource value: 0x7f050163
			public static int lblSource = 2131034467;
			
			// aapt resource value: 0x7f050164
			public static int lblStartPreview = 2131034468;
			
			// aapt resource value: 0x7f050165
			public static int lblStopPreview = 2131034469;
			
			// aapt resource value: 0x7f05016c
			public static int lblTTS = 2131034476;
			
			// aapt resource value: 0x7f050166
			public static int lblText = 2131034470;
			
			// aapt resource value: 0x7f050167
			public static int lblTextColor = 2131034471;
			
			// aapt resource value: 0x7f050168
			public static int lblTextPosition = 2131034472;
			
			// aapt resource value: 0x7f050169
			public static int lblThickness = 2131034473;
			
			// aapt resource value: 0x7f05016a
			public static int lblTool = 2131034474;
			
			// aapt resource value: 0x7f05016b
			public static int lblTouchScan = 2131034475;
			
			// aapt resource value: 0x7f05016d
			public static int lblUndo = 2131034477;
			
			// aapt resource value: 0x7f05016e
			public static int lblVoice = 2131034478;
			
			// aapt resource value: 0x7f05016f
			public static int lblWaitTime = 2131034479;
			
			// aapt resource value: 0x7f0500f8
			public static int lettersToPredict = 2131034360;
			
			// aapt resource value: 0x7f050382
			public static int libraries = 2131035010;
			
			// aapt resource value: 0x7f050000
			public static int library_name = 2131034112;
			
			// aapt resource value: 0x7f050380
			public static int licenze = 2131035008;
			
			// aapt resource value: 0x7f05037b
			public static int links = 2131035003;
			
			// aapt resource value: 0x7f05035b
			public static int loadingApps = 2131034971;
			
			// aapt resource value: 0x7f05035a
			public static int loadingGrids = 2131034970;
			
			// aapt resource value: 0x7f050359
			public static int loadingStructures = 2131034969;
			
			// aapt resource value: 0x7f05037c
			public static int manual = 2131035004;
			
			// aapt resource value: 0x7f0503ca
			public static int mathAdd = 2131035082;
			
			// aapt resource value: 0x7f0503cf
			public static int mathClose = 2131035087;
			
			// aapt resource value: 0x7f0503cc
			public static int mathDiv = 2131035084;
			
			// aapt resource value: 0x7f0503d1
			public static int mathDot = 2131035089;
			
			// aapt resource value: 0x7f0503d0
			public static int mathEqual = 2131035088;
			
			// aapt resource value: 0x7f0500ec
			public static int mathInfinity = 2131034348;
			
			// aapt resource value: 0x7f0503cd
			public static int mathMul = 2131035085;
			
			// aapt resource value: 0x7f0503ce
			public static int mathOpen = 2131035086;
			
			// aapt resource value: 0x7f0503cb
			public static int mathSub = 2131035083;
			
			// aapt resource value: 0x7f0503c3
			public static int modificacella = 2131035075;
			
			// aapt resource value: 0x7f050113
			public static int newsTitle = 2131034387;
			
			// aapt resource value: 0x7f050355
			public static int no = 2131034965;
			
			// aapt resource value: 0x7f050381
			public static int norma = 2131035009;
			
			// aapt resource value: 0x7f05037a
			public static int offered = 2131035002;
			
			// aapt resource value: 0x7f050353
			public static int other = 2131034963;
			
			// aapt resource value: 0x7f050114
			public static int pacsTitle = 2131034388;
			
			// aapt resource value: 0x7f050253
			public static int pdCloneTitle = 2131034707;
			
			// aapt resource value: 0x7f050254
			public static int pdDownloadImageTitle = 2131034708;
			
			// aapt resource value: 0x7f050255
			public static int pdExportTitle = 2131034709;
			
			// aapt resource value: 0x7f050256
			public static int pdGenericTitle = 2131034710;
			
			// aapt resource value: 0x7f050257
			public static int pdImportTitle = 2131034711;
			
			// aapt resource value: 0x7f050258
			public static int pdLoadingPacs = 2131034712;
			
			// aapt resource value: 0x7f050259
			public static int pdLoadingTitle = 2131034713;
			
			// aapt resource value: 0x7f05025a
			public static int pdMsgBuildingGrid = 2131034714;
			
			// aapt resource value: 0x7f0500f0
			public static int pdMsgCheckingInternet = 2131034352;
			
			// aapt resource value: 0x7f05025b
			public static int pdMsgCloningStructure = 2131034715;
			
			// aapt resource value: 0x7f05025c
			public static int pdMsgDownload = 2131034716;
			
			// aapt resource value: 0x7f05025d
			public static int pdMsgExportingStructure = 2131034717;
			
			// aapt resource value: 0x7f05025e
			public static int pdMsgFilling = 2131034718;
			
			// aapt resource value: 0x7f05025f
			public static int pdMsgGenericOperationWait = 2131034719;
			
			// aapt resource value: 0x7f050260
			public static int pdMsgImporting = 2131034720;
			
			// aapt resource value: 0x7f050261
			public static int pdMsgImportingStructure = 2131034721;
			
			// aapt resource value: 0x7f050262
			public static int pdMsgInstallingStruct = 2131034722;
			
			// aapt resource value: 0x7f050263
			public static int pdMsgLoadingBackup = 2131034723;
			
			// aapt resource value: 0x7f050264
			public static int pdMsgLoadingGrid = 2131034724;
			
			// aapt resource value: 0x7f050265
			public static int pdMsgLoadingGrids = 2131034725;
			
			// aapt resource value: 0x7f050266
			public static int pdMsgLoadingStructure = 2131034726;
			
			// aapt resource value: 0x7f050267
			public static int pdMsgPrinting = 2131034727;
			
			// aapt resource value: 0x7f050268
			public static int pdMsgSavingBackup = 2131034728;
			
			// aapt resource value: 0x7f050269
			public static int pdMsgSavingGrid = 2131034729;
			
			// aapt resource value: 0x7f05026a
			public static int pdMsgSavingStructure = 2131034730;
			
			// aapt resource value: 0x7f05026b
			public static int pdMsgSavingSubstructure = 2131034731;
			
			// aapt resource value: 0x7f05026c
			public static int pdMsgWaitSignInfo = 2131034732;
			
			// aapt resource value: 0x7f05026d
			public static int pdSavingTitle = 2131034733;
			
			// aapt resource value: 0x7f05026e
			public static int pdSigningInTitle = 2131034734;
			
			// aapt resource value: 0x7f050339
			public static int popupBtnBack = 2131034937;
			
			// aapt resource value: 0x7f05033a
			public static int popupBtnClone = 2131034938;
			
			// aapt resource value: 0x7f05033b
			public static int popupBtnDelete = 2131034939;
			
			// aapt resource value: 0x7f05033c
			public static int popupBtnEdit = 2131034940;
			
			// aapt resource value: 0x7f05033d
			public static int popupBtnExport = 2131034941;
			
			// aapt resource value: 0x7f05033e
			public static int popupBtnExportHere = 2131034942;
			
			// aapt resource value: 0x7f05033f
			public static int popupBtnGoToEditGrid = 2131034943;
			
			// aapt resource value: 0x7f050340
			public static int popupBtnGoToMainMenu = 2131034944;
			
			// aapt resource value: 0x7f050341
			public static int popupBtnImport = 2131034945;
			
			// aapt resource value: 0x7f050342
			public static int popupBtnLoad = 2131034946;
			
			// aapt resource value: 0x7f050343
			public static int popupBtnLoadWithLink = 2131034947;
			
			// aapt resource value: 0x7f050344
			public static int popupBtnLoadWithoutLink = 2131034948;
			
			// aapt resource value: 0x7f050345
			public static int popupBtnNewRecording = 2131034949;
			
			// aapt resource value: 0x7f050346
			public static int popupBtnPrint = 2131034950;
			
			// aapt resource value: 0x7f050347
			public static int popupBtnRename = 2131034951;
			
			// aapt resource value: 0x7f050348
			public static int popupBtnSaveEdits = 2131034952;
			
			// aapt resource value: 0x7f050349
			public static int popupBtnSaveGrid = 2131034953;
			
			// aapt resource value: 0x7f05034a
			public static int popupBtnSaveHere = 2131034954;
			
			// aapt resource value: 0x7f05034b
			public static int popupBtnSaveShape = 2131034955;
			
			// aapt resource value: 0x7f05034c
			public static int popupBtnSaveStruct = 2131034956;
			
			// aapt resource value: 0x7f05034d
			public static int popupBtnSaveSubStruct = 2131034957;
			
			// aapt resource value: 0x7f05034e
			public static int popupBtnSaveText = 2131034958;
			
			// aapt resource value: 0x7f05034f
			public static int popupBtnShortcut = 2131034959;
			
			// aapt resource value: 0x7f050350
			public static int popupBtnStopRecording = 2131034960;
			
			// aapt resource value: 0x7f050336
			public static int popupLblActualRecording = 2131034934;
			
			// aapt resource value: 0x7f050337
			public static int popupLblRecording = 2131034935;
			
			// aapt resource value: 0x7f050338
			public static int popupLblRecordingComplete = 2131034936;
			
			// aapt resource value: 0x7f05031b
			public static int popupTitleAudioChoice = 2131034907;
			
			// aapt resource value: 0x7f05031c
			public static int popupTitleChooseWhereSaveStruct = 2131034908;
			
			// aapt resource value: 0x7f05031d
			public static int popupTitleDlgsChoice = 2131034909;
			
			// aapt resource value: 0x7f05031e
			public static int popupTitleEditPass = 2131034910;
			
			// aapt resource value: 0x7f05031f
			public static int popupTitleFileName = 2131034911;
			
			// aapt resource value: 0x7f050320
			public static int popupTitleFlashChoice = 2131034912;
			
			// aapt resource value: 0x7f050321
			public static int popupTitleFolderToSaveImageChoice = 2131034913;
			
			// aapt resource value: 0x7f050322
			public static int popupTitleGridClonedName = 2131034914;
			
			// aapt resource value: 0x7f050323
			public static int popupTitleGridName = 2131034915;
			
			// aapt resource value: 0x7f050324
			public static int popupTitleInsertPass = 2131034916;
			
			// aapt resource value: 0x7f050325
			public static int popupTitleInsertText = 2131034917;
			
			// aapt resource value: 0x7f050326
			public static int popupTitleNewName = 2131034918;
			
			// aapt resource value: 0x7f050327
			public static int popupTitlePromoCodeInsert = 2131034919;
			
			// aapt resource value: 0x7f050328
			public static int popupTitleReadTypeChoice = 2131034920;
			
			// aapt resource value: 0x7f050329
			public static int popupTitleSelectGridToJump = 2131034921;
			
			// aapt resource value: 0x7f05032a
			public static int popupTitleSelectGridToView = 2131034922;
			
			// aapt resource value: 0x7f05032b
			public static int popupTitleSelectStructToGrid = 2131034923;
			
			// aapt resource value: 0x7f05032c
			public static int popupTitleSelectStructToJump = 2131034924;
			
			// aapt resource value: 0x7f05032d
			public static int popupTitleSelectStructToView = 2131034925;
			
			// aapt resource value: 0x7f05032e
			public static int popupTitleShapeName = 2131034926;
			
			// aapt resource value: 0x7f05032f
			public static int popupTitleShapeSelect = 2131034927;
			
			// aapt resource value: 0x7f050330
			public static int popupTitleSignCodeInsert = 2131034928;
			
			// aapt resource value: 0x7f050332
			public static int popupTitleStructClonedName = 2131034930;
			
			// aapt resource value: 0x7f050333
			public static int popupTitleStructName = 2131034931;
			
			// aapt resource value: 0x7f050334
			public static int popupTitleSubStructName = 2131034932;
			
			// aapt resource value: 0x7f050335
			public static int popupTitleVideoChoice = 2131034933;
			
			// aapt resource value: 0x7f050331
			public static int popupTitlesSaveImageName = 2131034929;
			
			// aapt resource value: 0x7f0500f5
			public static int prediction = 2131034357;
			
			// aapt resource value: 0x7f05036d
			public static int ptClear = 2131034989;
			
			// aapt resource value: 0x7f05036e
			public static int ptColors = 2131034990;
			
			// aapt resource value: 0x7f05036f
			public static int ptDropper = 2131034991;
			
			// aapt resource value: 0x7f050370
			public static int ptEraser = 2131034992;
			
			// aapt resource value: 0x7f050371
			public static int ptFiller = 2131034993;
			
			// aapt resource value: 0x7f050372
			public static int ptLine = 2131034994;
			
			// aapt resource value: 0x7f050373
			public static int ptOval = 2131034995;
			
			// aapt resource value: 0x7f050374
			public static int ptPencil = 2131034996;
			
			// aapt resource value: 0x7f050375
			public static int ptRect = 2131034997;
			
			// aapt resource value: 0x7f050376
			public static int ptSizes = 2131034998;
			
			// aapt resource value: 0x7f050110
			public static int rebootRequestContent = 2131034384;
			
			// aapt resource value: 0x7f05010f
			public static int rebootRequestTitle = 2131034383;
			
			// aapt resource value: 0x7f050389
			public static int reg = 2131035017;
			
			// aapt resource value: 0x7f05039c
			public static int regBtn = 2131035036;
			
			// aapt resource value: 0x7f05038c
			public static int regBtnManuale = 2131035020;
			
			// aapt resource value: 0x7f050390
			public static int regCity = 2131035024;
			
			// aapt resource value: 0x7f050396
			public static int regCityH = 2131035030;
			
			// aapt resource value: 0x7f05039b
			public static int regFacoltativo = 2131035035;
			
			// aapt resource value: 0x7f05038f
			public static int regMail = 2131035023;
			
			// aapt resource value: 0x7f050395
			public static int regMailH = 2131035029;
			
			// aapt resource value: 0x7f05038a
			public static int regMessage = 2131035018;
			
			// aapt resource value: 0x7f05038d
			public static int regName = 2131035021;
			
			// aapt resource value: 0x7f050393
			public static int regNameH = 2131035027;
			
			// aapt resource value: 0x7f050399
			public static int regObbligo = 2131035033;
			
			// aapt resource value: 0x7f050392
			public static int regPromo = 2131035026;
			
			// aapt resource value: 0x7f050398
			public static int regPromoH = 2131035032;
			
			// aapt resource value: 0x7f050391
			public static int regSerial = 2131035025;
			
			// aapt resource value: 0x7f050397
			public static int regSerialH = 2131035031;
			
			// aapt resource value: 0x7f05038e
			public static int regSurname = 2131035022;
			
			// aapt resource value: 0x7f050394
			public static int regSurnameH = 2131035028;
			
			// aapt resource value: 0x7f05038b
			public static int regTitle = 2131035019;
			
			// aapt resource value: 0x7f05039a
			public static int regValido = 2131035034;
			
			// aapt resource value: 0x7f050119
			public static int saveAsTitle = 2131034393;
			
			// aapt resource value: 0x7f05035e
			public static int scannable = 2131034974;
			
			// aapt resource value: 0x7f050107
			public static int security = 2131034375;
			
			// aapt resource value: 0x7f05035d
			public static int selectable = 2131034973;
			
			// aapt resource value: 0x7f05011b
			public static int setBenchTitle = 2131034395;
			
			// aapt resource value: 0x7f05011c
			public static int setCellTitle = 2131034396;
			
			// aapt resource value: 0x7f050104
			public static int settingTitle = 2131034372;
			
			// aapt resource value: 0x7f050358
			public static int shape = 2131034968;
			
			// aapt resource value: 0x7f05036c
			public static int shape3D = 2131034988;
			
			// aapt resource value: 0x7f050363
			public static int shapeArrow = 2131034979;
			
			// aapt resource value: 0x7f050364
			public static int shapeComics = 2131034980;
			
			// aapt resource value: 0x7f050366
			public static int shapeFolder = 2131034982;
			
			// aapt resource value: 0x7f05036a
			public static int shapeHGradient = 2131034986;
			
			// aapt resource value: 0x7f050365
			public static int shapeHeart = 2131034981;
			
			// aapt resource value: 0x7f050368
			public static int shapeLoaded = 2131034984;
			
			// aapt resource value: 0x7f050361
			public static int shapeOval = 2131034977;
			
			// aapt resource value: 0x7f050362
			public static int shapePolygon = 2131034978;
			
			// aapt resource value: 0x7f050360
			public static int shapeRoundBorder = 2131034976;
			
			// aapt resource value: 0x7f050369
			public static int shapeSolid = 2131034985;
			
			// aapt resource value: 0x7f050367
			public static int shapeStar = 2131034983;
			
			// aapt resource value: 0x7f05036b
			public static int shapeVGradient = 2131034987;
			
			// aapt resource value: 0x7f0503c9
			public static int shortcutCreated = 2131035081;
			
			// aapt resource value: 0x7f05037e
			public static int sitoweb = 2131035006;
			
			// aapt resource value: 0x7f050118
			public static int sizeTextLayoutTitle = 2131034392;
			
			// aapt resource value: 0x7f050105
			public static int software = 2131034373;
			
			// aapt resource value: 0x7f0503d2
			public static int str_fragmentTitle = 2131035090;
			
			// aapt resource value: 0x7f050357
			public static int structure = 2131034967;
			
			// aapt resource value: 0x7f0500f9
			public static int tErrorAddingWord = 2131034361;
			
			// aapt resource value: 0x7f0500fa
			public static int tErrorRemovingWord = 2131034362;
			
			// aapt resource value: 0x7f05026f
			public static int tMsgAlertGridRenamed = 2131034735;
			
			// aapt resource value: 0x7f050270
			public static int tMsgAvaiblePatch = 2131034736;
			
			// aapt resource value: 0x7f050271
			public static int tMsgBackupDel1 = 2131034737;
			
			// aapt resource value: 0x7f050272
			public static int tMsgBackupDel2 = 2131034738;
			
			// aapt resource value: 0x7f050273
			public static int tMsgBackupDelError = 2131034739;
			
			// aapt resource value: 0x7f050274
			public static int tMsgBenchSaved = 2131034740;
			
			// aapt resource value: 0x7f050275
			public static int tMsgCalibrationFail = 2131034741;
			
			// aapt resource value: 0x7f050276
			public static int tMsgCannotCalibrateWithoutET = 2131034742;
			
			// aapt resource value: 0x7f050277
			public static int tMsgCellCopied = 2131034743;
			
			// aapt resource value: 0x7f050278
			public static int tMsgCellCutted = 2131034744;
			
			// aapt resource value: 0x7f050279
			public static int tMsgCellResetted = 2131034745;
			
			// aapt resource value: 0x7f05027a
			public static int tMsgCellsResetted = 2131034746;
			
			// aapt resource value: 0x7f05027b
			public static int tMsgCloneError = 2131034747;
			
			// aapt resource value: 0x7f05027c
			public static int tMsgCloneSuccess = 2131034748;
			
			// aapt resource value: 0x7f05027d
			public static int tMsgCorruptedStruct = 2131034749;
			
			// aapt resource value: 0x7f05027e
			public static int tMsgDataDirCreationFail = 2131034750;
			
			// aapt resource value: 0x7f05027f
			public static int tMsgDeleted = 2131034751;
			
			// aapt resource value: 0x7f050280
			public static int tMsgDeleting = 2131034752;
			
			// aapt resource value: 0x7f050101
			public static int tMsgDictionaryResetError = 2131034369;
			
			// aapt resource value: 0x7f050100
			public static int tMsgDictionaryReseted = 2131034368;
			
			// aapt resource value: 0x7f050282
			public static int tMsgDownloadInterrupted = 2131034754;
			
			// aapt resource value: 0x7f050281
			public static int tMsgDownloadingDefaultStruct = 2131034753;
			
			// aapt resource value: 0x7f05028b
			public static int tMsgETRestart = 2131034763;
			
			// aapt resource value: 0x7f050283
			public static int tMsgError = 2131034755;
			
			// aapt resource value: 0x7f050284
			public static int tMsgErrorBgAcquisition = 2131034756;
			
			// aapt resource value: 0x7f050285
			public static int tMsgErrorLoadingGrid = 2131034757;
			
			// aapt resource value: 0x7f050286
			public static int tMsgErrorLoadingGridsOf1 = 2131034758;
			
			// aapt resource value: 0x7f050287
			public static int tMsgErrorLoadingGridsOf2 = 2131034759;
			
			// aapt resource value: 0x7f050288
			public static int tMsgErrorLoadingImage = 2131034760;
			
			// aapt resource value: 0x7f0500ea
			public static int tMsgErrorLoadingStructure = 2131034346;
			
			// aapt resource value: 0x7f050289
			public static int tMsgErrorNoScanCell = 2131034761;
			
			// aapt resource value: 0x7f05028a
			public static int tMsgErrorSavingInfo = 2131034762;
			
			// aapt resource value: 0x7f05028c
			public static int tMsgExportFail = 2131034764;
			
			// aapt resource value: 0x7f05028d
			public static int tMsgExportSuccessOn = 2131034765;
			
			// aapt resource value: 0x7f05028e
			public static int tMsgEyetrackingLoaded = 2131034766;
			
			// aapt resource value: 0x7f05028f
			public static int tMsgEyetrackingReloaded = 2131034767;
			
			// aapt resource value: 0x7f050290
			public static int tMsgEyetrackingSleep = 2131034768;
			
			// aapt resource value: 0x7f050291
			public static int tMsgGPlusWelcome = 2131034769;
			
			// aapt resource value: 0x7f050292
			public static int tMsgGridCloned = 2131034770;
			
			// aapt resource value: 0x7f050293
			public static int tMsgGridRenamed = 2131034771;
			
			// aapt resource value: 0x7f050294
			public static int tMsgImageOverride1 = 2131034772;
			
			// aapt resource value: 0x7f050295
			public static int tMsgImageOverride2 = 2131034773;
			
			// aapt resource value: 0x7f050296
			public static int tMsgImageSaveAs = 2131034774;
			
			// aapt resource value: 0x7f0500eb
			public static int tMsgImageSaveError = 2131034347;
			
			// aapt resource value: 0x7f050297
			public static int tMsgImportFail = 2131034775;
			
			// aapt resource value: 0x7f050298
			public static int tMsgImportSuccess = 2131034776;
			
			// aapt resource value: 0x7f050299
			public static int tMsgLostLink = 2131034777;
			
			// aapt resource value: 0x7f05029a
			public static int tMsgMaxChar = 2131034778;
			
			// aapt resource value: 0x7f05029b
			public static int tMsgMemoryErrorWidget = 2131034779;
			
			// aapt resource value: 0x7f05029c
			public static int tMsgNoAutoCellCreateModeOn = 2131034780;
			
			// aapt resource value: 0x7f05029d
			public static int tMsgNoCellSelected = 2131034781;
			
			// aapt resource value: 0x7f05029e
			public static int tMsgNoEyetrackingDeviceFounded = 2131034782;
			
			// aapt resource value: 0x7f05029f
			public static int tMsgNoGridToEdit = 2131034783;
			
			// aapt resource value: 0x7f0502a0
			public static int tMsgNoOperationToRedo = 2131034784;
			
			// aapt resource value: 0x7f0502a1
			public static int tMsgNoOperationToUndo = 2131034785;
			
			// aapt resource value: 0x7f0502a2
			public static int tMsgNoSensorFounded = 2131034786;
			
			// aapt resource value: 0x7f0502a3
			public static int tMsgNoSoundFileFounded = 2131034787;
			
			// aapt resource value: 0x7f0502a6
			public static int tMsgNoVideoFileFounded = 2131034790;
			
			// aapt resource value: 0x7f0502a7
			public static int tMsgNoVoice = 2131034791;
			
			// aapt resource value: 0x7f0502a4
			public static int tMsgNoteDeleted = 2131034788;
			
			// aapt resource value: 0x7f0502a5
			public static int tMsgNothingToSave = 2131034789;
			
			// aapt resource value: 0x7f0502a8
			public static int tMsgPasswordSaved = 2131034792;
			
			// aapt resource value: 0x7f0502a9
			public static int tMsgPatchFailed = 2131034793;
			
			// aapt resource value: 0x7f0502aa
			public static int tMsgPlayFileError = 2131034794;
			
			// aapt resource value: 0x7f0502ab
			public static int tMsgRedoError = 2131034795;
			
			// aapt resource value: 0x7f0502ac
			public static int tMsgRowColumnServiceOff = 2131034796;
			
			// aapt resource value: 0x7f0502ad
			public static int tMsgRowColumnServiceOn = 2131034797;
			
			// aapt resource value: 0x7f0502ae
			public static int tMsgSaveCompleted = 2131034798;
			
			// aapt resource value: 0x7f0502af
			public static int tMsgSaveFailed = 2131034799;
			
			// aapt resource value: 0x7f0502b0
			public static int tMsgSaveSuccess = 2131034800;
			
			// aapt resource value: 0x7f0502b1
			public static int tMsgShapeOperation = 2131034801;
			
			// aapt resource value: 0x7f0502b2
			public static int tMsgShapeOperationOverrided = 2131034802;
			
			// aapt resource value: 0x7f0502b3
			public static int tMsgShapeOperationRestored = 2131034803;
			
			// aapt resource value: 0x7f0502b4
			public static int tMsgShapeOperationSaved = 2131034804;
			
			// aapt resource value: 0x7f0502b5
			public static int tMsgStructSaved = 2131034805;
			
			// aapt resource value: 0x7f0502b6
			public static int tMsgStructureRenamed = 2131034806;
			
			// aapt resource value: 0x7f0500e9
			public static int tMsgTouchDisabled = 2131034345;
			
			// aapt resource value: 0x7f0502b7
			public static int tMsgUndoError = 2131034807;
			
			// aapt resource value: 0x7f0502b8
			public static int tMsgUnknownError = 2131034808;
			
			// aapt resource value: 0x7f0500fb
			public static int tOkAddingWord = 2131034363;
			
			// aapt resource value: 0x7f0500fc
			public static int tOkRemovingWord = 2131034364;
			
			// aapt resource value: 0x7f05037f
			public static int telephone = 2131035007;
			
			// aapt resource value: 0x7f050388
			public static int tutorialUnlockHelp = 2131035016;
			
			// aapt resource value: 0x7f0503c1
			public static int underscore = 2131035073;
			
			// aapt resource value: 0x7f050352
			public static int unknownName = 2131034962;
			
			// aapt resource value: 0x7f050384
			public static int unorma = 2131035012;
			
			// aapt resource value: 0x7f0502b9
			public static int vActualImage = 2131034809;
			
			// aapt resource value: 0x7f0502ba
			public static int vAlbum = 2131034810;
			
			// aapt resource value: 0x7f0502bc
			public static int vApplyingPatch = 2131034812;
			
			// aapt resource value: 0x7f0502bd
			public static int vArtist = 2131034813;
			
			// aapt resource value: 0x7f0502be
			public static int vAssociatedKey = 2131034814;
			
			// aapt resource value: 0x7f0502bf
			public static int vAutoCR = 2131034815;
			
			// aapt resource value: 0x7f0502c0
			public static int vAutoRC = 2131034816;
			
			// aapt resource value: 0x7f0502c1
			public static int vAutoSeq = 2131034817;
			
			// aapt resource value: 0x7f0502c2
			public static int vBack = 2131034818;
			
			// aapt resource value: 0x7f0502c3
			public static int vBgPreview = 2131034819;
			
			// aapt resource value: 0x7f0502c4
			public static int vBlocks = 2131034820;
			
			// aapt resource value: 0x7f0502c5
			public static int vBlocksNumber = 2131034821;
			
			// aapt resource value: 0x7f0502c6
			public static int vBorderBuild = 2131034822;
			
			// aapt resource value: 0x7f0502c7
			public static int vBrightness = 2131034823;
			
			// aapt resource value: 0x7f0502c8
			public static int vCake = 2131034824;
			
			// aapt resource value: 0x7f0502c9
			public static int vCellPreview = 2131034825;
			
			// aapt resource value: 0x7f0502ca
			public static int vCheckingFile = 2131034826;
			
			// aapt resource value: 0x7f0502cb
			public static int vCheckingPackages = 2131034827;
			
			// aapt resource value: 0x7f0502cc
			public static int vCheckingUpdates = 2131034828;
			
			// aapt resource value: 0x7f0502cd
			public static int vChooseImageTitle = 2131034829;
			
			// aapt resource value: 0x7f0502ce
			public static int vClickLimit = 2131034830;
			
			// aapt resource value: 0x7f0502cf
			public static int vColumns = 2131034831;
			
			// aapt resource value: 0x7f0502d0
			public static int vCompleted = 2131034832;
			
			// aapt resource value: 0x7f0502d1
			public static int vContinue = 2131034833;
			
			// aapt resource value: 0x7f0502d2
			public static int vCreateGrid = 2131034834;
			
			// aapt resource value: 0x7f0502d3
			public static int vDeleted = 2131034835;
			
			// aapt resource value: 0x7f0502d4
			public static int vDescription = 2131034836;
			
			// aapt resource value: 0x7f0502d5
			public static int vDialogSearchChoose = 2131034837;
			
			// aapt resource value: 0x7f0502d6
			public static int vDocument = 2131034838;
			
			// aapt resource value: 0x7f0502d7
			public static int vDoubleTouch = 2131034839;
			
			// aapt resource value: 0x7f0502d8
			public static int vDown = 2131034840;
			
			// aapt resource value: 0x7f0502d9
			public static int vDownloadingDefaultStruct = 2131034841;
			
			// aapt resource value: 0x7f0500fd
			public static int vDownloadingDictionary = 2131034365;
			
			// aapt resource value: 0x7f0502da
			public static int vDownloadingPACS = 2131034842;
			
			// aapt resource value: 0x7f0502db
			public static int vDownloadingUpdates = 2131034843;
			
			// aapt resource value: 0x7f0502dc
			public static int vEmpty = 2131034844;
			
			// aapt resource value: 0x7f0502df
			public static int vExecuted = 2131034847;
			
			// aapt resource value: 0x7f0502e0
			public static int vExtend = 2131034848;
			
			// aapt resource value: 0x7f0502e1
			public static int vFastJumps = 2131034849;
			
			// aapt resource value: 0x7f0502e2
			public static int vHello = 2131034850;
			
			// aapt resource value: 0x7f0502e3
			public static int vHowAreU = 2131034851;
			
			// aapt resource value: 0x7f0502e4
			public static int vInitializingFonts = 2131034852;
			
			// aapt resource value: 0x7f0502e5
			public static int vInitializingStrings = 2131034853;
			
			// aapt resource value: 0x7f0502e6
			public static int vInstallingDefaultStruct = 2131034854;
			
			// aapt resource value: 0x7f0502e7
			public static int vLevel = 2131034855;
			
			// aapt resource value: 0x7f0502e8
			public static int vLoadingStructs = 2131034856;
			
			// aapt resource value: 0x7f0502e9
			public static int vLoadingSuccess = 2131034857;
			
			// aapt resource value: 0x7f0502ea
			public static int vLocalChoose = 2131034858;
			
			// aapt resource value: 0x7f0502eb
			public static int vManualCR = 2131034859;
			
			// aapt resource value: 0x7f0502ec
			public static int vManualRC = 2131034860;
			
			// aapt resource value: 0x7f0502ed
			public static int vManualSeq = 2131034861;
			
			// aapt resource value: 0x7f0502ee
			public static int vMenu = 2131034862;
			
			// aapt resource value: 0x7f0502ef
			public static int vNewKey = 2131034863;
			
			// aapt resource value: 0x7f0502f0
			public static int vNext = 2131034864;
			
			// aapt resource value: 0x7f0502f1
			public static int vNoComand = 2131034865;
			
			// aapt resource value: 0x7f0502f2
			public static int vNoNote = 2131034866;
			
			// aapt resource value: 0x7f0502f4
			public static int vNoSensorConnected = 2131034868;
			
			// aapt resource value: 0x7f0502f5
			public static int vNoSensorMapped = 2131034869;
			
			// aapt resource value: 0x7f0502f3
			public static int vNormalJumps = 2131034867;
			
			// aapt resource value: 0x7f0502f6
			public static int vPACSChoose = 2131034870;
			
			// aapt resource value: 0x7f0502f7
			public static int vPointReduce = 2131034871;
			
			// aapt resource value: 0x7f0502f8
			public static int vPointZoom = 2131034872;
			
			// aapt resource value: 0x7f0502fa
			public static int vPreSel = 2131034874;
			
			// aapt resource value: 0x7f0502fb
			public static int vPreSelTime = 2131034875;
			
			// aapt resource value: 0x7f0502f9
			public static int vPreparingScan = 2131034873;
			
			// aapt resource value: 0x7f0502fc
			public static int vPressContinueToNext = 2131034876;
			
			// aapt resource value: 0x7f0502fd
			public static int vPressContinueToOthers = 2131034877;
			
			// aapt resource value: 0x7f0502fe
			public static int vPrintOnFile = 2131034878;
			
			// aapt resource value: 0x7f0502ff
			public static int vPrintPreview = 2131034879;
			
			// aapt resource value: 0x7f050300
			public static int vResize = 2131034880;
			
			// aapt resource value: 0x7f050301
			public static int vRows = 2131034881;
			
			// aapt resource value: 0x7f050302
			public static int vRun = 2131034882;
			
			// aapt resource value: 0x7f050303
			public static int vSavingUpdates = 2131034883;
			
			// aapt resource value: 0x7f050304
			public static int vScan = 2131034884;
			
			// aapt resource value: 0x7f050305
			public static int vScanTime = 2131034885;
			
			// aapt resource value: 0x7f050306
			public static int vSearchCmdH = 2131034886;
			
			// aapt resource value: 0x7f050307
			public static int vSearchSettings = 2131034887;
			
			// aapt resource value: 0x7f050308
			public static int vSeconds = 2131034888;
			
			// aapt resource value: 0x7f050309
			public static int vSelect = 2131034889;
			
			// aapt resource value: 0x7f05030a
			public static int vSelected = 2131034890;
			
			// aapt resource value: 0x7f05030b
			public static int vSensorBackMap = 2131034891;
			
			// aapt resource value: 0x7f05030c
			public static int vSensorClickToMap = 2131034892;
			
			// aapt resource value: 0x7f05030d
			public static int vSensorConnected = 2131034893;
			
			// aapt resource value: 0x7f05030e
			public static int vSensorDownMap = 2131034894;
			
			// aapt resource value: 0x7f05030f
			public static int vSensorMapped = 2131034895;
			
			// aapt resource value: 0x7f050310
			public static int vSensorNextMap = 2131034896;
			
			// aapt resource value: 0x7f050311
			public static int vSensorRunMap = 2131034897;
			
			// aapt resource value: 0x7f050312
			public static int vSensorUpMap = 2131034898;
			
			// aapt resource value: 0x7f050313
			public static int vSingleTouch = 2131034899;
			
			// aapt resource value: 0x7f050314
			public static int vSize = 2131034900;
			
			// aapt resource value: 0x7f050315
			public static int vSong = 2131034901;
			
			// aapt resource value: 0x7f050316
			public static int vTouchDisable = 2131034902;
			
			// aapt resource value: 0x7f050317
			public static int vUnknown = 2131034903;
			
			// aapt resource value: 0x7f050318
			public static int vUnzippingPACS = 2131034904;
			
			// aapt resource value: 0x7f050319
			public static int vUp = 2131034905;
			
			// aapt resource value: 0x7f05031a
			public static int vVerticalAlignment = 2131034906;
			
			// aapt resource value: 0x7f0502bb
			public static int valutation = 2131034811;
			
			// aapt resource value: 0x7f0502dd
			public static int version = 2131034845;
			
			// aapt resource value: 0x7f0502de
			public static int versionvalue = 2131034846;
			
			// aapt resource value: 0x7f050116
			public static int waitLayoutTitle = 2131034390;
			
			// aapt resource value: 0x7f05035f
			public static int writeBench = 2131034975;
			
			// aapt resource value: 0x7f050354
			public static int yes = 2131034964;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Xml {
			
			// aapt resource value: 0x7f040000
			public static int device_filter = 2130968576;
			
			// aapt resource value: 0x7f040001
			public static int preferences = 2130968577;
			
			// aapt resource value: 0x7f040002
			public static int widgetconf = 2130968578;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
