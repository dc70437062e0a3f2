#pragma warning disable 1591

namespace DialogoLite
{
	//[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		public Resource()
		{
		}
		
		public class Array
		{
			
			// aapt resource value: 0x7f050000
			public const int calibration_type_entries = 2131427328;
			
			// aapt resource value: 0x7f050001
			public const int calibration_type_entry_values = 2131427329;
			
			// aapt resource value: 0x7f050002
			public const int gaze_point_filter_mode_entries = 2131427330;
			
			// aapt resource value: 0x7f050003
			public const int gaze_point_filter_mode_entry_values = 2131427331;
			
			// aapt resource value: 0x7f050004
			public const int gaze_point_filter_values = 2131427332;
			
			// aapt resource value: 0x7f050005
			public const int display_downsample_entries = 2131427333;
			
			// aapt resource value: 0x7f050006
			public const int display_downsample_entry_values = 2131427334;
			
			// aapt resource value: 0x7f050007
			public const int gain_mode_values = 2131427335;
			
			// aapt resource value: 0x7f050008
			public const int gain_mode_entries = 2131427336;
			
			// aapt resource value: 0x7f050009
			public const int gain_value_values = 2131427337;
			
			// aapt resource value: 0x7f05000a
			public const int gain_value_entries = 2131427338;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public class Attribute
		{
			
			// aapt resource value: 0x7f010000
			public const int imageAspectRatioAdjust = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int imageAspectRatio = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int circleCrop = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int adSize = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int adSizes = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int adUnitId = 2130771973;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Color
		{
			
			// aapt resource value: 0x7f080009
			public const int common_action_bar_splitter = 2131165193;
			
			// aapt resource value: 0x7f080000
			public const int common_signin_btn_dark_text_default = 2131165184;
			
			// aapt resource value: 0x7f080001
			public const int common_signin_btn_dark_text_pressed = 2131165185;
			
			// aapt resource value: 0x7f080002
			public const int common_signin_btn_dark_text_disabled = 2131165186;
			
			// aapt resource value: 0x7f080003
			public const int common_signin_btn_dark_text_focused = 2131165187;
			
			// aapt resource value: 0x7f080004
			public const int common_signin_btn_light_text_default = 2131165188;
			
			// aapt resource value: 0x7f080005
			public const int common_signin_btn_light_text_pressed = 2131165189;
			
			// aapt resource value: 0x7f080006
			public const int common_signin_btn_light_text_disabled = 2131165190;
			
			// aapt resource value: 0x7f080007
			public const int common_signin_btn_light_text_focused = 2131165191;
			
			// aapt resource value: 0x7f080008
			public const int common_signin_btn_default_background = 2131165192;
			
			// aapt resource value: 0x7f08000a
			public const int bg_white = 2131165194;
			
			// aapt resource value: 0x7f08000b
			public const int dialog = 2131165195;
			
			// aapt resource value: 0x7f08000c
			public const int bg_white2 = 2131165196;
			
			// aapt resource value: 0x7f08000d
			public const int font_enabled = 2131165197;
			
			// aapt resource value: 0x7f08000e
			public const int black_color = 2131165198;
			
			// aapt resource value: 0x7f08000f
			public const int blue = 2131165199;
			
			// aapt resource value: 0x7f080010
			public const int red = 2131165200;
			
			// aapt resource value: 0x7f080011
			public const int contentblue = 2131165201;
			
			// aapt resource value: 0x7f080012
			public const int rigaditesto_color = 2131165202;
			
			// aapt resource value: 0x7f080013
			public const int contentred = 2131165203;
			
			// aapt resource value: 0x7f080014
			public const int Gray = 2131165204;
			
			// aapt resource value: 0x7f080015
			public const int common_signin_btn_text_dark = 2131165205;
			
			// aapt resource value: 0x7f080016
			public const int common_signin_btn_text_light = 2131165206;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Dimension
		{
			
			// aapt resource value: 0x7f0b0001
			public const int activity_vertical_margin = 2131361793;
			
			// aapt resource value: 0x7f0b0000
			public const int activity_horizontal_margin = 2131361792;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public class Drawable
		{
			
			// Drawables the Lite code uses that the other designer pieces lack
			// aapt resource value: 0x7f0200d7
			public const int IconLite = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int dialoguniversal_noimage = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int orange_button_disabled = 2130837721;
			
			// aapt resource value: 0x7f020000
			public const int acolori = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int alertdialog_icon = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int animata = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int anteprimaBorder = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int anteprimaBorderAttiva = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ascaladigrigi = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int automatica = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int backanteprime = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int backgroundseekfill = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int backup = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int banco = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int BancoCmd = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int BancoTesto = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int barratonda = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int Base = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int bgbody = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int blackCursor = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int bodybg = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int bold = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int bolds = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int borderanteprime = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int borderbg = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int borderblue = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int bordercellyellow = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int bordercmdsel = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int borderdvi = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int borderdvic = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int borderdvicheck = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int borderdvicshadow = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int borderdvis = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int borderdvischeck = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int borderdvishadow = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int borderred = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int borderscavato = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int borderscavatometallo = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int bordersdvicmd = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int bordersdvicmdmoving = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int bordo = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int bottone_vuoto = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int bottone_vuotop = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int bottoneverde = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int bottoneverdep = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int buttonclose = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int buttondialog = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int buttondialogdisallowed = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int buttoninfo = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int buttonregistra = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int buttonsensore = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int buttonstop = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int Calcoli = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int CambiaBanco = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int caricaGriglia = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int caricastruttura = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int @checked = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int CiaoA = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int close = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int closep = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int common_full_open_on_phone = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int common_ic_googleplayservices = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int Contagocce = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int controlloTattile = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int copia = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int cover = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int creaGriglia = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int cursor = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int DCloud = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int deselezionaTutto = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int dialog_icon = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int dialogcheckbox = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int Dim = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int Dim1 = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int Dim2 = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int Dim3 = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int Dim4 = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int Dim5 = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int Dim6 = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int dir = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int dlgfile = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int down = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int eliminaAppunto = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int eliminaAppunto2 = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int empty_bg = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int esportastruttura = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int estendi = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int finale_arrow_down = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int finale_arrow_dx = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int finale_arrow_sx = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int finale_arrow_up = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int finale_middle_bt = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int Gomma = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int greeneye = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int head_bg = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int home = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int homew = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int iconAudio = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int iconSwf = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int iconVideo = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int img_icon = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int importastruttura = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int incolla = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int incollaCella = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int incollaCont = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int indietro_normale = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int info = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int infos = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int italic = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int italics = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int label = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int left = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int LiveView = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int load1 = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int load11 = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int load13 = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int load15 = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int load17 = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int load19 = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int load21 = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int load23 = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int load25 = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int load27 = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int load29 = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int load3 = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int load31 = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int load33 = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int load35 = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int load5 = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int load7 = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int load9 = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int loadingimage = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int logo = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int logo_dialog = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int logo_dialog_trasparente = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int logoloading = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int longlabel = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int Mano = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int Matita = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int modifica = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int mostra2 = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int Multimedia = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int nascondi = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int nav_chiudi = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int nav_comando = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int nav_fatto = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int nav_immagine = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int nav_indietro = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int nav_indietro_right = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int nav_informativa = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int nav_nome = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int nav_reset = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int noimage = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int Normale = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int notchecked = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int oculare = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int Ovale = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int path3980 = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int percategoria = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int perlettera = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int piccolo_normale = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int piccolo_normale1 = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int piccolo_normale1s = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int play = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int pointer = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int popupBackground = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int PredictionCell = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int progressseek = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int progressseekfill = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int redeye = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int redo = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int Rettangolo = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int riduci = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int Riempi = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int right = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int saltaahome = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int saltaaprecedente = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int saltaaprecedentebig = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int saltaasuccessivabig = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int saltaasucessiva = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int saltirapidi = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int saltospeciale = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int sapiologo = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int scanautomatica = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int scanautomatica2 = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int scanmanuale = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int scanmanuale2 = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int scansionabileOff = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int Scopa = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int scritturaBancoOff = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int scritturaBancoOfft = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int scrubber_control_normal_holo = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int selezionabileOff = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int selezionaStruttura = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int selezionaTutto = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int selezioneMultipla2 = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int selezioneSingola = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int sfondoadmin = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int sfondolabel = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int sound = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int stampa = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int statica = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int stop = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int strikeout = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int strikeouts = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int structSelector = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int taglia = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int target = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int Tavolozza = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int testo = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int thumbseek = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int top = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int transparent = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int uf_icon = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int underline = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int underlines = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int undo = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int unittestprogress = 2130837718;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
	}
}
#pragma warning restore 1591
