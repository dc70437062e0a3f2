#pragma warning disable 1591

namespace DialogoLite {
	//[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public class Id {
			
			// Ids the Lite code uses that the other designer pieces lack
			// aapt resource value: 0x7f0d028e
			public const int adLayout = 2131559054;
			
			// aapt resource value: 0x7f0d028f
			public const int compra_online = 2131559055;
			
			// aapt resource value: 0x7f0d0290
			public const int dialoguniversal_adderrorpage_nome_comando = 2131559056;
			
			// aapt resource value: 0x7f0d0291
			public const int jumpstruct_preview_label = 2131559057;
			
			// aapt resource value: 0x7f0d00bf
			public const int B = 2131558591;
			
			// aapt resource value: 0x7f0d00c5
			public const int B1 = 2131558597;
			
			// aapt resource value: 0x7f0d00c7
			public const int B1S = 2131558599;
			
			// aapt resource value: 0x7f0d00c6
			public const int B1SBack = 2131558598;
			
			// aapt resource value: 0x7f0d00cb
			public const int B2 = 2131558603;
			
			// aapt resource value: 0x7f0d00cd
			public const int B2S = 2131558605;
			
			// aapt resource value: 0x7f0d00cc
			public const int B2SBack = 2131558604;
			
			// aapt resource value: 0x7f0d00c1
			public const int BS = 2131558593;
			
			// aapt resource value: 0x7f0d00c0
			public const int BSBack = 2131558592;
			
			// aapt resource value: 0x7f0d00d6
			public const int C = 2131558614;
			
			// aapt resource value: 0x7f0d00e1
			public const int C2 = 2131558625;
			
			// aapt resource value: 0x7f0d00e3
			public const int C2S = 2131558627;
			
			// aapt resource value: 0x7f0d00e2
			public const int C2SBack = 2131558626;
			
			// aapt resource value: 0x7f0d01eb
			public const int COLORI = 2131558891;
			
			// aapt resource value: 0x7f0d01e8
			public const int CONTAGOCCE = 2131558888;
			
			// aapt resource value: 0x7f0d00d8
			public const int CS = 2131558616;
			
			// aapt resource value: 0x7f0d00d7
			public const int CSBack = 2131558615;
			
			// aapt resource value: 0x7f0d01ea
			public const int DIMENSIONI = 2131558890;
			
			// aapt resource value: 0x7f0d01e5
			public const int LINEA = 2131558885;
			
			// aapt resource value: 0x7f0d00db
			public const int M = 2131558619;
			
			// aapt resource value: 0x7f0d01e4
			public const int MATITA = 2131558884;
			
			// aapt resource value: 0x7f0d00dd
			public const int MS = 2131558621;
			
			// aapt resource value: 0x7f0d00dc
			public const int MSBack = 2131558620;
			
			// aapt resource value: 0x7f0d01e7
			public const int OVALE = 2131558887;
			
			// aapt resource value: 0x7f0d00f0
			public const int P = 2131558640;
			
			// aapt resource value: 0x7f0d01ec
			public const int PULISCI = 2131558892;
			
			// aapt resource value: 0x7f0d01e6
			public const int RETTANGOLO = 2131558886;
			
			// aapt resource value: 0x7f0d01e9
			public const int RIEMPI = 2131558889;
			
			// aapt resource value: 0x7f0d0289
			public const int StartUnitTestBtn = 2131559049;
			
			// aapt resource value: 0x7f0d00d1
			public const int T = 2131558609;
			
			// aapt resource value: 0x7f0d00d3
			public const int TS = 2131558611;
			
			// aapt resource value: 0x7f0d00d2
			public const int TSBack = 2131558610;
			
			// aapt resource value: 0x7f0d028a
			public const int TryReconnectBtn = 2131559050;
			
			// aapt resource value: 0x7f0d0287
			public const int UnitTestProgress = 2131559047;
			
			// aapt resource value: 0x7f0d0286
			public const int UnitTestTextView = 2131559046;
			
			// aapt resource value: 0x7f0d028d
			public const int action_settings = 2131559053;
			
			// aapt resource value: 0x7f0d0170
			public const int actuallanguage = 2131558768;
			
			// aapt resource value: 0x7f0d0000
			public const int adjust_height = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int adjust_width = 2131558401;
			
			// aapt resource value: 0x7f0d00c2
			public const int aggB = 2131558594;
			
			// aapt resource value: 0x7f0d00c8
			public const int aggB1 = 2131558600;
			
			// aapt resource value: 0x7f0d00ce
			public const int aggB2 = 2131558606;
			
			// aapt resource value: 0x7f0d00d9
			public const int aggC = 2131558617;
			
			// aapt resource value: 0x7f0d00e4
			public const int aggC2 = 2131558628;
			
			// aapt resource value: 0x7f0d00de
			public const int aggM = 2131558622;
			
			// aapt resource value: 0x7f0d00f1
			public const int aggP = 2131558641;
			
			// aapt resource value: 0x7f0d00d4
			public const int aggT = 2131558612;
			
			// aapt resource value: 0x7f0d000b
			public const int all = 2131558411;
			
			// aapt resource value: 0x7f0d000a
			public const int ant = 2131558410;
			
			// aapt resource value: 0x7f0d0035
			public const int anteprima = 2131558453;
			
			// aapt resource value: 0x7f0d0109
			public const int anteprima1 = 2131558665;
			
			// aapt resource value: 0x7f0d010b
			public const int anteprima2 = 2131558667;
			
			// aapt resource value: 0x7f0d011a
			public const int anteprimastrutture = 2131558682;
			
			// aapt resource value: 0x7f0d0009
			public const int antname = 2131558409;
			
			// aapt resource value: 0x7f0d000e
			public const int apps = 2131558414;
			
			// aapt resource value: 0x7f0d017b
			public const int askpass = 2131558779;
			
			// aapt resource value: 0x7f0d0174
			public const int autoLearn = 2131558772;
			
			// aapt resource value: 0x7f0d016e
			public const int avvioauto = 2131558766;
			
			// aapt resource value: 0x7f0d0149
			public const int backAppunti = 2131558729;
			
			// aapt resource value: 0x7f0d0040
			public const int backups = 2131558464;
			
			// aapt resource value: 0x7f0d027b
			public const int barrato = 2131559035;
			
			// aapt resource value: 0x7f0d019d
			public const int blocchi = 2131558813;
			
			// aapt resource value: 0x7f0d0226
			public const int bloccoAttivo = 2131558950;
			
			// aapt resource value: 0x7f0d00fe
			public const int body = 2131558654;
			
			// aapt resource value: 0x7f0d024a
			public const int bodyScroll = 2131558986;
			
			// aapt resource value: 0x7f0d0278
			public const int bold = 2131559032;
			
			// aapt resource value: 0x7f0d015b
			public const int btn1x1 = 2131558747;
			
			// aapt resource value: 0x7f0d015c
			public const int btn2x1 = 2131558748;
			
			// aapt resource value: 0x7f0d015d
			public const int btn2x2 = 2131558749;
			
			// aapt resource value: 0x7f0d015e
			public const int btn3x2 = 2131558750;
			
			// aapt resource value: 0x7f0d015f
			public const int btn4x3 = 2131558751;
			
			// aapt resource value: 0x7f0d0160
			public const int btn8x4 = 2131558752;
			
			// aapt resource value: 0x7f0d0161
			public const int btn8x5 = 2131558753;
			
			// aapt resource value: 0x7f0d0067
			public const int btnAttiva = 2131558503;
			
			// aapt resource value: 0x7f0d026c
			public const int btnCarica = 2131559020;
			
			// aapt resource value: 0x7f0d0068
			public const int btnCompra = 2131558504;
			
			// aapt resource value: 0x7f0d026e
			public const int btnConferma = 2131559022;
			
			// aapt resource value: 0x7f0d0069
			public const int btnConfirm = 2131558505;
			
			// aapt resource value: 0x7f0d002e
			public const int btnFoto = 2131558446;
			
			// aapt resource value: 0x7f0d0176
			public const int btnLettersLess = 2131558774;
			
			// aapt resource value: 0x7f0d0178
			public const int btnLettersMore = 2131558776;
			
			// aapt resource value: 0x7f0d002c
			public const int btnLocale = 2131558444;
			
			// aapt resource value: 0x7f0d01f1
			public const int btnNorma = 2131558897;
			
			// aapt resource value: 0x7f0d0031
			public const int btnPaint = 2131558449;
			
			// aapt resource value: 0x7f0d01f0
			public const int btnRegistra = 2131558896;
			
			// aapt resource value: 0x7f0d0033
			public const int btnRipulisci = 2131558451;
			
			// aapt resource value: 0x7f0d026d
			public const int btnSalva = 2131559021;
			
			// aapt resource value: 0x7f0d0032
			public const int btnSave = 2131558450;
			
			// aapt resource value: 0x7f0d002d
			public const int btnWeb = 2131558445;
			
			// aapt resource value: 0x7f0d01d0
			public const int btnanimata = 2131558864;
			
			// aapt resource value: 0x7f0d0004
			public const int btnannulla = 2131558404;
			
			// aapt resource value: 0x7f0d00fc
			public const int btnascolta = 2131558652;
			
			// aapt resource value: 0x7f0d01b5
			public const int btnattiva = 2131558837;
			
			// aapt resource value: 0x7f0d01b6
			public const int btnavviastruttura = 2131558838;
			
			// aapt resource value: 0x7f0d0071
			public const int btnback = 2131558513;
			
			// aapt resource value: 0x7f0d01ae
			public const int btnbackup = 2131558830;
			
			// aapt resource value: 0x7f0d01d4
			public const int btnbiancoenero = 2131558868;
			
			// aapt resource value: 0x7f0d0171
			public const int btncambialingua = 2131558769;
			
			// aapt resource value: 0x7f0d017c
			public const int btncambiapass = 2131558780;
			
			// aapt resource value: 0x7f0d01b0
			public const int btncambiapassword = 2131558832;
			
			// aapt resource value: 0x7f0d0103
			public const int btncancellasalto = 2131558659;
			
			// aapt resource value: 0x7f0d0042
			public const int btncarica = 2131558466;
			
			// aapt resource value: 0x7f0d01ca
			public const int btncategory = 2131558858;
			
			// aapt resource value: 0x7f0d000c
			public const int btnclose = 2131558412;
			
			// aapt resource value: 0x7f0d01d6
			public const int btncolori = 2131558870;
			
			// aapt resource value: 0x7f0d0281
			public const int btncomandi = 2131559041;
			
			// aapt resource value: 0x7f0d01af
			public const int btncondividi = 2131558831;
			
			// aapt resource value: 0x7f0d01ac
			public const int btncreastruttura = 2131558828;
			
			// aapt resource value: 0x7f0d0219
			public const int btndown = 2131558937;
			
			// aapt resource value: 0x7f0d0213
			public const int btnesegui = 2131558931;
			
			// aapt resource value: 0x7f0d00b6
			public const int btnfatt = 2131558582;
			
			// aapt resource value: 0x7f0d0074
			public const int btnfw = 2131558516;
			
			// aapt resource value: 0x7f0d0225
			public const int btngestionesensori = 2131558949;
			
			// aapt resource value: 0x7f0d0246
			public const int btnhardkey = 2131558982;
			
			// aapt resource value: 0x7f0d0210
			public const int btnleft = 2131558928;
			
			// aapt resource value: 0x7f0d01c8
			public const int btnletter = 2131558856;
			
			// aapt resource value: 0x7f0d0101
			public const int btnmodificagriglia = 2131558657;
			
			// aapt resource value: 0x7f0d0105
			public const int btnmodificagriglia2 = 2131558661;
			
			// aapt resource value: 0x7f0d01ad
			public const int btnmodificastrutture = 2131558829;
			
			// aapt resource value: 0x7f0d0220
			public const int btnplay = 2131558944;
			
			// aapt resource value: 0x7f0d0243
			public const int btnprint = 2131558979;
			
			// aapt resource value: 0x7f0d00fa
			public const int btnregistra = 2131558650;
			
			// aapt resource value: 0x7f0d0179
			public const int btnresetdictionary = 2131558777;
			
			// aapt resource value: 0x7f0d0216
			public const int btnright = 2131558934;
			
			// aapt resource value: 0x7f0d0007
			public const int btnsalva = 2131558407;
			
			// aapt resource value: 0x7f0d01b7
			public const int btnselezionescansione = 2131558839;
			
			// aapt resource value: 0x7f0d0207
			public const int btnsensore = 2131558919;
			
			// aapt resource value: 0x7f0d01c1
			public const int btnshowhide = 2131558849;
			
			// aapt resource value: 0x7f0d01ce
			public const int btnstatic = 2131558862;
			
			// aapt resource value: 0x7f0d0223
			public const int btnstop = 2131558947;
			
			// aapt resource value: 0x7f0d020c
			public const int btnsu = 2131558924;
			
			// aapt resource value: 0x7f0d0043
			public const int buline = 2131558467;
			
			// aapt resource value: 0x7f0d0063
			public const int buttonSaveScoreRender = 2131558499;
			
			// aapt resource value: 0x7f0d0064
			public const int buttonStartCal = 2131558500;
			
			// aapt resource value: 0x7f0d0062
			public const int buttonUpdateCal = 2131558498;
			
			// aapt resource value: 0x7f0d002a
			public const int buttons = 2131558442;
			
			// aapt resource value: 0x7f0d0139
			public const int caricaSfondo = 2131558713;
			
			// aapt resource value: 0x7f0d01cf
			public const int cbAnimated = 2131558863;
			
			// aapt resource value: 0x7f0d01d3
			public const int cbBlackandwhite = 2131558867;
			
			// aapt resource value: 0x7f0d01c9
			public const int cbCategories = 2131558857;
			
			// aapt resource value: 0x7f0d01d5
			public const int cbColored = 2131558869;
			
			// aapt resource value: 0x7f0d01c7
			public const int cbLetter = 2131558855;
			
			// aapt resource value: 0x7f0d016c
			public const int cbRemember = 2131558764;
			
			// aapt resource value: 0x7f0d01cd
			public const int cbStatic = 2131558861;
			
			// aapt resource value: 0x7f0d025b
			public const int cella = 2131559003;
			
			// aapt resource value: 0x7f0d014a
			public const int celleAppunti = 2131558730;
			
			// aapt resource value: 0x7f0d0157
			public const int cellmenu_item = 2131558743;
			
			// aapt resource value: 0x7f0d00bb
			public const int cercaComando = 2131558587;
			
			// aapt resource value: 0x7f0d028b
			public const int cleanupBtn = 2131559051;
			
			// aapt resource value: 0x7f0d025c
			public const int closer = 2131559004;
			
			// aapt resource value: 0x7f0d0078
			public const int cmdimage = 2131558520;
			
			// aapt resource value: 0x7f0d0077
			public const int cmdline = 2131558519;
			
			// aapt resource value: 0x7f0d007a
			public const int cmdname = 2131558522;
			
			// aapt resource value: 0x7f0d007b
			public const int cmdoptions = 2131558523;
			
			// aapt resource value: 0x7f0d013e
			public const int colm = 2131558718;
			
			// aapt resource value: 0x7f0d0141
			public const int colonne = 2131558721;
			
			// aapt resource value: 0x7f0d0144
			public const int colp = 2131558724;
			
			// aapt resource value: 0x7f0d013a
			public const int comandiGriglia = 2131558714;
			
			// aapt resource value: 0x7f0d00b8
			public const int comandiScelti = 2131558584;
			
			// aapt resource value: 0x7f0d00b9
			public const int comandiSceltiCont = 2131558585;
			
			// aapt resource value: 0x7f0d014b
			public const int contAppunti = 2131558731;
			
			// aapt resource value: 0x7f0d014e
			public const int content = 2131558734;
			
			// aapt resource value: 0x7f0d0138
			public const int creaCella = 2131558712;
			
			// aapt resource value: 0x7f0d0137
			public const int creaCellaAut = 2131558711;
			
			// aapt resource value: 0x7f0d0120
			public const int decrementa = 2131558688;
			
			// aapt resource value: 0x7f0d01ed
			public const int decreto = 2131558893;
			
			// aapt resource value: 0x7f0d0045
			public const int delete = 2131558469;
			
			// aapt resource value: 0x7f0d00e7
			public const int descrizione = 2131558631;
			
			// aapt resource value: 0x7f0d026a
			public const int dimBordi = 2131559018;
			
			// aapt resource value: 0x7f0d025d
			public const int divider = 2131559005;
			
			// aapt resource value: 0x7f0d0156
			public const int down = 2131558742;
			
			// aapt resource value: 0x7f0d0193
			public const int effettoSfondo = 2131558803;
			
			// aapt resource value: 0x7f0d0249
			public const int estendi = 2131558985;
			
			// aapt resource value: 0x7f0d003b
			public const int estendiC = 2131558459;
			
			// aapt resource value: 0x7f0d003c
			public const int estendiF = 2131558460;
			
			// aapt resource value: 0x7f0d0252
			public const int etCity = 2131558994;
			
			// aapt resource value: 0x7f0d0250
			public const int etEmail = 2131558992;
			
			// aapt resource value: 0x7f0d024c
			public const int etName = 2131558988;
			
			// aapt resource value: 0x7f0d0257
			public const int etPromo = 2131558999;
			
			// aapt resource value: 0x7f0d0255
			public const int etSerial = 2131558997;
			
			// aapt resource value: 0x7f0d024e
			public const int etSurname = 2131558990;
			
			// aapt resource value: 0x7f0d01f8
			public const int files = 2131558904;
			
			// aapt resource value: 0x7f0d01f3
			public const int fontname = 2131558899;
			
			// aapt resource value: 0x7f0d0008
			public const int fragment_container = 2131558408;
			
			// aapt resource value: 0x7f0d014c
			public const int fwAppunti = 2131558732;
			
			// aapt resource value: 0x7f0d0034
			public const int generale = 2131558452;
			
			// aapt resource value: 0x7f0d005b
			public const int geoloc_anim = 2131558491;
			
			// aapt resource value: 0x7f0d021d
			public const int grandezzaPunto = 2131558941;
			
			// aapt resource value: 0x7f0d01b8
			public const int gsa = 2131558840;
			
			// aapt resource value: 0x7f0d0285
			public const int hand = 2131559045;
			
			// aapt resource value: 0x7f0d0010
			public const int head = 2131558416;
			
			// aapt resource value: 0x7f0d0230
			public const int horizontalListBench = 2131558960;
			
			// aapt resource value: 0x7f0d023b
			public const int horizontalListCell = 2131558971;
			
			// aapt resource value: 0x7f0d0165
			public const int imageNavTitle = 2131558757;
			
			// aapt resource value: 0x7f0d005c
			public const int imageView1 = 2131558492;
			
			// aapt resource value: 0x7f0d0127
			public const int imgFile = 2131558695;
			
			// aapt resource value: 0x7f0d010e
			public const int img_down_left = 2131558670;
			
			// aapt resource value: 0x7f0d0111
			public const int img_down_middle = 2131558673;
			
			// aapt resource value: 0x7f0d0113
			public const int img_down_right = 2131558675;
			
			// aapt resource value: 0x7f0d01fd
			public const int imgauto = 2131558909;
			
			// aapt resource value: 0x7f0d01a9
			public const int imgbu = 2131558825;
			
			// aapt resource value: 0x7f0d0237
			public const int imgcalcoli = 2131558967;
			
			// aapt resource value: 0x7f0d0027
			public const int imgchiudi = 2131558439;
			
			// aapt resource value: 0x7f0d001a
			public const int imgcomando = 2131558426;
			
			// aapt resource value: 0x7f0d012d
			public const int imgcopia = 2131558701;
			
			// aapt resource value: 0x7f0d01a6
			public const int imgdcloud = 2131558822;
			
			// aapt resource value: 0x7f0d01e1
			public const int imgestendi = 2131558881;
			
			// aapt resource value: 0x7f0d0021
			public const int imgfatto = 2131558433;
			
			// aapt resource value: 0x7f0d0014
			public const int imgimmagine = 2131558420;
			
			// aapt resource value: 0x7f0d0130
			public const int imgincollaCella = 2131558704;
			
			// aapt resource value: 0x7f0d0133
			public const int imgincollaContenuti = 2131558707;
			
			// aapt resource value: 0x7f0d0024
			public const int imgindietro = 2131558436;
			
			// aapt resource value: 0x7f0d01d8
			public const int imgindietror = 2131558872;
			
			// aapt resource value: 0x7f0d0240
			public const int imgliveview = 2131558976;
			
			// aapt resource value: 0x7f0d0200
			public const int imgmanuale = 2131558912;
			
			// aapt resource value: 0x7f0d0239
			public const int imgmulti = 2131558969;
			
			// aapt resource value: 0x7f0d0159
			public const int imgmultipla = 2131558745;
			
			// aapt resource value: 0x7f0d0136
			public const int imgnome = 2131558710;
			
			// aapt resource value: 0x7f0d023e
			public const int imgnormale = 2131558974;
			
			// aapt resource value: 0x7f0d0203
			public const int imgoculare = 2131558915;
			
			// aapt resource value: 0x7f0d0242
			public const int imgprediction = 2131558978;
			
			// aapt resource value: 0x7f0d001e
			public const int imgreset = 2131558430;
			
			// aapt resource value: 0x7f0d0235
			public const int imgsimboli = 2131558965;
			
			// aapt resource value: 0x7f0d01de
			public const int imgstrumento = 2131558878;
			
			// aapt resource value: 0x7f0d012a
			public const int imgtaglia = 2131558698;
			
			// aapt resource value: 0x7f0d0233
			public const int imgtesti = 2131558963;
			
			// aapt resource value: 0x7f0d0017
			public const int imgtesto = 2131558423;
			
			// aapt resource value: 0x7f0d01fa
			public const int imgtouch = 2131558906;
			
			// aapt resource value: 0x7f0d0163
			public const int imgtutto = 2131558755;
			
			// aapt resource value: 0x7f0d011e
			public const int incrementa = 2131558686;
			
			// aapt resource value: 0x7f0d01ee
			public const int infoprivacy = 2131558894;
			
			// aapt resource value: 0x7f0d022c
			public const int ingrandisci = 2131558956;
			
			// aapt resource value: 0x7f0d0279
			public const int italic = 2131559033;
			
			// aapt resource value: 0x7f0d01a4
			public const int jeval = 2131558820;
			
			// aapt resource value: 0x7f0d016f
			public const int language = 2131558767;
			
			// aapt resource value: 0x7f0d0169
			public const int lblActualPath = 2131558761;
			
			// aapt resource value: 0x7f0d022e
			public const int lblAltro = 2131558958;
			
			// aapt resource value: 0x7f0d00c3
			public const int lblB = 2131558595;
			
			// aapt resource value: 0x7f0d00c9
			public const int lblB1 = 2131558601;
			
			// aapt resource value: 0x7f0d00cf
			public const int lblB2 = 2131558607;
			
			// aapt resource value: 0x7f0d026b
			public const int lblBordo = 2131559019;
			
			// aapt resource value: 0x7f0d0052
			public const int lblC = 2131558482;
			
			// aapt resource value: 0x7f0d00e5
			public const int lblC2 = 2131558629;
			
			// aapt resource value: 0x7f0d004c
			public const int lblCA = 2131558476;
			
			// aapt resource value: 0x7f0d004f
			public const int lblCAS = 2131558479;
			
			// aapt resource value: 0x7f0d0282
			public const int lblCR = 2131559042;
			
			// aapt resource value: 0x7f0d0251
			public const int lblCity = 2131558993;
			
			// aapt resource value: 0x7f0d01d1
			public const int lblColore = 2131558865;
			
			// aapt resource value: 0x7f0d018b
			public const int lblColore1 = 2131558795;
			
			// aapt resource value: 0x7f0d018f
			public const int lblColore2 = 2131558799;
			
			// aapt resource value: 0x7f0d0266
			public const int lblColoreBordo = 2131559014;
			
			// aapt resource value: 0x7f0d0194
			public const int lblColoreSfondo = 2131558804;
			
			// aapt resource value: 0x7f0d0192
			public const int lblEffettoSfondo = 2131558802;
			
			// aapt resource value: 0x7f0d024f
			public const int lblEmail = 2131558991;
			
			// aapt resource value: 0x7f0d0262
			public const int lblEstendi = 2131559010;
			
			// aapt resource value: 0x7f0d0056
			public const int lblF = 2131558486;
			
			// aapt resource value: 0x7f0d0259
			public const int lblFacoltativa = 2131559001;
			
			// aapt resource value: 0x7f0d01c0
			public const int lblFilters = 2131558848;
			
			// aapt resource value: 0x7f0d01a2
			public const int lblImp = 2131558818;
			
			// aapt resource value: 0x7f0d00df
			public const int lblM = 2131558623;
			
			// aapt resource value: 0x7f0d01ef
			public const int lblMessage = 2131558895;
			
			// aapt resource value: 0x7f0d024b
			public const int lblName = 2131558987;
			
			// aapt resource value: 0x7f0d01c5
			public const int lblNavigation = 2131558853;
			
			// aapt resource value: 0x7f0d01a0
			public const int lblNumBlocchi = 2131558816;
			
			// aapt resource value: 0x7f0d0227
			public const int lblNumero = 2131558951;
			
			// aapt resource value: 0x7f0d00f2
			public const int lblP = 2131558642;
			
			// aapt resource value: 0x7f0d016a
			public const int lblPath = 2131558762;
			
			// aapt resource value: 0x7f0d0256
			public const int lblPromo = 2131558998;
			
			// aapt resource value: 0x7f0d005a
			public const int lblS = 2131558490;
			
			// aapt resource value: 0x7f0d0254
			public const int lblSerial = 2131558996;
			
			// aapt resource value: 0x7f0d0269
			public const int lblSpessoreBordo = 2131559017;
			
			// aapt resource value: 0x7f0d024d
			public const int lblSurname = 2131558989;
			
			// aapt resource value: 0x7f0d00d5
			public const int lblT = 2131558613;
			
			// aapt resource value: 0x7f0d025f
			public const int lblTipo = 2131559007;
			
			// aapt resource value: 0x7f0d0258
			public const int lblValida = 2131559000;
			
			// aapt resource value: 0x7f0d01f5
			public const int lbl_nome = 2131558901;
			
			// aapt resource value: 0x7f0d01f7
			public const int lbl_path = 2131558903;
			
			// aapt resource value: 0x7f0d0037
			public const int lblanteprima = 2131558455;
			
			// aapt resource value: 0x7f0d0147
			public const int lblappunti = 2131558727;
			
			// aapt resource value: 0x7f0d01fe
			public const int lblauto = 2131558910;
			
			// aapt resource value: 0x7f0d0221
			public const int lblavvia = 2131558945;
			
			// aapt resource value: 0x7f0d01aa
			public const int lblbu = 2131558826;
			
			// aapt resource value: 0x7f0d0028
			public const int lblchiudi = 2131558440;
			
			// aapt resource value: 0x7f0d01dc
			public const int lblcolore = 2131558876;
			
			// aapt resource value: 0x7f0d001b
			public const int lblcomando = 2131558427;
			
			// aapt resource value: 0x7f0d012e
			public const int lblcopia = 2131558702;
			
			// aapt resource value: 0x7f0d0115
			public const int lblcurrenttime = 2131558677;
			
			// aapt resource value: 0x7f0d01a7
			public const int lbldcloud = 2131558823;
			
			// aapt resource value: 0x7f0d0117
			public const int lblendtime = 2131558679;
			
			// aapt resource value: 0x7f0d0214
			public const int lblesegui = 2131558932;
			
			// aapt resource value: 0x7f0d01e2
			public const int lblestendi = 2131558882;
			
			// aapt resource value: 0x7f0d0022
			public const int lblfatto = 2131558434;
			
			// aapt resource value: 0x7f0d0224
			public const int lblferma = 2131558948;
			
			// aapt resource value: 0x7f0d021a
			public const int lblgiu = 2131558938;
			
			// aapt resource value: 0x7f0d021c
			public const int lblgrandezza = 2131558940;
			
			// aapt resource value: 0x7f0d0015
			public const int lblimmagine = 2131558421;
			
			// aapt resource value: 0x7f0d0131
			public const int lblincollaCella = 2131558705;
			
			// aapt resource value: 0x7f0d0134
			public const int lblincollaContenuti = 2131558708;
			
			// aapt resource value: 0x7f0d0025
			public const int lblindietro = 2131558437;
			
			// aapt resource value: 0x7f0d01d9
			public const int lblindietror = 2131558873;
			
			// aapt resource value: 0x7f0d0211
			public const int lblleft = 2131558929;
			
			// aapt resource value: 0x7f0d0201
			public const int lblmanuale = 2131558913;
			
			// aapt resource value: 0x7f0d015a
			public const int lblmultipla = 2131558746;
			
			// aapt resource value: 0x7f0d00f5
			public const int lblnome = 2131558645;
			
			// aapt resource value: 0x7f0d0204
			public const int lbloculare = 2131558916;
			
			// aapt resource value: 0x7f0d0271
			public const int lblposition = 2131559025;
			
			// aapt resource value: 0x7f0d001f
			public const int lblreset = 2131558431;
			
			// aapt resource value: 0x7f0d0217
			public const int lblright = 2131558935;
			
			// aapt resource value: 0x7f0d00b3
			public const int lblselecttitle = 2131558579;
			
			// aapt resource value: 0x7f0d0208
			public const int lblsensore = 2131558920;
			
			// aapt resource value: 0x7f0d0245
			public const int lblsensorecollegato = 2131558981;
			
			// aapt resource value: 0x7f0d01df
			public const int lblstrum = 2131558879;
			
			// aapt resource value: 0x7f0d020d
			public const int lblsu = 2131558925;
			
			// aapt resource value: 0x7f0d012b
			public const int lbltaglia = 2131558699;
			
			// aapt resource value: 0x7f0d0018
			public const int lbltesto = 2131558424;
			
			// aapt resource value: 0x7f0d01fb
			public const int lbltouch = 2131558907;
			
			// aapt resource value: 0x7f0d0164
			public const int lbltutto = 2131558756;
			
			// aapt resource value: 0x7f0d0274
			public const int lbltxt = 2131559028;
			
			// aapt resource value: 0x7f0d00f6
			public const int lblvoce = 2131558646;
			
			// aapt resource value: 0x7f0d0152
			public const int left = 2131558738;
			
			// aapt resource value: 0x7f0d022d
			public const int leggi = 2131558957;
			
			// aapt resource value: 0x7f0d0175
			public const int lettersToPredict = 2131558773;
			
			// aapt resource value: 0x7f0d01a3
			public const int libraries = 2131558819;
			
			// aapt resource value: 0x7f0d0183
			public const int licenze = 2131558787;
			
			// aapt resource value: 0x7f0d014d
			public const int lil = 2131558733;
			
			// aapt resource value: 0x7f0d011b
			public const int lineAll = 2131558683;
			
			// aapt resource value: 0x7f0d0229
			public const int lineAltro = 2131558953;
			
			// aapt resource value: 0x7f0d000d
			public const int lineApp = 2131558413;
			
			// aapt resource value: 0x7f0d000f
			public const int lineAttesa = 2131558415;
			
			// aapt resource value: 0x7f0d011c
			public const int lineAuto = 2131558684;
			
			// aapt resource value: 0x7f0d00be
			public const int lineB = 2131558590;
			
			// aapt resource value: 0x7f0d00c4
			public const int lineB1 = 2131558596;
			
			// aapt resource value: 0x7f0d00ca
			public const int lineB2 = 2131558602;
			
			// aapt resource value: 0x7f0d019b
			public const int lineBlocchi = 2131558811;
			
			// aapt resource value: 0x7f0d0264
			public const int lineBordo = 2131559012;
			
			// aapt resource value: 0x7f0d0155
			public const int lineBottom = 2131558741;
			
			// aapt resource value: 0x7f0d0066
			public const int lineButtons = 2131558502;
			
			// aapt resource value: 0x7f0d004a
			public const int lineC = 2131558474;
			
			// aapt resource value: 0x7f0d00e0
			public const int lineC2 = 2131558624;
			
			// aapt resource value: 0x7f0d027e
			public const int lineCR = 2131559038;
			
			// aapt resource value: 0x7f0d0114
			public const int lineCont = 2131558676;
			
			// aapt resource value: 0x7f0d011f
			public const int lineDecrementa = 2131558687;
			
			// aapt resource value: 0x7f0d0054
			public const int lineF = 2131558484;
			
			// aapt resource value: 0x7f0d0126
			public const int lineFile = 2131558694;
			
			// aapt resource value: 0x7f0d01c2
			public const int lineFilters = 2131558850;
			
			// aapt resource value: 0x7f0d01f2
			public const int lineGooglePlus = 2131558898;
			
			// aapt resource value: 0x7f0d0075
			public const int lineGriglie = 2131558517;
			
			// aapt resource value: 0x7f0d011d
			public const int lineIncrementa = 2131558685;
			
			// aapt resource value: 0x7f0d0041
			public const int lineInfo = 2131558465;
			
			// aapt resource value: 0x7f0d00e8
			public const int lineIntB = 2131558632;
			
			// aapt resource value: 0x7f0d00e9
			public const int lineIntB1 = 2131558633;
			
			// aapt resource value: 0x7f0d00ea
			public const int lineIntB2 = 2131558634;
			
			// aapt resource value: 0x7f0d00ec
			public const int lineIntC = 2131558636;
			
			// aapt resource value: 0x7f0d00ed
			public const int lineIntM = 2131558637;
			
			// aapt resource value: 0x7f0d00ef
			public const int lineIntP = 2131558639;
			
			// aapt resource value: 0x7f0d00eb
			public const int lineIntT = 2131558635;
			
			// aapt resource value: 0x7f0d0151
			public const int lineLeft = 2131558737;
			
			// aapt resource value: 0x7f0d0065
			public const int lineLingua = 2131558501;
			
			// aapt resource value: 0x7f0d00da
			public const int lineM = 2131558618;
			
			// aapt resource value: 0x7f0d0121
			public const int lineManuale = 2131558689;
			
			// aapt resource value: 0x7f0d0123
			public const int lineMessage = 2131558691;
			
			// aapt resource value: 0x7f0d01c4
			public const int lineNavigation = 2131558852;
			
			// aapt resource value: 0x7f0d0187
			public const int lineOpzioni = 2131558791;
			
			// aapt resource value: 0x7f0d00ee
			public const int lineP = 2131558638;
			
			// aapt resource value: 0x7f0d0167
			public const int linePath = 2131558759;
			
			// aapt resource value: 0x7f0d00f8
			public const int lineRegistra = 2131558648;
			
			// aapt resource value: 0x7f0d003a
			public const int lineRiempi = 2131558458;
			
			// aapt resource value: 0x7f0d0153
			public const int lineRight = 2131558739;
			
			// aapt resource value: 0x7f0d0058
			public const int lineS = 2131558488;
			
			// aapt resource value: 0x7f0d0231
			public const int lineScelta = 2131558961;
			
			// aapt resource value: 0x7f0d023c
			public const int lineSceltaCell = 2131558972;
			
			// aapt resource value: 0x7f0d0158
			public const int lineSelMultipla = 2131558744;
			
			// aapt resource value: 0x7f0d0162
			public const int lineSelTutto = 2131558754;
			
			// aapt resource value: 0x7f0d0244
			public const int lineSensori = 2131558980;
			
			// aapt resource value: 0x7f0d0253
			public const int lineSerial = 2131558995;
			
			// aapt resource value: 0x7f0d0189
			public const int lineSfondo = 2131558793;
			
			// aapt resource value: 0x7f0d00f3
			public const int lineSintesi = 2131558643;
			
			// aapt resource value: 0x7f0d00d0
			public const int lineT = 2131558608;
			
			// aapt resource value: 0x7f0d01cb
			public const int lineTipologia = 2131558859;
			
			// aapt resource value: 0x7f0d014f
			public const int lineTop = 2131558735;
			
			// aapt resource value: 0x7f0d01c3
			public const int line_AllFilters = 2131558851;
			
			// aapt resource value: 0x7f0d016b
			public const int line_RememberPath = 2131558763;
			
			// aapt resource value: 0x7f0d0168
			public const int line_actPath = 2131558760;
			
			// aapt resource value: 0x7f0d007c
			public const int line_all = 2131558524;
			
			// aapt resource value: 0x7f0d0228
			public const int line_altro = 2131558952;
			
			// aapt resource value: 0x7f0d0046
			public const int line_anteprima = 2131558470;
			
			// aapt resource value: 0x7f0d0047
			public const int line_anteprimadue = 2131558471;
			
			// aapt resource value: 0x7f0d0186
			public const int line_anteprime = 2131558790;
			
			// aapt resource value: 0x7f0d0145
			public const int line_appunti = 2131558725;
			
			// aapt resource value: 0x7f0d01fc
			public const int line_auto = 2131558908;
			
			// aapt resource value: 0x7f0d0006
			public const int line_b = 2131558406;
			
			// aapt resource value: 0x7f0d0108
			public const int line_basecenter = 2131558664;
			
			// aapt resource value: 0x7f0d019a
			public const int line_blocchi = 2131558810;
			
			// aapt resource value: 0x7f0d0029
			public const int line_body = 2131558441;
			
			// aapt resource value: 0x7f0d0263
			public const int line_bordo = 2131559011;
			
			// aapt resource value: 0x7f0d00ff
			public const int line_btn = 2131558655;
			
			// aapt resource value: 0x7f0d002b
			public const int line_btn1 = 2131558443;
			
			// aapt resource value: 0x7f0d0030
			public const int line_btn2 = 2131558448;
			
			// aapt resource value: 0x7f0d01b4
			public const int line_btn3 = 2131558836;
			
			// aapt resource value: 0x7f0d0102
			public const int line_btncenter = 2131558658;
			
			// aapt resource value: 0x7f0d0100
			public const int line_btnleft = 2131558656;
			
			// aapt resource value: 0x7f0d0104
			public const int line_btnright = 2131558660;
			
			// aapt resource value: 0x7f0d01ab
			public const int line_btns = 2131558827;
			
			// aapt resource value: 0x7f0d01a8
			public const int line_bu = 2131558824;
			
			// aapt resource value: 0x7f0d0048
			public const int line_buttons = 2131558472;
			
			// aapt resource value: 0x7f0d0236
			public const int line_calcoli = 2131558966;
			
			// aapt resource value: 0x7f0d004e
			public const int line_cattuale = 2131558478;
			
			// aapt resource value: 0x7f0d018d
			public const int line_cattuale1 = 2131558797;
			
			// aapt resource value: 0x7f0d0191
			public const int line_cattuale2 = 2131558801;
			
			// aapt resource value: 0x7f0d004d
			public const int line_cattualeb = 2131558477;
			
			// aapt resource value: 0x7f0d018c
			public const int line_cattualeb1 = 2131558796;
			
			// aapt resource value: 0x7f0d0190
			public const int line_cattualeb2 = 2131558800;
			
			// aapt resource value: 0x7f0d0267
			public const int line_cattualebbordo = 2131559015;
			
			// aapt resource value: 0x7f0d0268
			public const int line_cattualebordo = 2131559016;
			
			// aapt resource value: 0x7f0d0050
			public const int line_cattualebs = 2131558480;
			
			// aapt resource value: 0x7f0d0051
			public const int line_cattuales = 2131558481;
			
			// aapt resource value: 0x7f0d0148
			public const int line_celleAppunti = 2131558728;
			
			// aapt resource value: 0x7f0d0107
			public const int line_center = 2131558663;
			
			// aapt resource value: 0x7f0d020e
			public const int line_centerpos = 2131558926;
			
			// aapt resource value: 0x7f0d0026
			public const int line_chiudi = 2131558438;
			
			// aapt resource value: 0x7f0d0049
			public const int line_col = 2131558473;
			
			// aapt resource value: 0x7f0d004b
			public const int line_color = 2131558475;
			
			// aapt resource value: 0x7f0d0265
			public const int line_colorBordo = 2131559013;
			
			// aapt resource value: 0x7f0d018a
			public const int line_colorSfondo = 2131558794;
			
			// aapt resource value: 0x7f0d00b1
			public const int line_color_fatt = 2131558577;
			
			// aapt resource value: 0x7f0d00b2
			public const int line_color_fatt1 = 2131558578;
			
			// aapt resource value: 0x7f0d00b5
			public const int line_color_fatt2 = 2131558581;
			
			// aapt resource value: 0x7f0d007d
			public const int line_color_left = 2131558525;
			
			// aapt resource value: 0x7f0d00b0
			public const int line_color_right = 2131558576;
			
			// aapt resource value: 0x7f0d01da
			public const int line_colore = 2131558874;
			
			// aapt resource value: 0x7f0d01db
			public const int line_colore_icon = 2131558875;
			
			// aapt resource value: 0x7f0d01d2
			public const int line_colors = 2131558866;
			
			// aapt resource value: 0x7f0d00b4
			public const int line_colorsel = 2131558580;
			
			// aapt resource value: 0x7f0d00ba
			public const int line_comandi = 2131558586;
			
			// aapt resource value: 0x7f0d00bc
			public const int line_comandiInterni = 2131558588;
			
			// aapt resource value: 0x7f0d00b7
			public const int line_comandiScelti = 2131558583;
			
			// aapt resource value: 0x7f0d0280
			public const int line_comandicontainer = 2131559040;
			
			// aapt resource value: 0x7f0d027f
			public const int line_comandirapidi = 2131559039;
			
			// aapt resource value: 0x7f0d0019
			public const int line_commando = 2131558425;
			
			// aapt resource value: 0x7f0d012c
			public const int line_copia = 2131558700;
			
			// aapt resource value: 0x7f0d027d
			public const int line_cr = 2131559037;
			
			// aapt resource value: 0x7f0d01a5
			public const int line_dcloud = 2131558821;
			
			// aapt resource value: 0x7f0d00e6
			public const int line_descrition = 2131558630;
			
			// aapt resource value: 0x7f0d0273
			public const int line_edit = 2131559027;
			
			// aapt resource value: 0x7f0d01e0
			public const int line_estendi = 2131558880;
			
			// aapt resource value: 0x7f0d01b1
			public const int line_extcont = 2131558833;
			
			// aapt resource value: 0x7f0d0222
			public const int line_f = 2131558946;
			
			// aapt resource value: 0x7f0d0020
			public const int line_fatto = 2131558432;
			
			// aapt resource value: 0x7f0d009d
			public const int line_five_five = 2131558557;
			
			// aapt resource value: 0x7f0d009c
			public const int line_five_four = 2131558556;
			
			// aapt resource value: 0x7f0d0099
			public const int line_five_one = 2131558553;
			
			// aapt resource value: 0x7f0d009f
			public const int line_five_sev = 2131558559;
			
			// aapt resource value: 0x7f0d009e
			public const int line_five_six = 2131558558;
			
			// aapt resource value: 0x7f0d009b
			public const int line_five_three = 2131558555;
			
			// aapt resource value: 0x7f0d009a
			public const int line_five_two = 2131558554;
			
			// aapt resource value: 0x7f0d0053
			public const int line_font = 2131558483;
			
			// aapt resource value: 0x7f0d0055
			public const int line_fontlist = 2131558485;
			
			// aapt resource value: 0x7f0d010c
			public const int line_footer = 2131558668;
			
			// aapt resource value: 0x7f0d010d
			public const int line_footer_left = 2131558669;
			
			// aapt resource value: 0x7f0d0112
			public const int line_footer_right = 2131558674;
			
			// aapt resource value: 0x7f0d010f
			public const int line_footermove = 2131558671;
			
			// aapt resource value: 0x7f0d0095
			public const int line_four_five = 2131558549;
			
			// aapt resource value: 0x7f0d0094
			public const int line_four_four = 2131558548;
			
			// aapt resource value: 0x7f0d0091
			public const int line_four_one = 2131558545;
			
			// aapt resource value: 0x7f0d0097
			public const int line_four_sev = 2131558551;
			
			// aapt resource value: 0x7f0d0096
			public const int line_four_six = 2131558550;
			
			// aapt resource value: 0x7f0d0093
			public const int line_four_three = 2131558547;
			
			// aapt resource value: 0x7f0d0092
			public const int line_four_two = 2131558546;
			
			// aapt resource value: 0x7f0d00fd
			public const int line_headbtn = 2131558653;
			
			// aapt resource value: 0x7f0d001c
			public const int line_headbtndx = 2131558428;
			
			// aapt resource value: 0x7f0d0011
			public const int line_headbtnsx = 2131558417;
			
			// aapt resource value: 0x7f0d0013
			public const int line_immagine = 2131558419;
			
			// aapt resource value: 0x7f0d022a
			public const int line_impAltro = 2131558954;
			
			// aapt resource value: 0x7f0d019c
			public const int line_impBlocchi = 2131558812;
			
			// aapt resource value: 0x7f0d012f
			public const int line_incollaCella = 2131558703;
			
			// aapt resource value: 0x7f0d0132
			public const int line_incollaContenuti = 2131558706;
			
			// aapt resource value: 0x7f0d0023
			public const int line_indietro = 2131558435;
			
			// aapt resource value: 0x7f0d01d7
			public const int line_indietror = 2131558871;
			
			// aapt resource value: 0x7f0d0283
			public const int line_info = 2131559043;
			
			// aapt resource value: 0x7f0d01b2
			public const int line_intcont = 2131558834;
			
			// aapt resource value: 0x7f0d0036
			public const int line_lblanteprima = 2131558454;
			
			// aapt resource value: 0x7f0d0110
			public const int line_left_right = 2131558672;
			
			// aapt resource value: 0x7f0d01b3
			public const int line_list = 2131558835;
			
			// aapt resource value: 0x7f0d023f
			public const int line_liveview = 2131558975;
			
			// aapt resource value: 0x7f0d0012
			public const int line_logo = 2131558418;
			
			// aapt resource value: 0x7f0d01ff
			public const int line_manuale = 2131558911;
			
			// aapt resource value: 0x7f0d0284
			public const int line_move = 2131559044;
			
			// aapt resource value: 0x7f0d0238
			public const int line_multi = 2131558968;
			
			// aapt resource value: 0x7f0d01c6
			public const int line_navigation = 2131558854;
			
			// aapt resource value: 0x7f0d0135
			public const int line_nome = 2131558709;
			
			// aapt resource value: 0x7f0d0070
			public const int line_nomi = 2131558512;
			
			// aapt resource value: 0x7f0d023d
			public const int line_normale = 2131558973;
			
			// aapt resource value: 0x7f0d019e
			public const int line_numBlocchi = 2131558814;
			
			// aapt resource value: 0x7f0d01bb
			public const int line_nuvola = 2131558843;
			
			// aapt resource value: 0x7f0d0202
			public const int line_oculare = 2131558914;
			
			// aapt resource value: 0x7f0d0276
			public const int line_opt = 2131559030;
			
			// aapt resource value: 0x7f0d026f
			public const int line_options = 2131559023;
			
			// aapt resource value: 0x7f0d021f
			public const int line_p = 2131558943;
			
			// aapt resource value: 0x7f0d021e
			public const int line_play = 2131558942;
			
			// aapt resource value: 0x7f0d0270
			public const int line_position = 2131559024;
			
			// aapt resource value: 0x7f0d020a
			public const int line_positioninterno = 2131558922;
			
			// aapt resource value: 0x7f0d0241
			public const int line_prediction = 2131558977;
			
			// aapt resource value: 0x7f0d0185
			public const int line_principale = 2131558789;
			
			// aapt resource value: 0x7f0d001d
			public const int line_reset = 2131558429;
			
			// aapt resource value: 0x7f0d013b
			public const int line_righe_colonne = 2131558715;
			
			// aapt resource value: 0x7f0d013f
			public const int line_rowcolcenter = 2131558719;
			
			// aapt resource value: 0x7f0d013c
			public const int line_rowcolleft = 2131558716;
			
			// aapt resource value: 0x7f0d0142
			public const int line_rowcolright = 2131558722;
			
			// aapt resource value: 0x7f0d01f6
			public const int line_salva = 2131558902;
			
			// aapt resource value: 0x7f0d0260
			public const int line_sceltaTipo = 2131559008;
			
			// aapt resource value: 0x7f0d0205
			public const int line_sensori = 2131558917;
			
			// aapt resource value: 0x7f0d00ad
			public const int line_sev_five = 2131558573;
			
			// aapt resource value: 0x7f0d00ac
			public const int line_sev_four = 2131558572;
			
			// aapt resource value: 0x7f0d00a9
			public const int line_sev_one = 2131558569;
			
			// aapt resource value: 0x7f0d00af
			public const int line_sev_sev = 2131558575;
			
			// aapt resource value: 0x7f0d00ae
			public const int line_sev_six = 2131558574;
			
			// aapt resource value: 0x7f0d00ab
			public const int line_sev_three = 2131558571;
			
			// aapt resource value: 0x7f0d00aa
			public const int line_sev_two = 2131558570;
			
			// aapt resource value: 0x7f0d0188
			public const int line_sfondo = 2131558792;
			
			// aapt resource value: 0x7f0d0234
			public const int line_simboli = 2131558964;
			
			// aapt resource value: 0x7f0d0206
			public const int line_simula = 2131558918;
			
			// aapt resource value: 0x7f0d0209
			public const int line_simulaManuale = 2131558921;
			
			// aapt resource value: 0x7f0d021b
			public const int line_simulaOculare = 2131558939;
			
			// aapt resource value: 0x7f0d00a5
			public const int line_six_five = 2131558565;
			
			// aapt resource value: 0x7f0d00a4
			public const int line_six_four = 2131558564;
			
			// aapt resource value: 0x7f0d00a1
			public const int line_six_one = 2131558561;
			
			// aapt resource value: 0x7f0d00a7
			public const int line_six_sev = 2131558567;
			
			// aapt resource value: 0x7f0d00a6
			public const int line_six_six = 2131558566;
			
			// aapt resource value: 0x7f0d00a3
			public const int line_six_three = 2131558563;
			
			// aapt resource value: 0x7f0d00a2
			public const int line_six_two = 2131558562;
			
			// aapt resource value: 0x7f0d0057
			public const int line_size = 2131558487;
			
			// aapt resource value: 0x7f0d0059
			public const int line_sizelist = 2131558489;
			
			// aapt resource value: 0x7f0d0277
			public const int line_stile = 2131559031;
			
			// aapt resource value: 0x7f0d01dd
			public const int line_strumento = 2131558877;
			
			// aapt resource value: 0x7f0d0129
			public const int line_taglia = 2131558697;
			
			// aapt resource value: 0x7f0d0232
			public const int line_testi = 2131558962;
			
			// aapt resource value: 0x7f0d0016
			public const int line_testo = 2131558422;
			
			// aapt resource value: 0x7f0d0146
			public const int line_testoAppunti = 2131558726;
			
			// aapt resource value: 0x7f0d01f4
			public const int line_testochiudi = 2131558900;
			
			// aapt resource value: 0x7f0d008d
			public const int line_three_five = 2131558541;
			
			// aapt resource value: 0x7f0d008c
			public const int line_three_four = 2131558540;
			
			// aapt resource value: 0x7f0d0089
			public const int line_three_one = 2131558537;
			
			// aapt resource value: 0x7f0d008f
			public const int line_three_sev = 2131558543;
			
			// aapt resource value: 0x7f0d008e
			public const int line_three_six = 2131558542;
			
			// aapt resource value: 0x7f0d008b
			public const int line_three_three = 2131558539;
			
			// aapt resource value: 0x7f0d008a
			public const int line_three_two = 2131558538;
			
			// aapt resource value: 0x7f0d0195
			public const int line_time = 2131558805;
			
			// aapt resource value: 0x7f0d01f9
			public const int line_touch = 2131558905;
			
			// aapt resource value: 0x7f0d0085
			public const int line_two_five = 2131558533;
			
			// aapt resource value: 0x7f0d0084
			public const int line_two_four = 2131558532;
			
			// aapt resource value: 0x7f0d0081
			public const int line_two_one = 2131558529;
			
			// aapt resource value: 0x7f0d0087
			public const int line_two_sev = 2131558535;
			
			// aapt resource value: 0x7f0d0086
			public const int line_two_six = 2131558534;
			
			// aapt resource value: 0x7f0d0083
			public const int line_two_three = 2131558531;
			
			// aapt resource value: 0x7f0d0082
			public const int line_two_two = 2131558530;
			
			// aapt resource value: 0x7f0d01cc
			public const int line_type = 2131558860;
			
			// aapt resource value: 0x7f0d010a
			public const int line_vuotal_center = 2131558666;
			
			// aapt resource value: 0x7f0d003f
			public const int linebackup = 2131558463;
			
			// aapt resource value: 0x7f0d007e
			public const int linecolorselect = 2131558526;
			
			// aapt resource value: 0x7f0d0098
			public const int linefive = 2131558552;
			
			// aapt resource value: 0x7f0d0090
			public const int linefour = 2131558544;
			
			// aapt resource value: 0x7f0d0079
			public const int lineinfo = 2131558521;
			
			// aapt resource value: 0x7f0d0038
			public const int linemyframe = 2131558456;
			
			// aapt resource value: 0x7f0d007f
			public const int lineone = 2131558527;
			
			// aapt resource value: 0x7f0d0247
			public const int lineopzioni = 2131558983;
			
			// aapt resource value: 0x7f0d0248
			public const int lineopzionisfondo = 2131558984;
			
			// aapt resource value: 0x7f0d0039
			public const int lineotheroptions = 2131558457;
			
			// aapt resource value: 0x7f0d00a8
			public const int linesev = 2131558568;
			
			// aapt resource value: 0x7f0d00a0
			public const int linesix = 2131558560;
			
			// aapt resource value: 0x7f0d0088
			public const int linethree = 2131558536;
			
			// aapt resource value: 0x7f0d01bd
			public const int linetitolo = 2131558845;
			
			// aapt resource value: 0x7f0d0080
			public const int linetwo = 2131558528;
			
			// aapt resource value: 0x7f0d00bd
			public const int listCategorie = 2131558589;
			
			// aapt resource value: 0x7f0d025e
			public const int listForme = 2131559006;
			
			// aapt resource value: 0x7f0d0072
			public const int listStrutture = 2131558514;
			
			// aapt resource value: 0x7f0d028c
			public const int load = 2131559052;
			
			// aapt resource value: 0x7f0d01b9
			public const int loader = 2131558841;
			
			// aapt resource value: 0x7f0d0181
			public const int mail = 2131558785;
			
			// aapt resource value: 0x7f0d003d
			public const int mantieniProporzioni = 2131558461;
			
			// aapt resource value: 0x7f0d017f
			public const int manual = 2131558783;
			
			// aapt resource value: 0x7f0d0122
			public const int manuale = 2131558690;
			
			// aapt resource value: 0x7f0d019f
			public const int menoBlocchi = 2131558815;
			
			// aapt resource value: 0x7f0d002f
			public const int menustrutt = 2131558447;
			
			// aapt resource value: 0x7f0d0124
			public const int message = 2131558692;
			
			// aapt resource value: 0x7f0d018e
			public const int nascosto = 2131558798;
			
			// aapt resource value: 0x7f0d006c
			public const int newPass = 2131558508;
			
			// aapt resource value: 0x7f0d006e
			public const int newPassConfirm = 2131558510;
			
			// aapt resource value: 0x7f0d0177
			public const int nletters = 2131558775;
			
			// aapt resource value: 0x7f0d0044
			public const int nome = 2131558468;
			
			// aapt resource value: 0x7f0d0128
			public const int nomeFile = 2131558696;
			
			// aapt resource value: 0x7f0d0119
			public const int nomeStrutturaAttuale = 2131558681;
			
			// aapt resource value: 0x7f0d0073
			public const int nomi = 2131558515;
			
			// aapt resource value: 0x7f0d003e
			public const int nonAnimare = 2131558462;
			
			// aapt resource value: 0x7f0d0002
			public const int none = 2131558402;
			
			// aapt resource value: 0x7f0d0182
			public const int number = 2131558786;
			
			// aapt resource value: 0x7f0d006a
			public const int oldPass = 2131558506;
			
			// aapt resource value: 0x7f0d01be
			public const int opzioni = 2131558846;
			
			// aapt resource value: 0x7f0d0173
			public const int orderByUsing = 2131558771;
			
			// aapt resource value: 0x7f0d01bf
			public const int pacsTitle = 2131558847;
			
			// aapt resource value: 0x7f0d01a1
			public const int piuBlocchi = 2131558817;
			
			// aapt resource value: 0x7f0d0218
			public const int posbottom = 2131558936;
			
			// aapt resource value: 0x7f0d0212
			public const int poscenter = 2131558930;
			
			// aapt resource value: 0x7f0d01bc
			public const int position = 2131558844;
			
			// aapt resource value: 0x7f0d020f
			public const int posleft = 2131558927;
			
			// aapt resource value: 0x7f0d0215
			public const int posright = 2131558933;
			
			// aapt resource value: 0x7f0d020b
			public const int postop = 2131558923;
			
			// aapt resource value: 0x7f0d0172
			public const int prediction = 2131558770;
			
			// aapt resource value: 0x7f0d0184
			public const int privacy = 2131558788;
			
			// aapt resource value: 0x7f0d0116
			public const int progress = 2131558678;
			
			// aapt resource value: 0x7f0d0125
			public const int progressBar = 2131558693;
			
			// aapt resource value: 0x7f0d01ba
			public const int progressText = 2131558842;
			
			// aapt resource value: 0x7f0d0199
			public const int provaaa = 2131558809;
			
			// aapt resource value: 0x7f0d0061
			public const int radio16pt = 2131558497;
			
			// aapt resource value: 0x7f0d005f
			public const int radio5pt = 2131558495;
			
			// aapt resource value: 0x7f0d0060
			public const int radio9pt = 2131558496;
			
			// aapt resource value: 0x7f0d005e
			public const int radioGroupCalType = 2131558494;
			
			// aapt resource value: 0x7f0d00f9
			public const int registra = 2131558649;
			
			// aapt resource value: 0x7f0d022b
			public const int riempi = 2131558955;
			
			// aapt resource value: 0x7f0d0140
			public const int righe = 2131558720;
			
			// aapt resource value: 0x7f0d0154
			public const int right = 2131558740;
			
			// aapt resource value: 0x7f0d013d
			public const int rowm = 2131558717;
			
			// aapt resource value: 0x7f0d0143
			public const int rowp = 2131558723;
			
			// aapt resource value: 0x7f0d0261
			public const int sceltaTipo = 2131559009;
			
			// aapt resource value: 0x7f0d0106
			public const int scroll_cell = 2131558662;
			
			// aapt resource value: 0x7f0d0166
			public const int searchView = 2131558758;
			
			// aapt resource value: 0x7f0d017a
			public const int security = 2131558778;
			
			// aapt resource value: 0x7f0d00f4
			public const int sintesi = 2131558644;
			
			// aapt resource value: 0x7f0d016d
			public const int software = 2131558765;
			
			// aapt resource value: 0x7f0d025a
			public const int spinnerItem = 2131559002;
			
			// aapt resource value: 0x7f0d00f7
			public const int spinnervoice = 2131558647;
			
			// aapt resource value: 0x7f0d0076
			public const int structs = 2131558518;
			
			// aapt resource value: 0x7f0d01e3
			public const int strumenti = 2131558883;
			
			// aapt resource value: 0x7f0d0288
			public const int tableRow3 = 2131559048;
			
			// aapt resource value: 0x7f0d0275
			public const int testo = 2131559029;
			
			// aapt resource value: 0x7f0d027c
			public const int testosopra = 2131559036;
			
			// aapt resource value: 0x7f0d0272
			public const int testoverticale = 2131559026;
			
			// aapt resource value: 0x7f0d005d
			public const int textView1 = 2131558493;
			
			// aapt resource value: 0x7f0d0197
			public const int timescanBack = 2131558807;
			
			// aapt resource value: 0x7f0d0198
			public const int timescanS = 2131558808;
			
			// aapt resource value: 0x7f0d0196
			public const int timescanlist = 2131558806;
			
			// aapt resource value: 0x7f0d0003
			public const int title = 2131558403;
			
			// aapt resource value: 0x7f0d022f
			public const int titleBench = 2131558959;
			
			// aapt resource value: 0x7f0d023a
			public const int titleCell = 2131558970;
			
			// aapt resource value: 0x7f0d0150
			public const int top = 2131558736;
			
			// aapt resource value: 0x7f0d006f
			public const int txtconfirm = 2131558511;
			
			// aapt resource value: 0x7f0d006d
			public const int txtnew = 2131558509;
			
			// aapt resource value: 0x7f0d0005
			public const int txtnome = 2131558405;
			
			// aapt resource value: 0x7f0d006b
			public const int txtold = 2131558507;
			
			// aapt resource value: 0x7f0d00fb
			public const int txtregistra = 2131558651;
			
			// aapt resource value: 0x7f0d027a
			public const int underscore = 2131559034;
			
			// aapt resource value: 0x7f0d017e
			public const int valutation = 2131558782;
			
			// aapt resource value: 0x7f0d017d
			public const int versionInfo = 2131558781;
			
			// aapt resource value: 0x7f0d0180
			public const int website = 2131558784;
			
			// aapt resource value: 0x7f0d0118
			public const int widget = 2131558680;
			
			static Id ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Id ()
			{
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f080000
			public const int google_play_services_version = 2131230720;
			
			static Integer ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Integer ()
			{
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int activationLayout = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int activity_tab_main = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int AdminSideLayout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int antperimaTemplate = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int ApplicazioniLayout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int AttendiLayout = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int BackContentLayout = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int backupLayout = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int backupTemplate = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int BancoLayout = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int BenchVideoView = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int calibration_tab = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int CambiaLinguaLayout = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int cambiaPassLayout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int caricaStiliLayout = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int CMDLayout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int ColorPalette = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int ComandiGrigliaLayout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int ComandiLayout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int ComandoTestoLayout = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int Creastruttura = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int DialogMediaController = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int DialogMediaControllerLayout = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int dialogwidgetlayout = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int DimensioneTestoLayout = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int downloadPopupLayout = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int FileLayout = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int GrigliaLayout = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int ImageNavigationLayout = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int impostazioniLayout = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int InfoLayout = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int InputLayout = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int LatoUtenteLayout = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int licenceLayout = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int Main = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int MainLoaderLayout = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int MenuLayout = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int NomeLayout = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int PacsAdapter = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int PacsLayout = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int PaintLayout = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int privacyLayout = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int RegistrationLayout = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int RowTemplate = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int SalvaConNomeLayout = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int ScansioneLayout = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int ScegliMultimedialeLayout = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int SceltaBanco = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int SelezionaStrutturaLayout = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int SensoriLayout = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int SfondoGrigliaLayout = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int SignInLayout = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int SimpleSpinnerItemView = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int StileSingoloTemplate = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int StiliTemplate = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int TestoLayout = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int TutorialLayout = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int unit_test_tab = 2130903097;
			
			static Layout ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Layout ()
			{
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f070000
			public const int tab_main = 2131492864;
			
			static Menu ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Menu ()
			{
			}
		}
		
		public class Raw {
			
			// aapt resource value: 0x7f050000
			public const int pacssuggestions = 2131034112;
			
			static Raw ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Raw ()
			{
			}
		}
	}
}
#pragma warning restore 1591
