#pragma warning disable 1591

namespace DialogoBuilderLib
{
	/// <summary>
	///  Fornisce riferimenti alle risorse del progetto.
	///   AVVISO: questa è una classe generata automaticamente, non modificarla direttamente.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public class Array
		{
			
			public static int calibration_type_entries = 2131296256;
			
			public static int calibration_type_entry_values = 2131296257;
			
			public static int display_downsample_entries = 2131296261;
			
			public static int display_downsample_entry_values = 2131296262;
			
			public static int gain_mode_entries = 2131296264;
			
			public static int gain_mode_values = 2131296263;
			
			public static int gain_value_entries = 2131296266;
			
			public static int gain_value_values = 2131296265;
			
			public static int gaze_point_filter_mode_entries = 2131296258;
			
			public static int gaze_point_filter_mode_entry_values = 2131296259;
			
			public static int gaze_point_filter_values = 2131296260;

			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}

		public class Attribute
		{
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}

		public class Color
		{
			
			public static int Gray = 2131099658;
			
			public static int bg_white = 2131099648;
			
			public static int bg_white2 = 2131099650;
			
			public static int black_color = 2131099652;
			
			public static int blue = 2131099653;
			
			public static int contentblue = 2131099655;
			
			public static int contentred = 2131099657;
			
			public static int dialog = 2131099649;
			
			public static int font_enabled = 2131099651;
			
			public static int red = 2131099654;
			
			public static int rigaditesto_color = 2131099656;

			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}

		public class Dimension
		{
			
			public static int activity_horizontal_margin = 2131165184;
			
			public static int activity_vertical_margin = 2131165185;

			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}

		public class Drawable
		{
			
			public static int acolori = 2130837504;
			
			public static int alertdialog_icon = 2130837505;
			
			public static int animata = 2130837506;
			
			public static int anteprimaBorder = 2130837507;
			
			public static int anteprimaBorderAttiva = 2130837508;
			
			public static int ascaladigrigi = 2130837509;
			
			public static int automatica = 2130837510;
			
			public static int backanteprime = 2130837511;
			
			public static int backgroundseekfill = 2130837512;
			
			public static int backup = 2130837513;
			
			public static int banco = 2130837514;
			
			public static int BancoCmd = 2130837515;
			
			public static int BancoTesto = 2130837516;
			
			public static int barratonda = 2130837517;
			
			public static int Base = 2130837518;
			
			public static int bgbody = 2130837519;
			
			public static int blackCursor = 2130837520;
			
			public static int bodybg = 2130837521;
			
			public static int bold = 2130837522;
			
			public static int bolds = 2130837523;
			
			public static int borderanteprime = 2130837524;
			
			public static int borderbg = 2130837525;
			
			public static int borderblue = 2130837526;
			
			public static int bordercellyellow = 2130837527;
			
			public static int bordercmdsel = 2130837528;
			
			public static int borderdvi = 2130837529;
			
			public static int borderdvic = 2130837530;
			
			public static int borderdvicheck = 2130837531;
			
			public static int borderdvicshadow = 2130837532;
			
			public static int borderdvis = 2130837533;
			
			public static int borderdvischeck = 2130837534;
			
			public static int borderdvishadow = 2130837535;
			
			public static int borderred = 2130837536;
			
			public static int borderscavato = 2130837537;
			
			public static int borderscavatometallo = 2130837538;
			
			public static int bordersdvicmd = 2130837539;
			
			public static int bordersdvicmdmoving = 2130837540;
			
			public static int bordo = 2130837541;
			
			public static int bottone_vuoto = 2130837542;
			
			public static int bottone_vuotop = 2130837543;
			
			public static int bottoneverde = 2130837544;
			
			public static int bottoneverdep = 2130837545;
			
			public static int buttonclose = 2130837546;
			
			public static int buttondialog = 2130837547;
			
			public static int buttondialogdisallowed = 2130837548;
			
			public static int buttoninfo = 2130837549;
			
			public static int buttonregistra = 2130837550;
			
			public static int buttonsensore = 2130837551;
			
			public static int buttonstop = 2130837552;
			
			public static int Calcoli = 2130837553;
			
			public static int CambiaBanco = 2130837554;
			
			public static int caricaGriglia = 2130837555;
			
			public static int caricastruttura = 2130837556;
			
			public static int @checked = 2130837557;
			
			public static int CiaoA = 2130837558;
			
			public static int close = 2130837559;
			
			public static int closep = 2130837560;
			
			public static int Contagocce = 2130837561;
			
			public static int controlloTattile = 2130837562;
			
			public static int copia = 2130837563;
			
			public static int cover = 2130837564;
			
			public static int creaGriglia = 2130837565;
			
			public static int cursor = 2130837566;
			
			public static int DCloud = 2130837567;
			
			public static int deselezionaTutto = 2130837568;
			
			public static int dialog_icon = 2130837569;
			
			public static int dialogcheckbox = 2130837570;
			
			public static int Dim = 2130837571;
			
			public static int Dim1 = 2130837572;
			
			public static int Dim2 = 2130837573;
			
			public static int Dim3 = 2130837574;
			
			public static int Dim4 = 2130837575;
			
			public static int Dim5 = 2130837576;
			
			public static int Dim6 = 2130837577;
			
			public static int dir = 2130837578;
			
			public static int dlgfile = 2130837579;
			
			public static int down = 2130837580;
			
			public static int eliminaAppunto = 2130837581;
			
			public static int eliminaAppunto2 = 2130837582;
			
			public static int empty_bg = 2130837583;
			
			public static int esportastruttura = 2130837584;
			
			public static int estendi = 2130837585;
			
			public static int finale_arrow_down = 2130837586;
			
			public static int finale_arrow_dx = 2130837587;
			
			public static int finale_arrow_sx = 2130837588;
			
			public static int finale_arrow_up = 2130837589;
			
			public static int finale_middle_bt = 2130837590;
			
			public static int Gomma = 2130837591;
			
			public static int greeneye = 2130837592;
			
			public static int head_bg = 2130837593;
			
			public static int home = 2130837594;
			
			public static int homew = 2130837595;
			
			public static int iconAudio = 2130837596;
			
			public static int iconSwf = 2130837597;
			
			public static int iconVideo = 2130837598;
			
			public static int img_icon = 2130837599;
			
			public static int importastruttura = 2130837600;
			
			public static int incolla = 2130837601;
			
			public static int incollaCella = 2130837602;
			
			public static int incollaCont = 2130837603;
			
			public static int indietro_normale = 2130837604;
			
			public static int info = 2130837605;
			
			public static int infos = 2130837606;
			
			public static int italic = 2130837607;
			
			public static int italics = 2130837608;
			
			public static int label = 2130837609;
			
			public static int left = 2130837610;
			
			public static int LiveView = 2130837611;
			
			public static int load1 = 2130837612;
			
			public static int load11 = 2130837613;
			
			public static int load13 = 2130837614;
			
			public static int load15 = 2130837615;
			
			public static int load17 = 2130837616;
			
			public static int load19 = 2130837617;
			
			public static int load21 = 2130837618;
			
			public static int load23 = 2130837619;
			
			public static int load25 = 2130837620;
			
			public static int load27 = 2130837621;
			
			public static int load29 = 2130837622;
			
			public static int load3 = 2130837623;
			
			public static int load31 = 2130837624;
			
			public static int load33 = 2130837625;
			
			public static int load35 = 2130837626;
			
			public static int load5 = 2130837627;
			
			public static int load7 = 2130837628;
			
			public static int load9 = 2130837629;
			
			public static int loadingimage = 2130837630;
			
			public static int logo = 2130837631;
			
			public static int logo_dialog = 2130837632;
			
			public static int logo_dialog_trasparente = 2130837633;
			
			public static int logoloading = 2130837634;
			
			public static int longlabel = 2130837635;
			
			public static int Mano = 2130837636;
			
			public static int Matita = 2130837637;
			
			public static int modifica = 2130837638;
			
			public static int mostra2 = 2130837639;
			
			public static int Multimedia = 2130837640;
			
			public static int nascondi = 2130837641;
			
			public static int nav_chiudi = 2130837642;
			
			public static int nav_comando = 2130837643;
			
			public static int nav_fatto = 2130837644;
			
			public static int nav_immagine = 2130837645;
			
			public static int nav_indietro = 2130837646;
			
			public static int nav_indietro_right = 2130837647;
			
			public static int nav_informativa = 2130837648;
			
			public static int nav_nome = 2130837649;
			
			public static int nav_reset = 2130837650;
			
			public static int noimage = 2130837651;
			
			public static int Normale = 2130837652;
			
			public static int notchecked = 2130837653;
			
			public static int oculare = 2130837654;
			
			public static int Ovale = 2130837655;
			
			public static int path3980 = 2130837656;
			
			public static int percategoria = 2130837657;
			
			public static int perlettera = 2130837658;
			
			public static int piccolo_normale = 2130837659;
			
			public static int piccolo_normale1 = 2130837660;
			
			public static int piccolo_normale1s = 2130837661;
			
			public static int play = 2130837662;
			
			public static int pointer = 2130837663;
			
			public static int popupBackground = 2130837664;
			
			public static int PredictionCell = 2130837665;
			
			public static int progressseek = 2130837666;
			
			public static int progressseekfill = 2130837667;
			
			public static int redeye = 2130837668;
			
			public static int redo = 2130837669;
			
			public static int Rettangolo = 2130837670;
			
			public static int riduci = 2130837671;
			
			public static int Riempi = 2130837672;
			
			public static int right = 2130837673;
			
			public static int saltaahome = 2130837674;
			
			public static int saltaaprecedente = 2130837675;
			
			public static int saltaaprecedentebig = 2130837676;
			
			public static int saltaasuccessivabig = 2130837677;
			
			public static int saltaasucessiva = 2130837678;
			
			public static int saltirapidi = 2130837679;
			
			public static int saltospeciale = 2130837680;
			
			public static int sapiologo = 2130837681;
			
			public static int scanautomatica = 2130837682;
			
			public static int scanautomatica2 = 2130837683;
			
			public static int scanmanuale = 2130837684;
			
			public static int scanmanuale2 = 2130837685;
			
			public static int scansionabileOff = 2130837686;
			
			public static int Scopa = 2130837687;
			
			public static int scritturaBancoOff = 2130837688;
			
			public static int scritturaBancoOfft = 2130837689;
			
			public static int scrubber_control_normal_holo = 2130837690;
			
			public static int selezionabileOff = 2130837691;
			
			public static int selezionaStruttura = 2130837692;
			
			public static int selezionaTutto = 2130837693;
			
			public static int selezioneMultipla2 = 2130837694;
			
			public static int selezioneSingola = 2130837695;
			
			public static int sfondoadmin = 2130837696;
			
			public static int sfondolabel = 2130837697;
			
			public static int sound = 2130837698;
			
			public static int stampa = 2130837699;
			
			public static int statica = 2130837700;
			
			public static int stop = 2130837701;
			
			public static int strikeout = 2130837702;
			
			public static int strikeouts = 2130837703;
			
			public static int structSelector = 2130837704;
			
			public static int taglia = 2130837705;
			
			public static int target = 2130837706;
			
			public static int Tavolozza = 2130837707;
			
			public static int testo = 2130837708;
			
			public static int thumbseek = 2130837709;
			
			public static int top = 2130837710;
			
			public static int transparent = 2130837711;
			
			public static int uf_icon = 2130837712;
			
			public static int underline = 2130837713;
			
			public static int underlines = 2130837714;
			
			public static int undo = 2130837715;
			
			public static int unittestprogress = 2130837716;

			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id
		{
			
			public static int B = 2131427516;
			
			public static int B1 = 2131427522;
			
			public static int B1S = 2131427524;
			
			public static int B1SBack = 2131427523;
			
			public static int B2 = 2131427528;
			
			public static int B2S = 2131427530;
			
			public static int B2SBack = 2131427529;
			
			public static int BS = 2131427518;
			
			public static int BSBack = 2131427517;
			
			public static int C = 2131427539;
			
			public static int C2 = 2131427550;
			
			public static int C2S = 2131427552;
			
			public static int C2SBack = 2131427551;
			
			public static int COLORI = 2131427816;
			
			public static int CONTAGOCCE = 2131427813;
			
			public static int CS = 2131427541;
			
			public static int CSBack = 2131427540;
			
			public static int DIMENSIONI = 2131427815;
			
			public static int LINEA = 2131427810;
			
			public static int M = 2131427544;
			
			public static int MATITA = 2131427809;
			
			public static int MS = 2131427546;
			
			public static int MSBack = 2131427545;
			
			public static int OVALE = 2131427812;
			
			public static int P = 2131427565;
			
			public static int PULISCI = 2131427817;
			
			public static int RETTANGOLO = 2131427811;
			
			public static int RIEMPI = 2131427814;
			
			public static int StartUnitTestBtn = 2131427974;
			
			public static int T = 2131427534;
			
			public static int TS = 2131427536;
			
			public static int TSBack = 2131427535;
			
			public static int TryReconnectBtn = 2131427975;
			
			public static int UnitTestProgress = 2131427972;
			
			public static int UnitTestTextView = 2131427971;
			
			public static int action_settings = 2131427978;
			
			public static int actuallanguage = 2131427693;
			
			public static int aggB = 2131427519;
			
			public static int aggB1 = 2131427525;
			
			public static int aggB2 = 2131427531;
			
			public static int aggC = 2131427542;
			
			public static int aggC2 = 2131427553;
			
			public static int aggM = 2131427547;
			
			public static int aggP = 2131427566;
			
			public static int aggT = 2131427537;
			
			public static int all = 2131427336;
			
			public static int ant = 2131427335;
			
			public static int anteprima = 2131427378;
			
			public static int anteprima1 = 2131427590;
			
			public static int anteprima2 = 2131427592;
			
			public static int anteprimastrutture = 2131427607;
			
			public static int antname = 2131427334;
			
			public static int apps = 2131427339;
			
			public static int askpass = 2131427704;
			
			public static int autoLearn = 2131427697;
			
			public static int avvioauto = 2131427691;
			
			public static int backAppunti = 2131427654;
			
			public static int backups = 2131427389;
			
			public static int barrato = 2131427960;
			
			public static int blocchi = 2131427738;
			
			public static int bloccoAttivo = 2131427875;
			
			public static int body = 2131427579;
			
			public static int bodyScroll = 2131427911;
			
			public static int bold = 2131427957;
			
			public static int btn1x1 = 2131427672;
			
			public static int btn2x1 = 2131427673;
			
			public static int btn2x2 = 2131427674;
			
			public static int btn3x2 = 2131427675;
			
			public static int btn4x3 = 2131427676;
			
			public static int btn8x4 = 2131427677;
			
			public static int btn8x5 = 2131427678;
			
			public static int btnAttiva = 2131427428;
			
			public static int btnCarica = 2131427945;
			
			public static int btnCompra = 2131427429;
			
			public static int btnConferma = 2131427947;
			
			public static int btnConfirm = 2131427430;
			
			public static int btnFoto = 2131427371;
			
			public static int btnLettersLess = 2131427699;
			
			public static int btnLettersMore = 2131427701;
			
			public static int btnLocale = 2131427369;
			
			public static int btnNorma = 2131427822;
			
			public static int btnPaint = 2131427374;
			
			public static int btnRegistra = 2131427821;
			
			public static int btnRipulisci = 2131427376;
			
			public static int btnSalva = 2131427946;
			
			public static int btnSave = 2131427375;
			
			public static int btnWeb = 2131427370;
			
			public static int btnanimata = 2131427789;
			
			public static int btnannulla = 2131427329;
			
			public static int btnascolta = 2131427577;
			
			public static int btnattiva = 2131427762;
			
			public static int btnavviastruttura = 2131427763;
			
			public static int btnback = 2131427438;
			
			public static int btnbackup = 2131427755;
			
			public static int btnbiancoenero = 2131427793;
			
			public static int btncambialingua = 2131427694;
			
			public static int btncambiapass = 2131427705;
			
			public static int btncambiapassword = 2131427757;
			
			public static int btncancellasalto = 2131427584;
			
			public static int btncarica = 2131427391;
			
			public static int btncategory = 2131427783;
			
			public static int btnclose = 2131427337;
			
			public static int btncolori = 2131427795;
			
			public static int btncomandi = 2131427966;
			
			public static int btncondividi = 2131427756;
			
			public static int btncreastruttura = 2131427753;
			
			public static int btndown = 2131427862;
			
			public static int btnesegui = 2131427856;
			
			public static int btnfatt = 2131427507;
			
			public static int btnfw = 2131427441;
			
			public static int btngestionesensori = 2131427874;
			
			public static int btnhardkey = 2131427907;
			
			public static int btnleft = 2131427853;
			
			public static int btnletter = 2131427781;
			
			public static int btnmodificagriglia = 2131427582;
			
			public static int btnmodificagriglia2 = 2131427586;
			
			public static int btnmodificastrutture = 2131427754;
			
			public static int btnplay = 2131427869;
			
			public static int btnprint = 2131427904;
			
			public static int btnregistra = 2131427575;
			
			public static int btnresetdictionary = 2131427702;
			
			public static int btnright = 2131427859;
			
			public static int btnsalva = 2131427332;
			
			public static int btnselezionescansione = 2131427764;
			
			public static int btnsensore = 2131427844;
			
			public static int btnshowhide = 2131427774;
			
			public static int btnstatic = 2131427787;
			
			public static int btnstop = 2131427872;
			
			public static int btnsu = 2131427849;
			
			public static int buline = 2131427392;
			
			public static int buttonSaveScoreRender = 2131427424;
			
			public static int buttonStartCal = 2131427425;
			
			public static int buttonUpdateCal = 2131427423;
			
			public static int buttons = 2131427367;
			
			public static int caricaSfondo = 2131427638;
			
			public static int cbAnimated = 2131427788;
			
			public static int cbBlackandwhite = 2131427792;
			
			public static int cbCategories = 2131427782;
			
			public static int cbColored = 2131427794;
			
			public static int cbLetter = 2131427780;
			
			public static int cbRemember = 2131427689;
			
			public static int cbStatic = 2131427786;
			
			public static int cella = 2131427928;
			
			public static int celleAppunti = 2131427655;
			
			public static int cellmenu_item = 2131427668;
			
			public static int cercaComando = 2131427512;
			
			public static int cleanupBtn = 2131427976;
			
			public static int closer = 2131427929;
			
			public static int cmdimage = 2131427445;
			
			public static int cmdline = 2131427444;
			
			public static int cmdname = 2131427447;
			
			public static int cmdoptions = 2131427448;
			
			public static int colm = 2131427643;
			
			public static int colonne = 2131427646;
			
			public static int colp = 2131427649;
			
			public static int comandiGriglia = 2131427639;
			
			public static int comandiScelti = 2131427509;
			
			public static int comandiSceltiCont = 2131427510;
			
			public static int contAppunti = 2131427656;
			
			public static int content = 2131427659;
			
			public static int creaCella = 2131427637;
			
			public static int creaCellaAut = 2131427636;
			
			public static int decrementa = 2131427613;
			
			public static int decreto = 2131427818;
			
			public static int delete = 2131427394;
			
			public static int descrizione = 2131427556;
			
			public static int dimBordi = 2131427943;
			
			public static int divider = 2131427930;
			
			public static int down = 2131427667;
			
			public static int effettoSfondo = 2131427728;
			
			public static int estendi = 2131427910;
			
			public static int estendiC = 2131427384;
			
			public static int estendiF = 2131427385;
			
			public static int etCity = 2131427919;
			
			public static int etEmail = 2131427917;
			
			public static int etName = 2131427913;
			
			public static int etPromo = 2131427924;
			
			public static int etSerial = 2131427922;
			
			public static int etSurname = 2131427915;
			
			public static int files = 2131427829;
			
			public static int fontname = 2131427824;
			
			public static int fragment_container = 2131427333;
			
			public static int fwAppunti = 2131427657;
			
			public static int generale = 2131427377;
			
			public static int geoloc_anim = 2131427416;
			
			public static int grandezzaPunto = 2131427866;
			
			public static int gsa = 2131427765;
			
			public static int hand = 2131427970;
			
			public static int head = 2131427341;
			
			public static int horizontalListBench = 2131427885;
			
			public static int horizontalListCell = 2131427896;
			
			public static int imageNavTitle = 2131427682;
			
			public static int imageView1 = 2131427417;
			
			public static int imgFile = 2131427620;
			
			public static int img_down_left = 2131427595;
			
			public static int img_down_middle = 2131427598;
			
			public static int img_down_right = 2131427600;
			
			public static int imgauto = 2131427834;
			
			public static int imgbu = 2131427750;
			
			public static int imgcalcoli = 2131427892;
			
			public static int imgchiudi = 2131427364;
			
			public static int imgcomando = 2131427351;
			
			public static int imgcopia = 2131427626;
			
			public static int imgdcloud = 2131427747;
			
			public static int imgestendi = 2131427806;
			
			public static int imgfatto = 2131427358;
			
			public static int imgimmagine = 2131427345;
			
			public static int imgincollaCella = 2131427629;
			
			public static int imgincollaContenuti = 2131427632;
			
			public static int imgindietro = 2131427361;
			
			public static int imgindietror = 2131427797;
			
			public static int imgliveview = 2131427901;
			
			public static int imgmanuale = 2131427837;
			
			public static int imgmulti = 2131427894;
			
			public static int imgmultipla = 2131427670;
			
			public static int imgnome = 2131427635;
			
			public static int imgnormale = 2131427899;
			
			public static int imgoculare = 2131427840;
			
			public static int imgprediction = 2131427903;
			
			public static int imgreset = 2131427355;
			
			public static int imgsimboli = 2131427890;
			
			public static int imgstrumento = 2131427803;
			
			public static int imgtaglia = 2131427623;
			
			public static int imgtesti = 2131427888;
			
			public static int imgtesto = 2131427348;
			
			public static int imgtouch = 2131427831;
			
			public static int imgtutto = 2131427680;
			
			public static int incrementa = 2131427611;
			
			public static int infoprivacy = 2131427819;
			
			public static int ingrandisci = 2131427881;
			
			public static int italic = 2131427958;
			
			public static int jeval = 2131427745;
			
			public static int language = 2131427692;
			
			public static int lblActualPath = 2131427686;
			
			public static int lblAltro = 2131427883;
			
			public static int lblB = 2131427520;
			
			public static int lblB1 = 2131427526;
			
			public static int lblB2 = 2131427532;
			
			public static int lblBordo = 2131427944;
			
			public static int lblC = 2131427407;
			
			public static int lblC2 = 2131427554;
			
			public static int lblCA = 2131427401;
			
			public static int lblCAS = 2131427404;
			
			public static int lblCR = 2131427967;
			
			public static int lblCity = 2131427918;
			
			public static int lblColore = 2131427790;
			
			public static int lblColore1 = 2131427720;
			
			public static int lblColore2 = 2131427724;
			
			public static int lblColoreBordo = 2131427939;
			
			public static int lblColoreSfondo = 2131427729;
			
			public static int lblEffettoSfondo = 2131427727;
			
			public static int lblEmail = 2131427916;
			
			public static int lblEstendi = 2131427935;
			
			public static int lblF = 2131427411;
			
			public static int lblFacoltativa = 2131427926;
			
			public static int lblFilters = 2131427773;
			
			public static int lblImp = 2131427743;
			
			public static int lblM = 2131427548;
			
			public static int lblMessage = 2131427820;
			
			public static int lblName = 2131427912;
			
			public static int lblNavigation = 2131427778;
			
			public static int lblNumBlocchi = 2131427741;
			
			public static int lblNumero = 2131427876;
			
			public static int lblP = 2131427567;
			
			public static int lblPath = 2131427687;
			
			public static int lblPromo = 2131427923;
			
			public static int lblS = 2131427415;
			
			public static int lblSerial = 2131427921;
			
			public static int lblSpessoreBordo = 2131427942;
			
			public static int lblSurname = 2131427914;
			
			public static int lblT = 2131427538;
			
			public static int lblTipo = 2131427932;
			
			public static int lblValida = 2131427925;
			
			public static int lbl_nome = 2131427826;
			
			public static int lbl_path = 2131427828;
			
			public static int lblanteprima = 2131427380;
			
			public static int lblappunti = 2131427652;
			
			public static int lblauto = 2131427835;
			
			public static int lblavvia = 2131427870;
			
			public static int lblbu = 2131427751;
			
			public static int lblchiudi = 2131427365;
			
			public static int lblcolore = 2131427801;
			
			public static int lblcomando = 2131427352;
			
			public static int lblcopia = 2131427627;
			
			public static int lblcurrenttime = 2131427602;
			
			public static int lbldcloud = 2131427748;
			
			public static int lblendtime = 2131427604;
			
			public static int lblesegui = 2131427857;
			
			public static int lblestendi = 2131427807;
			
			public static int lblfatto = 2131427359;
			
			public static int lblferma = 2131427873;
			
			public static int lblgiu = 2131427863;
			
			public static int lblgrandezza = 2131427865;
			
			public static int lblimmagine = 2131427346;
			
			public static int lblincollaCella = 2131427630;
			
			public static int lblincollaContenuti = 2131427633;
			
			public static int lblindietro = 2131427362;
			
			public static int lblindietror = 2131427798;
			
			public static int lblleft = 2131427854;
			
			public static int lblmanuale = 2131427838;
			
			public static int lblmultipla = 2131427671;
			
			public static int lblnome = 2131427570;
			
			public static int lbloculare = 2131427841;
			
			public static int lblposition = 2131427950;
			
			public static int lblreset = 2131427356;
			
			public static int lblright = 2131427860;
			
			public static int lblselecttitle = 2131427504;
			
			public static int lblsensore = 2131427845;
			
			public static int lblsensorecollegato = 2131427906;
			
			public static int lblstrum = 2131427804;
			
			public static int lblsu = 2131427850;
			
			public static int lbltaglia = 2131427624;
			
			public static int lbltesto = 2131427349;
			
			public static int lbltouch = 2131427832;
			
			public static int lbltutto = 2131427681;
			
			public static int lbltxt = 2131427953;
			
			public static int lblvoce = 2131427571;
			
			public static int left = 2131427663;
			
			public static int leggi = 2131427882;
			
			public static int lettersToPredict = 2131427698;
			
			public static int libraries = 2131427744;
			
			public static int licenze = 2131427712;
			
			public static int lil = 2131427658;
			
			public static int lineAll = 2131427608;
			
			public static int lineAltro = 2131427878;
			
			public static int lineApp = 2131427338;
			
			public static int lineAttesa = 2131427340;
			
			public static int lineAuto = 2131427609;
			
			public static int lineB = 2131427515;
			
			public static int lineB1 = 2131427521;
			
			public static int lineB2 = 2131427527;
			
			public static int lineBlocchi = 2131427736;
			
			public static int lineBordo = 2131427937;
			
			public static int lineBottom = 2131427666;
			
			public static int lineButtons = 2131427427;
			
			public static int lineC = 2131427399;
			
			public static int lineC2 = 2131427549;
			
			public static int lineCR = 2131427963;
			
			public static int lineCont = 2131427601;
			
			public static int lineDecrementa = 2131427612;
			
			public static int lineF = 2131427409;
			
			public static int lineFile = 2131427619;
			
			public static int lineFilters = 2131427775;
			
			public static int lineGooglePlus = 2131427823;
			
			public static int lineGriglie = 2131427442;
			
			public static int lineIncrementa = 2131427610;
			
			public static int lineInfo = 2131427390;
			
			public static int lineIntB = 2131427557;
			
			public static int lineIntB1 = 2131427558;
			
			public static int lineIntB2 = 2131427559;
			
			public static int lineIntC = 2131427561;
			
			public static int lineIntM = 2131427562;
			
			public static int lineIntP = 2131427564;
			
			public static int lineIntT = 2131427560;
			
			public static int lineLeft = 2131427662;
			
			public static int lineLingua = 2131427426;
			
			public static int lineM = 2131427543;
			
			public static int lineManuale = 2131427614;
			
			public static int lineMessage = 2131427616;
			
			public static int lineNavigation = 2131427777;
			
			public static int lineOpzioni = 2131427716;
			
			public static int lineP = 2131427563;
			
			public static int linePath = 2131427684;
			
			public static int lineRegistra = 2131427573;
			
			public static int lineRiempi = 2131427383;
			
			public static int lineRight = 2131427664;
			
			public static int lineS = 2131427413;
			
			public static int lineScelta = 2131427886;
			
			public static int lineSceltaCell = 2131427897;
			
			public static int lineSelMultipla = 2131427669;
			
			public static int lineSelTutto = 2131427679;
			
			public static int lineSensori = 2131427905;
			
			public static int lineSerial = 2131427920;
			
			public static int lineSfondo = 2131427718;
			
			public static int lineSintesi = 2131427568;
			
			public static int lineT = 2131427533;
			
			public static int lineTipologia = 2131427784;
			
			public static int lineTop = 2131427660;
			
			public static int line_AllFilters = 2131427776;
			
			public static int line_RememberPath = 2131427688;
			
			public static int line_actPath = 2131427685;
			
			public static int line_all = 2131427449;
			
			public static int line_altro = 2131427877;
			
			public static int line_anteprima = 2131427395;
			
			public static int line_anteprimadue = 2131427396;
			
			public static int line_anteprime = 2131427715;
			
			public static int line_appunti = 2131427650;
			
			public static int line_auto = 2131427833;
			
			public static int line_b = 2131427331;
			
			public static int line_basecenter = 2131427589;
			
			public static int line_blocchi = 2131427735;
			
			public static int line_body = 2131427366;
			
			public static int line_bordo = 2131427936;
			
			public static int line_btn = 2131427580;
			
			public static int line_btn1 = 2131427368;
			
			public static int line_btn2 = 2131427373;
			
			public static int line_btn3 = 2131427761;
			
			public static int line_btncenter = 2131427583;
			
			public static int line_btnleft = 2131427581;
			
			public static int line_btnright = 2131427585;
			
			public static int line_btns = 2131427752;
			
			public static int line_bu = 2131427749;
			
			public static int line_buttons = 2131427397;
			
			public static int line_calcoli = 2131427891;
			
			public static int line_cattuale = 2131427403;
			
			public static int line_cattuale1 = 2131427722;
			
			public static int line_cattuale2 = 2131427726;
			
			public static int line_cattualeb = 2131427402;
			
			public static int line_cattualeb1 = 2131427721;
			
			public static int line_cattualeb2 = 2131427725;
			
			public static int line_cattualebbordo = 2131427940;
			
			public static int line_cattualebordo = 2131427941;
			
			public static int line_cattualebs = 2131427405;
			
			public static int line_cattuales = 2131427406;
			
			public static int line_celleAppunti = 2131427653;
			
			public static int line_center = 2131427588;
			
			public static int line_centerpos = 2131427851;
			
			public static int line_chiudi = 2131427363;
			
			public static int line_col = 2131427398;
			
			public static int line_color = 2131427400;
			
			public static int line_colorBordo = 2131427938;
			
			public static int line_colorSfondo = 2131427719;
			
			public static int line_color_fatt = 2131427502;
			
			public static int line_color_fatt1 = 2131427503;
			
			public static int line_color_fatt2 = 2131427506;
			
			public static int line_color_left = 2131427450;
			
			public static int line_color_right = 2131427501;
			
			public static int line_colore = 2131427799;
			
			public static int line_colore_icon = 2131427800;
			
			public static int line_colors = 2131427791;
			
			public static int line_colorsel = 2131427505;
			
			public static int line_comandi = 2131427511;
			
			public static int line_comandiInterni = 2131427513;
			
			public static int line_comandiScelti = 2131427508;
			
			public static int line_comandicontainer = 2131427965;
			
			public static int line_comandirapidi = 2131427964;
			
			public static int line_commando = 2131427350;
			
			public static int line_copia = 2131427625;
			
			public static int line_cr = 2131427962;
			
			public static int line_dcloud = 2131427746;
			
			public static int line_descrition = 2131427555;
			
			public static int line_edit = 2131427952;
			
			public static int line_estendi = 2131427805;
			
			public static int line_extcont = 2131427758;
			
			public static int line_f = 2131427871;
			
			public static int line_fatto = 2131427357;
			
			public static int line_five_five = 2131427482;
			
			public static int line_five_four = 2131427481;
			
			public static int line_five_one = 2131427478;
			
			public static int line_five_sev = 2131427484;
			
			public static int line_five_six = 2131427483;
			
			public static int line_five_three = 2131427480;
			
			public static int line_five_two = 2131427479;
			
			public static int line_font = 2131427408;
			
			public static int line_fontlist = 2131427410;
			
			public static int line_footer = 2131427593;
			
			public static int line_footer_left = 2131427594;
			
			public static int line_footer_right = 2131427599;
			
			public static int line_footermove = 2131427596;
			
			public static int line_four_five = 2131427474;
			
			public static int line_four_four = 2131427473;
			
			public static int line_four_one = 2131427470;
			
			public static int line_four_sev = 2131427476;
			
			public static int line_four_six = 2131427475;
			
			public static int line_four_three = 2131427472;
			
			public static int line_four_two = 2131427471;
			
			public static int line_headbtn = 2131427578;
			
			public static int line_headbtndx = 2131427353;
			
			public static int line_headbtnsx = 2131427342;
			
			public static int line_immagine = 2131427344;
			
			public static int line_impAltro = 2131427879;
			
			public static int line_impBlocchi = 2131427737;
			
			public static int line_incollaCella = 2131427628;
			
			public static int line_incollaContenuti = 2131427631;
			
			public static int line_indietro = 2131427360;
			
			public static int line_indietror = 2131427796;
			
			public static int line_info = 2131427968;
			
			public static int line_intcont = 2131427759;
			
			public static int line_lblanteprima = 2131427379;
			
			public static int line_left_right = 2131427597;
			
			public static int line_list = 2131427760;
			
			public static int line_liveview = 2131427900;
			
			public static int line_logo = 2131427343;
			
			public static int line_manuale = 2131427836;
			
			public static int line_move = 2131427969;
			
			public static int line_multi = 2131427893;
			
			public static int line_navigation = 2131427779;
			
			public static int line_nome = 2131427634;
			
			public static int line_nomi = 2131427437;
			
			public static int line_normale = 2131427898;
			
			public static int line_numBlocchi = 2131427739;
			
			public static int line_nuvola = 2131427768;
			
			public static int line_oculare = 2131427839;
			
			public static int line_opt = 2131427955;
			
			public static int line_options = 2131427948;
			
			public static int line_p = 2131427868;
			
			public static int line_play = 2131427867;
			
			public static int line_position = 2131427949;
			
			public static int line_positioninterno = 2131427847;
			
			public static int line_prediction = 2131427902;
			
			public static int line_principale = 2131427714;
			
			public static int line_reset = 2131427354;
			
			public static int line_righe_colonne = 2131427640;
			
			public static int line_rowcolcenter = 2131427644;
			
			public static int line_rowcolleft = 2131427641;
			
			public static int line_rowcolright = 2131427647;
			
			public static int line_salva = 2131427827;
			
			public static int line_sceltaTipo = 2131427933;
			
			public static int line_sensori = 2131427842;
			
			public static int line_sev_five = 2131427498;
			
			public static int line_sev_four = 2131427497;
			
			public static int line_sev_one = 2131427494;
			
			public static int line_sev_sev = 2131427500;
			
			public static int line_sev_six = 2131427499;
			
			public static int line_sev_three = 2131427496;
			
			public static int line_sev_two = 2131427495;
			
			public static int line_sfondo = 2131427717;
			
			public static int line_simboli = 2131427889;
			
			public static int line_simula = 2131427843;
			
			public static int line_simulaManuale = 2131427846;
			
			public static int line_simulaOculare = 2131427864;
			
			public static int line_six_five = 2131427490;
			
			public static int line_six_four = 2131427489;
			
			public static int line_six_one = 2131427486;
			
			public static int line_six_sev = 2131427492;
			
			public static int line_six_six = 2131427491;
			
			public static int line_six_three = 2131427488;
			
			public static int line_six_two = 2131427487;
			
			public static int line_size = 2131427412;
			
			public static int line_sizelist = 2131427414;
			
			public static int line_stile = 2131427956;
			
			public static int line_strumento = 2131427802;
			
			public static int line_taglia = 2131427622;
			
			public static int line_testi = 2131427887;
			
			public static int line_testo = 2131427347;
			
			public static int line_testoAppunti = 2131427651;
			
			public static int line_testochiudi = 2131427825;
			
			public static int line_three_five = 2131427466;
			
			public static int line_three_four = 2131427465;
			
			public static int line_three_one = 2131427462;
			
			public static int line_three_sev = 2131427468;
			
			public static int line_three_six = 2131427467;
			
			public static int line_three_three = 2131427464;
			
			public static int line_three_two = 2131427463;
			
			public static int line_time = 2131427730;
			
			public static int line_touch = 2131427830;
			
			public static int line_two_five = 2131427458;
			
			public static int line_two_four = 2131427457;
			
			public static int line_two_one = 2131427454;
			
			public static int line_two_sev = 2131427460;
			
			public static int line_two_six = 2131427459;
			
			public static int line_two_three = 2131427456;
			
			public static int line_two_two = 2131427455;
			
			public static int line_type = 2131427785;
			
			public static int line_vuotal_center = 2131427591;
			
			public static int linebackup = 2131427388;
			
			public static int linecolorselect = 2131427451;
			
			public static int linefive = 2131427477;
			
			public static int linefour = 2131427469;
			
			public static int lineinfo = 2131427446;
			
			public static int linemyframe = 2131427381;
			
			public static int lineone = 2131427452;
			
			public static int lineopzioni = 2131427908;
			
			public static int lineopzionisfondo = 2131427909;
			
			public static int lineotheroptions = 2131427382;
			
			public static int linesev = 2131427493;
			
			public static int linesix = 2131427485;
			
			public static int linethree = 2131427461;
			
			public static int linetitolo = 2131427770;
			
			public static int linetwo = 2131427453;
			
			public static int listCategorie = 2131427514;
			
			public static int listForme = 2131427931;
			
			public static int listStrutture = 2131427439;
			
			public static int load = 2131427977;
			
			public static int loader = 2131427766;
			
			public static int mail = 2131427710;
			
			public static int mantieniProporzioni = 2131427386;
			
			public static int manual = 2131427708;
			
			public static int manuale = 2131427615;
			
			public static int menoBlocchi = 2131427740;
			
			public static int menustrutt = 2131427372;
			
			public static int message = 2131427617;
			
			public static int nascosto = 2131427723;
			
			public static int newPass = 2131427433;
			
			public static int newPassConfirm = 2131427435;
			
			public static int nletters = 2131427700;
			
			public static int nome = 2131427393;
			
			public static int nomeFile = 2131427621;
			
			public static int nomeStrutturaAttuale = 2131427606;
			
			public static int nomi = 2131427440;
			
			public static int nonAnimare = 2131427387;
			
			public static int number = 2131427711;
			
			public static int oldPass = 2131427431;
			
			public static int opzioni = 2131427771;
			
			public static int orderByUsing = 2131427696;
			
			public static int pacsTitle = 2131427772;
			
			public static int piuBlocchi = 2131427742;
			
			public static int posbottom = 2131427861;
			
			public static int poscenter = 2131427855;
			
			public static int position = 2131427769;
			
			public static int posleft = 2131427852;
			
			public static int posright = 2131427858;
			
			public static int postop = 2131427848;
			
			public static int prediction = 2131427695;
			
			public static int privacy = 2131427713;
			
			public static int progress = 2131427603;
			
			public static int progressBar = 2131427618;
			
			public static int progressText = 2131427767;
			
			public static int provaaa = 2131427734;
			
			public static int radio16pt = 2131427422;
			
			public static int radio5pt = 2131427420;
			
			public static int radio9pt = 2131427421;
			
			public static int radioGroupCalType = 2131427419;
			
			public static int registra = 2131427574;
			
			public static int riempi = 2131427880;
			
			public static int righe = 2131427645;
			
			public static int right = 2131427665;
			
			public static int rowm = 2131427642;
			
			public static int rowp = 2131427648;
			
			public static int sceltaTipo = 2131427934;
			
			public static int scroll_cell = 2131427587;
			
			public static int searchView = 2131427683;
			
			public static int security = 2131427703;
			
			public static int sintesi = 2131427569;
			
			public static int software = 2131427690;
			
			public static int spinnerItem = 2131427927;
			
			public static int spinnervoice = 2131427572;
			
			public static int structs = 2131427443;
			
			public static int strumenti = 2131427808;
			
			public static int tableRow3 = 2131427973;
			
			public static int testo = 2131427954;
			
			public static int testosopra = 2131427961;
			
			public static int testoverticale = 2131427951;
			
			public static int textView1 = 2131427418;
			
			public static int timescanBack = 2131427732;
			
			public static int timescanS = 2131427733;
			
			public static int timescanlist = 2131427731;
			
			public static int title = 2131427328;
			
			public static int titleBench = 2131427884;
			
			public static int titleCell = 2131427895;
			
			public static int top = 2131427661;
			
			public static int txtconfirm = 2131427436;
			
			public static int txtnew = 2131427434;
			
			public static int txtnome = 2131427330;
			
			public static int txtold = 2131427432;
			
			public static int txtregistra = 2131427576;
			
			public static int underscore = 2131427959;
			
			public static int valutation = 2131427707;
			
			public static int versionInfo = 2131427706;
			
			public static int website = 2131427709;
			
			public static int widget = 2131427605;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}

		public class Layout
		{
			
			public static int activationLayout = 2130903040;
			
			public static int activity_tab_main = 2130903041;
			
			public static int AdminSideLayout = 2130903042;
			
			public static int antperimaTemplate = 2130903043;
			
			public static int ApplicazioniLayout = 2130903044;
			
			public static int AttendiLayout = 2130903045;
			
			public static int BackContentLayout = 2130903046;
			
			public static int backupLayout = 2130903047;
			
			public static int backupTemplate = 2130903048;
			
			public static int BancoLayout = 2130903049;
			
			public static int BenchVideoView = 2130903050;
			
			public static int calibration_tab = 2130903051;
			
			public static int CambiaLinguaLayout = 2130903052;
			
			public static int cambiaPassLayout = 2130903053;
			
			public static int caricaStiliLayout = 2130903054;
			
			public static int CMDLayout = 2130903055;
			
			public static int ColorPalette = 2130903056;
			
			public static int ComandiGrigliaLayout = 2130903057;
			
			public static int ComandiLayout = 2130903058;
			
			public static int ComandoTestoLayout = 2130903059;
			
			public static int Creastruttura = 2130903060;
			
			public static int DialogMediaController = 2130903061;
			
			public static int DialogMediaControllerLayout = 2130903062;
			
			public static int dialogwidgetlayout = 2130903063;
			
			public static int DimensioneTestoLayout = 2130903064;
			
			public static int downloadPopupLayout = 2130903065;
			
			public static int FileLayout = 2130903066;
			
			public static int GrigliaLayout = 2130903067;
			
			public static int ImageNavigationLayout = 2130903068;
			
			public static int impostazioniLayout = 2130903069;
			
			public static int InfoLayout = 2130903070;
			
			public static int InputLayout = 2130903071;
			
			public static int LatoUtenteLayout = 2130903072;
			
			public static int licenceLayout = 2130903073;
			
			public static int Main = 2130903074;
			
			public static int MainLoaderLayout = 2130903075;
			
			public static int MenuLayout = 2130903076;
			
			public static int NomeLayout = 2130903077;
			
			public static int PacsAdapter = 2130903078;
			
			public static int PacsLayout = 2130903079;
			
			public static int PaintLayout = 2130903080;
			
			public static int privacyLayout = 2130903081;
			
			public static int RegistrationLayout = 2130903082;
			
			public static int RowTemplate = 2130903083;
			
			public static int SalvaConNomeLayout = 2130903084;
			
			public static int ScansioneLayout = 2130903085;
			
			public static int ScegliMultimedialeLayout = 2130903086;
			
			public static int SceltaBanco = 2130903087;
			
			public static int SelezionaStrutturaLayout = 2130903088;
			
			public static int SensoriLayout = 2130903089;
			
			public static int SfondoGrigliaLayout = 2130903090;
			
			public static int SignInLayout = 2130903091;
			
			public static int SimpleSpinnerItemView = 2130903092;
			
			public static int StileSingoloTemplate = 2130903093;
			
			public static int StiliTemplate = 2130903094;
			
			public static int TestoLayout = 2130903095;
			
			public static int TutorialLayout = 2130903096;
			
			public static int unit_test_tab = 2130903097;

			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}

		public class Menu
		{
			
			public static int tab_main = 2131361792;

			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}

		public class Raw
		{
			
			public static int pacssuggestions = 2131034112;

			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}

		public class String
		{
			
			public static int UnitTestBtnText = 2131231504;
			
			public static int UnitTestText = 2131231505;
			
			public static int action_settings = 2131231503;
			
			public static int actuallanguage = 2131230748;
			
			public static int alertAlreadyRunned = 2131230918;
			
			public static int alertAvaiableVoiceTitle = 2131230919;
			
			public static int alertBanTitle = 2131230921;
			
			public static int alertBannedAccount = 2131230920;
			
			public static int alertBtnAccept = 2131230922;
			
			public static int alertBtnDecline = 2131230923;
			
			public static int alertBtnDemoVersion = 2131230924;
			
			public static int alertBtnDontSave = 2131230925;
			
			public static int alertBtnLoginWithGoogleP = 2131230926;
			
			public static int alertBtnNegative = 2131230927;
			
			public static int alertBtnNo = 2131230928;
			
			public static int alertBtnPlayerVersion = 2131230929;
			
			public static int alertBtnPositive = 2131230930;
			
			public static int alertBtnProVersion = 2131230931;
			
			public static int alertBtnSave = 2131230932;
			
			public static int alertBtnYes = 2131230933;
			
			public static int alertCantApplyTitle = 2131230934;
			
			public static int alertCantCreateTitle = 2131230935;
			
			public static int alertCantEditTitle = 2131230936;
			
			public static int alertCantPrintTitle = 2131230937;
			
			public static int alertCantRunTitle = 2131230938;
			
			public static int alertCantSaveTitle = 2131230939;
			
			public static int alertCodeTitle = 2131230940;
			
			public static int alertConnectionErrorTitle = 2131230941;
			
			public static int alertContactAssistance = 2131230942;
			
			public static int alertDefaultGridNotFound = 2131230943;
			
			public static int alertDefaultStructureNotFound = 2131230944;
			
			public static int alertDownloadErrorTitle = 2131230945;
			
			public static int alertDownloadRequestTitle = 2131230946;
			
			public static int alertErrorTitle = 2131230947;
			
			public static int alertEulaTitle = 2131230948;
			
			public static int alertExitTitle = 2131230949;
			
			public static int alertGenericTitle = 2131230950;
			
			public static int alertInvalidCodeTitle = 2131230951;
			
			public static int alertInvalidLicenceTitle = 2131230952;
			
			public static int alertLiveViewAlreadyExist = 2131230953;
			
			public static int alertLoginRequestTitle = 2131230954;
			
			public static int alertMissingFiles = 2131230955;
			
			public static int alertMsgBackClick = 2131230956;
			
			public static int alertMsgBackupCleansAll = 2131230957;
			
			public static int alertMsgBackupCreationFailed = 2131230958;
			
			public static int alertMsgBackupCreationSuccess = 2131230959;
			
			public static int alertMsgBackupDeleteFailed = 2131230960;
			
			public static int alertMsgBackupLoadFailed = 2131230961;
			
			public static int alertMsgBackupLoadSuccess = 2131230962;
			
			public static int alertMsgBackupNotSelected = 2131230963;
			
			public static int alertMsgBanned = 2131230964;
			
			public static int alertMsgCantEditContentsMoreCell = 2131230965;
			
			public static int alertMsgCantEditDinamicJumps = 2131230966;
			
			public static int alertMsgCantJumpItself = 2131230967;
			
			public static int alertMsgCantPrint = 2131230968;
			
			public static int alertMsgCantRemoveColumn = 2131230969;
			
			public static int alertMsgCantRemoveRow = 2131230970;
			
			public static int alertMsgCantRenameWithoutFather = 2131230971;
			
			public static int alertMsgCantResizeMoreCell = 2131230972;
			
			public static int alertMsgCantTypedMoreCell = 2131230973;
			
			public static int alertMsgCheckConnection = 2131230974;
			
			public static int alertMsgCodeSended = 2131230975;
			
			public static int alertMsgConfigurationLoadingError = 2131230976;
			
			public static int alertMsgConnectionError = 2131230977;
			
			public static int alertMsgCreatingMoreCell = 2131230978;
			
			public static int alertMsgDefaultServerError = 2131230979;
			
			public static int alertMsgDeleteGrid = 2131230980;
			
			public static int alertMsgDeleteMainGrid = 2131230981;
			
			public static int alertMsgDeleteStruct1 = 2131230982;
			
			public static int alertMsgDeleteStruct2 = 2131230983;
			
			public static int alertMsgDictionaryReset = 2131230739;
			
			public static int alertMsgDirOpeningFailed = 2131230984;
			
			public static int alertMsgDocsNotFound = 2131230985;
			
			public static int alertMsgDownloadDefaultStructError = 2131230986;
			
			public static int alertMsgDownloadFail = 2131230987;
			
			public static int alertMsgDownloadPacsError = 2131230988;
			
			public static int alertMsgDownloadResources = 2131230989;
			
			public static int alertMsgDownloadSomeResources = 2131230990;
			
			public static int alertMsgDuplicatioCompleted = 2131230991;
			
			public static int alertMsgErrorSavingImage = 2131230992;
			
			public static int alertMsgExit = 2131230993;
			
			public static int alertMsgExitShort = 2131230994;
			
			public static int alertMsgFieldsIncomplete = 2131230995;
			
			public static int alertMsgFileAlreadyExist = 2131230996;
			
			public static int alertMsgFileNotFound = 2131230997;
			
			public static int alertMsgFinishEdit = 2131230998;
			
			public static int alertMsgFirstAccessPass = 2131230999;
			
			public static int alertMsgGridAlreadyExists = 2131231000;
			
			public static int alertMsgGridNotFound = 2131231001;
			
			public static int alertMsgHasSpecialChar = 2131231002;
			
			public static int alertMsgImageAlreadyExist = 2131231003;
			
			public static int alertMsgImpossibleDownloadImage = 2131231004;
			
			public static int alertMsgImpossibleDuplicateStructure = 2131231005;
			
			public static int alertMsgImpossibleRenameGrid = 2131231006;
			
			public static int alertMsgImpossibleRenameStructure = 2131231007;
			
			public static int alertMsgInstallDLGSError = 2131231008;
			
			public static int alertMsgInvalidCode = 2131231009;
			
			public static int alertMsgInvalidEmail = 2131231010;
			
			public static int alertMsgInvalidGridName = 2131231011;
			
			public static int alertMsgInvalidLicence = 2131231012;
			
			public static int alertMsgInvalidName = 2131231013;
			
			public static int alertMsgInvalidSerial = 2131231014;
			
			public static int alertMsgInvalidStructName = 2131231015;
			
			public static int alertMsgInvalidSurname = 2131231016;
			
			public static int alertMsgInvalidText = 2131231017;
			
			public static int alertMsgJustOneBench = 2131231018;
			
			public static int alertMsgKeyAlreadyUsed = 2131231019;
			
			public static int alertMsgKeyboard = 2131231020;
			
			public static int alertMsgLargeToPaste = 2131231021;
			
			public static int alertMsgLinkAlreadyExist = 2131231022;
			
			public static int alertMsgLinkAlreadyExist2 = 2131231023;
			
			public static int alertMsgLoadFileFailed = 2131231024;
			
			public static int alertMsgLoginRequest = 2131231025;
			
			public static int alertMsgMaxDevice = 2131231026;
			
			public static int alertMsgMaxDeviceReached = 2131231027;
			
			public static int alertMsgMaxLogin = 2131231028;
			
			public static int alertMsgMaxSignIn = 2131231029;
			
			public static int alertMsgMediaNotFound = 2131231030;
			
			public static int alertMsgNeedInstallDefaultStruct = 2131231031;
			
			public static int alertMsgNoCameraFound = 2131231032;
			
			public static int alertMsgNoCellSelectToPaste = 2131231033;
			
			public static int alertMsgNoConnection = 2131231034;
			
			public static int alertMsgNoDxGrid = 2131231035;
			
			public static int alertMsgNoEditSaved = 2131231036;
			
			public static int alertMsgNoFileChoose = 2131231037;
			
			public static int alertMsgNoFileChooseToListen = 2131231038;
			
			public static int alertMsgNoGridFound = 2131231039;
			
			public static int alertMsgNoImageToSave = 2131231040;
			
			public static int alertMsgNoInternetConnession = 2131231041;
			
			public static int alertMsgNoManagedSensor = 2131231042;
			
			public static int alertMsgNoOptionSelected = 2131231043;
			
			public static int alertMsgNoPermission = 2131231044;
			
			public static int alertMsgNoPrintFeature = 2131231045;
			
			public static int alertMsgNoReadModeSelected = 2131231046;
			
			public static int alertMsgNoShapeSelected = 2131231047;
			
			public static int alertMsgNoSoundRecorded = 2131231048;
			
			public static int alertMsgNoStruct = 2131231049;
			
			public static int alertMsgNoStructActived = 2131231050;
			
			public static int alertMsgNoStructSelected = 2131231051;
			
			public static int alertMsgNoValidLicence = 2131231052;
			
			public static int alertMsgNoVoiceFounded = 2131231053;
			
			public static int alertMsgOccupated = 2131231054;
			
			public static int alertMsgOnlyOneBench = 2131231055;
			
			public static int alertMsgOnlyOneLiveView = 2131231056;
			
			public static int alertMsgOutOfLimits = 2131231057;
			
			public static int alertMsgOverrideShape1 = 2131231058;
			
			public static int alertMsgOverrideShape2 = 2131231059;
			
			public static int alertMsgOverwriteFailed = 2131231060;
			
			public static int alertMsgPasswordHasSpecialChar = 2131231061;
			
			public static int alertMsgPasswordNotMatch = 2131231062;
			
			public static int alertMsgPasswordOldInvalid = 2131231063;
			
			public static int alertMsgPrintDestDirCreationError = 2131231064;
			
			public static int alertMsgPrintDestDirNotFound = 2131231065;
			
			public static int alertMsgPrintDocumentFailed = 2131231066;
			
			public static int alertMsgPrintErrorOnGrid = 2131231067;
			
			public static int alertMsgPrintFinished = 2131231069;
			
			public static int alertMsgPrintPrinterNotValid = 2131231070;
			
			public static int alertMsgPrintersNotFound = 2131231068;
			
			public static int alertMsgProtectedDirectory = 2131231071;
			
			public static int alertMsgResetCommands = 2131231072;
			
			public static int alertMsgResetGrid = 2131231073;
			
			public static int alertMsgResetImage = 2131231074;
			
			public static int alertMsgResetText = 2131231075;
			
			public static int alertMsgSaveSubStructure = 2131231076;
			
			public static int alertMsgSelectBoxToPaste = 2131231077;
			
			public static int alertMsgSelectCellToPaste = 2131231078;
			
			public static int alertMsgSensorAlreadyUsed = 2131231079;
			
			public static int alertMsgServerProblem = 2131231080;
			
			public static int alertMsgShapeAlreadyExist = 2131231081;
			
			public static int alertMsgShapeOfBench = 2131231082;
			
			public static int alertMsgSides = 2131231083;
			
			public static int alertMsgSidesEdit = 2131231084;
			
			public static int alertMsgSignInError = 2131231085;
			
			public static int alertMsgStructAlreadyExists = 2131231086;
			
			public static int alertMsgStructAlreadyExists2 = 2131230721;
			
			public static int alertMsgStructureVersion = 2131231087;
			
			public static int alertMsgTTSVoiceNotAvaible = 2131231090;
			
			public static int alertMsgTooManyFiles = 2131231089;
			
			public static int alertMsgUpdateFounded = 2131231091;
			
			public static int alertMsgWantOverrideShape = 2131231092;
			
			public static int alertMsgWantOverrideStruct = 2131231093;
			
			public static int alertMsgWrongPass = 2131231094;
			
			public static int alertMsgtInitBackupFailed = 2131231088;
			
			public static int alertNoConnectionTitle = 2131231095;
			
			public static int alertNoFeatureTitle = 2131231096;
			
			public static int alertPasswordTitle = 2131231097;
			
			public static int alertPasteTitle = 2131231098;
			
			public static int alertResetTitle = 2131231099;
			
			public static int alertSidesTitle = 2131231100;
			
			public static int alertStructureMustBeActivacted = 2131231101;
			
			public static int alertTmpBannedAccount = 2131231102;
			
			public static int alertUpdateFoundedTitle = 2131231103;
			
			public static int allow = 2131231489;
			
			public static int anteprima = 2131231361;
			
			public static int appInfoTitle = 2131231411;
			
			public static int appLayoutTitle = 2131230761;
			
			public static int appName = 2131231412;
			
			public static int app_name = 2131231486;
			
			public static int application_error = 2131231490;
			
			public static int bold = 2131231483;
			
			public static int btnActiveLanguage = 2131230753;
			
			public static int btnActiveStruct = 2131230852;
			
			public static int btnAdd = 2131230853;
			
			public static int btnApply = 2131230854;
			
			public static int btnBeginRec = 2131230855;
			
			public static int btnBuyLanguage = 2131230752;
			
			public static int btnCameraSource = 2131230856;
			
			public static int btnChangeLang = 2131230749;
			
			public static int btnChangePass = 2131230857;
			
			public static int btnConfirm = 2131230858;
			
			public static int btnCreateCell = 2131230859;
			
			public static int btnCreateCellAuto = 2131230860;
			
			public static int btnDelete = 2131230861;
			
			public static int btnDeleteImage = 2131230862;
			
			public static int btnDownloadStruct = 2131230863;
			
			public static int btnEditBg = 2131230864;
			
			public static int btnEditColor = 2131230865;
			
			public static int btnEditContents = 2131230866;
			
			public static int btnEditGrid = 2131230867;
			
			public static int btnEditProperties = 2131230868;
			
			public static int btnEditShape = 2131230869;
			
			public static int btnEditSize = 2131230870;
			
			public static int btnEditStruct = 2131230871;
			
			public static int btnGridCommands = 2131230872;
			
			public static int btnImportStruct = 2131230873;
			
			public static int btnInputOptions = 2131230874;
			
			public static int btnInsertLangCode = 2131230758;
			
			public static int btnListen = 2131230875;
			
			public static int btnLoad = 2131230876;
			
			public static int btnLoadShape = 2131230877;
			
			public static int btnLocalSource = 2131230878;
			
			public static int btnManageSensors = 2131230879;
			
			public static int btnNewStructure = 2131230880;
			
			public static int btnOptions = 2131230881;
			
			public static int btnPaint = 2131230882;
			
			public static int btnRemakeCell = 2131230883;
			
			public static int btnRemoveJump = 2131230884;
			
			public static int btnResetDictionary = 2131230738;
			
			public static int btnRicercaWEB = 2131230885;
			
			public static int btnRunStruct = 2131230886;
			
			public static int btnSave = 2131230887;
			
			public static int btnSaveAs = 2131230888;
			
			public static int btnSaveLanguage = 2131230754;
			
			public static int btnScattoFOTO = 2131230889;
			
			public static int btnScegliCamera = 2131230890;
			
			public static int btnSelectDirSaveImage = 2131230891;
			
			public static int btnSetType = 2131230893;
			
			public static int btnSettings = 2131230892;
			
			public static int btnUseHardKeys = 2131230894;
			
			public static int btnUseUsbKeys = 2131230895;
			
			public static int btnViewGrids = 2131230896;
			
			public static int btnViewStructure = 2131230897;
			
			public static int btnWebSource = 2131230898;
			
			public static int cbAndroidView = 2131230899;
			
			public static int cbAnimated = 2131231717;
			
			public static int cbAnimation = 2131230900;
			
			public static int cbAskPass = 2131230750;
			
			public static int cbAutoLearn = 2131230731;
			
			public static int cbAutorun = 2131230901;
			
			public static int cbBlackandwhite = 2131231719;
			
			public static int cbBlocks = 2131230902;
			
			public static int cbCategories = 2131231715;
			
			public static int cbColored = 2131231718;
			
			public static int cbDecrease = 2131230903;
			
			public static int cbExtend = 2131230904;
			
			public static int cbFillBg = 2131230905;
			
			public static int cbFillContent = 2131230906;
			
			public static int cbFillShape = 2131230907;
			
			public static int cbIncrease = 2131230908;
			
			public static int cbKeepProportion = 2131230909;
			
			public static int cbLetter = 2131231714;
			
			public static int cbManual = 2131230910;
			
			public static int cbNotAnimate = 2131231706;
			
			public static int cbOrderByUsing = 2131230730;
			
			public static int cbOverImage = 2131230911;
			
			public static int cbReadContent = 2131230912;
			
			public static int cbRecord = 2131230913;
			
			public static int cbRemember = 2131231704;
			
			public static int cbSintesi = 2131230914;
			
			public static int cbStatic = 2131231716;
			
			public static int cbVerticalText = 2131230915;
			
			public static int cbZoomCell = 2131230916;
			
			public static int cellTypeCalculatorBench = 2131231512;
			
			public static int cellTypeCalculatorBenchU = 2131231519;
			
			public static int cellTypeLiveView = 2131231508;
			
			public static int cellTypeLiveViewU = 2131231515;
			
			public static int cellTypeMultimediaBench = 2131231513;
			
			public static int cellTypeMultimediaBenchU = 2131231520;
			
			public static int cellTypeNormal = 2131231507;
			
			public static int cellTypeNormalU = 2131231514;
			
			public static int cellTypePrediction = 2131231509;
			
			public static int cellTypePredictionU = 2131231516;
			
			public static int cellTypeSymbolBench = 2131231511;
			
			public static int cellTypeSymbolBenchU = 2131231518;
			
			public static int cellTypeTextBench = 2131231510;
			
			public static int cellTypeTextBenchU = 2131231517;
			
			public static int changePassLayoutTitle = 2131230763;
			
			public static int chooseImage = 2131231492;
			
			public static int cmdAddAudio = 2131231603;
			
			public static int cmdAddFlash = 2131231604;
			
			public static int cmdAddVideo = 2131231602;
			
			public static int cmdAddition = 2131231576;
			
			public static int cmdAlignLeft = 2131231567;
			
			public static int cmdAlignRight = 2131231566;
			
			public static int cmdAudioList = 2131231610;
			
			public static int cmdBase = 2131231389;
			
			public static int cmdBaseU = 2131231390;
			
			public static int cmdBold = 2131231570;
			
			public static int cmdCalculator = 2131231397;
			
			public static int cmdCalculatorU = 2131231398;
			
			public static int cmdCalibration = 2131231533;
			
			public static int cmdCentered = 2131231565;
			
			public static int cmdChangeCalculatorBech = 2131231560;
			
			public static int cmdChangeCalculatorBench = 2131231578;
			
			public static int cmdChangeMediaBech = 2131231561;
			
			public static int cmdChangeMediaBench = 2131231557;
			
			public static int cmdChangeSymbolBech = 2131231559;
			
			public static int cmdChangeSymbolBench = 2131231595;
			
			public static int cmdChangeTextBech = 2131231558;
			
			public static int cmdChangeTextBench = 2131231583;
			
			public static int cmdChangeWorkBench = 2131231393;
			
			public static int cmdChangeWorkBenchU = 2131231394;
			
			public static int cmdClearPlayTail = 2131231605;
			
			public static int cmdDeleteAll = 2131231542;
			
			public static int cmdDeleteChar = 2131231540;
			
			public static int cmdDeleteDocument = 2131231555;
			
			public static int cmdDeleteWord = 2131231541;
			
			public static int cmdDescAddAudio = 2131231684;
			
			public static int cmdDescAddFlash = 2131231685;
			
			public static int cmdDescAddVideo = 2131231683;
			
			public static int cmdDescAddition = 2131231675;
			
			public static int cmdDescAlignLeft = 2131231666;
			
			public static int cmdDescAlignRight = 2131231665;
			
			public static int cmdDescAudioList = 2131231691;
			
			public static int cmdDescBold = 2131231669;
			
			public static int cmdDescCalibration = 2131231635;
			
			public static int cmdDescCentered = 2131231664;
			
			public static int cmdDescChangeCalculatorBench = 2131231660;
			
			public static int cmdDescChangeMediaBench = 2131231586;
			
			public static int cmdDescChangeSymbolBench = 2131231661;
			
			public static int cmdDescChangeTextBench = 2131231659;
			
			public static int cmdDescClearPlayTail = 2131231686;
			
			public static int cmdDescDefault = 2131231621;
			
			public static int cmdDescDeleteAll = 2131231644;
			
			public static int cmdDescDeleteChar = 2131231642;
			
			public static int cmdDescDeleteDocument = 2131231657;
			
			public static int cmdDescDeleteWord = 2131231643;
			
			public static int cmdDescDivision = 2131231678;
			
			public static int cmdDescFlashList = 2131231579;
			
			public static int cmdDescGoBegin = 2131231650;
			
			public static int cmdDescGoDown = 2131231647;
			
			public static int cmdDescGoEnd = 2131231651;
			
			public static int cmdDescGoLeft = 2131231649;
			
			public static int cmdDescGoListDown = 2131231693;
			
			public static int cmdDescGoListUp = 2131231692;
			
			public static int cmdDescGoRight = 2131231648;
			
			public static int cmdDescGoUp = 2131231646;
			
			public static int cmdDescHeader = 2131231622;
			
			public static int cmdDescItalic = 2131231668;
			
			public static int cmdDescJumpBack = 2131231626;
			
			public static int cmdDescJumpGrid = 2131231624;
			
			public static int cmdDescJumpHome = 2131231625;
			
			public static int cmdDescJumpNext = 2131231627;
			
			public static int cmdDescJumpStruct = 2131231623;
			
			public static int cmdDescLoadDocument = 2131231655;
			
			public static int cmdDescLowcase = 2131231663;
			
			public static int cmdDescMoltiplication = 2131231677;
			
			public static int cmdDescMuteSystemVolume = 2131231594;
			
			public static int cmdDescNewDocument = 2131231654;
			
			public static int cmdDescNewLine = 2131231672;
			
			public static int cmdDescPause = 2131231688;
			
			public static int cmdDescPauseRead = 2131231632;
			
			public static int cmdDescPlay = 2131231687;
			
			public static int cmdDescPlayAudio = 2131231681;
			
			public static int cmdDescPlayBack = 2131231695;
			
			public static int cmdDescPlayFlash = 2131231682;
			
			public static int cmdDescPlayNext = 2131231694;
			
			public static int cmdDescPlayRead = 2131231633;
			
			public static int cmdDescPlaySound = 2131231630;
			
			public static int cmdDescPlayVideo = 2131231680;
			
			public static int cmdDescPredictionAddWord = 2131231698;
			
			public static int cmdDescPredictionNextResults = 2131231700;
			
			public static int cmdDescPredictionPreviousResults = 2131231701;
			
			public static int cmdDescPredictionRemoveWord = 2131231699;
			
			public static int cmdDescPrint = 2131231641;
			
			public static int cmdDescRead = 2131231637;
			
			public static int cmdDescReadSelectingPhrase = 2131231639;
			
			public static int cmdDescReadSelectingWord = 2131231638;
			
			public static int cmdDescReadText = 2131231631;
			
			public static int cmdDescRenameDocument = 2131231658;
			
			public static int cmdDescSaveCounter = 2131231679;
			
			public static int cmdDescSaveDocument = 2131231656;
			
			public static int cmdDescSaveDocumentAs = 2131231597;
			
			public static int cmdDescSaveReport = 2131231652;
			
			public static int cmdDescSleep = 2131231636;
			
			public static int cmdDescSolve = 2131231674;
			
			public static int cmdDescSpace = 2131231673;
			
			public static int cmdDescStartApp = 2131231629;
			
			public static int cmdDescStop = 2131231689;
			
			public static int cmdDescStopRead = 2131231634;
			
			public static int cmdDescStrikeout = 2131231671;
			
			public static int cmdDescSubtraction = 2131231676;
			
			public static int cmdDescTextSize = 2131231667;
			
			public static int cmdDescTurnDownSystemVolume = 2131231562;
			
			public static int cmdDescTurnDownVoiceVolume = 2131231587;
			
			public static int cmdDescTurnDownVol = 2131231697;
			
			public static int cmdDescTurnUpSystemVolume = 2131231591;
			
			public static int cmdDescTurnUpVoiceVolume = 2131231584;
			
			public static int cmdDescTurnUpVol = 2131231696;
			
			public static int cmdDescUnderline = 2131231670;
			
			public static int cmdDescUndoDelete = 2131231645;
			
			public static int cmdDescUpSystemVolume = 2131231577;
			
			public static int cmdDescUppercase = 2131231662;
			
			public static int cmdDescVideoList = 2131231690;
			
			public static int cmdDescViewDocument = 2131231653;
			
			public static int cmdDescWait = 2131231628;
			
			public static int cmdDescWrite = 2131231640;
			
			public static int cmdDivision = 2131231582;
			
			public static int cmdFlashList = 2131231596;
			
			public static int cmdGoBegin = 2131231548;
			
			public static int cmdGoDown = 2131231545;
			
			public static int cmdGoEnd = 2131231549;
			
			public static int cmdGoLeft = 2131231547;
			
			public static int cmdGoListDown = 2131231612;
			
			public static int cmdGoListUp = 2131231611;
			
			public static int cmdGoRight = 2131231546;
			
			public static int cmdGoUp = 2131231544;
			
			public static int cmdItalic = 2131231569;
			
			public static int cmdJumpBack = 2131231524;
			
			public static int cmdJumpGrid = 2131231522;
			
			public static int cmdJumpHome = 2131231523;
			
			public static int cmdJumpNext = 2131231525;
			
			public static int cmdJumpStruct = 2131231521;
			
			public static int cmdLoadDocument = 2131231553;
			
			public static int cmdLowcase = 2131231564;
			
			public static int cmdMoltiplication = 2131231581;
			
			public static int cmdMultimedia = 2131231399;
			
			public static int cmdMultimediaU = 2131231400;
			
			public static int cmdMuteSystemVolume = 2131231585;
			
			public static int cmdNewDocument = 2131231552;
			
			public static int cmdNewLine = 2131231573;
			
			public static int cmdPause = 2131231607;
			
			public static int cmdPauseRead = 2131231530;
			
			public static int cmdPlay = 2131231606;
			
			public static int cmdPlayAudio = 2131231600;
			
			public static int cmdPlayBack = 2131231614;
			
			public static int cmdPlayFlash = 2131231601;
			
			public static int cmdPlayNext = 2131231613;
			
			public static int cmdPlayRead = 2131231531;
			
			public static int cmdPlaySound = 2131231528;
			
			public static int cmdPlayVideo = 2131231599;
			
			public static int cmdPrediction = 2131230727;
			
			public static int cmdPredictionAddWord = 2131231617;
			
			public static int cmdPredictionNextResults = 2131231619;
			
			public static int cmdPredictionPreviousResults = 2131231620;
			
			public static int cmdPredictionRemoveWord = 2131231618;
			
			public static int cmdPredictionU = 2131230728;
			
			public static int cmdPrint = 2131231539;
			
			public static int cmdRead = 2131231535;
			
			public static int cmdReadSelectingPhrase = 2131231537;
			
			public static int cmdReadSelectingWord = 2131231536;
			
			public static int cmdReadText = 2131231529;
			
			public static int cmdRenameDocument = 2131231556;
			
			public static int cmdSaveCounter = 2131231598;
			
			public static int cmdSaveDocument = 2131231554;
			
			public static int cmdSaveDocumentAs = 2131231589;
			
			public static int cmdSaveReport = 2131231550;
			
			public static int cmdSleep = 2131231534;
			
			public static int cmdSolve = 2131231575;
			
			public static int cmdSpace = 2131231574;
			
			public static int cmdStartApp = 2131231527;
			
			public static int cmdStop = 2131231608;
			
			public static int cmdStopRead = 2131231532;
			
			public static int cmdStrikeout = 2131231572;
			
			public static int cmdSubtraction = 2131231580;
			
			public static int cmdText = 2131231395;
			
			public static int cmdTextSize = 2131231568;
			
			public static int cmdTextU = 2131231396;
			
			public static int cmdTurnDownSystemVolume = 2131231588;
			
			public static int cmdTurnDownVoiceVolume = 2131231593;
			
			public static int cmdTurnDownVol = 2131231616;
			
			public static int cmdTurnUpSystemVolume = 2131231592;
			
			public static int cmdTurnUpVoiceVolume = 2131231590;
			
			public static int cmdTurnUpVol = 2131231615;
			
			public static int cmdUnderline = 2131231571;
			
			public static int cmdUndoDelete = 2131231543;
			
			public static int cmdUppercase = 2131231563;
			
			public static int cmdVideoList = 2131231609;
			
			public static int cmdViewDocument = 2131231551;
			
			public static int cmdWait = 2131231526;
			
			public static int cmdWorkBench = 2131231391;
			
			public static int cmdWorkBenchU = 2131231392;
			
			public static int cmdWrite = 2131231538;
			
			public static int copyright = 2131231413;
			
			public static int creacella = 2131231488;
			
			public static int decreto = 2131231425;
			
			public static int dont_allow = 2131231491;
			
			public static int email = 2131231417;
			
			public static int etTextBenchPreview = 2131230917;
			
			public static int eula = 2131231427;
			
			public static int expversioncode = 2131230743;
			
			public static int featureComingSoon = 2131230742;
			
			public static int fileChoiceTitle = 2131230766;
			
			public static int grid = 2131231366;
			
			public static int hidden = 2131231372;
			
			public static int info_attivastruttura = 2131231449;
			
			public static int info_avviastruttura = 2131231450;
			
			public static int info_cancellasalto = 2131231451;
			
			public static int info_caricaconlink = 2131231452;
			
			public static int info_caricasenzalink = 2131231453;
			
			public static int info_comandigriglia = 2131231454;
			
			public static int info_creacella = 2131231455;
			
			public static int info_creacellaauto = 2131231456;
			
			public static int info_creacollegamento = 2131231457;
			
			public static int info_creastruttura = 2131231458;
			
			public static int info_duplicagriglia = 2131231459;
			
			public static int info_duplicastruttura = 2131231460;
			
			public static int info_elimina = 2131231461;
			
			public static int info_eliminagriglia = 2131231462;
			
			public static int info_eliminastruttura = 2131231463;
			
			public static int info_esportastruttura = 2131231464;
			
			public static int info_importastrutture = 2131231465;
			
			public static int info_impostabanco = 2131231466;
			
			public static int info_impostazioni = 2131231467;
			
			public static int info_modificacontenuti = 2131231468;
			
			public static int info_modificadimensioni = 2131231469;
			
			public static int info_modificagriglia = 2131231470;
			
			public static int info_modificagrigliadx = 2131231471;
			
			public static int info_modificagrigliasx = 2131231472;
			
			public static int info_modificasfondo = 2131231473;
			
			public static int info_modificastile = 2131231474;
			
			public static int info_modificastruttura = 2131231475;
			
			public static int info_opzioneCellaNascosta = 2131230722;
			
			public static int info_opzioneCellaScansionabile = 2131230726;
			
			public static int info_opzioneCellaScritturaBanco = 2131230723;
			
			public static int info_opzioneCellaSelezionabile = 2131230725;
			
			public static int info_opzionicella = 2131231482;
			
			public static int info_opzioniinput = 2131231476;
			
			public static int info_sensori = 2131231477;
			
			public static int info_stampagriglia = 2131231478;
			
			public static int info_stampastruttura = 2131231479;
			
			public static int info_visgriglia = 2131231480;
			
			public static int info_visstruttura = 2131231481;
			
			public static int infoprivacy = 2131231426;
			
			public static int insertLangCodeTitle = 2131230757;
			
			public static int italic = 2131231484;
			
			public static int jeval = 2131231423;
			
			public static int language = 2131230746;
			
			public static int languagePopupTitle = 2131230751;
			
			public static int lblActColor = 2131230769;
			
			public static int lblActualPath = 2131230770;
			
			public static int lblAllDesel = 2131230771;
			
			public static int lblAllSel = 2131230772;
			
			public static int lblAutoScan = 2131230773;
			
			public static int lblBack = 2131230774;
			
			public static int lblBackup = 2131230775;
			
			public static int lblBg = 2131230776;
			
			public static int lblBgColor = 2131230777;
			
			public static int lblBlockNumber = 2131230778;
			
			public static int lblBlocks = 2131230779;
			
			public static int lblBorder = 2131230780;
			
			public static int lblChoisedColor = 2131230781;
			
			public static int lblClipboard = 2131230782;
			
			public static int lblClose = 2131230783;
			
			public static int lblColonne = 2131230784;
			
			public static int lblColor = 2131230785;
			
			public static int lblColors = 2131230786;
			
			public static int lblCommands = 2131230787;
			
			public static int lblConfirmPass = 2131230788;
			
			public static int lblCopy = 2131230789;
			
			public static int lblCurrentCommands = 2131230790;
			
			public static int lblCut = 2131230791;
			
			public static int lblDimension = 2131230792;
			
			public static int lblDone = 2131230793;
			
			public static int lblEdit = 2131230794;
			
			public static int lblEffect = 2131230795;
			
			public static int lblEmptyClipboard = 2131230796;
			
			public static int lblExecute = 2131230797;
			
			public static int lblExtend = 2131230798;
			
			public static int lblEyeScan = 2131230799;
			
			public static int lblFastCmd = 2131230800;
			
			public static int lblFont = 2131230801;
			
			public static int lblGoBack = 2131230802;
			
			public static int lblGoDown = 2131230803;
			
			public static int lblGoNext = 2131230804;
			
			public static int lblGoUp = 2131230805;
			
			public static int lblHome = 2131230806;
			
			public static int lblImage = 2131230807;
			
			public static int lblInfo = 2131230808;
			
			public static int lblInputSimulation = 2131230809;
			
			public static int lblInsertText = 2131230810;
			
			public static int lblLoading = 2131230811;
			
			public static int lblMainColor = 2131230812;
			
			public static int lblManualScan = 2131230813;
			
			public static int lblMenuGeneral = 2131230814;
			
			public static int lblMenuStruct = 2131230815;
			
			public static int lblMenuStructManage = 2131230816;
			
			public static int lblMultiSel = 2131230817;
			
			public static int lblNewPass = 2131230818;
			
			public static int lblOldPass = 2131230819;
			
			public static int lblOtherColor = 2131230820;
			
			public static int lblPaste = 2131230821;
			
			public static int lblPasteCell = 2131230822;
			
			public static int lblPasteContents = 2131230823;
			
			public static int lblRecInfo = 2131230824;
			
			public static int lblRedo = 2131230825;
			
			public static int lblRename = 2131230826;
			
			public static int lblReset = 2131230827;
			
			public static int lblResetCell = 2131230828;
			
			public static int lblResetGrid = 2131230829;
			
			public static int lblRighe = 2131230830;
			
			public static int lblSave = 2131230831;
			
			public static int lblSavingIn = 2131230832;
			
			public static int lblScan = 2131230833;
			
			public static int lblSelectVoice = 2131230835;
			
			public static int lblSelection = 2131230834;
			
			public static int lblShape = 2131230836;
			
			public static int lblSingleSel = 2131230837;
			
			public static int lblSize = 2131230838;
			
			public static int lblSource = 2131230839;
			
			public static int lblStartPreview = 2131230840;
			
			public static int lblStopPreview = 2131230841;
			
			public static int lblTTS = 2131230848;
			
			public static int lblText = 2131230842;
			
			public static int lblTextColor = 2131230843;
			
			public static int lblTextPosition = 2131230844;
			
			public static int lblThickness = 2131230845;
			
			public static int lblTool = 2131230846;
			
			public static int lblTouchScan = 2131230847;
			
			public static int lblUndo = 2131230849;
			
			public static int lblVoice = 2131230850;
			
			public static int lblWaitTime = 2131230851;
			
			public static int lettersToPredict = 2131230732;
			
			public static int libraries = 2131231422;
			
			public static int library_name = 2131231506;
			
			public static int licenze = 2131231420;
			
			public static int links = 2131231415;
			
			public static int loadingApps = 2131231371;
			
			public static int loadingGrids = 2131231370;
			
			public static int loadingStructures = 2131231369;
			
			public static int manual = 2131231416;
			
			public static int mathAdd = 2131231494;
			
			public static int mathClose = 2131231499;
			
			public static int mathDiv = 2131231496;
			
			public static int mathDot = 2131231501;
			
			public static int mathEqual = 2131231500;
			
			public static int mathInfinity = 2131230720;
			
			public static int mathMul = 2131231497;
			
			public static int mathOpen = 2131231498;
			
			public static int mathSub = 2131231495;
			
			public static int menu_search = 2131231709;
			
			public static int modificacella = 2131231487;
			
			public static int newsTitle = 2131230759;
			
			public static int no = 2131231365;
			
			public static int norma = 2131231421;
			
			public static int offered = 2131231414;
			
			public static int other = 2131231363;
			
			public static int pacsTitle = 2131230760;
			
			public static int pdCheckLoginMessage = 2131231721;
			
			public static int pdCloneTitle = 2131231104;
			
			public static int pdDownloadImageTitle = 2131231105;
			
			public static int pdExportTitle = 2131231106;
			
			public static int pdGenericTitle = 2131231107;
			
			public static int pdImportTitle = 2131231108;
			
			public static int pdLoadingPacs = 2131231109;
			
			public static int pdLoadingTitle = 2131231110;
			
			public static int pdMsgBuildingGrid = 2131231111;
			
			public static int pdMsgCheckingInternet = 2131230724;
			
			public static int pdMsgCloningStructure = 2131231112;
			
			public static int pdMsgDownload = 2131231113;
			
			public static int pdMsgExportingStructure = 2131231114;
			
			public static int pdMsgFilling = 2131231115;
			
			public static int pdMsgGenericOperationWait = 2131231116;
			
			public static int pdMsgImporting = 2131231117;
			
			public static int pdMsgImportingStructure = 2131231118;
			
			public static int pdMsgInstallingStruct = 2131231119;
			
			public static int pdMsgLoadingBackup = 2131231120;
			
			public static int pdMsgLoadingGrid = 2131231121;
			
			public static int pdMsgLoadingGrids = 2131231122;
			
			public static int pdMsgLoadingStructure = 2131231123;
			
			public static int pdMsgPrinting = 2131231124;
			
			public static int pdMsgSavingBackup = 2131231125;
			
			public static int pdMsgSavingGrid = 2131231126;
			
			public static int pdMsgSavingStructure = 2131231127;
			
			public static int pdMsgSavingSubstructure = 2131231128;
			
			public static int pdMsgWaitSignInfo = 2131231129;
			
			public static int pdSavingTitle = 2131231130;
			
			public static int pdSigningInTitle = 2131231131;
			
			public static int pdWaitTitle = 2131231720;
			
			public static int popupBtnBack = 2131231337;
			
			public static int popupBtnClone = 2131231338;
			
			public static int popupBtnDelete = 2131231339;
			
			public static int popupBtnEdit = 2131231340;
			
			public static int popupBtnExport = 2131231341;
			
			public static int popupBtnExportHere = 2131231342;
			
			public static int popupBtnGoToEditGrid = 2131231343;
			
			public static int popupBtnGoToMainMenu = 2131231344;
			
			public static int popupBtnImport = 2131231345;
			
			public static int popupBtnLoad = 2131231346;
			
			public static int popupBtnLoadWithLink = 2131231347;
			
			public static int popupBtnLoadWithoutLink = 2131231348;
			
			public static int popupBtnNewRecording = 2131231349;
			
			public static int popupBtnPrint = 2131231350;
			
			public static int popupBtnRename = 2131231351;
			
			public static int popupBtnSaveEdits = 2131231352;
			
			public static int popupBtnSaveGrid = 2131231353;
			
			public static int popupBtnSaveHere = 2131231354;
			
			public static int popupBtnSaveShape = 2131231355;
			
			public static int popupBtnSaveStruct = 2131231356;
			
			public static int popupBtnSaveSubStruct = 2131231357;
			
			public static int popupBtnSaveText = 2131231358;
			
			public static int popupBtnShortcut = 2131231359;
			
			public static int popupBtnStopRecording = 2131231360;
			
			public static int popupLblActualRecording = 2131231334;
			
			public static int popupLblRecording = 2131231335;
			
			public static int popupLblRecordingComplete = 2131231336;
			
			public static int popupTitleAudioChoice = 2131231307;
			
			public static int popupTitleChooseWhereSaveStruct = 2131231308;
			
			public static int popupTitleDlgsChoice = 2131231309;
			
			public static int popupTitleEditPass = 2131231310;
			
			public static int popupTitleFileName = 2131231311;
			
			public static int popupTitleFlashChoice = 2131231312;
			
			public static int popupTitleFolderToSaveImageChoice = 2131231313;
			
			public static int popupTitleGridClonedName = 2131231314;
			
			public static int popupTitleGridName = 2131231315;
			
			public static int popupTitleInsertPass = 2131231316;
			
			public static int popupTitleInsertText = 2131231317;
			
			public static int popupTitleNewName = 2131231318;
			
			public static int popupTitlePromoCodeInsert = 2131231319;
			
			public static int popupTitleReadTypeChoice = 2131231320;
			
			public static int popupTitleSelectGridToJump = 2131231321;
			
			public static int popupTitleSelectGridToView = 2131231322;
			
			public static int popupTitleSelectStructToGrid = 2131231323;
			
			public static int popupTitleSelectStructToJump = 2131231324;
			
			public static int popupTitleSelectStructToView = 2131231325;
			
			public static int popupTitleShapeName = 2131231326;
			
			public static int popupTitleShapeSelect = 2131231327;
			
			public static int popupTitleSignCodeInsert = 2131231328;
			
			public static int popupTitleStructClonedName = 2131231330;
			
			public static int popupTitleStructName = 2131231331;
			
			public static int popupTitleSubStructName = 2131231332;
			
			public static int popupTitleVideoChoice = 2131231333;
			
			public static int popupTitlesSaveImageName = 2131231329;
			
			public static int prediction = 2131230729;
			
			public static int ptClear = 2131231401;
			
			public static int ptColors = 2131231402;
			
			public static int ptDropper = 2131231403;
			
			public static int ptEraser = 2131231404;
			
			public static int ptFiller = 2131231405;
			
			public static int ptLine = 2131231406;
			
			public static int ptOval = 2131231407;
			
			public static int ptPencil = 2131231408;
			
			public static int ptRect = 2131231409;
			
			public static int ptSizes = 2131231410;
			
			public static int rebootRequestContent = 2131230756;
			
			public static int rebootRequestTitle = 2131230755;
			
			public static int reg = 2131231429;
			
			public static int regBtn = 2131231448;
			
			public static int regBtnManuale = 2131231432;
			
			public static int regCity = 2131231436;
			
			public static int regCityH = 2131231442;
			
			public static int regFacoltativo = 2131231447;
			
			public static int regMail = 2131231435;
			
			public static int regMailH = 2131231441;
			
			public static int regMessage = 2131231430;
			
			public static int regName = 2131231433;
			
			public static int regNameH = 2131231439;
			
			public static int regObbligo = 2131231445;
			
			public static int regPromo = 2131231438;
			
			public static int regPromoH = 2131231444;
			
			public static int regSerial = 2131231437;
			
			public static int regSerialH = 2131231443;
			
			public static int regSurname = 2131231434;
			
			public static int regSurnameH = 2131231440;
			
			public static int regTitle = 2131231431;
			
			public static int regValido = 2131231446;
			
			public static int saveAsTitle = 2131230765;
			
			public static int scannable = 2131231374;
			
			public static int search_hint = 2131231708;
			
			public static int search_label = 2131231707;
			
			public static int security = 2131230747;
			
			public static int selectable = 2131231373;
			
			public static int setBenchTitle = 2131230767;
			
			public static int setCellTitle = 2131230768;
			
			public static int settingTitle = 2131230744;
			
			public static int settings_description = 2131231710;
			
			public static int shape = 2131231368;
			
			public static int shape3D = 2131231388;
			
			public static int shapeArrow = 2131231379;
			
			public static int shapeComics = 2131231380;
			
			public static int shapeFolder = 2131231382;
			
			public static int shapeHGradient = 2131231386;
			
			public static int shapeHeart = 2131231381;
			
			public static int shapeLoaded = 2131231384;
			
			public static int shapeOval = 2131231377;
			
			public static int shapePolygon = 2131231378;
			
			public static int shapeRoundBorder = 2131231376;
			
			public static int shapeSolid = 2131231385;
			
			public static int shapeStar = 2131231383;
			
			public static int shapeVGradient = 2131231387;
			
			public static int shortcutCreated = 2131231493;
			
			public static int sitoweb = 2131231418;
			
			public static int sizeTextLayoutTitle = 2131230764;
			
			public static int software = 2131230745;
			
			public static int str_fragmentTitle = 2131231502;
			
			public static int structure = 2131231367;
			
			public static int tDownloadFail = 2131231705;
			
			public static int tErrorAddingWord = 2131230733;
			
			public static int tErrorRemovingWord = 2131230734;
			
			public static int tImageNavTitle = 2131231702;
			
			public static int tMsgAlertGridRenamed = 2131231132;
			
			public static int tMsgAvaiblePatch = 2131231133;
			
			public static int tMsgBackupDel1 = 2131231134;
			
			public static int tMsgBackupDel2 = 2131231135;
			
			public static int tMsgBackupDelError = 2131231136;
			
			public static int tMsgBenchSaved = 2131231137;
			
			public static int tMsgCalibrationFail = 2131231138;
			
			public static int tMsgCannotCalibrateWithoutET = 2131231139;
			
			public static int tMsgCellCopied = 2131231140;
			
			public static int tMsgCellCutted = 2131231141;
			
			public static int tMsgCellResetted = 2131231142;
			
			public static int tMsgCellsResetted = 2131231143;
			
			public static int tMsgCloneError = 2131231144;
			
			public static int tMsgCloneSuccess = 2131231145;
			
			public static int tMsgCorruptedStruct = 2131231146;
			
			public static int tMsgDataDirCreationFail = 2131231147;
			
			public static int tMsgDeleted = 2131231148;
			
			public static int tMsgDeleting = 2131231149;
			
			public static int tMsgDictionaryResetError = 2131230741;
			
			public static int tMsgDictionaryReseted = 2131230740;
			
			public static int tMsgDownloadInterrupted = 2131231151;
			
			public static int tMsgDownloadingDefaultStruct = 2131231150;
			
			public static int tMsgETRestart = 2131231161;
			
			public static int tMsgError = 2131231152;
			
			public static int tMsgErrorBgAcquisition = 2131231153;
			
			public static int tMsgErrorLoadingGrid = 2131231154;
			
			public static int tMsgErrorLoadingGridsOf1 = 2131231155;
			
			public static int tMsgErrorLoadingGridsOf2 = 2131231156;
			
			public static int tMsgErrorLoadingImage = 2131231157;
			
			public static int tMsgErrorLoadingStructure = 2131231158;
			
			public static int tMsgErrorNoScanCell = 2131231159;
			
			public static int tMsgErrorSavingInfo = 2131231160;
			
			public static int tMsgExportFail = 2131231162;
			
			public static int tMsgExportSuccessOn = 2131231163;
			
			public static int tMsgEyetrackingLoaded = 2131231164;
			
			public static int tMsgEyetrackingReloaded = 2131231165;
			
			public static int tMsgEyetrackingSleep = 2131231166;
			
			public static int tMsgGPlusWelcome = 2131231167;
			
			public static int tMsgGridCloned = 2131231168;
			
			public static int tMsgGridRenamed = 2131231169;
			
			public static int tMsgImageOverride1 = 2131231170;
			
			public static int tMsgImageOverride2 = 2131231171;
			
			public static int tMsgImageSaveAs = 2131231172;
			
			public static int tMsgImageSaveError = 2131231173;
			
			public static int tMsgImportFail = 2131231174;
			
			public static int tMsgImportSuccess = 2131231175;
			
			public static int tMsgLostLink = 2131231176;
			
			public static int tMsgMaxChar = 2131231177;
			
			public static int tMsgMemoryErrorWidget = 2131231178;
			
			public static int tMsgNoAutoCellCreateModeOn = 2131231179;
			
			public static int tMsgNoCellSelected = 2131231180;
			
			public static int tMsgNoEyetrackingDeviceFounded = 2131231181;
			
			public static int tMsgNoGridToEdit = 2131231182;
			
			public static int tMsgNoOperationToRedo = 2131231183;
			
			public static int tMsgNoOperationToUndo = 2131231184;
			
			public static int tMsgNoSensorFounded = 2131231185;
			
			public static int tMsgNoSoundFileFounded = 2131231186;
			
			public static int tMsgNoVideoFileFounded = 2131231189;
			
			public static int tMsgNoVoice = 2131231190;
			
			public static int tMsgNoteDeleted = 2131231187;
			
			public static int tMsgNothingToSave = 2131231188;
			
			public static int tMsgPasswordSaved = 2131231191;
			
			public static int tMsgPatchFailed = 2131231192;
			
			public static int tMsgPlayFileError = 2131231193;
			
			public static int tMsgRedoError = 2131231194;
			
			public static int tMsgRowColumnServiceOff = 2131231195;
			
			public static int tMsgRowColumnServiceOn = 2131231196;
			
			public static int tMsgSaveCompleted = 2131231197;
			
			public static int tMsgSaveFailed = 2131231198;
			
			public static int tMsgSaveSuccess = 2131231199;
			
			public static int tMsgShapeOperation = 2131231200;
			
			public static int tMsgShapeOperationOverrided = 2131231201;
			
			public static int tMsgShapeOperationRestored = 2131231202;
			
			public static int tMsgShapeOperationSaved = 2131231203;
			
			public static int tMsgStructSaved = 2131231204;
			
			public static int tMsgStructureRenamed = 2131231205;
			
			public static int tMsgTouchDisabled = 2131231206;
			
			public static int tMsgUndoError = 2131231207;
			
			public static int tMsgUnknownError = 2131231208;
			
			public static int tNavigazione = 2131231712;
			
			public static int tOkAddingWord = 2131230735;
			
			public static int tOkRemovingWord = 2131230736;
			
			public static int tPath = 2131231703;
			
			public static int tSearchSettings = 2131231711;
			
			public static int tTipologia = 2131231713;
			
			public static int telephone = 2131231419;
			
			public static int tutorialUnlockHelp = 2131231428;
			
			public static int underscore = 2131231485;
			
			public static int unknownName = 2131231362;
			
			public static int unorma = 2131231424;
			
			public static int vActualImage = 2131231209;
			
			public static int vAlbum = 2131231210;
			
			public static int vApplyingPatch = 2131231212;
			
			public static int vArtist = 2131231213;
			
			public static int vAssociatedKey = 2131231214;
			
			public static int vAutoCR = 2131231215;
			
			public static int vAutoRC = 2131231216;
			
			public static int vAutoSeq = 2131231217;
			
			public static int vBack = 2131231218;
			
			public static int vBgPreview = 2131231219;
			
			public static int vBlocks = 2131231220;
			
			public static int vBlocksNumber = 2131231221;
			
			public static int vBorderBuild = 2131231222;
			
			public static int vBrightness = 2131231223;
			
			public static int vCake = 2131231224;
			
			public static int vCellPreview = 2131231225;
			
			public static int vCheckingFile = 2131231226;
			
			public static int vCheckingPackages = 2131231227;
			
			public static int vCheckingUpdates = 2131231228;
			
			public static int vChooseImageTitle = 2131231229;
			
			public static int vClickLimit = 2131231230;
			
			public static int vColumns = 2131231231;
			
			public static int vCompleted = 2131231232;
			
			public static int vContinue = 2131231233;
			
			public static int vCreateGrid = 2131231234;
			
			public static int vDeleted = 2131231235;
			
			public static int vDescription = 2131231236;
			
			public static int vDialogSearchChoose = 2131231237;
			
			public static int vDocument = 2131231238;
			
			public static int vDoubleTouch = 2131231239;
			
			public static int vDown = 2131231240;
			
			public static int vDownloadingDefaultStruct = 2131231241;
			
			public static int vDownloadingDictionary = 2131230737;
			
			public static int vDownloadingPACS = 2131231242;
			
			public static int vDownloadingUpdates = 2131231243;
			
			public static int vEmpty = 2131231244;
			
			public static int vExecuted = 2131231247;
			
			public static int vExtend = 2131231248;
			
			public static int vFastJumps = 2131231249;
			
			public static int vHello = 2131231250;
			
			public static int vHowAreU = 2131231251;
			
			public static int vInitializingFonts = 2131231252;
			
			public static int vInitializingStrings = 2131231253;
			
			public static int vInstallingDefaultStruct = 2131231254;
			
			public static int vLevel = 2131231255;
			
			public static int vLoadingStructs = 2131231256;
			
			public static int vLoadingSuccess = 2131231257;
			
			public static int vLocalChoose = 2131231258;
			
			public static int vManualCR = 2131231259;
			
			public static int vManualRC = 2131231260;
			
			public static int vManualSeq = 2131231261;
			
			public static int vMenu = 2131231262;
			
			public static int vNewKey = 2131231263;
			
			public static int vNext = 2131231264;
			
			public static int vNoComand = 2131231265;
			
			public static int vNoNote = 2131231266;
			
			public static int vNoSensorConnected = 2131231268;
			
			public static int vNoSensorMapped = 2131231269;
			
			public static int vNormalJumps = 2131231267;
			
			public static int vPACSChoose = 2131231270;
			
			public static int vPointReduce = 2131231271;
			
			public static int vPointZoom = 2131231272;
			
			public static int vPreSel = 2131231274;
			
			public static int vPreSelTime = 2131231275;
			
			public static int vPreparingScan = 2131231273;
			
			public static int vPressContinueToNext = 2131231276;
			
			public static int vPressContinueToOthers = 2131231277;
			
			public static int vPrintOnFile = 2131231278;
			
			public static int vPrintPreview = 2131231279;
			
			public static int vResize = 2131231280;
			
			public static int vRows = 2131231281;
			
			public static int vRun = 2131231282;
			
			public static int vSavingUpdates = 2131231283;
			
			public static int vScan = 2131231284;
			
			public static int vScanTime = 2131231285;
			
			public static int vSearchCmdH = 2131231286;
			
			public static int vSearchSettings = 2131231287;
			
			public static int vSeconds = 2131231288;
			
			public static int vSelect = 2131231289;
			
			public static int vSelected = 2131231290;
			
			public static int vSensorBackMap = 2131231291;
			
			public static int vSensorClickToMap = 2131231292;
			
			public static int vSensorConnected = 2131231293;
			
			public static int vSensorDownMap = 2131231294;
			
			public static int vSensorMapped = 2131231295;
			
			public static int vSensorNextMap = 2131231296;
			
			public static int vSensorRunMap = 2131231297;
			
			public static int vSensorUpMap = 2131231298;
			
			public static int vSingleTouch = 2131231299;
			
			public static int vSize = 2131231300;
			
			public static int vSong = 2131231301;
			
			public static int vTouchDisable = 2131231302;
			
			public static int vUnknown = 2131231303;
			
			public static int vUnzippingPACS = 2131231304;
			
			public static int vUp = 2131231305;
			
			public static int vVerticalAlignment = 2131231306;
			
			public static int valutation = 2131231211;
			
			public static int version = 2131231245;
			
			public static int versionvalue = 2131231246;
			
			public static int waitLayoutTitle = 2131230762;
			
			public static int writeBench = 2131231375;
			
			public static int yes = 2131231364;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}

		public class Xml
		{
			
			public static int device_filter = 2130968576;
			
			public static int preferences = 2130968577;
			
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
