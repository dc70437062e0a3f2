#pragma warning disable 1591

namespace Base {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public class Attribute {
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public static int alertdialog_icon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int buttonclose = 2130837505;
			
			// aapt resource value: 0x7f020002
			public static int buttoninfo = 2130837506;
			
			// aapt resource value: 0x7f020003
			public static int close = 2130837507;
			
			// aapt resource value: 0x7f020004
			public static int closep = 2130837508;
			
			// aapt resource value: 0x7f020005
			public static int info = 2130837509;
			
			// aapt resource value: 0x7f020006
			public static int infos = 2130837510;
			
			// aapt resource value: 0x7f020007
			public static int logo_dialog_trasparente = 2130837511;
			
			// aapt resource value: 0x7f020008
			public static int popupBackground = 2130837512;
			
			// aapt resource value: 0x7f020009
			public static int scansionabileOff = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public static int scritturaBancoOff = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public static int scritturaBancoOfft = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public static int selezionabileOff = 2130837516;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f0700e7
			public static int alertBtnDemoVersion = 2130903271;
			
			// aapt resource value: 0x7f0700e5
			public static int alertBtnDontSave = 2130903269;
			
			// aapt resource value: 0x7f070053
			public static int alertBtnLoginWithGoogleP = 2130903123;
			
			// aapt resource value: 0x7f0700e1
			public static int alertBtnNegative = 2130903265;
			
			// aapt resource value: 0x7f0700e3
			public static int alertBtnNo = 2130903267;
			
			// aapt resource value: 0x7f0700e8
			public static int alertBtnPlayerVersion = 2130903272;
			
			// aapt resource value: 0x7f0700e0
			public static int alertBtnPositive = 2130903264;
			
			// aapt resource value: 0x7f0700e6
			public static int alertBtnProVersion = 2130903270;
			
			// aapt resource value: 0x7f0700e4
			public static int alertBtnSave = 2130903268;
			
			// aapt resource value: 0x7f0700e2
			public static int alertBtnYes = 2130903266;
			
			// aapt resource value: 0x7f0700d4
			public static int alertCantCreateTitle = 2130903252;
			
			// aapt resource value: 0x7f0700d1
			public static int alertGenericTitle = 2130903249;
			
			// aapt resource value: 0x7f0700d5
			public static int alertMsgCantRemoveColumn = 2130903253;
			
			// aapt resource value: 0x7f0700d6
			public static int alertMsgCantRemoveRow = 2130903254;
			
			// aapt resource value: 0x7f0700d8
			public static int alertMsgCreatingMoreCell = 2130903256;
			
			// aapt resource value: 0x7f0700da
			public static int alertMsgJustOneBench = 2130903258;
			
			// aapt resource value: 0x7f0700dd
			public static int alertMsgLargeToPaste = 2130903261;
			
			// aapt resource value: 0x7f0700df
			public static int alertMsgOccupated = 2130903263;
			
			// aapt resource value: 0x7f0700de
			public static int alertMsgOutOfLimits = 2130903262;
			
			// aapt resource value: 0x7f0700dc
			public static int alertMsgSelectBoxToPaste = 2130903260;
			
			// aapt resource value: 0x7f0700db
			public static int alertMsgSelectCellToPaste = 2130903259;
			
			// aapt resource value: 0x7f0700d7
			public static int alertMsgSides = 2130903255;
			
			// aapt resource value: 0x7f0700d9
			public static int alertMsgSidesEdit = 2130903257;
			
			// aapt resource value: 0x7f0700d3
			public static int alertPasteTitle = 2130903251;
			
			// aapt resource value: 0x7f0700d2
			public static int alertSidesTitle = 2130903250;
			
			// aapt resource value: 0x7f070006
			public static int cellTypeCalculatorBench = 2130903046;
			
			// aapt resource value: 0x7f07000d
			public static int cellTypeCalculatorBenchU = 2130903053;
			
			// aapt resource value: 0x7f070002
			public static int cellTypeLiveView = 2130903042;
			
			// aapt resource value: 0x7f070009
			public static int cellTypeLiveViewU = 2130903049;
			
			// aapt resource value: 0x7f070007
			public static int cellTypeMultimediaBench = 2130903047;
			
			// aapt resource value: 0x7f07000e
			public static int cellTypeMultimediaBenchU = 2130903054;
			
			// aapt resource value: 0x7f070001
			public static int cellTypeNormal = 2130903041;
			
			// aapt resource value: 0x7f070008
			public static int cellTypeNormalU = 2130903048;
			
			// aapt resource value: 0x7f070003
			public static int cellTypePrediction = 2130903043;
			
			// aapt resource value: 0x7f07000a
			public static int cellTypePredictionU = 2130903050;
			
			// aapt resource value: 0x7f070005
			public static int cellTypeSymbolBench = 2130903045;
			
			// aapt resource value: 0x7f07000c
			public static int cellTypeSymbolBenchU = 2130903052;
			
			// aapt resource value: 0x7f070004
			public static int cellTypeTextBench = 2130903044;
			
			// aapt resource value: 0x7f07000b
			public static int cellTypeTextBenchU = 2130903051;
			
			// aapt resource value: 0x7f07006e
			public static int cmdAddAudio = 2130903150;
			
			// aapt resource value: 0x7f07006f
			public static int cmdAddFlash = 2130903151;
			
			// aapt resource value: 0x7f07006d
			public static int cmdAddVideo = 2130903149;
			
			// aapt resource value: 0x7f070046
			public static int cmdAddition = 2130903110;
			
			// aapt resource value: 0x7f07003d
			public static int cmdAlignLeft = 2130903101;
			
			// aapt resource value: 0x7f07003c
			public static int cmdAlignRight = 2130903100;
			
			// aapt resource value: 0x7f070075
			public static int cmdAudioList = 2130903157;
			
			// aapt resource value: 0x7f070060
			public static int cmdBase = 2130903136;
			
			// aapt resource value: 0x7f070057
			public static int cmdBaseU = 2130903127;
			
			// aapt resource value: 0x7f070040
			public static int cmdBold = 2130903104;
			
			// aapt resource value: 0x7f070058
			public static int cmdCalculator = 2130903128;
			
			// aapt resource value: 0x7f070052
			public static int cmdCalculatorU = 2130903122;
			
			// aapt resource value: 0x7f07001b
			public static int cmdCalibration = 2130903067;
			
			// aapt resource value: 0x7f07003b
			public static int cmdCentered = 2130903099;
			
			// aapt resource value: 0x7f070036
			public static int cmdChangeCalculatorBech = 2130903094;
			
			// aapt resource value: 0x7f070048
			public static int cmdChangeCalculatorBench = 2130903112;
			
			// aapt resource value: 0x7f070037
			public static int cmdChangeMediaBech = 2130903095;
			
			// aapt resource value: 0x7f070033
			public static int cmdChangeMediaBench = 2130903091;
			
			// aapt resource value: 0x7f070035
			public static int cmdChangeSymbolBech = 2130903093;
			
			// aapt resource value: 0x7f070066
			public static int cmdChangeSymbolBench = 2130903142;
			
			// aapt resource value: 0x7f070034
			public static int cmdChangeTextBech = 2130903092;
			
			// aapt resource value: 0x7f07004d
			public static int cmdChangeTextBench = 2130903117;
			
			// aapt resource value: 0x7f070063
			public static int cmdChangeWorkBench = 2130903139;
			
			// aapt resource value: 0x7f070054
			public static int cmdChangeWorkBenchU = 2130903124;
			
			// aapt resource value: 0x7f070070
			public static int cmdClearPlayTail = 2130903152;
			
			// aapt resource value: 0x7f070024
			public static int cmdDeleteAll = 2130903076;
			
			// aapt resource value: 0x7f070022
			public static int cmdDeleteChar = 2130903074;
			
			// aapt resource value: 0x7f070031
			public static int cmdDeleteDocument = 2130903089;
			
			// aapt resource value: 0x7f070023
			public static int cmdDeleteWord = 2130903075;
			
			// aapt resource value: 0x7f0700bf
			public static int cmdDescAddAudio = 2130903231;
			
			// aapt resource value: 0x7f0700c0
			public static int cmdDescAddFlash = 2130903232;
			
			// aapt resource value: 0x7f0700be
			public static int cmdDescAddVideo = 2130903230;
			
			// aapt resource value: 0x7f0700b6
			public static int cmdDescAddition = 2130903222;
			
			// aapt resource value: 0x7f0700ad
			public static int cmdDescAlignLeft = 2130903213;
			
			// aapt resource value: 0x7f0700ac
			public static int cmdDescAlignRight = 2130903212;
			
			// aapt resource value: 0x7f0700c6
			public static int cmdDescAudioList = 2130903238;
			
			// aapt resource value: 0x7f0700b0
			public static int cmdDescBold = 2130903216;
			
			// aapt resource value: 0x7f07008e
			public static int cmdDescCalibration = 2130903182;
			
			// aapt resource value: 0x7f0700ab
			public static int cmdDescCentered = 2130903211;
			
			// aapt resource value: 0x7f0700a7
			public static int cmdDescChangeCalculatorBench = 2130903207;
			
			// aapt resource value: 0x7f070059
			public static int cmdDescChangeMediaBench = 2130903129;
			
			// aapt resource value: 0x7f0700a8
			public static int cmdDescChangeSymbolBench = 2130903208;
			
			// aapt resource value: 0x7f0700a6
			public static int cmdDescChangeTextBench = 2130903206;
			
			// aapt resource value: 0x7f0700c1
			public static int cmdDescClearPlayTail = 2130903233;
			
			// aapt resource value: 0x7f070080
			public static int cmdDescDefault = 2130903168;
			
			// aapt resource value: 0x7f070097
			public static int cmdDescDeleteAll = 2130903191;
			
			// aapt resource value: 0x7f070095
			public static int cmdDescDeleteChar = 2130903189;
			
			// aapt resource value: 0x7f0700a4
			public static int cmdDescDeleteDocument = 2130903204;
			
			// aapt resource value: 0x7f070096
			public static int cmdDescDeleteWord = 2130903190;
			
			// aapt resource value: 0x7f0700b9
			public static int cmdDescDivision = 2130903225;
			
			// aapt resource value: 0x7f070049
			public static int cmdDescFlashList = 2130903113;
			
			// aapt resource value: 0x7f07009d
			public static int cmdDescGoBegin = 2130903197;
			
			// aapt resource value: 0x7f07009a
			public static int cmdDescGoDown = 2130903194;
			
			// aapt resource value: 0x7f07009e
			public static int cmdDescGoEnd = 2130903198;
			
			// aapt resource value: 0x7f07009c
			public static int cmdDescGoLeft = 2130903196;
			
			// aapt resource value: 0x7f0700c8
			public static int cmdDescGoListDown = 2130903240;
			
			// aapt resource value: 0x7f0700c7
			public static int cmdDescGoListUp = 2130903239;
			
			// aapt resource value: 0x7f07009b
			public static int cmdDescGoRight = 2130903195;
			
			// aapt resource value: 0x7f070099
			public static int cmdDescGoUp = 2130903193;
			
			// aapt resource value: 0x7f070081
			public static int cmdDescHeader = 2130903169;
			
			// aapt resource value: 0x7f0700af
			public static int cmdDescItalic = 2130903215;
			
			// aapt resource value: 0x7f070085
			public static int cmdDescJumpBack = 2130903173;
			
			// aapt resource value: 0x7f070083
			public static int cmdDescJumpGrid = 2130903171;
			
			// aapt resource value: 0x7f070084
			public static int cmdDescJumpHome = 2130903172;
			
			// aapt resource value: 0x7f070086
			public static int cmdDescJumpNext = 2130903174;
			
			// aapt resource value: 0x7f070082
			public static int cmdDescJumpStruct = 2130903170;
			
			// aapt resource value: 0x7f0700a2
			public static int cmdDescLoadDocument = 2130903202;
			
			// aapt resource value: 0x7f0700aa
			public static int cmdDescLowcase = 2130903210;
			
			// aapt resource value: 0x7f0700b8
			public static int cmdDescMoltiplication = 2130903224;
			
			// aapt resource value: 0x7f070065
			public static int cmdDescMuteSystemVolume = 2130903141;
			
			// aapt resource value: 0x7f0700a1
			public static int cmdDescNewDocument = 2130903201;
			
			// aapt resource value: 0x7f0700b3
			public static int cmdDescNewLine = 2130903219;
			
			// aapt resource value: 0x7f0700c3
			public static int cmdDescPause = 2130903235;
			
			// aapt resource value: 0x7f07008b
			public static int cmdDescPauseRead = 2130903179;
			
			// aapt resource value: 0x7f0700c2
			public static int cmdDescPlay = 2130903234;
			
			// aapt resource value: 0x7f0700bc
			public static int cmdDescPlayAudio = 2130903228;
			
			// aapt resource value: 0x7f0700ca
			public static int cmdDescPlayBack = 2130903242;
			
			// aapt resource value: 0x7f0700bd
			public static int cmdDescPlayFlash = 2130903229;
			
			// aapt resource value: 0x7f0700c9
			public static int cmdDescPlayNext = 2130903241;
			
			// aapt resource value: 0x7f07008c
			public static int cmdDescPlayRead = 2130903180;
			
			// aapt resource value: 0x7f070089
			public static int cmdDescPlaySound = 2130903177;
			
			// aapt resource value: 0x7f0700bb
			public static int cmdDescPlayVideo = 2130903227;
			
			// aapt resource value: 0x7f0700cd
			public static int cmdDescPredictionAddWord = 2130903245;
			
			// aapt resource value: 0x7f0700cf
			public static int cmdDescPredictionNextResults = 2130903247;
			
			// aapt resource value: 0x7f0700d0
			public static int cmdDescPredictionPreviousResults = 2130903248;
			
			// aapt resource value: 0x7f0700ce
			public static int cmdDescPredictionRemoveWord = 2130903246;
			
			// aapt resource value: 0x7f070094
			public static int cmdDescPrint = 2130903188;
			
			// aapt resource value: 0x7f070090
			public static int cmdDescRead = 2130903184;
			
			// aapt resource value: 0x7f070092
			public static int cmdDescReadSelectingPhrase = 2130903186;
			
			// aapt resource value: 0x7f070091
			public static int cmdDescReadSelectingWord = 2130903185;
			
			// aapt resource value: 0x7f07008a
			public static int cmdDescReadText = 2130903178;
			
			// aapt resource value: 0x7f0700a5
			public static int cmdDescRenameDocument = 2130903205;
			
			// aapt resource value: 0x7f0700ba
			public static int cmdDescSaveCounter = 2130903226;
			
			// aapt resource value: 0x7f0700a3
			public static int cmdDescSaveDocument = 2130903203;
			
			// aapt resource value: 0x7f070068
			public static int cmdDescSaveDocumentAs = 2130903144;
			
			// aapt resource value: 0x7f07009f
			public static int cmdDescSaveReport = 2130903199;
			
			// aapt resource value: 0x7f07008f
			public static int cmdDescSleep = 2130903183;
			
			// aapt resource value: 0x7f0700b5
			public static int cmdDescSolve = 2130903221;
			
			// aapt resource value: 0x7f0700b4
			public static int cmdDescSpace = 2130903220;
			
			// aapt resource value: 0x7f070088
			public static int cmdDescStartApp = 2130903176;
			
			// aapt resource value: 0x7f0700c4
			public static int cmdDescStop = 2130903236;
			
			// aapt resource value: 0x7f07008d
			public static int cmdDescStopRead = 2130903181;
			
			// aapt resource value: 0x7f0700b2
			public static int cmdDescStrikeout = 2130903218;
			
			// aapt resource value: 0x7f0700b7
			public static int cmdDescSubtraction = 2130903223;
			
			// aapt resource value: 0x7f0700ae
			public static int cmdDescTextSize = 2130903214;
			
			// aapt resource value: 0x7f070038
			public static int cmdDescTurnDownSystemVolume = 2130903096;
			
			// aapt resource value: 0x7f07005a
			public static int cmdDescTurnDownVoiceVolume = 2130903130;
			
			// aapt resource value: 0x7f0700cc
			public static int cmdDescTurnDownVol = 2130903244;
			
			// aapt resource value: 0x7f07005f
			public static int cmdDescTurnUpSystemVolume = 2130903135;
			
			// aapt resource value: 0x7f070055
			public static int cmdDescTurnUpVoiceVolume = 2130903125;
			
			// aapt resource value: 0x7f0700cb
			public static int cmdDescTurnUpVol = 2130903243;
			
			// aapt resource value: 0x7f0700b1
			public static int cmdDescUnderline = 2130903217;
			
			// aapt resource value: 0x7f070098
			public static int cmdDescUndoDelete = 2130903192;
			
			// aapt resource value: 0x7f070047
			public static int cmdDescUpSystemVolume = 2130903111;
			
			// aapt resource value: 0x7f0700a9
			public static int cmdDescUppercase = 2130903209;
			
			// aapt resource value: 0x7f0700c5
			public static int cmdDescVideoList = 2130903237;
			
			// aapt resource value: 0x7f0700a0
			public static int cmdDescViewDocument = 2130903200;
			
			// aapt resource value: 0x7f070087
			public static int cmdDescWait = 2130903175;
			
			// aapt resource value: 0x7f070093
			public static int cmdDescWrite = 2130903187;
			
			// aapt resource value: 0x7f07004c
			public static int cmdDivision = 2130903116;
			
			// aapt resource value: 0x7f070067
			public static int cmdFlashList = 2130903143;
			
			// aapt resource value: 0x7f07002a
			public static int cmdGoBegin = 2130903082;
			
			// aapt resource value: 0x7f070027
			public static int cmdGoDown = 2130903079;
			
			// aapt resource value: 0x7f07002b
			public static int cmdGoEnd = 2130903083;
			
			// aapt resource value: 0x7f070029
			public static int cmdGoLeft = 2130903081;
			
			// aapt resource value: 0x7f070077
			public static int cmdGoListDown = 2130903159;
			
			// aapt resource value: 0x7f070076
			public static int cmdGoListUp = 2130903158;
			
			// aapt resource value: 0x7f070028
			public static int cmdGoRight = 2130903080;
			
			// aapt resource value: 0x7f070026
			public static int cmdGoUp = 2130903078;
			
			// aapt resource value: 0x7f07003f
			public static int cmdItalic = 2130903103;
			
			// aapt resource value: 0x7f070012
			public static int cmdJumpBack = 2130903058;
			
			// aapt resource value: 0x7f070010
			public static int cmdJumpGrid = 2130903056;
			
			// aapt resource value: 0x7f070011
			public static int cmdJumpHome = 2130903057;
			
			// aapt resource value: 0x7f070013
			public static int cmdJumpNext = 2130903059;
			
			// aapt resource value: 0x7f07000f
			public static int cmdJumpStruct = 2130903055;
			
			// aapt resource value: 0x7f07002f
			public static int cmdLoadDocument = 2130903087;
			
			// aapt resource value: 0x7f07003a
			public static int cmdLowcase = 2130903098;
			
			// aapt resource value: 0x7f07004b
			public static int cmdMoltiplication = 2130903115;
			
			// aapt resource value: 0x7f07004e
			public static int cmdMultimedia = 2130903118;
			
			// aapt resource value: 0x7f07004f
			public static int cmdMultimediaU = 2130903119;
			
			// aapt resource value: 0x7f070056
			public static int cmdMuteSystemVolume = 2130903126;
			
			// aapt resource value: 0x7f07002e
			public static int cmdNewDocument = 2130903086;
			
			// aapt resource value: 0x7f070043
			public static int cmdNewLine = 2130903107;
			
			// aapt resource value: 0x7f070072
			public static int cmdPause = 2130903154;
			
			// aapt resource value: 0x7f070018
			public static int cmdPauseRead = 2130903064;
			
			// aapt resource value: 0x7f070071
			public static int cmdPlay = 2130903153;
			
			// aapt resource value: 0x7f07006b
			public static int cmdPlayAudio = 2130903147;
			
			// aapt resource value: 0x7f070079
			public static int cmdPlayBack = 2130903161;
			
			// aapt resource value: 0x7f07006c
			public static int cmdPlayFlash = 2130903148;
			
			// aapt resource value: 0x7f070078
			public static int cmdPlayNext = 2130903160;
			
			// aapt resource value: 0x7f070019
			public static int cmdPlayRead = 2130903065;
			
			// aapt resource value: 0x7f070016
			public static int cmdPlaySound = 2130903062;
			
			// aapt resource value: 0x7f07006a
			public static int cmdPlayVideo = 2130903146;
			
			// aapt resource value: 0x7f07007c
			public static int cmdPredictionAddWord = 2130903164;
			
			// aapt resource value: 0x7f07007e
			public static int cmdPredictionNextResults = 2130903166;
			
			// aapt resource value: 0x7f07007f
			public static int cmdPredictionPreviousResults = 2130903167;
			
			// aapt resource value: 0x7f07007d
			public static int cmdPredictionRemoveWord = 2130903165;
			
			// aapt resource value: 0x7f070021
			public static int cmdPrint = 2130903073;
			
			// aapt resource value: 0x7f07001d
			public static int cmdRead = 2130903069;
			
			// aapt resource value: 0x7f07001f
			public static int cmdReadSelectingPhrase = 2130903071;
			
			// aapt resource value: 0x7f07001e
			public static int cmdReadSelectingWord = 2130903070;
			
			// aapt resource value: 0x7f070017
			public static int cmdReadText = 2130903063;
			
			// aapt resource value: 0x7f070032
			public static int cmdRenameDocument = 2130903090;
			
			// aapt resource value: 0x7f070069
			public static int cmdSaveCounter = 2130903145;
			
			// aapt resource value: 0x7f070030
			public static int cmdSaveDocument = 2130903088;
			
			// aapt resource value: 0x7f07005d
			public static int cmdSaveDocumentAs = 2130903133;
			
			// aapt resource value: 0x7f07002c
			public static int cmdSaveReport = 2130903084;
			
			// aapt resource value: 0x7f07001c
			public static int cmdSleep = 2130903068;
			
			// aapt resource value: 0x7f070045
			public static int cmdSolve = 2130903109;
			
			// aapt resource value: 0x7f070044
			public static int cmdSpace = 2130903108;
			
			// aapt resource value: 0x7f070015
			public static int cmdStartApp = 2130903061;
			
			// aapt resource value: 0x7f070073
			public static int cmdStop = 2130903155;
			
			// aapt resource value: 0x7f07001a
			public static int cmdStopRead = 2130903066;
			
			// aapt resource value: 0x7f070042
			public static int cmdStrikeout = 2130903106;
			
			// aapt resource value: 0x7f07004a
			public static int cmdSubtraction = 2130903114;
			
			// aapt resource value: 0x7f070050
			public static int cmdText = 2130903120;
			
			// aapt resource value: 0x7f07003e
			public static int cmdTextSize = 2130903102;
			
			// aapt resource value: 0x7f070051
			public static int cmdTextU = 2130903121;
			
			// aapt resource value: 0x7f07005c
			public static int cmdTurnDownSystemVolume = 2130903132;
			
			// aapt resource value: 0x7f070064
			public static int cmdTurnDownVoiceVolume = 2130903140;
			
			// aapt resource value: 0x7f07007b
			public static int cmdTurnDownVol = 2130903163;
			
			// aapt resource value: 0x7f070061
			public static int cmdTurnUpSystemVolume = 2130903137;
			
			// aapt resource value: 0x7f07005e
			public static int cmdTurnUpVoiceVolume = 2130903134;
			
			// aapt resource value: 0x7f07007a
			public static int cmdTurnUpVol = 2130903162;
			
			// aapt resource value: 0x7f070041
			public static int cmdUnderline = 2130903105;
			
			// aapt resource value: 0x7f070025
			public static int cmdUndoDelete = 2130903077;
			
			// aapt resource value: 0x7f070039
			public static int cmdUppercase = 2130903097;
			
			// aapt resource value: 0x7f070074
			public static int cmdVideoList = 2130903156;
			
			// aapt resource value: 0x7f07002d
			public static int cmdViewDocument = 2130903085;
			
			// aapt resource value: 0x7f070014
			public static int cmdWait = 2130903060;
			
			// aapt resource value: 0x7f070062
			public static int cmdWorkBench = 2130903138;
			
			// aapt resource value: 0x7f07005b
			public static int cmdWorkBenchU = 2130903131;
			
			// aapt resource value: 0x7f070020
			public static int cmdWrite = 2130903072;
			
			// aapt resource value: 0x7f070000
			public static int library_name = 2130903040;
			
			// aapt resource value: 0x7f0700ea
			public static int tMsgErrorLoadingStructure = 2130903274;
			
			// aapt resource value: 0x7f0700eb
			public static int tMsgImageSaveError = 2130903275;
			
			// aapt resource value: 0x7f0700e9
			public static int tMsgTouchDisabled = 2130903273;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
