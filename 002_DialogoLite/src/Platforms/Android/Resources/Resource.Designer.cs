#pragma warning disable 1591

namespace DialogoLite {
	//[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class String {
			
			// aapt resource value: 0x7f060336
			public const int UnitTestBtnText = 2131100470;
			
			// aapt resource value: 0x7f060337
			public const int UnitTestText = 2131100471;
			
			// aapt resource value: 0x7f060022
			public const int accept = 2131099682;
			
			// aapt resource value: 0x7f060335
			public const int action_settings = 2131100469;
			
			// aapt resource value: 0x7f060042
			public const int actuallanguage = 2131099714;
			
			// aapt resource value: 0x7f0600ec
			public const int alertAlreadyRunned = 2131099884;
			
			// aapt resource value: 0x7f0600ed
			public const int alertAvaiableVoiceTitle = 2131099885;
			
			// aapt resource value: 0x7f0600ef
			public const int alertBanTitle = 2131099887;
			
			// aapt resource value: 0x7f0600ee
			public const int alertBannedAccount = 2131099886;
			
			// aapt resource value: 0x7f0600f0
			public const int alertBtnAccept = 2131099888;
			
			// aapt resource value: 0x7f0600f1
			public const int alertBtnDecline = 2131099889;
			
			// aapt resource value: 0x7f0600f2
			public const int alertBtnDemoVersion = 2131099890;
			
			// aapt resource value: 0x7f0600f3
			public const int alertBtnDontSave = 2131099891;
			
			// aapt resource value: 0x7f0600f4
			public const int alertBtnLoginWithGoogleP = 2131099892;
			
			// aapt resource value: 0x7f0600f5
			public const int alertBtnNegative = 2131099893;
			
			// aapt resource value: 0x7f0600f6
			public const int alertBtnNo = 2131099894;
			
			// aapt resource value: 0x7f0600f7
			public const int alertBtnPlayerVersion = 2131099895;
			
			// aapt resource value: 0x7f0600f8
			public const int alertBtnPositive = 2131099896;
			
			// aapt resource value: 0x7f0600f9
			public const int alertBtnProVersion = 2131099897;
			
			// aapt resource value: 0x7f0600fa
			public const int alertBtnSave = 2131099898;
			
			// aapt resource value: 0x7f0600fb
			public const int alertBtnYes = 2131099899;
			
			// aapt resource value: 0x7f0600fc
			public const int alertCantApplyTitle = 2131099900;
			
			// aapt resource value: 0x7f0600fd
			public const int alertCantCreateTitle = 2131099901;
			
			// aapt resource value: 0x7f0600fe
			public const int alertCantEditTitle = 2131099902;
			
			// aapt resource value: 0x7f0600ff
			public const int alertCantPrintTitle = 2131099903;
			
			// aapt resource value: 0x7f060100
			public const int alertCantRunTitle = 2131099904;
			
			// aapt resource value: 0x7f060101
			public const int alertCantSaveTitle = 2131099905;
			
			// aapt resource value: 0x7f060102
			public const int alertCodeTitle = 2131099906;
			
			// aapt resource value: 0x7f060103
			public const int alertConnectionErrorTitle = 2131099907;
			
			// aapt resource value: 0x7f060104
			public const int alertContactAssistance = 2131099908;
			
			// aapt resource value: 0x7f060105
			public const int alertDefaultGridNotFound = 2131099909;
			
			// aapt resource value: 0x7f060106
			public const int alertDefaultStructureNotFound = 2131099910;
			
			// aapt resource value: 0x7f060107
			public const int alertDownloadErrorTitle = 2131099911;
			
			// aapt resource value: 0x7f060108
			public const int alertDownloadRequestTitle = 2131099912;
			
			// aapt resource value: 0x7f060109
			public const int alertErrorTitle = 2131099913;
			
			// aapt resource value: 0x7f06010a
			public const int alertEulaTitle = 2131099914;
			
			// aapt resource value: 0x7f06010b
			public const int alertExitTitle = 2131099915;
			
			// aapt resource value: 0x7f06010c
			public const int alertGenericTitle = 2131099916;
			
			// aapt resource value: 0x7f06010d
			public const int alertInvalidCodeTitle = 2131099917;
			
			// aapt resource value: 0x7f06010e
			public const int alertInvalidLicenceTitle = 2131099918;
			
			// aapt resource value: 0x7f06010f
			public const int alertLiveViewAlreadyExist = 2131099919;
			
			// aapt resource value: 0x7f060110
			public const int alertLoginRequestTitle = 2131099920;
			
			// aapt resource value: 0x7f060111
			public const int alertMissingFiles = 2131099921;
			
			// aapt resource value: 0x7f060112
			public const int alertMsgBackClick = 2131099922;
			
			// aapt resource value: 0x7f060113
			public const int alertMsgBackupCleansAll = 2131099923;
			
			// aapt resource value: 0x7f060114
			public const int alertMsgBackupCreationFailed = 2131099924;
			
			// aapt resource value: 0x7f060115
			public const int alertMsgBackupCreationSuccess = 2131099925;
			
			// aapt resource value: 0x7f060116
			public const int alertMsgBackupDeleteFailed = 2131099926;
			
			// aapt resource value: 0x7f060117
			public const int alertMsgBackupLoadFailed = 2131099927;
			
			// aapt resource value: 0x7f060118
			public const int alertMsgBackupLoadSuccess = 2131099928;
			
			// aapt resource value: 0x7f060119
			public const int alertMsgBackupNotSelected = 2131099929;
			
			// aapt resource value: 0x7f06011a
			public const int alertMsgBanned = 2131099930;
			
			// aapt resource value: 0x7f06011b
			public const int alertMsgCantEditContentsMoreCell = 2131099931;
			
			// aapt resource value: 0x7f06011c
			public const int alertMsgCantEditDinamicJumps = 2131099932;
			
			// aapt resource value: 0x7f06011d
			public const int alertMsgCantJumpItself = 2131099933;
			
			// aapt resource value: 0x7f06011e
			public const int alertMsgCantPrint = 2131099934;
			
			// aapt resource value: 0x7f06011f
			public const int alertMsgCantRemoveColumn = 2131099935;
			
			// aapt resource value: 0x7f060120
			public const int alertMsgCantRemoveRow = 2131099936;
			
			// aapt resource value: 0x7f060121
			public const int alertMsgCantRenameWithoutFather = 2131099937;
			
			// aapt resource value: 0x7f060122
			public const int alertMsgCantResizeMoreCell = 2131099938;
			
			// aapt resource value: 0x7f060123
			public const int alertMsgCantTypedMoreCell = 2131099939;
			
			// aapt resource value: 0x7f060124
			public const int alertMsgCheckConnection = 2131099940;
			
			// aapt resource value: 0x7f060125
			public const int alertMsgCodeSended = 2131099941;
			
			// aapt resource value: 0x7f060126
			public const int alertMsgConfigurationLoadingError = 2131099942;
			
			// aapt resource value: 0x7f060127
			public const int alertMsgConnectionError = 2131099943;
			
			// aapt resource value: 0x7f060128
			public const int alertMsgCreatingMoreCell = 2131099944;
			
			// aapt resource value: 0x7f060129
			public const int alertMsgDefaultServerError = 2131099945;
			
			// aapt resource value: 0x7f06012a
			public const int alertMsgDeleteGrid = 2131099946;
			
			// aapt resource value: 0x7f06012b
			public const int alertMsgDeleteMainGrid = 2131099947;
			
			// aapt resource value: 0x7f06012c
			public const int alertMsgDeleteStruct1 = 2131099948;
			
			// aapt resource value: 0x7f06012d
			public const int alertMsgDeleteStruct2 = 2131099949;
			
			// aapt resource value: 0x7f060039
			public const int alertMsgDictionaryReset = 2131099705;
			
			// aapt resource value: 0x7f06012e
			public const int alertMsgDirOpeningFailed = 2131099950;
			
			// aapt resource value: 0x7f06012f
			public const int alertMsgDocsNotFound = 2131099951;
			
			// aapt resource value: 0x7f060130
			public const int alertMsgDownloadDefaultStructError = 2131099952;
			
			// aapt resource value: 0x7f060131
			public const int alertMsgDownloadFail = 2131099953;
			
			// aapt resource value: 0x7f060132
			public const int alertMsgDownloadPacsError = 2131099954;
			
			// aapt resource value: 0x7f060133
			public const int alertMsgDownloadResources = 2131099955;
			
			// aapt resource value: 0x7f060134
			public const int alertMsgDownloadSomeResources = 2131099956;
			
			// aapt resource value: 0x7f060135
			public const int alertMsgDuplicatioCompleted = 2131099957;
			
			// aapt resource value: 0x7f060136
			public const int alertMsgErrorSavingImage = 2131099958;
			
			// aapt resource value: 0x7f060137
			public const int alertMsgExit = 2131099959;
			
			// aapt resource value: 0x7f060138
			public const int alertMsgExitShort = 2131099960;
			
			// aapt resource value: 0x7f060139
			public const int alertMsgFieldsIncomplete = 2131099961;
			
			// aapt resource value: 0x7f06013a
			public const int alertMsgFileAlreadyExist = 2131099962;
			
			// aapt resource value: 0x7f06013b
			public const int alertMsgFileNotFound = 2131099963;
			
			// aapt resource value: 0x7f06013c
			public const int alertMsgFinishEdit = 2131099964;
			
			// aapt resource value: 0x7f06013d
			public const int alertMsgFirstAccessPass = 2131099965;
			
			// aapt resource value: 0x7f06013e
			public const int alertMsgGridAlreadyExists = 2131099966;
			
			// aapt resource value: 0x7f06013f
			public const int alertMsgGridNotFound = 2131099967;
			
			// aapt resource value: 0x7f060140
			public const int alertMsgHasSpecialChar = 2131099968;
			
			// aapt resource value: 0x7f060141
			public const int alertMsgImageAlreadyExist = 2131099969;
			
			// aapt resource value: 0x7f060142
			public const int alertMsgImpossibleDownloadImage = 2131099970;
			
			// aapt resource value: 0x7f060143
			public const int alertMsgImpossibleDuplicateStructure = 2131099971;
			
			// aapt resource value: 0x7f060144
			public const int alertMsgImpossibleRenameGrid = 2131099972;
			
			// aapt resource value: 0x7f060145
			public const int alertMsgImpossibleRenameStructure = 2131099973;
			
			// aapt resource value: 0x7f060146
			public const int alertMsgInstallDLGSError = 2131099974;
			
			// aapt resource value: 0x7f060147
			public const int alertMsgInvalidCode = 2131099975;
			
			// aapt resource value: 0x7f060148
			public const int alertMsgInvalidEmail = 2131099976;
			
			// aapt resource value: 0x7f060149
			public const int alertMsgInvalidGridName = 2131099977;
			
			// aapt resource value: 0x7f06014a
			public const int alertMsgInvalidLicence = 2131099978;
			
			// aapt resource value: 0x7f06014b
			public const int alertMsgInvalidName = 2131099979;
			
			// aapt resource value: 0x7f06014c
			public const int alertMsgInvalidSerial = 2131099980;
			
			// aapt resource value: 0x7f06014d
			public const int alertMsgInvalidStructName = 2131099981;
			
			// aapt resource value: 0x7f06014e
			public const int alertMsgInvalidSurname = 2131099982;
			
			// aapt resource value: 0x7f06014f
			public const int alertMsgInvalidText = 2131099983;
			
			// aapt resource value: 0x7f060150
			public const int alertMsgJustOneBench = 2131099984;
			
			// aapt resource value: 0x7f060151
			public const int alertMsgKeyAlreadyUsed = 2131099985;
			
			// aapt resource value: 0x7f060152
			public const int alertMsgKeyboard = 2131099986;
			
			// aapt resource value: 0x7f060153
			public const int alertMsgLargeToPaste = 2131099987;
			
			// aapt resource value: 0x7f060154
			public const int alertMsgLinkAlreadyExist = 2131099988;
			
			// aapt resource value: 0x7f060155
			public const int alertMsgLinkAlreadyExist2 = 2131099989;
			
			// aapt resource value: 0x7f060156
			public const int alertMsgLoadFileFailed = 2131099990;
			
			// aapt resource value: 0x7f060157
			public const int alertMsgLoginRequest = 2131099991;
			
			// aapt resource value: 0x7f060158
			public const int alertMsgMaxDevice = 2131099992;
			
			// aapt resource value: 0x7f060159
			public const int alertMsgMaxDeviceReached = 2131099993;
			
			// aapt resource value: 0x7f06015a
			public const int alertMsgMaxLogin = 2131099994;
			
			// aapt resource value: 0x7f06015b
			public const int alertMsgMaxSignIn = 2131099995;
			
			// aapt resource value: 0x7f06015c
			public const int alertMsgMediaNotFound = 2131099996;
			
			// aapt resource value: 0x7f06015d
			public const int alertMsgNeedInstallDefaultStruct = 2131099997;
			
			// aapt resource value: 0x7f06015e
			public const int alertMsgNoCameraFound = 2131099998;
			
			// aapt resource value: 0x7f06015f
			public const int alertMsgNoCellSelectToPaste = 2131099999;
			
			// aapt resource value: 0x7f060160
			public const int alertMsgNoConnection = 2131100000;
			
			// aapt resource value: 0x7f060161
			public const int alertMsgNoDxGrid = 2131100001;
			
			// aapt resource value: 0x7f060162
			public const int alertMsgNoEditSaved = 2131100002;
			
			// aapt resource value: 0x7f060163
			public const int alertMsgNoFileChoose = 2131100003;
			
			// aapt resource value: 0x7f060164
			public const int alertMsgNoFileChooseToListen = 2131100004;
			
			// aapt resource value: 0x7f060165
			public const int alertMsgNoGridFound = 2131100005;
			
			// aapt resource value: 0x7f060166
			public const int alertMsgNoImageToSave = 2131100006;
			
			// aapt resource value: 0x7f060167
			public const int alertMsgNoInternetConnession = 2131100007;
			
			// aapt resource value: 0x7f060168
			public const int alertMsgNoManagedSensor = 2131100008;
			
			// aapt resource value: 0x7f060169
			public const int alertMsgNoOptionSelected = 2131100009;
			
			// aapt resource value: 0x7f06016a
			public const int alertMsgNoPermission = 2131100010;
			
			// aapt resource value: 0x7f06016b
			public const int alertMsgNoPrintFeature = 2131100011;
			
			// aapt resource value: 0x7f06016c
			public const int alertMsgNoReadModeSelected = 2131100012;
			
			// aapt resource value: 0x7f06016d
			public const int alertMsgNoShapeSelected = 2131100013;
			
			// aapt resource value: 0x7f06016e
			public const int alertMsgNoSoundRecorded = 2131100014;
			
			// aapt resource value: 0x7f06016f
			public const int alertMsgNoStruct = 2131100015;
			
			// aapt resource value: 0x7f060170
			public const int alertMsgNoStructActived = 2131100016;
			
			// aapt resource value: 0x7f060171
			public const int alertMsgNoStructSelected = 2131100017;
			
			// aapt resource value: 0x7f060172
			public const int alertMsgNoValidLicence = 2131100018;
			
			// aapt resource value: 0x7f060173
			public const int alertMsgNoVoiceFounded = 2131100019;
			
			// aapt resource value: 0x7f060174
			public const int alertMsgOccupated = 2131100020;
			
			// aapt resource value: 0x7f060175
			public const int alertMsgOnlyOneBench = 2131100021;
			
			// aapt resource value: 0x7f060176
			public const int alertMsgOnlyOneLiveView = 2131100022;
			
			// aapt resource value: 0x7f060177
			public const int alertMsgOutOfLimits = 2131100023;
			
			// aapt resource value: 0x7f060178
			public const int alertMsgOverrideShape1 = 2131100024;
			
			// aapt resource value: 0x7f060179
			public const int alertMsgOverrideShape2 = 2131100025;
			
			// aapt resource value: 0x7f06017a
			public const int alertMsgOverwriteFailed = 2131100026;
			
			// aapt resource value: 0x7f06017b
			public const int alertMsgPasswordHasSpecialChar = 2131100027;
			
			// aapt resource value: 0x7f06017c
			public const int alertMsgPasswordNotMatch = 2131100028;
			
			// aapt resource value: 0x7f06017d
			public const int alertMsgPasswordOldInvalid = 2131100029;
			
			// aapt resource value: 0x7f06017e
			public const int alertMsgPrintDestDirCreationError = 2131100030;
			
			// aapt resource value: 0x7f06017f
			public const int alertMsgPrintDestDirNotFound = 2131100031;
			
			// aapt resource value: 0x7f060180
			public const int alertMsgPrintDocumentFailed = 2131100032;
			
			// aapt resource value: 0x7f060181
			public const int alertMsgPrintErrorOnGrid = 2131100033;
			
			// aapt resource value: 0x7f060183
			public const int alertMsgPrintFinished = 2131100035;
			
			// aapt resource value: 0x7f060184
			public const int alertMsgPrintPrinterNotValid = 2131100036;
			
			// aapt resource value: 0x7f060182
			public const int alertMsgPrintersNotFound = 2131100034;
			
			// aapt resource value: 0x7f060185
			public const int alertMsgProtectedDirectory = 2131100037;
			
			// aapt resource value: 0x7f060186
			public const int alertMsgResetCommands = 2131100038;
			
			// aapt resource value: 0x7f060187
			public const int alertMsgResetGrid = 2131100039;
			
			// aapt resource value: 0x7f060188
			public const int alertMsgResetImage = 2131100040;
			
			// aapt resource value: 0x7f060189
			public const int alertMsgResetText = 2131100041;
			
			// aapt resource value: 0x7f06018a
			public const int alertMsgSaveSubStructure = 2131100042;
			
			// aapt resource value: 0x7f06018b
			public const int alertMsgSelectBoxToPaste = 2131100043;
			
			// aapt resource value: 0x7f06018c
			public const int alertMsgSelectCellToPaste = 2131100044;
			
			// aapt resource value: 0x7f06018d
			public const int alertMsgSensorAlreadyUsed = 2131100045;
			
			// aapt resource value: 0x7f06018e
			public const int alertMsgServerProblem = 2131100046;
			
			// aapt resource value: 0x7f06018f
			public const int alertMsgShapeAlreadyExist = 2131100047;
			
			// aapt resource value: 0x7f060190
			public const int alertMsgShapeOfBench = 2131100048;
			
			// aapt resource value: 0x7f060191
			public const int alertMsgSides = 2131100049;
			
			// aapt resource value: 0x7f060192
			public const int alertMsgSidesEdit = 2131100050;
			
			// aapt resource value: 0x7f060193
			public const int alertMsgSignInError = 2131100051;
			
			// aapt resource value: 0x7f060194
			public const int alertMsgStructAlreadyExists = 2131100052;
			
			// aapt resource value: 0x7f060027
			public const int alertMsgStructAlreadyExists2 = 2131099687;
			
			// aapt resource value: 0x7f060195
			public const int alertMsgStructureVersion = 2131100053;
			
			// aapt resource value: 0x7f060198
			public const int alertMsgTTSVoiceNotAvaible = 2131100056;
			
			// aapt resource value: 0x7f060197
			public const int alertMsgTooManyFiles = 2131100055;
			
			// aapt resource value: 0x7f060199
			public const int alertMsgUpdateFounded = 2131100057;
			
			// aapt resource value: 0x7f06019a
			public const int alertMsgWantOverrideShape = 2131100058;
			
			// aapt resource value: 0x7f06019b
			public const int alertMsgWantOverrideStruct = 2131100059;
			
			// aapt resource value: 0x7f06019c
			public const int alertMsgWrongPass = 2131100060;
			
			// aapt resource value: 0x7f060196
			public const int alertMsgtInitBackupFailed = 2131100054;
			
			// aapt resource value: 0x7f06019d
			public const int alertNoConnectionTitle = 2131100061;
			
			// aapt resource value: 0x7f06019e
			public const int alertNoFeatureTitle = 2131100062;
			
			// aapt resource value: 0x7f06019f
			public const int alertPasswordTitle = 2131100063;
			
			// aapt resource value: 0x7f0601a0
			public const int alertPasteTitle = 2131100064;
			
			// aapt resource value: 0x7f0601a1
			public const int alertResetTitle = 2131100065;
			
			// aapt resource value: 0x7f0601a2
			public const int alertSidesTitle = 2131100066;
			
			// aapt resource value: 0x7f0601a3
			public const int alertStructureMustBeActivacted = 2131100067;
			
			// aapt resource value: 0x7f0601a4
			public const int alertTmpBannedAccount = 2131100068;
			
			// aapt resource value: 0x7f0601a5
			public const int alertUpdateFoundedTitle = 2131100069;
			
			// aapt resource value: 0x7f060327
			public const int allow = 2131100455;
			
			// aapt resource value: 0x7f0602a7
			public const int anteprima = 2131100327;
			
			// aapt resource value: 0x7f0602d9
			public const int appInfoTitle = 2131100377;
			
			// aapt resource value: 0x7f06004f
			public const int appLayoutTitle = 2131099727;
			
			// aapt resource value: 0x7f0602da
			public const int appName = 2131100378;
			
			// aapt resource value: 0x7f060324
			public const int app_name = 2131100452;
			
			// aapt resource value: 0x7f060328
			public const int application_error = 2131100456;
			
			// aapt resource value: 0x7f060001
			public const int auth_google_play_services_client_facebook_display_name = 2131099649;
			
			// aapt resource value: 0x7f060000
			public const int auth_google_play_services_client_google_display_name = 2131099648;
			
			// aapt resource value: 0x7f060321
			public const int bold = 2131100449;
			
			// aapt resource value: 0x7f060047
			public const int btnActiveLanguage = 2131099719;
			
			// aapt resource value: 0x7f0600aa
			public const int btnActiveStruct = 2131099818;
			
			// aapt resource value: 0x7f0600ab
			public const int btnAdd = 2131099819;
			
			// aapt resource value: 0x7f0600ac
			public const int btnApply = 2131099820;
			
			// aapt resource value: 0x7f0600ad
			public const int btnBeginRec = 2131099821;
			
			// aapt resource value: 0x7f060046
			public const int btnBuyLanguage = 2131099718;
			
			// aapt resource value: 0x7f0600ae
			public const int btnCameraSource = 2131099822;
			
			// aapt resource value: 0x7f060043
			public const int btnChangeLang = 2131099715;
			
			// aapt resource value: 0x7f0600af
			public const int btnChangePass = 2131099823;
			
			// aapt resource value: 0x7f0600b0
			public const int btnConfirm = 2131099824;
			
			// aapt resource value: 0x7f0600b1
			public const int btnCreateCell = 2131099825;
			
			// aapt resource value: 0x7f0600b2
			public const int btnCreateCellAuto = 2131099826;
			
			// aapt resource value: 0x7f0600b3
			public const int btnDelete = 2131099827;
			
			// aapt resource value: 0x7f0600b4
			public const int btnDeleteImage = 2131099828;
			
			// aapt resource value: 0x7f0600b5
			public const int btnDownloadStruct = 2131099829;
			
			// aapt resource value: 0x7f0600b6
			public const int btnEditBg = 2131099830;
			
			// aapt resource value: 0x7f0600b7
			public const int btnEditColor = 2131099831;
			
			// aapt resource value: 0x7f0600b8
			public const int btnEditContents = 2131099832;
			
			// aapt resource value: 0x7f0600b9
			public const int btnEditGrid = 2131099833;
			
			// aapt resource value: 0x7f0600ba
			public const int btnEditProperties = 2131099834;
			
			// aapt resource value: 0x7f0600bb
			public const int btnEditShape = 2131099835;
			
			// aapt resource value: 0x7f0600bc
			public const int btnEditSize = 2131099836;
			
			// aapt resource value: 0x7f0600bd
			public const int btnEditStruct = 2131099837;
			
			// aapt resource value: 0x7f0600be
			public const int btnGridCommands = 2131099838;
			
			// aapt resource value: 0x7f0600bf
			public const int btnImportStruct = 2131099839;
			
			// aapt resource value: 0x7f0600c0
			public const int btnInputOptions = 2131099840;
			
			// aapt resource value: 0x7f06004c
			public const int btnInsertLangCode = 2131099724;
			
			// aapt resource value: 0x7f0600c1
			public const int btnListen = 2131099841;
			
			// aapt resource value: 0x7f0600c2
			public const int btnLoad = 2131099842;
			
			// aapt resource value: 0x7f0600c3
			public const int btnLoadShape = 2131099843;
			
			// aapt resource value: 0x7f0600c4
			public const int btnLocalSource = 2131099844;
			
			// aapt resource value: 0x7f0600c5
			public const int btnManageSensors = 2131099845;
			
			// aapt resource value: 0x7f0600c6
			public const int btnNewStructure = 2131099846;
			
			// aapt resource value: 0x7f0600c7
			public const int btnOptions = 2131099847;
			
			// aapt resource value: 0x7f0600c8
			public const int btnPaint = 2131099848;
			
			// aapt resource value: 0x7f0600c9
			public const int btnRemakeCell = 2131099849;
			
			// aapt resource value: 0x7f0600ca
			public const int btnRemoveJump = 2131099850;
			
			// aapt resource value: 0x7f060038
			public const int btnResetDictionary = 2131099704;
			
			// aapt resource value: 0x7f0600cb
			public const int btnRicercaWEB = 2131099851;
			
			// aapt resource value: 0x7f0600cc
			public const int btnRunStruct = 2131099852;
			
			// aapt resource value: 0x7f0600cd
			public const int btnSave = 2131099853;
			
			// aapt resource value: 0x7f0600ce
			public const int btnSaveAs = 2131099854;
			
			// aapt resource value: 0x7f060048
			public const int btnSaveLanguage = 2131099720;
			
			// aapt resource value: 0x7f0600cf
			public const int btnScattoFOTO = 2131099855;
			
			// aapt resource value: 0x7f0600d0
			public const int btnScegliCamera = 2131099856;
			
			// aapt resource value: 0x7f0600d1
			public const int btnSelectDirSaveImage = 2131099857;
			
			// aapt resource value: 0x7f0600d3
			public const int btnSetType = 2131099859;
			
			// aapt resource value: 0x7f0600d2
			public const int btnSettings = 2131099858;
			
			// aapt resource value: 0x7f0600d4
			public const int btnUseHardKeys = 2131099860;
			
			// aapt resource value: 0x7f0600d5
			public const int btnUseUsbKeys = 2131099861;
			
			// aapt resource value: 0x7f0600d6
			public const int btnViewGrids = 2131099862;
			
			// aapt resource value: 0x7f0600d7
			public const int btnViewStructure = 2131099863;
			
			// aapt resource value: 0x7f0600d8
			public const int btnWebSource = 2131099864;
			
			// aapt resource value: 0x7f0600d9
			public const int cbAndroidView = 2131099865;
			
			// aapt resource value: 0x7f060347
			public const int cbAnimated = 2131100487;
			
			// aapt resource value: 0x7f0600da
			public const int cbAnimation = 2131099866;
			
			// aapt resource value: 0x7f060044
			public const int cbAskPass = 2131099716;
			
			// aapt resource value: 0x7f060031
			public const int cbAutoLearn = 2131099697;
			
			// aapt resource value: 0x7f0600db
			public const int cbAutorun = 2131099867;
			
			// aapt resource value: 0x7f060349
			public const int cbBlackandwhite = 2131100489;
			
			// aapt resource value: 0x7f0600dc
			public const int cbBlocks = 2131099868;
			
			// aapt resource value: 0x7f060345
			public const int cbCategories = 2131100485;
			
			// aapt resource value: 0x7f060348
			public const int cbColored = 2131100488;
			
			// aapt resource value: 0x7f0600dd
			public const int cbDecrease = 2131099869;
			
			// aapt resource value: 0x7f0600de
			public const int cbExtend = 2131099870;
			
			// aapt resource value: 0x7f0600df
			public const int cbFillBg = 2131099871;
			
			// aapt resource value: 0x7f0600e0
			public const int cbFillContent = 2131099872;
			
			// aapt resource value: 0x7f0600e1
			public const int cbFillShape = 2131099873;
			
			// aapt resource value: 0x7f0600e2
			public const int cbIncrease = 2131099874;
			
			// aapt resource value: 0x7f0600e3
			public const int cbKeepProportion = 2131099875;
			
			// aapt resource value: 0x7f060344
			public const int cbLetter = 2131100484;
			
			// aapt resource value: 0x7f0600e4
			public const int cbManual = 2131099876;
			
			// aapt resource value: 0x7f06033c
			public const int cbNotAnimate = 2131100476;
			
			// aapt resource value: 0x7f060030
			public const int cbOrderByUsing = 2131099696;
			
			// aapt resource value: 0x7f0600e5
			public const int cbOverImage = 2131099877;
			
			// aapt resource value: 0x7f0600e6
			public const int cbReadContent = 2131099878;
			
			// aapt resource value: 0x7f0600e7
			public const int cbRecord = 2131099879;
			
			// aapt resource value: 0x7f06033a
			public const int cbRemember = 2131100474;
			
			// aapt resource value: 0x7f0600e8
			public const int cbSintesi = 2131099880;
			
			// aapt resource value: 0x7f060346
			public const int cbStatic = 2131100486;
			
			// aapt resource value: 0x7f0600e9
			public const int cbVerticalText = 2131099881;
			
			// aapt resource value: 0x7f0600ea
			public const int cbZoomCell = 2131099882;
			
			// aapt resource value: 0x7f060352
			public const int cellTypeCalculatorBench = 2131100498;
			
			// aapt resource value: 0x7f060359
			public const int cellTypeCalculatorBenchU = 2131100505;
			
			// aapt resource value: 0x7f06034e
			public const int cellTypeLiveView = 2131100494;
			
			// aapt resource value: 0x7f060355
			public const int cellTypeLiveViewU = 2131100501;
			
			// aapt resource value: 0x7f060353
			public const int cellTypeMultimediaBench = 2131100499;
			
			// aapt resource value: 0x7f06035a
			public const int cellTypeMultimediaBenchU = 2131100506;
			
			// aapt resource value: 0x7f06034d
			public const int cellTypeNormal = 2131100493;
			
			// aapt resource value: 0x7f060354
			public const int cellTypeNormalU = 2131100500;
			
			// aapt resource value: 0x7f06034f
			public const int cellTypePrediction = 2131100495;
			
			// aapt resource value: 0x7f060356
			public const int cellTypePredictionU = 2131100502;
			
			// aapt resource value: 0x7f060351
			public const int cellTypeSymbolBench = 2131100497;
			
			// aapt resource value: 0x7f060358
			public const int cellTypeSymbolBenchU = 2131100504;
			
			// aapt resource value: 0x7f060350
			public const int cellTypeTextBench = 2131100496;
			
			// aapt resource value: 0x7f060357
			public const int cellTypeTextBenchU = 2131100503;
			
			// aapt resource value: 0x7f060051
			public const int changePassLayoutTitle = 2131099729;
			
			// aapt resource value: 0x7f06032a
			public const int chooseImage = 2131100458;
			
			// aapt resource value: 0x7f0603ad
			public const int cmdAddAudio = 2131100589;
			
			// aapt resource value: 0x7f0603ae
			public const int cmdAddFlash = 2131100590;
			
			// aapt resource value: 0x7f0603ac
			public const int cmdAddVideo = 2131100588;
			
			// aapt resource value: 0x7f060392
			public const int cmdAddition = 2131100562;
			
			// aapt resource value: 0x7f060389
			public const int cmdAlignLeft = 2131100553;
			
			// aapt resource value: 0x7f060388
			public const int cmdAlignRight = 2131100552;
			
			// aapt resource value: 0x7f0603b4
			public const int cmdAudioList = 2131100596;
			
			// aapt resource value: 0x7f0602c3
			public const int cmdBase = 2131100355;
			
			// aapt resource value: 0x7f0602c4
			public const int cmdBaseU = 2131100356;
			
			// aapt resource value: 0x7f06038c
			public const int cmdBold = 2131100556;
			
			// aapt resource value: 0x7f0602cb
			public const int cmdCalculator = 2131100363;
			
			// aapt resource value: 0x7f0602cc
			public const int cmdCalculatorU = 2131100364;
			
			// aapt resource value: 0x7f060367
			public const int cmdCalibration = 2131100519;
			
			// aapt resource value: 0x7f060387
			public const int cmdCentered = 2131100551;
			
			// aapt resource value: 0x7f060382
			public const int cmdChangeCalculatorBech = 2131100546;
			
			// aapt resource value: 0x7f060394
			public const int cmdChangeCalculatorBench = 2131100564;
			
			// aapt resource value: 0x7f060383
			public const int cmdChangeMediaBech = 2131100547;
			
			// aapt resource value: 0x7f06037f
			public const int cmdChangeMediaBench = 2131100543;
			
			// aapt resource value: 0x7f060381
			public const int cmdChangeSymbolBech = 2131100545;
			
			// aapt resource value: 0x7f0603a5
			public const int cmdChangeSymbolBench = 2131100581;
			
			// aapt resource value: 0x7f060380
			public const int cmdChangeTextBech = 2131100544;
			
			// aapt resource value: 0x7f060399
			public const int cmdChangeTextBench = 2131100569;
			
			// aapt resource value: 0x7f0602c7
			public const int cmdChangeWorkBench = 2131100359;
			
			// aapt resource value: 0x7f0602c8
			public const int cmdChangeWorkBenchU = 2131100360;
			
			// aapt resource value: 0x7f0603af
			public const int cmdClearPlayTail = 2131100591;
			
			// aapt resource value: 0x7f060370
			public const int cmdDeleteAll = 2131100528;
			
			// aapt resource value: 0x7f06036e
			public const int cmdDeleteChar = 2131100526;
			
			// aapt resource value: 0x7f06037d
			public const int cmdDeleteDocument = 2131100541;
			
			// aapt resource value: 0x7f06036f
			public const int cmdDeleteWord = 2131100527;
			
			// aapt resource value: 0x7f0603fe
			public const int cmdDescAddAudio = 2131100670;
			
			// aapt resource value: 0x7f0603ff
			public const int cmdDescAddFlash = 2131100671;
			
			// aapt resource value: 0x7f0603fd
			public const int cmdDescAddVideo = 2131100669;
			
			// aapt resource value: 0x7f0603f5
			public const int cmdDescAddition = 2131100661;
			
			// aapt resource value: 0x7f0603ec
			public const int cmdDescAlignLeft = 2131100652;
			
			// aapt resource value: 0x7f0603eb
			public const int cmdDescAlignRight = 2131100651;
			
			// aapt resource value: 0x7f060405
			public const int cmdDescAudioList = 2131100677;
			
			// aapt resource value: 0x7f0603ef
			public const int cmdDescBold = 2131100655;
			
			// aapt resource value: 0x7f0603cd
			public const int cmdDescCalibration = 2131100621;
			
			// aapt resource value: 0x7f0603ea
			public const int cmdDescCentered = 2131100650;
			
			// aapt resource value: 0x7f0603e6
			public const int cmdDescChangeCalculatorBench = 2131100646;
			
			// aapt resource value: 0x7f06039c
			public const int cmdDescChangeMediaBench = 2131100572;
			
			// aapt resource value: 0x7f0603e7
			public const int cmdDescChangeSymbolBench = 2131100647;
			
			// aapt resource value: 0x7f0603e5
			public const int cmdDescChangeTextBench = 2131100645;
			
			// aapt resource value: 0x7f060400
			public const int cmdDescClearPlayTail = 2131100672;
			
			// aapt resource value: 0x7f0603bf
			public const int cmdDescDefault = 2131100607;
			
			// aapt resource value: 0x7f0603d6
			public const int cmdDescDeleteAll = 2131100630;
			
			// aapt resource value: 0x7f0603d4
			public const int cmdDescDeleteChar = 2131100628;
			
			// aapt resource value: 0x7f0603e3
			public const int cmdDescDeleteDocument = 2131100643;
			
			// aapt resource value: 0x7f0603d5
			public const int cmdDescDeleteWord = 2131100629;
			
			// aapt resource value: 0x7f0603f8
			public const int cmdDescDivision = 2131100664;
			
			// aapt resource value: 0x7f060395
			public const int cmdDescFlashList = 2131100565;
			
			// aapt resource value: 0x7f0603dc
			public const int cmdDescGoBegin = 2131100636;
			
			// aapt resource value: 0x7f0603d9
			public const int cmdDescGoDown = 2131100633;
			
			// aapt resource value: 0x7f0603dd
			public const int cmdDescGoEnd = 2131100637;
			
			// aapt resource value: 0x7f0603db
			public const int cmdDescGoLeft = 2131100635;
			
			// aapt resource value: 0x7f060407
			public const int cmdDescGoListDown = 2131100679;
			
			// aapt resource value: 0x7f060406
			public const int cmdDescGoListUp = 2131100678;
			
			// aapt resource value: 0x7f0603da
			public const int cmdDescGoRight = 2131100634;
			
			// aapt resource value: 0x7f0603d8
			public const int cmdDescGoUp = 2131100632;
			
			// aapt resource value: 0x7f0603c0
			public const int cmdDescHeader = 2131100608;
			
			// aapt resource value: 0x7f0603ee
			public const int cmdDescItalic = 2131100654;
			
			// aapt resource value: 0x7f0603c4
			public const int cmdDescJumpBack = 2131100612;
			
			// aapt resource value: 0x7f0603c2
			public const int cmdDescJumpGrid = 2131100610;
			
			// aapt resource value: 0x7f0603c3
			public const int cmdDescJumpHome = 2131100611;
			
			// aapt resource value: 0x7f0603c5
			public const int cmdDescJumpNext = 2131100613;
			
			// aapt resource value: 0x7f0603c1
			public const int cmdDescJumpStruct = 2131100609;
			
			// aapt resource value: 0x7f0603e1
			public const int cmdDescLoadDocument = 2131100641;
			
			// aapt resource value: 0x7f0603e9
			public const int cmdDescLowcase = 2131100649;
			
			// aapt resource value: 0x7f0603f7
			public const int cmdDescMoltiplication = 2131100663;
			
			// aapt resource value: 0x7f0603a4
			public const int cmdDescMuteSystemVolume = 2131100580;
			
			// aapt resource value: 0x7f0603e0
			public const int cmdDescNewDocument = 2131100640;
			
			// aapt resource value: 0x7f0603f2
			public const int cmdDescNewLine = 2131100658;
			
			// aapt resource value: 0x7f060402
			public const int cmdDescPause = 2131100674;
			
			// aapt resource value: 0x7f0603ca
			public const int cmdDescPauseRead = 2131100618;
			
			// aapt resource value: 0x7f060401
			public const int cmdDescPlay = 2131100673;
			
			// aapt resource value: 0x7f0603fb
			public const int cmdDescPlayAudio = 2131100667;
			
			// aapt resource value: 0x7f060409
			public const int cmdDescPlayBack = 2131100681;
			
			// aapt resource value: 0x7f0603fc
			public const int cmdDescPlayFlash = 2131100668;
			
			// aapt resource value: 0x7f060408
			public const int cmdDescPlayNext = 2131100680;
			
			// aapt resource value: 0x7f0603cb
			public const int cmdDescPlayRead = 2131100619;
			
			// aapt resource value: 0x7f0603c8
			public const int cmdDescPlaySound = 2131100616;
			
			// aapt resource value: 0x7f0603fa
			public const int cmdDescPlayVideo = 2131100666;
			
			// aapt resource value: 0x7f06040c
			public const int cmdDescPredictionAddWord = 2131100684;
			
			// aapt resource value: 0x7f06040e
			public const int cmdDescPredictionNextResults = 2131100686;
			
			// aapt resource value: 0x7f06040f
			public const int cmdDescPredictionPreviousResults = 2131100687;
			
			// aapt resource value: 0x7f06040d
			public const int cmdDescPredictionRemoveWord = 2131100685;
			
			// aapt resource value: 0x7f0603d3
			public const int cmdDescPrint = 2131100627;
			
			// aapt resource value: 0x7f0603cf
			public const int cmdDescRead = 2131100623;
			
			// aapt resource value: 0x7f0603d1
			public const int cmdDescReadSelectingPhrase = 2131100625;
			
			// aapt resource value: 0x7f0603d0
			public const int cmdDescReadSelectingWord = 2131100624;
			
			// aapt resource value: 0x7f0603c9
			public const int cmdDescReadText = 2131100617;
			
			// aapt resource value: 0x7f0603e4
			public const int cmdDescRenameDocument = 2131100644;
			
			// aapt resource value: 0x7f0603f9
			public const int cmdDescSaveCounter = 2131100665;
			
			// aapt resource value: 0x7f0603e2
			public const int cmdDescSaveDocument = 2131100642;
			
			// aapt resource value: 0x7f0603a7
			public const int cmdDescSaveDocumentAs = 2131100583;
			
			// aapt resource value: 0x7f0603de
			public const int cmdDescSaveReport = 2131100638;
			
			// aapt resource value: 0x7f0603ce
			public const int cmdDescSleep = 2131100622;
			
			// aapt resource value: 0x7f0603f4
			public const int cmdDescSolve = 2131100660;
			
			// aapt resource value: 0x7f0603f3
			public const int cmdDescSpace = 2131100659;
			
			// aapt resource value: 0x7f0603c7
			public const int cmdDescStartApp = 2131100615;
			
			// aapt resource value: 0x7f060403
			public const int cmdDescStop = 2131100675;
			
			// aapt resource value: 0x7f0603cc
			public const int cmdDescStopRead = 2131100620;
			
			// aapt resource value: 0x7f0603f1
			public const int cmdDescStrikeout = 2131100657;
			
			// aapt resource value: 0x7f0603f6
			public const int cmdDescSubtraction = 2131100662;
			
			// aapt resource value: 0x7f0603ed
			public const int cmdDescTextSize = 2131100653;
			
			// aapt resource value: 0x7f060384
			public const int cmdDescTurnDownSystemVolume = 2131100548;
			
			// aapt resource value: 0x7f06039d
			public const int cmdDescTurnDownVoiceVolume = 2131100573;
			
			// aapt resource value: 0x7f06040b
			public const int cmdDescTurnDownVol = 2131100683;
			
			// aapt resource value: 0x7f0603a1
			public const int cmdDescTurnUpSystemVolume = 2131100577;
			
			// aapt resource value: 0x7f06039a
			public const int cmdDescTurnUpVoiceVolume = 2131100570;
			
			// aapt resource value: 0x7f06040a
			public const int cmdDescTurnUpVol = 2131100682;
			
			// aapt resource value: 0x7f0603f0
			public const int cmdDescUnderline = 2131100656;
			
			// aapt resource value: 0x7f0603d7
			public const int cmdDescUndoDelete = 2131100631;
			
			// aapt resource value: 0x7f060393
			public const int cmdDescUpSystemVolume = 2131100563;
			
			// aapt resource value: 0x7f0603e8
			public const int cmdDescUppercase = 2131100648;
			
			// aapt resource value: 0x7f060404
			public const int cmdDescVideoList = 2131100676;
			
			// aapt resource value: 0x7f0603df
			public const int cmdDescViewDocument = 2131100639;
			
			// aapt resource value: 0x7f0603c6
			public const int cmdDescWait = 2131100614;
			
			// aapt resource value: 0x7f0603d2
			public const int cmdDescWrite = 2131100626;
			
			// aapt resource value: 0x7f060398
			public const int cmdDivision = 2131100568;
			
			// aapt resource value: 0x7f0603a6
			public const int cmdFlashList = 2131100582;
			
			// aapt resource value: 0x7f060376
			public const int cmdGoBegin = 2131100534;
			
			// aapt resource value: 0x7f060373
			public const int cmdGoDown = 2131100531;
			
			// aapt resource value: 0x7f060377
			public const int cmdGoEnd = 2131100535;
			
			// aapt resource value: 0x7f060375
			public const int cmdGoLeft = 2131100533;
			
			// aapt resource value: 0x7f0603b6
			public const int cmdGoListDown = 2131100598;
			
			// aapt resource value: 0x7f0603b5
			public const int cmdGoListUp = 2131100597;
			
			// aapt resource value: 0x7f060374
			public const int cmdGoRight = 2131100532;
			
			// aapt resource value: 0x7f060372
			public const int cmdGoUp = 2131100530;
			
			// aapt resource value: 0x7f06038b
			public const int cmdItalic = 2131100555;
			
			// aapt resource value: 0x7f06035e
			public const int cmdJumpBack = 2131100510;
			
			// aapt resource value: 0x7f06035c
			public const int cmdJumpGrid = 2131100508;
			
			// aapt resource value: 0x7f06035d
			public const int cmdJumpHome = 2131100509;
			
			// aapt resource value: 0x7f06035f
			public const int cmdJumpNext = 2131100511;
			
			// aapt resource value: 0x7f06035b
			public const int cmdJumpStruct = 2131100507;
			
			// aapt resource value: 0x7f06037b
			public const int cmdLoadDocument = 2131100539;
			
			// aapt resource value: 0x7f060386
			public const int cmdLowcase = 2131100550;
			
			// aapt resource value: 0x7f060397
			public const int cmdMoltiplication = 2131100567;
			
			// aapt resource value: 0x7f0602cd
			public const int cmdMultimedia = 2131100365;
			
			// aapt resource value: 0x7f0602ce
			public const int cmdMultimediaU = 2131100366;
			
			// aapt resource value: 0x7f06039b
			public const int cmdMuteSystemVolume = 2131100571;
			
			// aapt resource value: 0x7f06037a
			public const int cmdNewDocument = 2131100538;
			
			// aapt resource value: 0x7f06038f
			public const int cmdNewLine = 2131100559;
			
			// aapt resource value: 0x7f0603b1
			public const int cmdPause = 2131100593;
			
			// aapt resource value: 0x7f060364
			public const int cmdPauseRead = 2131100516;
			
			// aapt resource value: 0x7f0603b0
			public const int cmdPlay = 2131100592;
			
			// aapt resource value: 0x7f0603aa
			public const int cmdPlayAudio = 2131100586;
			
			// aapt resource value: 0x7f0603b8
			public const int cmdPlayBack = 2131100600;
			
			// aapt resource value: 0x7f0603ab
			public const int cmdPlayFlash = 2131100587;
			
			// aapt resource value: 0x7f0603b7
			public const int cmdPlayNext = 2131100599;
			
			// aapt resource value: 0x7f060365
			public const int cmdPlayRead = 2131100517;
			
			// aapt resource value: 0x7f060362
			public const int cmdPlaySound = 2131100514;
			
			// aapt resource value: 0x7f0603a9
			public const int cmdPlayVideo = 2131100585;
			
			// aapt resource value: 0x7f06002d
			public const int cmdPrediction = 2131099693;
			
			// aapt resource value: 0x7f0603bb
			public const int cmdPredictionAddWord = 2131100603;
			
			// aapt resource value: 0x7f0603bd
			public const int cmdPredictionNextResults = 2131100605;
			
			// aapt resource value: 0x7f0603be
			public const int cmdPredictionPreviousResults = 2131100606;
			
			// aapt resource value: 0x7f0603bc
			public const int cmdPredictionRemoveWord = 2131100604;
			
			// aapt resource value: 0x7f06002e
			public const int cmdPredictionU = 2131099694;
			
			// aapt resource value: 0x7f06036d
			public const int cmdPrint = 2131100525;
			
			// aapt resource value: 0x7f060369
			public const int cmdRead = 2131100521;
			
			// aapt resource value: 0x7f06036b
			public const int cmdReadSelectingPhrase = 2131100523;
			
			// aapt resource value: 0x7f06036a
			public const int cmdReadSelectingWord = 2131100522;
			
			// aapt resource value: 0x7f060363
			public const int cmdReadText = 2131100515;
			
			// aapt resource value: 0x7f06037e
			public const int cmdRenameDocument = 2131100542;
			
			// aapt resource value: 0x7f0603a8
			public const int cmdSaveCounter = 2131100584;
			
			// aapt resource value: 0x7f06037c
			public const int cmdSaveDocument = 2131100540;
			
			// aapt resource value: 0x7f06039f
			public const int cmdSaveDocumentAs = 2131100575;
			
			// aapt resource value: 0x7f060378
			public const int cmdSaveReport = 2131100536;
			
			// aapt resource value: 0x7f060368
			public const int cmdSleep = 2131100520;
			
			// aapt resource value: 0x7f060391
			public const int cmdSolve = 2131100561;
			
			// aapt resource value: 0x7f060390
			public const int cmdSpace = 2131100560;
			
			// aapt resource value: 0x7f060361
			public const int cmdStartApp = 2131100513;
			
			// aapt resource value: 0x7f0603b2
			public const int cmdStop = 2131100594;
			
			// aapt resource value: 0x7f060366
			public const int cmdStopRead = 2131100518;
			
			// aapt resource value: 0x7f06038e
			public const int cmdStrikeout = 2131100558;
			
			// aapt resource value: 0x7f060396
			public const int cmdSubtraction = 2131100566;
			
			// aapt resource value: 0x7f0602c9
			public const int cmdText = 2131100361;
			
			// aapt resource value: 0x7f06038a
			public const int cmdTextSize = 2131100554;
			
			// aapt resource value: 0x7f0602ca
			public const int cmdTextU = 2131100362;
			
			// aapt resource value: 0x7f06039e
			public const int cmdTurnDownSystemVolume = 2131100574;
			
			// aapt resource value: 0x7f0603a3
			public const int cmdTurnDownVoiceVolume = 2131100579;
			
			// aapt resource value: 0x7f0603ba
			public const int cmdTurnDownVol = 2131100602;
			
			// aapt resource value: 0x7f0603a2
			public const int cmdTurnUpSystemVolume = 2131100578;
			
			// aapt resource value: 0x7f0603a0
			public const int cmdTurnUpVoiceVolume = 2131100576;
			
			// aapt resource value: 0x7f0603b9
			public const int cmdTurnUpVol = 2131100601;
			
			// aapt resource value: 0x7f06038d
			public const int cmdUnderline = 2131100557;
			
			// aapt resource value: 0x7f060371
			public const int cmdUndoDelete = 2131100529;
			
			// aapt resource value: 0x7f060385
			public const int cmdUppercase = 2131100549;
			
			// aapt resource value: 0x7f0603b3
			public const int cmdVideoList = 2131100595;
			
			// aapt resource value: 0x7f060379
			public const int cmdViewDocument = 2131100537;
			
			// aapt resource value: 0x7f060360
			public const int cmdWait = 2131100512;
			
			// aapt resource value: 0x7f0602c5
			public const int cmdWorkBench = 2131100357;
			
			// aapt resource value: 0x7f0602c6
			public const int cmdWorkBenchU = 2131100358;
			
			// aapt resource value: 0x7f06036c
			public const int cmdWrite = 2131100524;
			
			// aapt resource value: 0x7f060004
			public const int common_android_wear_notification_needs_update_text = 2131099652;
			
			// aapt resource value: 0x7f060011
			public const int common_android_wear_update_text = 2131099665;
			
			// aapt resource value: 0x7f06000f
			public const int common_android_wear_update_title = 2131099663;
			
			// aapt resource value: 0x7f06001d
			public const int common_google_play_services_api_unavailable_text = 2131099677;
			
			// aapt resource value: 0x7f06000d
			public const int common_google_play_services_enable_button = 2131099661;
			
			// aapt resource value: 0x7f06000c
			public const int common_google_play_services_enable_text = 2131099660;
			
			// aapt resource value: 0x7f06000b
			public const int common_google_play_services_enable_title = 2131099659;
			
			// aapt resource value: 0x7f060006
			public const int common_google_play_services_error_notification_requested_by_msg = 2131099654;
			
			// aapt resource value: 0x7f06000a
			public const int common_google_play_services_install_button = 2131099658;
			
			// aapt resource value: 0x7f060008
			public const int common_google_play_services_install_text_phone = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int common_google_play_services_install_text_tablet = 2131099657;
			
			// aapt resource value: 0x7f060007
			public const int common_google_play_services_install_title = 2131099655;
			
			// aapt resource value: 0x7f060017
			public const int common_google_play_services_invalid_account_text = 2131099671;
			
			// aapt resource value: 0x7f060016
			public const int common_google_play_services_invalid_account_title = 2131099670;
			
			// aapt resource value: 0x7f060005
			public const int common_google_play_services_needs_enabling_title = 2131099653;
			
			// aapt resource value: 0x7f060015
			public const int common_google_play_services_network_error_text = 2131099669;
			
			// aapt resource value: 0x7f060014
			public const int common_google_play_services_network_error_title = 2131099668;
			
			// aapt resource value: 0x7f060003
			public const int common_google_play_services_notification_needs_update_title = 2131099651;
			
			// aapt resource value: 0x7f060002
			public const int common_google_play_services_notification_ticker = 2131099650;
			
			// aapt resource value: 0x7f06001f
			public const int common_google_play_services_sign_in_failed_text = 2131099679;
			
			// aapt resource value: 0x7f06001e
			public const int common_google_play_services_sign_in_failed_title = 2131099678;
			
			// aapt resource value: 0x7f060018
			public const int common_google_play_services_unknown_issue = 2131099672;
			
			// aapt resource value: 0x7f06001a
			public const int common_google_play_services_unsupported_text = 2131099674;
			
			// aapt resource value: 0x7f060019
			public const int common_google_play_services_unsupported_title = 2131099673;
			
			// aapt resource value: 0x7f06001b
			public const int common_google_play_services_update_button = 2131099675;
			
			// aapt resource value: 0x7f060010
			public const int common_google_play_services_update_text = 2131099664;
			
			// aapt resource value: 0x7f06000e
			public const int common_google_play_services_update_title = 2131099662;
			
			// aapt resource value: 0x7f060013
			public const int common_google_play_services_updating_text = 2131099667;
			
			// aapt resource value: 0x7f060012
			public const int common_google_play_services_updating_title = 2131099666;
			
			// aapt resource value: 0x7f06001c
			public const int common_open_on_phone = 2131099676;
			
			// aapt resource value: 0x7f0602db
			public const int copyright = 2131100379;
			
			// aapt resource value: 0x7f060326
			public const int creacella = 2131100454;
			
			// aapt resource value: 0x7f060025
			public const int create_calendar_message = 2131099685;
			
			// aapt resource value: 0x7f060024
			public const int create_calendar_title = 2131099684;
			
			// aapt resource value: 0x7f060023
			public const int decline = 2131099683;
			
			// aapt resource value: 0x7f0602e7
			public const int decreto = 2131100391;
			
			// aapt resource value: 0x7f060329
			public const int dont_allow = 2131100457;
			
			// aapt resource value: 0x7f0602df
			public const int email = 2131100383;
			
			// aapt resource value: 0x7f0600eb
			public const int etTextBenchPreview = 2131099883;
			
			// aapt resource value: 0x7f0602e9
			public const int eula = 2131100393;
			
			// aapt resource value: 0x7f06003d
			public const int expversioncode = 2131099709;
			
			// aapt resource value: 0x7f06003c
			public const int featureComingSoon = 2131099708;
			
			// aapt resource value: 0x7f060054
			public const int fileChoiceTitle = 2131099732;
			
			// aapt resource value: 0x7f0602ac
			public const int grid = 2131100332;
			
			// aapt resource value: 0x7f0602b2
			public const int hidden = 2131100338;
			
			// aapt resource value: 0x7f0602ff
			public const int info_attivastruttura = 2131100415;
			
			// aapt resource value: 0x7f060300
			public const int info_avviastruttura = 2131100416;
			
			// aapt resource value: 0x7f060301
			public const int info_cancellasalto = 2131100417;
			
			// aapt resource value: 0x7f060302
			public const int info_caricaconlink = 2131100418;
			
			// aapt resource value: 0x7f060303
			public const int info_caricasenzalink = 2131100419;
			
			// aapt resource value: 0x7f060304
			public const int info_comandigriglia = 2131100420;
			
			// aapt resource value: 0x7f060305
			public const int info_creacella = 2131100421;
			
			// aapt resource value: 0x7f060306
			public const int info_creacellaauto = 2131100422;
			
			// aapt resource value: 0x7f060307
			public const int info_creacollegamento = 2131100423;
			
			// aapt resource value: 0x7f060308
			public const int info_creastruttura = 2131100424;
			
			// aapt resource value: 0x7f060309
			public const int info_duplicagriglia = 2131100425;
			
			// aapt resource value: 0x7f06030a
			public const int info_duplicastruttura = 2131100426;
			
			// aapt resource value: 0x7f06030b
			public const int info_elimina = 2131100427;
			
			// aapt resource value: 0x7f06030c
			public const int info_eliminagriglia = 2131100428;
			
			// aapt resource value: 0x7f06030d
			public const int info_eliminastruttura = 2131100429;
			
			// aapt resource value: 0x7f06030e
			public const int info_esportastruttura = 2131100430;
			
			// aapt resource value: 0x7f06030f
			public const int info_importastrutture = 2131100431;
			
			// aapt resource value: 0x7f060310
			public const int info_impostabanco = 2131100432;
			
			// aapt resource value: 0x7f060311
			public const int info_impostazioni = 2131100433;
			
			// aapt resource value: 0x7f060312
			public const int info_modificacontenuti = 2131100434;
			
			// aapt resource value: 0x7f060313
			public const int info_modificadimensioni = 2131100435;
			
			// aapt resource value: 0x7f060314
			public const int info_modificagriglia = 2131100436;
			
			// aapt resource value: 0x7f060315
			public const int info_modificagrigliadx = 2131100437;
			
			// aapt resource value: 0x7f060316
			public const int info_modificagrigliasx = 2131100438;
			
			// aapt resource value: 0x7f060317
			public const int info_modificasfondo = 2131100439;
			
			// aapt resource value: 0x7f060318
			public const int info_modificastile = 2131100440;
			
			// aapt resource value: 0x7f060319
			public const int info_modificastruttura = 2131100441;
			
			// aapt resource value: 0x7f060028
			public const int info_opzioneCellaNascosta = 2131099688;
			
			// aapt resource value: 0x7f06002c
			public const int info_opzioneCellaScansionabile = 2131099692;
			
			// aapt resource value: 0x7f060029
			public const int info_opzioneCellaScritturaBanco = 2131099689;
			
			// aapt resource value: 0x7f06002b
			public const int info_opzioneCellaSelezionabile = 2131099691;
			
			// aapt resource value: 0x7f060320
			public const int info_opzionicella = 2131100448;
			
			// aapt resource value: 0x7f06031a
			public const int info_opzioniinput = 2131100442;
			
			// aapt resource value: 0x7f06031b
			public const int info_sensori = 2131100443;
			
			// aapt resource value: 0x7f06031c
			public const int info_stampagriglia = 2131100444;
			
			// aapt resource value: 0x7f06031d
			public const int info_stampastruttura = 2131100445;
			
			// aapt resource value: 0x7f06031e
			public const int info_visgriglia = 2131100446;
			
			// aapt resource value: 0x7f06031f
			public const int info_visstruttura = 2131100447;
			
			// aapt resource value: 0x7f0602e8
			public const int infoprivacy = 2131100392;
			
			// aapt resource value: 0x7f06004b
			public const int insertLangCodeTitle = 2131099723;
			
			// aapt resource value: 0x7f060322
			public const int italic = 2131100450;
			
			// aapt resource value: 0x7f0602e5
			public const int jeval = 2131100389;
			
			// aapt resource value: 0x7f060040
			public const int language = 2131099712;
			
			// aapt resource value: 0x7f060045
			public const int languagePopupTitle = 2131099717;
			
			// aapt resource value: 0x7f060057
			public const int lblActColor = 2131099735;
			
			// aapt resource value: 0x7f060058
			public const int lblActualPath = 2131099736;
			
			// aapt resource value: 0x7f060059
			public const int lblAllDesel = 2131099737;
			
			// aapt resource value: 0x7f06005a
			public const int lblAllSel = 2131099738;
			
			// aapt resource value: 0x7f06005b
			public const int lblAutoScan = 2131099739;
			
			// aapt resource value: 0x7f06005c
			public const int lblBack = 2131099740;
			
			// aapt resource value: 0x7f06005d
			public const int lblBackup = 2131099741;
			
			// aapt resource value: 0x7f06005e
			public const int lblBg = 2131099742;
			
			// aapt resource value: 0x7f06005f
			public const int lblBgColor = 2131099743;
			
			// aapt resource value: 0x7f060060
			public const int lblBlockNumber = 2131099744;
			
			// aapt resource value: 0x7f060061
			public const int lblBlocks = 2131099745;
			
			// aapt resource value: 0x7f060062
			public const int lblBorder = 2131099746;
			
			// aapt resource value: 0x7f060063
			public const int lblChoisedColor = 2131099747;
			
			// aapt resource value: 0x7f060064
			public const int lblClipboard = 2131099748;
			
			// aapt resource value: 0x7f060065
			public const int lblClose = 2131099749;
			
			// aapt resource value: 0x7f060066
			public const int lblColonne = 2131099750;
			
			// aapt resource value: 0x7f060067
			public const int lblColor = 2131099751;
			
			// aapt resource value: 0x7f060068
			public const int lblColors = 2131099752;
			
			// aapt resource value: 0x7f060069
			public const int lblCommands = 2131099753;
			
			// aapt resource value: 0x7f06006a
			public const int lblConfirmPass = 2131099754;
			
			// aapt resource value: 0x7f06006b
			public const int lblCopy = 2131099755;
			
			// aapt resource value: 0x7f06006c
			public const int lblCurrentCommands = 2131099756;
			
			// aapt resource value: 0x7f06006d
			public const int lblCut = 2131099757;
			
			// aapt resource value: 0x7f06006e
			public const int lblDimension = 2131099758;
			
			// aapt resource value: 0x7f06006f
			public const int lblDone = 2131099759;
			
			// aapt resource value: 0x7f060070
			public const int lblEdit = 2131099760;
			
			// aapt resource value: 0x7f060071
			public const int lblEffect = 2131099761;
			
			// aapt resource value: 0x7f060072
			public const int lblEmptyClipboard = 2131099762;
			
			// aapt resource value: 0x7f060073
			public const int lblExecute = 2131099763;
			
			// aapt resource value: 0x7f060074
			public const int lblExtend = 2131099764;
			
			// aapt resource value: 0x7f060075
			public const int lblEyeScan = 2131099765;
			
			// aapt resource value: 0x7f060076
			public const int lblFastCmd = 2131099766;
			
			// aapt resource value: 0x7f060077
			public const int lblFont = 2131099767;
			
			// aapt resource value: 0x7f060078
			public const int lblGoBack = 2131099768;
			
			// aapt resource value: 0x7f060079
			public const int lblGoDown = 2131099769;
			
			// aapt resource value: 0x7f06007a
			public const int lblGoNext = 2131099770;
			
			// aapt resource value: 0x7f06007b
			public const int lblGoUp = 2131099771;
			
			// aapt resource value: 0x7f06007c
			public const int lblHome = 2131099772;
			
			// aapt resource value: 0x7f06007d
			public const int lblImage = 2131099773;
			
			// aapt resource value: 0x7f06007e
			public const int lblInfo = 2131099774;
			
			// aapt resource value: 0x7f06007f
			public const int lblInputSimulation = 2131099775;
			
			// aapt resource value: 0x7f060080
			public const int lblInsertText = 2131099776;
			
			// aapt resource value: 0x7f060081
			public const int lblLoading = 2131099777;
			
			// aapt resource value: 0x7f060082
			public const int lblMainColor = 2131099778;
			
			// aapt resource value: 0x7f060083
			public const int lblManualScan = 2131099779;
			
			// aapt resource value: 0x7f060084
			public const int lblMenuGeneral = 2131099780;
			
			// aapt resource value: 0x7f060085
			public const int lblMenuStruct = 2131099781;
			
			// aapt resource value: 0x7f060086
			public const int lblMenuStructManage = 2131099782;
			
			// aapt resource value: 0x7f060087
			public const int lblMultiSel = 2131099783;
			
			// aapt resource value: 0x7f060088
			public const int lblNewPass = 2131099784;
			
			// aapt resource value: 0x7f060089
			public const int lblOldPass = 2131099785;
			
			// aapt resource value: 0x7f06008a
			public const int lblOtherColor = 2131099786;
			
			// aapt resource value: 0x7f06008b
			public const int lblPaste = 2131099787;
			
			// aapt resource value: 0x7f06008c
			public const int lblPasteCell = 2131099788;
			
			// aapt resource value: 0x7f06008d
			public const int lblPasteContents = 2131099789;
			
			// aapt resource value: 0x7f06008e
			public const int lblRecInfo = 2131099790;
			
			// aapt resource value: 0x7f06008f
			public const int lblRedo = 2131099791;
			
			// aapt resource value: 0x7f060090
			public const int lblRename = 2131099792;
			
			// aapt resource value: 0x7f060091
			public const int lblReset = 2131099793;
			
			// aapt resource value: 0x7f060092
			public const int lblResetCell = 2131099794;
			
			// aapt resource value: 0x7f060093
			public const int lblResetGrid = 2131099795;
			
			// aapt resource value: 0x7f060094
			public const int lblRighe = 2131099796;
			
			// aapt resource value: 0x7f060095
			public const int lblSave = 2131099797;
			
			// aapt resource value: 0x7f060096
			public const int lblSavingIn = 2131099798;
			
			// aapt resource value: 0x7f060097
			public const int lblScan = 2131099799;
			
			// aapt resource value: 0x7f060099
			public const int lblSelectVoice = 2131099801;
			
			// aapt resource value: 0x7f060098
			public const int lblSelection = 2131099800;
			
			// aapt resource value: 0x7f06009a
			public const int lblShape = 2131099802;
			
			// aapt resource value: 0x7f06009b
			public const int lblSingleSel = 2131099803;
			
			// aapt resource value: 0x7f06009c
			public const int lblSize = 2131099804;
			
			// aapt resource value: 0x7f06009d
			public const int lblSource = 2131099805;
			
			// aapt resource value: 0x7f06009e
			public const int lblStartPreview = 2131099806;
			
			// aapt resource value: 0x7f06009f
			public const int lblStopPreview = 2131099807;
			
			// aapt resource value: 0x7f0600a6
			public const int lblTTS = 2131099814;
			
			// aapt resource value: 0x7f0600a0
			public const int lblText = 2131099808;
			
			// aapt resource value: 0x7f0600a1
			public const int lblTextColor = 2131099809;
			
			// aapt resource value: 0x7f0600a2
			public const int lblTextPosition = 2131099810;
			
			// aapt resource value: 0x7f0600a3
			public const int lblThickness = 2131099811;
			
			// aapt resource value: 0x7f0600a4
			public const int lblTool = 2131099812;
			
			// aapt resource value: 0x7f0600a5
			public const int lblTouchScan = 2131099813;
			
			// aapt resource value: 0x7f0600a7
			public const int lblUndo = 2131099815;
			
			// aapt resource value: 0x7f0600a8
			public const int lblVoice = 2131099816;
			
			// aapt resource value: 0x7f0600a9
			public const int lblWaitTime = 2131099817;
			
			// aapt resource value: 0x7f060032
			public const int lettersToPredict = 2131099698;
			
			// aapt resource value: 0x7f0602e4
			public const int libraries = 2131100388;
			
			// aapt resource value: 0x7f06034c
			public const int library_name = 2131100492;
			
			// aapt resource value: 0x7f0602e2
			public const int licenze = 2131100386;
			
			// aapt resource value: 0x7f060418
			public const int limitedTextFont = 2131100696;
			
			// aapt resource value: 0x7f060417
			public const int limitedTextSize = 2131100695;
			
			// aapt resource value: 0x7f060419
			public const int limitedWebSearch = 2131100697;
			
			// aapt resource value: 0x7f0602dd
			public const int links = 2131100381;
			
			// aapt resource value: 0x7f0602b1
			public const int loadingApps = 2131100337;
			
			// aapt resource value: 0x7f0602b0
			public const int loadingGrids = 2131100336;
			
			// aapt resource value: 0x7f0602af
			public const int loadingStructures = 2131100335;
			
			// aapt resource value: 0x7f0602de
			public const int manual = 2131100382;
			
			// aapt resource value: 0x7f06032c
			public const int mathAdd = 2131100460;
			
			// aapt resource value: 0x7f060331
			public const int mathClose = 2131100465;
			
			// aapt resource value: 0x7f06032e
			public const int mathDiv = 2131100462;
			
			// aapt resource value: 0x7f060333
			public const int mathDot = 2131100467;
			
			// aapt resource value: 0x7f060332
			public const int mathEqual = 2131100466;
			
			// aapt resource value: 0x7f060026
			public const int mathInfinity = 2131099686;
			
			// aapt resource value: 0x7f06032f
			public const int mathMul = 2131100463;
			
			// aapt resource value: 0x7f060330
			public const int mathOpen = 2131100464;
			
			// aapt resource value: 0x7f06032d
			public const int mathSub = 2131100461;
			
			// aapt resource value: 0x7f06033f
			public const int menu_search = 2131100479;
			
			// aapt resource value: 0x7f060325
			public const int modificacella = 2131100453;
			
			// aapt resource value: 0x7f06004d
			public const int newsTitle = 2131099725;
			
			// aapt resource value: 0x7f0602ab
			public const int no = 2131100331;
			
			// aapt resource value: 0x7f0602e3
			public const int norma = 2131100387;
			
			// aapt resource value: 0x7f0602dc
			public const int offered = 2131100380;
			
			// aapt resource value: 0x7f0602a9
			public const int other = 2131100329;
			
			// aapt resource value: 0x7f06004e
			public const int pacsTitle = 2131099726;
			
			// aapt resource value: 0x7f06034b
			public const int pdCheckLoginMessage = 2131100491;
			
			// aapt resource value: 0x7f0601a6
			public const int pdCloneTitle = 2131100070;
			
			// aapt resource value: 0x7f0601a7
			public const int pdDownloadImageTitle = 2131100071;
			
			// aapt resource value: 0x7f0601a8
			public const int pdExportTitle = 2131100072;
			
			// aapt resource value: 0x7f0601a9
			public const int pdGenericTitle = 2131100073;
			
			// aapt resource value: 0x7f0601aa
			public const int pdImportTitle = 2131100074;
			
			// aapt resource value: 0x7f0601ab
			public const int pdLoadingPacs = 2131100075;
			
			// aapt resource value: 0x7f0601ac
			public const int pdLoadingTitle = 2131100076;
			
			// aapt resource value: 0x7f0601ad
			public const int pdMsgBuildingGrid = 2131100077;
			
			// aapt resource value: 0x7f06002a
			public const int pdMsgCheckingInternet = 2131099690;
			
			// aapt resource value: 0x7f0601ae
			public const int pdMsgCloningStructure = 2131100078;
			
			// aapt resource value: 0x7f0601af
			public const int pdMsgDownload = 2131100079;
			
			// aapt resource value: 0x7f0601b0
			public const int pdMsgExportingStructure = 2131100080;
			
			// aapt resource value: 0x7f0601b1
			public const int pdMsgFilling = 2131100081;
			
			// aapt resource value: 0x7f0601b2
			public const int pdMsgGenericOperationWait = 2131100082;
			
			// aapt resource value: 0x7f0601b3
			public const int pdMsgImporting = 2131100083;
			
			// aapt resource value: 0x7f0601b4
			public const int pdMsgImportingStructure = 2131100084;
			
			// aapt resource value: 0x7f0601b5
			public const int pdMsgInstallingStruct = 2131100085;
			
			// aapt resource value: 0x7f0601b6
			public const int pdMsgLoadingBackup = 2131100086;
			
			// aapt resource value: 0x7f0601b7
			public const int pdMsgLoadingGrid = 2131100087;
			
			// aapt resource value: 0x7f0601b8
			public const int pdMsgLoadingGrids = 2131100088;
			
			// aapt resource value: 0x7f0601b9
			public const int pdMsgLoadingStructure = 2131100089;
			
			// aapt resource value: 0x7f0601ba
			public const int pdMsgPrinting = 2131100090;
			
			// aapt resource value: 0x7f0601bb
			public const int pdMsgSavingBackup = 2131100091;
			
			// aapt resource value: 0x7f0601bc
			public const int pdMsgSavingGrid = 2131100092;
			
			// aapt resource value: 0x7f0601bd
			public const int pdMsgSavingStructure = 2131100093;
			
			// aapt resource value: 0x7f0601be
			public const int pdMsgSavingSubstructure = 2131100094;
			
			// aapt resource value: 0x7f0601bf
			public const int pdMsgWaitSignInfo = 2131100095;
			
			// aapt resource value: 0x7f0601c0
			public const int pdSavingTitle = 2131100096;
			
			// aapt resource value: 0x7f0601c1
			public const int pdSigningInTitle = 2131100097;
			
			// aapt resource value: 0x7f06034a
			public const int pdWaitTitle = 2131100490;
			
			// aapt resource value: 0x7f06028f
			public const int popupBtnBack = 2131100303;
			
			// aapt resource value: 0x7f060290
			public const int popupBtnClone = 2131100304;
			
			// aapt resource value: 0x7f060291
			public const int popupBtnDelete = 2131100305;
			
			// aapt resource value: 0x7f060292
			public const int popupBtnEdit = 2131100306;
			
			// aapt resource value: 0x7f060293
			public const int popupBtnExport = 2131100307;
			
			// aapt resource value: 0x7f060294
			public const int popupBtnExportHere = 2131100308;
			
			// aapt resource value: 0x7f060295
			public const int popupBtnGoToEditGrid = 2131100309;
			
			// aapt resource value: 0x7f060296
			public const int popupBtnGoToMainMenu = 2131100310;
			
			// aapt resource value: 0x7f060297
			public const int popupBtnImport = 2131100311;
			
			// aapt resource value: 0x7f060298
			public const int popupBtnLoad = 2131100312;
			
			// aapt resource value: 0x7f060299
			public const int popupBtnLoadWithLink = 2131100313;
			
			// aapt resource value: 0x7f06029a
			public const int popupBtnLoadWithoutLink = 2131100314;
			
			// aapt resource value: 0x7f06029b
			public const int popupBtnNewRecording = 2131100315;
			
			// aapt resource value: 0x7f06029c
			public const int popupBtnPrint = 2131100316;
			
			// aapt resource value: 0x7f06029d
			public const int popupBtnRename = 2131100317;
			
			// aapt resource value: 0x7f06029e
			public const int popupBtnSaveEdits = 2131100318;
			
			// aapt resource value: 0x7f06029f
			public const int popupBtnSaveGrid = 2131100319;
			
			// aapt resource value: 0x7f0602a0
			public const int popupBtnSaveHere = 2131100320;
			
			// aapt resource value: 0x7f0602a1
			public const int popupBtnSaveShape = 2131100321;
			
			// aapt resource value: 0x7f0602a2
			public const int popupBtnSaveStruct = 2131100322;
			
			// aapt resource value: 0x7f0602a3
			public const int popupBtnSaveSubStruct = 2131100323;
			
			// aapt resource value: 0x7f0602a4
			public const int popupBtnSaveText = 2131100324;
			
			// aapt resource value: 0x7f0602a5
			public const int popupBtnShortcut = 2131100325;
			
			// aapt resource value: 0x7f0602a6
			public const int popupBtnStopRecording = 2131100326;
			
			// aapt resource value: 0x7f06028c
			public const int popupLblActualRecording = 2131100300;
			
			// aapt resource value: 0x7f06028d
			public const int popupLblRecording = 2131100301;
			
			// aapt resource value: 0x7f06028e
			public const int popupLblRecordingComplete = 2131100302;
			
			// aapt resource value: 0x7f060271
			public const int popupTitleAudioChoice = 2131100273;
			
			// aapt resource value: 0x7f060272
			public const int popupTitleChooseWhereSaveStruct = 2131100274;
			
			// aapt resource value: 0x7f060273
			public const int popupTitleDlgsChoice = 2131100275;
			
			// aapt resource value: 0x7f060274
			public const int popupTitleEditPass = 2131100276;
			
			// aapt resource value: 0x7f060275
			public const int popupTitleFileName = 2131100277;
			
			// aapt resource value: 0x7f060276
			public const int popupTitleFlashChoice = 2131100278;
			
			// aapt resource value: 0x7f060277
			public const int popupTitleFolderToSaveImageChoice = 2131100279;
			
			// aapt resource value: 0x7f060278
			public const int popupTitleGridClonedName = 2131100280;
			
			// aapt resource value: 0x7f060279
			public const int popupTitleGridName = 2131100281;
			
			// aapt resource value: 0x7f06027a
			public const int popupTitleInsertPass = 2131100282;
			
			// aapt resource value: 0x7f06027b
			public const int popupTitleInsertText = 2131100283;
			
			// aapt resource value: 0x7f06027c
			public const int popupTitleNewName = 2131100284;
			
			// aapt resource value: 0x7f06027d
			public const int popupTitlePromoCodeInsert = 2131100285;
			
			// aapt resource value: 0x7f06027e
			public const int popupTitleReadTypeChoice = 2131100286;
			
			// aapt resource value: 0x7f06027f
			public const int popupTitleSelectGridToJump = 2131100287;
			
			// aapt resource value: 0x7f060280
			public const int popupTitleSelectGridToView = 2131100288;
			
			// aapt resource value: 0x7f060281
			public const int popupTitleSelectStructToGrid = 2131100289;
			
			// aapt resource value: 0x7f060282
			public const int popupTitleSelectStructToJump = 2131100290;
			
			// aapt resource value: 0x7f060283
			public const int popupTitleSelectStructToView = 2131100291;
			
			// aapt resource value: 0x7f060284
			public const int popupTitleShapeName = 2131100292;
			
			// aapt resource value: 0x7f060285
			public const int popupTitleShapeSelect = 2131100293;
			
			// aapt resource value: 0x7f060286
			public const int popupTitleSignCodeInsert = 2131100294;
			
			// aapt resource value: 0x7f060288
			public const int popupTitleStructClonedName = 2131100296;
			
			// aapt resource value: 0x7f060289
			public const int popupTitleStructName = 2131100297;
			
			// aapt resource value: 0x7f06028a
			public const int popupTitleSubStructName = 2131100298;
			
			// aapt resource value: 0x7f06028b
			public const int popupTitleVideoChoice = 2131100299;
			
			// aapt resource value: 0x7f060287
			public const int popupTitlesSaveImageName = 2131100295;
			
			// aapt resource value: 0x7f06002f
			public const int prediction = 2131099695;
			
			// aapt resource value: 0x7f0602cf
			public const int ptClear = 2131100367;
			
			// aapt resource value: 0x7f0602d0
			public const int ptColors = 2131100368;
			
			// aapt resource value: 0x7f0602d1
			public const int ptDropper = 2131100369;
			
			// aapt resource value: 0x7f0602d2
			public const int ptEraser = 2131100370;
			
			// aapt resource value: 0x7f0602d3
			public const int ptFiller = 2131100371;
			
			// aapt resource value: 0x7f0602d4
			public const int ptLine = 2131100372;
			
			// aapt resource value: 0x7f0602d5
			public const int ptOval = 2131100373;
			
			// aapt resource value: 0x7f0602d6
			public const int ptPencil = 2131100374;
			
			// aapt resource value: 0x7f0602d7
			public const int ptRect = 2131100375;
			
			// aapt resource value: 0x7f0602d8
			public const int ptSizes = 2131100376;
			
			// aapt resource value: 0x7f06004a
			public const int rebootRequestContent = 2131099722;
			
			// aapt resource value: 0x7f060049
			public const int rebootRequestTitle = 2131099721;
			
			// aapt resource value: 0x7f0602eb
			public const int reg = 2131100395;
			
			// aapt resource value: 0x7f0602fe
			public const int regBtn = 2131100414;
			
			// aapt resource value: 0x7f0602ee
			public const int regBtnManuale = 2131100398;
			
			// aapt resource value: 0x7f0602f2
			public const int regCity = 2131100402;
			
			// aapt resource value: 0x7f0602f8
			public const int regCityH = 2131100408;
			
			// aapt resource value: 0x7f0602fd
			public const int regFacoltativo = 2131100413;
			
			// aapt resource value: 0x7f0602f1
			public const int regMail = 2131100401;
			
			// aapt resource value: 0x7f0602f7
			public const int regMailH = 2131100407;
			
			// aapt resource value: 0x7f0602ec
			public const int regMessage = 2131100396;
			
			// aapt resource value: 0x7f0602ef
			public const int regName = 2131100399;
			
			// aapt resource value: 0x7f0602f5
			public const int regNameH = 2131100405;
			
			// aapt resource value: 0x7f0602fb
			public const int regObbligo = 2131100411;
			
			// aapt resource value: 0x7f0602f4
			public const int regPromo = 2131100404;
			
			// aapt resource value: 0x7f0602fa
			public const int regPromoH = 2131100410;
			
			// aapt resource value: 0x7f0602f3
			public const int regSerial = 2131100403;
			
			// aapt resource value: 0x7f0602f9
			public const int regSerialH = 2131100409;
			
			// aapt resource value: 0x7f0602f0
			public const int regSurname = 2131100400;
			
			// aapt resource value: 0x7f0602f6
			public const int regSurnameH = 2131100406;
			
			// aapt resource value: 0x7f0602ed
			public const int regTitle = 2131100397;
			
			// aapt resource value: 0x7f0602fc
			public const int regValido = 2131100412;
			
			// aapt resource value: 0x7f060053
			public const int saveAsTitle = 2131099731;
			
			// aapt resource value: 0x7f0602b4
			public const int scannable = 2131100340;
			
			// aapt resource value: 0x7f06033e
			public const int search_hint = 2131100478;
			
			// aapt resource value: 0x7f06033d
			public const int search_label = 2131100477;
			
			// aapt resource value: 0x7f060041
			public const int security = 2131099713;
			
			// aapt resource value: 0x7f0602b3
			public const int selectable = 2131100339;
			
			// aapt resource value: 0x7f060055
			public const int setBenchTitle = 2131099733;
			
			// aapt resource value: 0x7f060056
			public const int setCellTitle = 2131099734;
			
			// aapt resource value: 0x7f06003e
			public const int settingTitle = 2131099710;
			
			// aapt resource value: 0x7f060340
			public const int settings_description = 2131100480;
			
			// aapt resource value: 0x7f0602ae
			public const int shape = 2131100334;
			
			// aapt resource value: 0x7f0602c2
			public const int shape3D = 2131100354;
			
			// aapt resource value: 0x7f0602b9
			public const int shapeArrow = 2131100345;
			
			// aapt resource value: 0x7f0602ba
			public const int shapeComics = 2131100346;
			
			// aapt resource value: 0x7f0602bc
			public const int shapeFolder = 2131100348;
			
			// aapt resource value: 0x7f0602c0
			public const int shapeHGradient = 2131100352;
			
			// aapt resource value: 0x7f0602bb
			public const int shapeHeart = 2131100347;
			
			// aapt resource value: 0x7f0602be
			public const int shapeLoaded = 2131100350;
			
			// aapt resource value: 0x7f0602b7
			public const int shapeOval = 2131100343;
			
			// aapt resource value: 0x7f0602b8
			public const int shapePolygon = 2131100344;
			
			// aapt resource value: 0x7f0602b6
			public const int shapeRoundBorder = 2131100342;
			
			// aapt resource value: 0x7f0602bf
			public const int shapeSolid = 2131100351;
			
			// aapt resource value: 0x7f0602bd
			public const int shapeStar = 2131100349;
			
			// aapt resource value: 0x7f0602c1
			public const int shapeVGradient = 2131100353;
			
			// aapt resource value: 0x7f06032b
			public const int shortcutCreated = 2131100459;
			
			// aapt resource value: 0x7f0602e0
			public const int sitoweb = 2131100384;
			
			// aapt resource value: 0x7f060052
			public const int sizeTextLayoutTitle = 2131099730;
			
			// aapt resource value: 0x7f06003f
			public const int software = 2131099711;
			
			// aapt resource value: 0x7f060021
			public const int store_picture_message = 2131099681;
			
			// aapt resource value: 0x7f060020
			public const int store_picture_title = 2131099680;
			
			// aapt resource value: 0x7f060334
			public const int str_fragmentTitle = 2131100468;
			
			// aapt resource value: 0x7f0602ad
			public const int structure = 2131100333;
			
			// aapt resource value: 0x7f06033b
			public const int tDownloadFail = 2131100475;
			
			// aapt resource value: 0x7f060033
			public const int tErrorAddingWord = 2131099699;
			
			// aapt resource value: 0x7f060034
			public const int tErrorRemovingWord = 2131099700;
			
			// aapt resource value: 0x7f060338
			public const int tImageNavTitle = 2131100472;
			
			// aapt resource value: 0x7f0601c2
			public const int tMsgAlertGridRenamed = 2131100098;
			
			// aapt resource value: 0x7f0601c3
			public const int tMsgAvaiblePatch = 2131100099;
			
			// aapt resource value: 0x7f0601c4
			public const int tMsgBackupDel1 = 2131100100;
			
			// aapt resource value: 0x7f0601c5
			public const int tMsgBackupDel2 = 2131100101;
			
			// aapt resource value: 0x7f0601c6
			public const int tMsgBackupDelError = 2131100102;
			
			// aapt resource value: 0x7f0601c7
			public const int tMsgBenchSaved = 2131100103;
			
			// aapt resource value: 0x7f0601c8
			public const int tMsgCalibrationFail = 2131100104;
			
			// aapt resource value: 0x7f0601c9
			public const int tMsgCannotCalibrateWithoutET = 2131100105;
			
			// aapt resource value: 0x7f0601ca
			public const int tMsgCellCopied = 2131100106;
			
			// aapt resource value: 0x7f0601cb
			public const int tMsgCellCutted = 2131100107;
			
			// aapt resource value: 0x7f0601cc
			public const int tMsgCellResetted = 2131100108;
			
			// aapt resource value: 0x7f0601cd
			public const int tMsgCellsResetted = 2131100109;
			
			// aapt resource value: 0x7f0601ce
			public const int tMsgCloneError = 2131100110;
			
			// aapt resource value: 0x7f0601cf
			public const int tMsgCloneSuccess = 2131100111;
			
			// aapt resource value: 0x7f0601d0
			public const int tMsgCorruptedStruct = 2131100112;
			
			// aapt resource value: 0x7f0601d1
			public const int tMsgDataDirCreationFail = 2131100113;
			
			// aapt resource value: 0x7f0601d2
			public const int tMsgDeleted = 2131100114;
			
			// aapt resource value: 0x7f0601d3
			public const int tMsgDeleting = 2131100115;
			
			// aapt resource value: 0x7f06003b
			public const int tMsgDictionaryResetError = 2131099707;
			
			// aapt resource value: 0x7f06003a
			public const int tMsgDictionaryReseted = 2131099706;
			
			// aapt resource value: 0x7f0601d5
			public const int tMsgDownloadInterrupted = 2131100117;
			
			// aapt resource value: 0x7f0601d4
			public const int tMsgDownloadingDefaultStruct = 2131100116;
			
			// aapt resource value: 0x7f0601df
			public const int tMsgETRestart = 2131100127;
			
			// aapt resource value: 0x7f0601d6
			public const int tMsgError = 2131100118;
			
			// aapt resource value: 0x7f0601d7
			public const int tMsgErrorBgAcquisition = 2131100119;
			
			// aapt resource value: 0x7f0601d8
			public const int tMsgErrorLoadingGrid = 2131100120;
			
			// aapt resource value: 0x7f0601d9
			public const int tMsgErrorLoadingGridsOf1 = 2131100121;
			
			// aapt resource value: 0x7f0601da
			public const int tMsgErrorLoadingGridsOf2 = 2131100122;
			
			// aapt resource value: 0x7f0601db
			public const int tMsgErrorLoadingImage = 2131100123;
			
			// aapt resource value: 0x7f0601dc
			public const int tMsgErrorLoadingStructure = 2131100124;
			
			// aapt resource value: 0x7f0601dd
			public const int tMsgErrorNoScanCell = 2131100125;
			
			// aapt resource value: 0x7f0601de
			public const int tMsgErrorSavingInfo = 2131100126;
			
			// aapt resource value: 0x7f0601e0
			public const int tMsgExportFail = 2131100128;
			
			// aapt resource value: 0x7f0601e1
			public const int tMsgExportSuccessOn = 2131100129;
			
			// aapt resource value: 0x7f0601e2
			public const int tMsgEyetrackingLoaded = 2131100130;
			
			// aapt resource value: 0x7f0601e3
			public const int tMsgEyetrackingReloaded = 2131100131;
			
			// aapt resource value: 0x7f0601e4
			public const int tMsgEyetrackingSleep = 2131100132;
			
			// aapt resource value: 0x7f0601e5
			public const int tMsgGPlusWelcome = 2131100133;
			
			// aapt resource value: 0x7f0601e6
			public const int tMsgGridCloned = 2131100134;
			
			// aapt resource value: 0x7f0601e7
			public const int tMsgGridRenamed = 2131100135;
			
			// aapt resource value: 0x7f0601e8
			public const int tMsgImageOverride1 = 2131100136;
			
			// aapt resource value: 0x7f0601e9
			public const int tMsgImageOverride2 = 2131100137;
			
			// aapt resource value: 0x7f0601ea
			public const int tMsgImageSaveAs = 2131100138;
			
			// aapt resource value: 0x7f0601eb
			public const int tMsgImageSaveError = 2131100139;
			
			// aapt resource value: 0x7f0601ec
			public const int tMsgImportFail = 2131100140;
			
			// aapt resource value: 0x7f0601ed
			public const int tMsgImportSuccess = 2131100141;
			
			// aapt resource value: 0x7f0601ee
			public const int tMsgLostLink = 2131100142;
			
			// aapt resource value: 0x7f0601ef
			public const int tMsgMaxChar = 2131100143;
			
			// aapt resource value: 0x7f0601f0
			public const int tMsgMemoryErrorWidget = 2131100144;
			
			// aapt resource value: 0x7f0601f1
			public const int tMsgNoAutoCellCreateModeOn = 2131100145;
			
			// aapt resource value: 0x7f0601f2
			public const int tMsgNoCellSelected = 2131100146;
			
			// aapt resource value: 0x7f0601f3
			public const int tMsgNoEyetrackingDeviceFounded = 2131100147;
			
			// aapt resource value: 0x7f0601f4
			public const int tMsgNoGridToEdit = 2131100148;
			
			// aapt resource value: 0x7f0601f5
			public const int tMsgNoOperationToRedo = 2131100149;
			
			// aapt resource value: 0x7f0601f6
			public const int tMsgNoOperationToUndo = 2131100150;
			
			// aapt resource value: 0x7f0601f7
			public const int tMsgNoSensorFounded = 2131100151;
			
			// aapt resource value: 0x7f0601f8
			public const int tMsgNoSoundFileFounded = 2131100152;
			
			// aapt resource value: 0x7f0601fb
			public const int tMsgNoVideoFileFounded = 2131100155;
			
			// aapt resource value: 0x7f0601fc
			public const int tMsgNoVoice = 2131100156;
			
			// aapt resource value: 0x7f0601f9
			public const int tMsgNoteDeleted = 2131100153;
			
			// aapt resource value: 0x7f0601fa
			public const int tMsgNothingToSave = 2131100154;
			
			// aapt resource value: 0x7f0601fd
			public const int tMsgPasswordSaved = 2131100157;
			
			// aapt resource value: 0x7f0601fe
			public const int tMsgPatchFailed = 2131100158;
			
			// aapt resource value: 0x7f0601ff
			public const int tMsgPlayFileError = 2131100159;
			
			// aapt resource value: 0x7f060200
			public const int tMsgRedoError = 2131100160;
			
			// aapt resource value: 0x7f060201
			public const int tMsgRowColumnServiceOff = 2131100161;
			
			// aapt resource value: 0x7f060202
			public const int tMsgRowColumnServiceOn = 2131100162;
			
			// aapt resource value: 0x7f060203
			public const int tMsgSaveCompleted = 2131100163;
			
			// aapt resource value: 0x7f060204
			public const int tMsgSaveFailed = 2131100164;
			
			// aapt resource value: 0x7f060205
			public const int tMsgSaveSuccess = 2131100165;
			
			// aapt resource value: 0x7f060206
			public const int tMsgShapeOperation = 2131100166;
			
			// aapt resource value: 0x7f060207
			public const int tMsgShapeOperationOverrided = 2131100167;
			
			// aapt resource value: 0x7f060208
			public const int tMsgShapeOperationRestored = 2131100168;
			
			// aapt resource value: 0x7f060209
			public const int tMsgShapeOperationSaved = 2131100169;
			
			// aapt resource value: 0x7f06020a
			public const int tMsgStructSaved = 2131100170;
			
			// aapt resource value: 0x7f06020b
			public const int tMsgStructureRenamed = 2131100171;
			
			// aapt resource value: 0x7f06020c
			public const int tMsgTouchDisabled = 2131100172;
			
			// aapt resource value: 0x7f06020d
			public const int tMsgUndoError = 2131100173;
			
			// aapt resource value: 0x7f06020e
			public const int tMsgUnknownError = 2131100174;
			
			// aapt resource value: 0x7f060342
			public const int tNavigazione = 2131100482;
			
			// aapt resource value: 0x7f060035
			public const int tOkAddingWord = 2131099701;
			
			// aapt resource value: 0x7f060036
			public const int tOkRemovingWord = 2131099702;
			
			// aapt resource value: 0x7f060339
			public const int tPath = 2131100473;
			
			// aapt resource value: 0x7f060341
			public const int tSearchSettings = 2131100481;
			
			// aapt resource value: 0x7f060343
			public const int tTipologia = 2131100483;
			
			// aapt resource value: 0x7f0602e1
			public const int telephone = 2131100385;
			
			// aapt resource value: 0x7f060413
			public const int tryadsfree = 2131100691;
			
			// aapt resource value: 0x7f060412
			public const int tryadsfreetitle = 2131100690;
			
			// aapt resource value: 0x7f060410
			public const int trydcloudversion = 2131100688;
			
			// aapt resource value: 0x7f060411
			public const int trynewversion = 2131100689;
			
			// aapt resource value: 0x7f060416
			public const int trynolimit = 2131100694;
			
			// aapt resource value: 0x7f060415
			public const int trynolimitstruct = 2131100693;
			
			// aapt resource value: 0x7f060414
			public const int trynolimittitle = 2131100692;
			
			// aapt resource value: 0x7f0602ea
			public const int tutorialUnlockHelp = 2131100394;
			
			// aapt resource value: 0x7f060323
			public const int underscore = 2131100451;
			
			// aapt resource value: 0x7f0602a8
			public const int unknownName = 2131100328;
			
			// aapt resource value: 0x7f0602e6
			public const int unorma = 2131100390;
			
			// aapt resource value: 0x7f06020f
			public const int vActualImage = 2131100175;
			
			// aapt resource value: 0x7f060210
			public const int vAlbum = 2131100176;
			
			// aapt resource value: 0x7f060212
			public const int vApplyingPatch = 2131100178;
			
			// aapt resource value: 0x7f060213
			public const int vArtist = 2131100179;
			
			// aapt resource value: 0x7f060214
			public const int vAssociatedKey = 2131100180;
			
			// aapt resource value: 0x7f060215
			public const int vAutoCR = 2131100181;
			
			// aapt resource value: 0x7f060216
			public const int vAutoRC = 2131100182;
			
			// aapt resource value: 0x7f060217
			public const int vAutoSeq = 2131100183;
			
			// aapt resource value: 0x7f060218
			public const int vBack = 2131100184;
			
			// aapt resource value: 0x7f060219
			public const int vBgPreview = 2131100185;
			
			// aapt resource value: 0x7f06021a
			public const int vBlocks = 2131100186;
			
			// aapt resource value: 0x7f06021b
			public const int vBlocksNumber = 2131100187;
			
			// aapt resource value: 0x7f06021c
			public const int vBorderBuild = 2131100188;
			
			// aapt resource value: 0x7f06021d
			public const int vBrightness = 2131100189;
			
			// aapt resource value: 0x7f06021e
			public const int vCake = 2131100190;
			
			// aapt resource value: 0x7f06021f
			public const int vCellPreview = 2131100191;
			
			// aapt resource value: 0x7f060220
			public const int vCheckingFile = 2131100192;
			
			// aapt resource value: 0x7f060221
			public const int vCheckingPackages = 2131100193;
			
			// aapt resource value: 0x7f060222
			public const int vCheckingUpdates = 2131100194;
			
			// aapt resource value: 0x7f060223
			public const int vChooseImageTitle = 2131100195;
			
			// aapt resource value: 0x7f060224
			public const int vClickLimit = 2131100196;
			
			// aapt resource value: 0x7f060225
			public const int vColumns = 2131100197;
			
			// aapt resource value: 0x7f060226
			public const int vCompleted = 2131100198;
			
			// aapt resource value: 0x7f060227
			public const int vContinue = 2131100199;
			
			// aapt resource value: 0x7f060228
			public const int vCreateGrid = 2131100200;
			
			// aapt resource value: 0x7f060229
			public const int vDeleted = 2131100201;
			
			// aapt resource value: 0x7f06022a
			public const int vDescription = 2131100202;
			
			// aapt resource value: 0x7f06022b
			public const int vDialogSearchChoose = 2131100203;
			
			// aapt resource value: 0x7f06022c
			public const int vDocument = 2131100204;
			
			// aapt resource value: 0x7f06022d
			public const int vDoubleTouch = 2131100205;
			
			// aapt resource value: 0x7f06022e
			public const int vDown = 2131100206;
			
			// aapt resource value: 0x7f06022f
			public const int vDownloadingDefaultStruct = 2131100207;
			
			// aapt resource value: 0x7f060037
			public const int vDownloadingDictionary = 2131099703;
			
			// aapt resource value: 0x7f060230
			public const int vDownloadingPACS = 2131100208;
			
			// aapt resource value: 0x7f060231
			public const int vDownloadingUpdates = 2131100209;
			
			// aapt resource value: 0x7f060232
			public const int vEmpty = 2131100210;
			
			// aapt resource value: 0x7f060235
			public const int vExecuted = 2131100213;
			
			// aapt resource value: 0x7f060236
			public const int vExtend = 2131100214;
			
			// aapt resource value: 0x7f060237
			public const int vFastJumps = 2131100215;
			
			// aapt resource value: 0x7f060238
			public const int vHello = 2131100216;
			
			// aapt resource value: 0x7f060239
			public const int vHowAreU = 2131100217;
			
			// aapt resource value: 0x7f06023a
			public const int vInitializingFonts = 2131100218;
			
			// aapt resource value: 0x7f06023b
			public const int vInitializingStrings = 2131100219;
			
			// aapt resource value: 0x7f06023c
			public const int vInstallingDefaultStruct = 2131100220;
			
			// aapt resource value: 0x7f06023d
			public const int vLevel = 2131100221;
			
			// aapt resource value: 0x7f06023e
			public const int vLoadingStructs = 2131100222;
			
			// aapt resource value: 0x7f06023f
			public const int vLoadingSuccess = 2131100223;
			
			// aapt resource value: 0x7f060240
			public const int vLocalChoose = 2131100224;
			
			// aapt resource value: 0x7f060241
			public const int vManualCR = 2131100225;
			
			// aapt resource value: 0x7f060242
			public const int vManualRC = 2131100226;
			
			// aapt resource value: 0x7f060243
			public const int vManualSeq = 2131100227;
			
			// aapt resource value: 0x7f060244
			public const int vMenu = 2131100228;
			
			// aapt resource value: 0x7f060245
			public const int vNewKey = 2131100229;
			
			// aapt resource value: 0x7f060246
			public const int vNext = 2131100230;
			
			// aapt resource value: 0x7f060247
			public const int vNoComand = 2131100231;
			
			// aapt resource value: 0x7f060248
			public const int vNoNote = 2131100232;
			
			// aapt resource value: 0x7f06024a
			public const int vNoSensorConnected = 2131100234;
			
			// aapt resource value: 0x7f06024b
			public const int vNoSensorMapped = 2131100235;
			
			// aapt resource value: 0x7f060249
			public const int vNormalJumps = 2131100233;
			
			// aapt resource value: 0x7f06024c
			public const int vPACSChoose = 2131100236;
			
			// aapt resource value: 0x7f06024d
			public const int vPointReduce = 2131100237;
			
			// aapt resource value: 0x7f06024e
			public const int vPointZoom = 2131100238;
			
			// aapt resource value: 0x7f060250
			public const int vPreSel = 2131100240;
			
			// aapt resource value: 0x7f060251
			public const int vPreSelTime = 2131100241;
			
			// aapt resource value: 0x7f06024f
			public const int vPreparingScan = 2131100239;
			
			// aapt resource value: 0x7f060252
			public const int vPressContinueToNext = 2131100242;
			
			// aapt resource value: 0x7f060253
			public const int vPressContinueToOthers = 2131100243;
			
			// aapt resource value: 0x7f060254
			public const int vPrintOnFile = 2131100244;
			
			// aapt resource value: 0x7f060255
			public const int vPrintPreview = 2131100245;
			
			// aapt resource value: 0x7f060256
			public const int vResize = 2131100246;
			
			// aapt resource value: 0x7f060257
			public const int vRows = 2131100247;
			
			// aapt resource value: 0x7f060258
			public const int vRun = 2131100248;
			
			// aapt resource value: 0x7f060259
			public const int vSavingUpdates = 2131100249;
			
			// aapt resource value: 0x7f06025a
			public const int vScan = 2131100250;
			
			// aapt resource value: 0x7f06025b
			public const int vScanTime = 2131100251;
			
			// aapt resource value: 0x7f06025c
			public const int vSearchCmdH = 2131100252;
			
			// aapt resource value: 0x7f06025d
			public const int vSearchSettings = 2131100253;
			
			// aapt resource value: 0x7f06025e
			public const int vSeconds = 2131100254;
			
			// aapt resource value: 0x7f06025f
			public const int vSelect = 2131100255;
			
			// aapt resource value: 0x7f060260
			public const int vSelected = 2131100256;
			
			// aapt resource value: 0x7f060261
			public const int vSensorBackMap = 2131100257;
			
			// aapt resource value: 0x7f060262
			public const int vSensorClickToMap = 2131100258;
			
			// aapt resource value: 0x7f060263
			public const int vSensorConnected = 2131100259;
			
			// aapt resource value: 0x7f060264
			public const int vSensorDownMap = 2131100260;
			
			// aapt resource value: 0x7f060265
			public const int vSensorMapped = 2131100261;
			
			// aapt resource value: 0x7f060266
			public const int vSensorNextMap = 2131100262;
			
			// aapt resource value: 0x7f060267
			public const int vSensorRunMap = 2131100263;
			
			// aapt resource value: 0x7f060268
			public const int vSensorUpMap = 2131100264;
			
			// aapt resource value: 0x7f060269
			public const int vSingleTouch = 2131100265;
			
			// aapt resource value: 0x7f06026a
			public const int vSize = 2131100266;
			
			// aapt resource value: 0x7f06026b
			public const int vSong = 2131100267;
			
			// aapt resource value: 0x7f06026c
			public const int vTouchDisable = 2131100268;
			
			// aapt resource value: 0x7f06026d
			public const int vUnknown = 2131100269;
			
			// aapt resource value: 0x7f06026e
			public const int vUnzippingPACS = 2131100270;
			
			// aapt resource value: 0x7f06026f
			public const int vUp = 2131100271;
			
			// aapt resource value: 0x7f060270
			public const int vVerticalAlignment = 2131100272;
			
			// aapt resource value: 0x7f060211
			public const int valutation = 2131100177;
			
			// aapt resource value: 0x7f060233
			public const int version = 2131100211;
			
			// aapt resource value: 0x7f060234
			public const int versionvalue = 2131100212;
			
			// aapt resource value: 0x7f060050
			public const int waitLayoutTitle = 2131099728;
			
			// aapt resource value: 0x7f0602b5
			public const int writeBench = 2131100341;
			
			// aapt resource value: 0x7f0602aa
			public const int yes = 2131100330;
		}
	}
}
#pragma warning restore 1591
