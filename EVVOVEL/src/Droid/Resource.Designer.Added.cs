#pragma warning disable 1591

namespace EVVOVEL.Droid {
	
	// Resource names the code uses that Resource.Designer.cs lacks.
	public partial class Resource {
		
		public partial class Array {
			
			/// <summary>
			/// The sequential run begins here at 2131600000. Each following constant in the run is
			/// one more than the one before, through Color, Drawable, Id, Layout, Menu and String
			/// up to 2131600272, with saveSearchButton as the only exception.
			/// </summary>
			public const int favoriteserver_action=2131600000;
		}
		
		public partial class Color {
			
			/// <summary>
			/// Color carries on at 2131600001, right after the single Array value; its nine ids run
			/// from 2131600001 to 2131600009.
			/// </summary>
			public const int alarm_list_row_even=2131600001;
			
			public const int alarm_list_row_to_be_acknowledged=2131600002;
			
			public const int EVVOVEL_primary_blues_disabled=2131600003;
			
			public const int grey_darker=2131600004;
			
			public const int greyShadow3=2131600005;
			
			public const int highlightedcolor=2131600006;
			
			public const int itemlistcolor=2131600007;
			
			public const int md_blue_500=2131600008;
			
			public const int normalValues=2131600009;
		}
		
		public partial class Drawable {
			
			/// <summary>
			/// Drawable ids run from 2131600010 to 2131600040. C# names are case-sensitive, so
			/// references must match this exact casing, e.g. AL24_GIcon and not al24_GIcon.
			/// </summary>
			public const int AL24_GIcon=2131600010;
			
			public const int align_24=2131600011;
			
			public const int AS20_GIcon=2131600012;
			
			public const int backgroundland=2131600013;
			
			public const int backgroundport=2131600014;
			
			public const int BV24_GIcon=2131600015;
			
			public const int collapsed_Details_View=2131600016;
			
			public const int CSV24=2131600017;
			
			public const int custom_add_dark=2131600018;
			
			public const int DTV24=2131600019;
			
			public const int enterprise_icon=2131600020;
			
			public const int ES20_icon=2131600021;
			
			public const int expand_Details_View=2131600022;
			
			public const int Expand_View=2131600023;
			
			public const int folder_graphics=2131600024;
			
			public const int ge20=2131600025;
			
			public const int ic_action_filter=2131600026;
			
			public const int ic_action_filter_white=2131600027;
			
			public const int MV24_GIcon=2131600028;
			
			public const int NonWriteableAnalogIcon=2131600029;
			
			public const int NonWriteableDateTimeIcon=2131600030;
			
			public const int NonWriteableDigitalIcon=2131600031;
			
			public const int NonWriteableMultiStateIcon=2131600032;
			
			public const int NonWriteableStringIcon=2131600033;
			
			public const int offline_icon=2131600034;
			
			public const int saved_search_highlighted=2131600035;
			
			public const int saved_search_normal=2131600036;
			
			public const int server_icon=2131600037;
			
			public const int TI24_GIcon=2131600038;
			
			public const int trendicon_27=2131600039;
			
			public const int UnSupportedUnitPoint=2131600040;
		}
		
		public partial class Id {
			
			/// <summary>
			/// Id constants start at 2131600041 and run in order to 2131600198, apart from
			/// saveSearchButton.
			/// </summary>
			public const int AcknowledgeAlarms=2131600041;
			
			public const int AcknowledgeButton=2131600042;
			
			public const int action_attributes=2131600043;
			
			public const int action_back=2131600044;
			
			public const int action_home=2131600045;
			
			public const int action_new=2131600046;
			
			public const int action_property=2131600047;
			
			public const int action_select_priorities=2131600048;
			
			public const int action_settings=2131600049;
			
			public const int actionbar_search=2131600050;
			
			public const int actionCancelSelectedTime=2131600051;
			
			public const int actionLogoff=2131600052;
			
			public const int actionRefreshGraphicContent=2131600053;
			
			public const int actionSaveSelectedTime=2131600054;
			
			public const int actionSettings=2131600055;
			
			public const int ActiveAlarms=2131600056;
			
			public const int activity_id_FrameLayout_activity_level_nonpaddedview=2131600057;
			
			public const int addpriority=2131600058;
			
			public const int alarm_acknowledgeButton=2131600059;
			
			public const int alarm_acknowledgeLayout=2131600060;
			
			public const int alarm_acknowledgeListView=2131600061;
			
			public const int alarm_alarmButton=2131600062;
			
			public const int alarm_alarmLayout=2131600063;
			
			public const int alarm_alarmListView=2131600064;
			
			public const int alarm_column_1=2131600065;
			
			public const int alarm_column_1_col_1=2131600066;
			
			public const int alarm_column_1_col_2=2131600067;
			
			public const int alarm_column_1_col_3=2131600068;
			
			public const int alarm_column_1_col_4=2131600069;
			
			public const int alarm_column_1_col_5=2131600070;
			
			public const int alarm_column_1_col_6=2131600071;
			
			public const int alarm_column_1_col_7=2131600072;
			
			public const int alarm_column_2=2131600073;
			
			public const int alarm_column_2_col_1=2131600074;
			
			public const int alarm_column_2_col_2=2131600075;
			
			public const int alarm_column_2_col_3=2131600076;
			
			public const int alarm_column_2_col_4=2131600077;
			
			public const int alarm_column_2_col_5=2131600078;
			
			public const int alarm_column_2_col_6=2131600079;
			
			public const int alarm_column_2_col_7=2131600080;
			
			public const int alarm_column_3=2131600081;
			
			public const int alarm_column_3_col_1=2131600082;
			
			public const int alarm_column_3_col_2=2131600083;
			
			public const int alarm_column_3_col_3=2131600084;
			
			public const int alarm_column_3_col_4=2131600085;
			
			public const int alarm_column_3_col_5=2131600086;
			
			public const int alarm_column_3_col_6=2131600087;
			
			public const int alarm_column_3_col_7=2131600088;
			
			public const int alarm_count=2131600089;
			
			public const int alarm_linearLayout=2131600090;
			
			public const int alarm_resetButton=2131600091;
			
			public const int alarm_resetLayout=2131600092;
			
			public const int alarm_resetListView=2131600093;
			
			public const int alarmCategory=2131600094;
			
			public const int alarmMessage=2131600095;
			
			public const int alarmTextFilterDisplay=2131600096;
			
			/// <summary>
			/// alarmtimestamp and the next constant, alarmTimestamp, differ only in case; C# treats
			/// them as two ids, 2131600097 and 2131600098, so a reference with the wrong case still
			/// compiles but points at the other id.
			/// </summary>
			public const int alarmtimestamp=2131600097;
			
			public const int alarmTimestamp=2131600098;
			
			public const int alarmTriggeredTime=2131600099;
			
			public const int alertButton=2131600100;
			
			public const int attributeTableLayout=2131600101;
			
			public const int BoxHeaderImageDescId=2131600102;
			
			public const int BoxHeaderImageId=2131600103;
			
			public const int btnLogOn=2131600104;
			
			public const int btnNext=2131600105;
			
			public const int btnPrev=2131600106;
			
			public const int cancelDelete=2131600107;
			
			public const int cancelDeleteButton=2131600108;
			
			public const int chooseprioritybutton=2131600109;
			
			public const int closeButton=2131600110;
			
			public const int confirmDelete=2131600111;
			
			public const int confirmDeleteButton=2131600112;
			
			public const int connect_usb=2131600113;
			
			public const int date=2131600114;
			
			public const int dateButton=2131600115;
			
			public const int dateButtonLayout=2131600116;
			
			public const int datePickerFilter=2131600117;
			
			public const int detailContainer=2131600118;
			
			public const int detailsFragmentContainer=2131600119;
			
			public const int editlabelText=2131600120;
			
			public const int etxtServer=2131600121;
			
			public const int etxtUserName=2131600122;
			
			public const int expand_Collapse=2131600123;
			
			public const int filterDetailButton=2131600124;
			
			public const int filterListView=2131600125;
			
			public const int filterNameDisplay=2131600126;
			
			public const int filterNameTextView=2131600127;
			
			public const int FolderFavoriteDescriptionID=2131600128;
			
			public const int FolderFavoriteName=2131600129;
			
			/// <summary>
			/// PointDetailFragment.ReceivedSetValueResponse looks up the fragment under this id; if
			/// no CustomSystemTabFragment is found there, the edited point goes back as the
			/// activity result instead.
			/// </summary>
			public const int fragment_container=2131600130;
			
			/// <summary>
			/// PointDetailActivity puts PointDetailFragment into the view with this id after
			/// setting Layout.alarms as its content, so that layout must contain a view with this
			/// id for the replace to work.
			/// </summary>
			public const int fragment_holder=2131600131;
			
			public const int frame_layout=2131600132;
			
			public const int frompriorityselector=2131600133;
			
			public const int ipAddress=2131600134;
			
			public const int labelNoFavSelected=2131600135;
			
			public const int labelServer=2131600136;
			
			public const int labelText=2131600137;
			
			public const int labelUserName=2131600138;
			
			public const int listFragmentContainer=2131600139;
			
			public const int logOff=2131600140;
			
			public const int menu_addnew_favorite_es_server=2131600141;
			
			public const int menu_addnew_favorite_folder=2131600142;
			
			public const int menu_addnew_favorite_server=2131600143;
			
			public const int menu_clearbutton=2131600144;
			
			public const int menu_discard_changes=2131600145;
			
			public const int menu_discard_server_changes=2131600146;
			
			public const int menu_filter=2131600147;
			
			public const int menu_logout=2131600148;
			
			public const int menu_save_changes=2131600149;
			
			public const int menu_save_server_changes=2131600150;
			
			public const int nextButton=2131600151;
			
			public const int OfflineicoId=2131600152;
			
			public const int password=2131600153;
			
			public const int prevButton=2131600154;
			
			/// <summary>
			/// Id.priority (2131600155) and String.priority (2131600267) share a name but live in
			/// different nested classes, so they do not clash.
			/// </summary>
			public const int priority=2131600155;
			
			public const int priorityFilterDisplayRange=2131600156;
			
			public const int prioritypicker=2131600157;
			
			public const int ProfileRootView=2131600158;
			
			public const int PropertiesViewDesc=2131600159;
			
			public const int PropertiesViewName=2131600160;
			
			public const int propertyTable=2131600161;
			
			public const int propTrendSource=2131600162;
			
			public const int propTrendSourceRowLayout=2131600163;
			
			public const int propTrendType=2131600164;
			
			public const int refresh=2131600165;
			
			/// <summary>
			/// RefreshControl and refreshControl also differ only in case and are separate ids,
			/// 2131600166 and 2131600167.
			/// </summary>
			public const int RefreshControl=2131600166;
			
			public const int refreshControl=2131600167;
			
			public const int rememberme=2131600168;
			
			public const int ResetAlarms=2131600169;
			
			public const int row_Source=2131600170;
			
			/// <summary>
			/// This value sits outside the run: its neighbours are 2131600170 and 2131600171, and
			/// 2131600290 lies above the run's end at 2131600272. Extending the run past 2131600289
			/// would collide with it.
			/// </summary>
			public const int saveSearchButton=2131600290;
			
			public const int searchTrend=2131600171;
			
			public const int searchView=2131600172;
			
			public const int selectPrioritiesListView=2131600173;
			
			public const int ServerFavoriteAddressID=2131600174;
			
			public const int ServerFavoriteDescriptionID=2131600175;
			
			public const int ServerFavoriteName=2131600176;
			
			public const int ServerFavoritePasswordID=2131600177;
			
			public const int ServerFavoriteUsernameID=2131600178;
			
			public const int setting=2131600179;
			
			public const int sourceIdFilterDisplay=2131600180;
			
			public const int sourcename=2131600181;
			
			public const int sourceNameFilterDisplay=2131600182;
			
			public const int submit_button=2131600183;
			
			public const int tablet_detail_container=2131600184;
			
			public const int timepicker=2131600185;
			
			public const int timeStampFilterDisplay=2131600186;
			
			public const int TLDetail=2131600187;
			
			public const int TLName=2131600188;
			
			public const int TLSource=2131600189;
			
			public const int TLtype=2131600190;
			
			public const int topriorityselector=2131600191;
			
			public const int trend_searchview=2131600192;
			
			public const int triggeredTimeFilterDisplay=2131600193;
			
			public const int txtHeaderTitle=2131600194;
			
			public const int txtlistitem=2131600195;
			
			public const int userAccountLayout=2131600196;
			
			public const int username=2131600197;
			
			public const int version=2131600198;
			
			/// <summary>
			/// The point detail block runs from 2131800000 to 2131800011, twelve ids that
			/// PointDetailFragment looks up: caption and data text views through SetTextViewText,
			/// the unit view, the editor, the spinner and the force checkbox.
			/// </summary>
			public const int pointDetailNameCaptionTextView=2131800000;
			
			public const int pointDetailNameDataTextView=2131800001;
			
			public const int pointDetailDescriptionCaptionTextView=2131800002;
			
			public const int pointDetailDescriptionDataTextView=2131800003;
			
			public const int pointDetailValueCaptionTextView=2131800004;
			
			public const int pointDetailValueDataTextView=2131800005;
			
			public const int pointDetailUnitTextView=2131800006;
			
			public const int pointDetailStateCaptionTextView=2131800007;
			
			public const int pointDetailStateDataTextView=2131800008;
			
			/// <summary>
			/// PointDetailFragment hides this editor for enum points and edits through
			/// pointDetailEnumSpinner instead.
			/// </summary>
			public const int valueEdit=2131800009;
			
			public const int pointDetailEnumSpinner=2131800010;
			
			public const int pointDetailForceCheckBox=2131800011;
			
			/// <summary>
			/// The settings block runs from 2131900000 to 2131900008.
			/// </summary>
			public const int settingsTabDataTextView=2131900000;
			
			public const int settingsTrimCaptionTextView=2131900001;
			
			public const int settingsTrimDataTextView=2131900002;
			
			public const int settingsTrimSpinner=2131900003;
			
			public const int settingsBackgroundLogOffSpinner=2131900004;
			
			public const int settingsPollRateSpinner=2131900005;
			
			public const int settingsNumberOfDecimalsSpinner=2131900006;
			
			public const int settingsNameAsHeaderCheckBox=2131900007;
			
			public const int settingsShowPropertiesCheckBox=2131900008;
		}
		
		public partial class Layout {
			
			/// <summary>
			/// Layout ids run from 2131600199 to 2131600241.
			/// </summary>
			public const int ActivityAddFolder=2131600199;
			
			public const int ActivityAddServer=2131600200;
			
			public const int ActivityMain=2131600201;
			
			public const int ActivityNewAlarms=2131600202;
			
			public const int ActivityWaiting=2131600203;
			
			/// <summary>
			/// PointDetailActivity sets this layout as its content before filling fragment_holder.
			/// </summary>
			public const int alarms=2131600204;
			
			public const int animationlayout=2131600205;
			
			public const int Assemblies=2131600206;
			
			public const int custom_alert=2131600207;
			
			public const int custom_edit_filter=2131600208;
			
			public const int custom_filter_row=2131600209;
			
			public const int CustomDeleteDialog=2131600210;
			
			public const int customfilterdialog=2131600211;
			
			public const int CustomSystem=2131600212;
			
			public const int CustomSystemFolderDetailTab=2131600213;
			
			public const int CustomSystemFolderTab=2131600214;
			
			public const int CustomSystemListItem=2131600215;
			
			public const int datetime_picker=2131600216;
			
			public const int editfavorite=2131600217;
			
			public const int filtermenuactivity=2131600218;
			
			public const int graphics_new_url=2131600219;
			
			public const int graphics_webview=2131600220;
			
			public const int layout_favorite_list=2131600221;
			
			public const int layout_loader=2131600222;
			
			public const int list_fragment=2131600223;
			
			public const int list_headings=2131600224;
			
			public const int LogOn=2131600225;
			
			public const int LogOnFavoritesLayout=2131600226;
			
			public const int Main=2131600227;
			
			public const int priority_number_picker_box=2131600228;
			
			public const int progress=2131600229;
			
			public const int progressBox=2131600230;
			
			public const int ProgressCustom=2131600231;
			
			public const int row_layout_alarms=2131600232;
			
			public const int SelectPrioritiesLayout=2131600233;
			
			public const int SelectPrioritiesRow=2131600234;
			
			public const int server_row_template=2131600235;
			
			public const int StylishProgressBar=2131600236;
			
			public const int TrendLogFragment=2131600237;
			
			public const int TrendLogPropertyLayout=2131600238;
			
			public const int TrendLogs=2131600239;
			
			public const int TrendLogsListItem=2131600240;
			
			public const int WeekDayListItem=2131600241;
		}
		
		public partial class Menu {
			
			/// <summary>
			/// Menu ids run from 2131600242 to 2131600255.
			/// </summary>
			public const int actionbar=2131600242;
			
			public const int AddFolderActionBarMenu=2131600243;
			
			public const int AddServerActionBarMenu=2131600244;
			
			public const int alarm_fragment_menu=2131600245;
			
			public const int CreateFilterMenu=2131600246;
			
			public const int custom_system_item_menu=2131600247;
			
			public const int datetime_selector=2131600248;
			
			public const int favorite_actionbar_menu=2131600249;
			
			public const int graphics_menu=2131600250;
			
			public const int MenuCustomView=2131600251;
			
			public const int MenuCustomViewTablet=2131600252;
			
			public const int pulltorefresh=2131600253;
			
			public const int select_priorities=2131600254;
			
			public const int trendlog_menu=2131600255;
		}
		
		public partial class String {
			
			/// <summary>
			/// String constants are int ids of string resources, not the texts themselves; they run
			/// from 2131600256 to 2131600272.
			/// </summary>
			public const int AcknowlegdedTitle=2131600256;
			
			public const int alarm_alarmTitle=2131600257;
			
			public const int alarm_Tab_acknowledged=2131600258;
			
			public const int alarm_Tab_alarmTitle=2131600259;
			
			public const int alarm_Tab_resetTitle=2131600260;
			
			public const int alarmsource=2131600261;
			
			public const int AlarmTitle=2131600262;
			
			public const int CustomViewTitle=2131600263;
			
			public const int entericonlabel=2131600264;
			
			public const int favorites_tab_title=2131600265;
			
			public const int logon_tab_title=2131600266;
			
			public const int priority=2131600267;
			
			public const int ResetTitle=2131600268;
			
			public const int servericonlabel=2131600269;
			
			public const int sourceid=2131600270;
			
			public const int SystemTitle=2131600271;
			
			/// <summary>
			/// This constant closes the sequential run at 2131600272; the next free value is
			/// 2131600273, and adding ids in order must still skip 2131600290, which
			/// saveSearchButton holds.
			/// </summary>
			public const int tagforbuttons=2131600272;
		}
	}
}
