#pragma warning disable 1591

namespace EVVOVEL.Droid {
	
	
	/// <summary>
	///  Auto-generated class that specifies all application resources with identifiers.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::Obmedor.Core.Droid.Resource.String.library_name = global::EVVOVEL.Droid.Resource.String.library_name;
		}
		
		public partial class Array {
			
			// aapt resource value: 0x7f0b0007
			public const int Fitler_Context_Menu=2131427335;
			
			// aapt resource value: 0x7f0b0000
			public const int favorites_item_context_menu=2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int main_spinner_items=2131427329;
			
			// aapt resource value: 0x7f0b0003
			public const int pref_background_log_off_values=2131427331;
			
			// aapt resource value: 0x7f0b0006
			public const int pref_default_tab_option_values=2131427334;
			
			// aapt resource value: 0x7f0b0005
			public const int pref_number_of_decimals_values=2131427333;
			
			// aapt resource value: 0x7f0b0004
			public const int pref_poll_rate_values=2131427332;
			
			// aapt resource value: 0x7f0b0002
			public const int pref_trim_long_names_at_values=2131427330;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			/// <summary>
			/// Alpha multiplier applied to the base color.
			/// && Must be a floating point value, such as "1.2".
			/// </summary>
			// aapt resource value: 0x7f010009
			public const int alpha=2130771977;
			
			// aapt resource value: 0x7f010000
			public const int coordinatorLayoutStyle=2130771968;
			
			// aapt resource value: 0x7f010011
			public const int font=2130771985;
			
			/// <summary>
			/// The authority of the font provider.
			/// </summary>
			// aapt resource value: 0x7f01000a
			public const int fontProviderAuthority=2130771978;
			
			/// <summary>
			/// The sets of hashes for the font provider.
			/// </summary>
			// aapt resource value: 0x7f01000d
			public const int fontProviderCerts=2130771981;
			
			/// <summary>
			/// The strategy for fetching the provider.
			/// </summary>
			// aapt resource value: 0x7f01000e
			public const int fontProviderFetchStrategy=2130771982;
			
			/// <summary>
			/// The provider fetch timeout.
			/// </summary>
			// aapt resource value: 0x7f01000f
			public const int fontProviderFetchTimeout=2130771983;
			
			/// <summary>
			/// The package for the font provider.
			/// </summary>
			// aapt resource value: 0x7f01000b
			public const int fontProviderPackage=2130771979;
			
			/// <summary>
			/// The query to execute on the font provider.
			/// </summary>
			// aapt resource value: 0x7f01000c
			public const int fontProviderQuery=2130771980;
			
			// aapt resource value: 0x7f010010
			public const int fontStyle=2130771984;
			
			/// <summary>
			/// The initial font variation settings.
			/// && Must be a string.
			///       Tag: ital - 0 or 1, where 1 means italic on [Deprecated]
			///       Tag: slnt - degree value within [-90, 90]
			///       Tag: wdth - positive value.
			///       Tag: wght - positive value, should be same as those in weight field.
			/// </summary>
			// aapt resource value: 0x7f010013
			public const int fontVariationSettings=2130771987;
			
			/// <summary>
			/// The initial font weight. (100 to 900)
			/// && Must be an integer between 100 and 900, inclusive.
			/// </summary>
			// aapt resource value: 0x7f010012
			public const int fontWeight=2130771986;
			
			// aapt resource value: 0x7f010001
			public const int keylines=2130771969;
			
			// aapt resource value: 0x7f010004
			public const int layout_anchor=2130771972;
			
			// aapt resource value: 0x7f010006
			public const int layout_anchorGravity=2130771974;
			
			// aapt resource value: 0x7f010003
			public const int layout_behavior=2130771971;
			
			// aapt resource value: 0x7f010008
			public const int layout_dodgeInsetEdges=2130771976;
			
			// aapt resource value: 0x7f010007
			public const int layout_insetEdge=2130771975;
			
			// aapt resource value: 0x7f010005
			public const int layout_keyline=2130771973;
			
			// aapt resource value: 0x7f010002
			public const int statusBarBackground=2130771970;
			
			/// <summary>
			/// The index of the font in the font collection.
			/// && Must be any integer.
			/// </summary>
			// aapt resource value: 0x7f010014
			public const int ttcIndex=2130771988;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Boolean {
			
			// aapt resource value: 0x7f0c0000
			public const int isTablet=2131492864;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f070020
			public const int AckButtonBottomBarColor=2131165216;
			
			// aapt resource value: 0x7f070021
			public const int AckButtonDisabledBottomBarColor=2131165217;
			
			// aapt resource value: 0x7f07001c
			public const int AckCountColor=2131165212;
			
			// aapt resource value: 0x7f07001f
			public const int AlarmBottomBarColorColor=2131165215;
			
			// aapt resource value: 0x7f07001b
			public const int AlarmCountColor=2131165211;
			
			// aapt resource value: 0x7f070019
			public const int AlarmHeaderColor=2131165209;
			
			// aapt resource value: 0x7f07001a
			public const int AlarmHeaderTextColor=2131165210;
			
			// aapt resource value: 0x7f070018
			public const int AlarmTopBarColor=2131165208;
			
			// aapt resource value: 0x7f07001d
			public const int ResetCountColor=2131165213;
			
			// aapt resource value: 0x7f07000f
			public const int alarmAcknowledged=2131165199;
			
			// aapt resource value: 0x7f07000c
			public const int alarmActive=2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int alarmReset=2131165197;
			
			// aapt resource value: 0x7f070017
			public const int androiddesignbuttoncolor=2131165207;
			
			// aapt resource value: 0x7f070007
			public const int black=2131165191;
			
			// aapt resource value: 0x7f070011
			public const int blue=2131165201;
			
			// aapt resource value: 0x7f070010
			public const int custom_system_item_value=2131165200;
			
			// aapt resource value: 0x7f07001e
			public const int darkGray=2131165214;
			
			// aapt resource value: 0x7f070008
			public const int grey=2131165192;
			
			// aapt resource value: 0x7f070015
			public const int greybutton=2131165205;
			
			// aapt resource value: 0x7f07000b
			public const int lightGrey=2131165195;
			
			// aapt resource value: 0x7f07000a
			public const int lightskyblue=2131165194;
			
			// aapt resource value: 0x7f070016
			public const int list_selection_color=2131165206;
			
			// aapt resource value: 0x7f070003
			public const int notification_action_color_filter=2131165187;
			
			// aapt resource value: 0x7f070004
			public const int notification_icon_bg_color=2131165188;
			
			// aapt resource value: 0x7f070000
			public const int notification_material_background_media_default_color=2131165184;
			
			// aapt resource value: 0x7f070012
			public const int orange=2131165202;
			
			// aapt resource value: 0x7f070001
			public const int primary_text_default_material_dark=2131165185;
			
			// aapt resource value: 0x7f070005
			public const int ripple_material_light=2131165189;
			
			// aapt resource value: 0x7f070002
			public const int secondary_text_default_material_dark=2131165186;
			
			// aapt resource value: 0x7f070006
			public const int secondary_text_default_material_light=2131165190;
			
			// aapt resource value: 0x7f070009
			public const int selector=2131165193;
			
			// aapt resource value: 0x7f07000e
			public const int transparent=2131165198;
			
			// aapt resource value: 0x7f070013
			public const int white=2131165203;
			
			// aapt resource value: 0x7f070014
			public const int yellow=2131165204;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f080008
			public const int compat_button_inset_horizontal_material=2131230728;
			
			// aapt resource value: 0x7f080009
			public const int compat_button_inset_vertical_material=2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int compat_button_padding_horizontal_material=2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int compat_button_padding_vertical_material=2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int compat_control_corner_material=2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int compat_notification_large_icon_max_height=2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int compat_notification_large_icon_max_width=2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int notification_action_icon_size=2131230735;
			
			// aapt resource value: 0x7f080010
			public const int notification_action_text_size=2131230736;
			
			// aapt resource value: 0x7f080011
			public const int notification_big_circle_margin=2131230737;
			
			// aapt resource value: 0x7f080005
			public const int notification_content_margin_start=2131230725;
			
			// aapt resource value: 0x7f080012
			public const int notification_large_icon_height=2131230738;
			
			// aapt resource value: 0x7f080013
			public const int notification_large_icon_width=2131230739;
			
			// aapt resource value: 0x7f080006
			public const int notification_main_column_padding_top=2131230726;
			
			// aapt resource value: 0x7f080007
			public const int notification_media_narrow_margin=2131230727;
			
			// aapt resource value: 0x7f080014
			public const int notification_right_icon_size=2131230740;
			
			// aapt resource value: 0x7f080004
			public const int notification_right_side_padding_top=2131230724;
			
			// aapt resource value: 0x7f080015
			public const int notification_small_icon_background_padding=2131230741;
			
			// aapt resource value: 0x7f080016
			public const int notification_small_icon_size_as_large=2131230742;
			
			// aapt resource value: 0x7f080017
			public const int notification_subtext_size=2131230743;
			
			// aapt resource value: 0x7f080018
			public const int notification_top_pad=2131230744;
			
			// aapt resource value: 0x7f080019
			public const int notification_top_pad_large_text=2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int phonetext_size=2131230746;
			
			// aapt resource value: 0x7f080000
			public const int subtitle_corner_radius=2131230720;
			
			// aapt resource value: 0x7f080001
			public const int subtitle_outline_width=2131230721;
			
			// aapt resource value: 0x7f080002
			public const int subtitle_shadow_offset=2131230722;
			
			// aapt resource value: 0x7f080003
			public const int subtitle_shadow_radius=2131230723;
			
			// aapt resource value: 0x7f08001b
			public const int tablettext_size=2131230747;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int addpriority=2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ahufunction=2130837505;
			
			// aapt resource value: 0x7f020002
			public const int alarm=2130837506;
			
			// aapt resource value: 0x7f020003
			public const int alarm_header_selector=2130837507;
			
			// aapt resource value: 0x7f020004
			public const int alarm_source_selector=2130837508;
			
			// aapt resource value: 0x7f020005
			public const int analogpoint=2130837509;
			
			// aapt resource value: 0x7f020006
			public const int android_background=2130837510;
			
			// aapt resource value: 0x7f020007
			public const int Android_Background_1080x1920=2130837511;
			
			// aapt resource value: 0x7f020008
			public const int android_background_1280x720=2130837512;
			
			// aapt resource value: 0x7f020009
			public const int android_background_720x1280=2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int android_splashscreen=2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int automationserver=2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int binarypoint=2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int Black_LeftArrow=2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int Black_RightArrow=2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int bookmark=2130837519;
			
			// aapt resource value: 0x7f020010
			public const int button=2130837520;
			
			// aapt resource value: 0x7f020011
			public const int buttonselector=2130837521;
			
			// aapt resource value: 0x7f020012
			public const int cooling=2130837522;
			
			// aapt resource value: 0x7f020013
			public const int cws_structure=2130837523;
			
			// aapt resource value: 0x7f020014
			public const int default2x=2130837524;
			
			// aapt resource value: 0x7f020015
			public const int default_568h2x=2130837525;
			
			// aapt resource value: 0x7f020016
			public const int default_landscape2xtab=2130837526;
			
			// aapt resource value: 0x7f020017
			public const int default_landscapetab=2130837527;
			
			// aapt resource value: 0x7f020018
			public const int default_portrait2xtab=2130837528;
			
			// aapt resource value: 0x7f020019
			public const int default_portraittab=2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int device=2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int edittext=2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int edittextforvalueitem=2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int enterpriseserver=2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int Filter_Gray=2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int Filter_White=2130837535;
			
			// aapt resource value: 0x7f020020
			public const int folder=2130837536;
			
			// aapt resource value: 0x7f020021
			public const int folderopen=2130837537;
			
			// aapt resource value: 0x7f020022
			public const int Graphic=2130837538;
			
			// aapt resource value: 0x7f020023
			public const int heating=2130837539;
			
			// aapt resource value: 0x7f020024
			public const int ic_action_accept=2130837540;
			
			// aapt resource value: 0x7f020025
			public const int ic_action_cancel=2130837541;
			
			// aapt resource value: 0x7f020026
			public const int ic_action_plus=2130837542;
			
			// aapt resource value: 0x7f020027
			public const int ic_launcher=2130837543;
			
			// aapt resource value: 0x7f020028
			public const int ic_menu_refresh=2130837544;
			
			// aapt resource value: 0x7f020029
			public const int Icon=2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int integerpoint=2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int LeftArrow=2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int LeftThinArrow=2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int LightGray_LeftArrow=2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int LightGray_RightArrow=2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int lighting=2130837551;
			
			// aapt resource value: 0x7f020030
			public const int list_selector_item_text_color=2130837552;
			
			// aapt resource value: 0x7f020031
			public const int logmain=2130837553;
			
			// aapt resource value: 0x7f020032
			public const int menu_dualView_icon=2130837554;
			
			// aapt resource value: 0x7f020033
			public const int menu_expand_icon=2130837555;
			
			// aapt resource value: 0x7f020034
			public const int menu_listOnly_icon=2130837556;
			
			// aapt resource value: 0x7f020035
			public const int multicolumnwindow=2130837557;
			
			// aapt resource value: 0x7f020036
			public const int notification_action_background=2130837558;
			
			// aapt resource value: 0x7f020037
			public const int notification_bg=2130837559;
			
			// aapt resource value: 0x7f020038
			public const int notification_bg_low=2130837560;
			
			// aapt resource value: 0x7f020039
			public const int notification_bg_low_normal=2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int notification_bg_low_pressed=2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int notification_bg_normal=2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int notification_bg_normal_pressed=2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int notification_icon_background=2130837565;
			
			// aapt resource value: 0x7f020064
			public const int notification_template_icon_bg=2130837604;
			
			// aapt resource value: 0x7f020065
			public const int notification_template_icon_low_bg=2130837605;
			
			// aapt resource value: 0x7f02003e
			public const int notification_tile_bg=2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int notify_panel_notification_icon_bg=2130837567;
			
			// aapt resource value: 0x7f020040
			public const int OfflineIcon=2130837568;
			
			// aapt resource value: 0x7f020041
			public const int openleft=2130837569;
			
			// aapt resource value: 0x7f020042
			public const int openright=2130837570;
			
			// aapt resource value: 0x7f020043
			public const int point=2130837571;
			
			// aapt resource value: 0x7f020044
			public const int ReadOnlyAnalogPoint=2130837572;
			
			// aapt resource value: 0x7f020045
			public const int ReadOnlyBinaryPoint=2130837573;
			
			// aapt resource value: 0x7f020046
			public const int ReadOnlyIntegerPoint=2130837574;
			
			// aapt resource value: 0x7f020047
			public const int ReadOnlyPoint=2130837575;
			
			// aapt resource value: 0x7f020048
			public const int ReadOnlyStringPoint=2130837576;
			
			// aapt resource value: 0x7f020049
			public const int refresh=2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int RightArrow=2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int RightThinArrow=2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int savecurrentfile=2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int schedule=2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int SelectPriority=2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int server=2130837583;
			
			// aapt resource value: 0x7f020050
			public const int sourcerowselector=2130837584;
			
			// aapt resource value: 0x7f020051
			public const int stringpoint=2130837585;
			
			// aapt resource value: 0x7f020052
			public const int switch_bg=2130837586;
			
			// aapt resource value: 0x7f020053
			public const int switch_bg_disable=2130837587;
			
			// aapt resource value: 0x7f020054
			public const int switch_bg_disabled=2130837588;
			
			// aapt resource value: 0x7f020055
			public const int switch_bg_focused=2130837589;
			
			// aapt resource value: 0x7f020056
			public const int switch_inner=2130837590;
			
			// aapt resource value: 0x7f020057
			public const int switch_thumb=2130837591;
			
			// aapt resource value: 0x7f020058
			public const int switch_thumb_activated=2130837592;
			
			// aapt resource value: 0x7f020059
			public const int switch_thumb_disabled=2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int switch_thumb_pressed=2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int switch_track=2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int trend_nextbutton_selector=2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int trend_prevbutton_selector=2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int trendchart=2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int trendlog=2130837599;
			
			// aapt resource value: 0x7f020060
			public const int values=2130837600;
			
			// aapt resource value: 0x7f020061
			public const int warning=2130837601;
			
			// aapt resource value: 0x7f020062
			public const int warningicon=2130837602;
			
			// aapt resource value: 0x7f020063
			public const int xentadevice=2130837603;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0a0171
			public const int AckButton=2131362161;
			
			// aapt resource value: 0x7f0a019d
			public const int AckButtonBottom=2131362205;
			
			// aapt resource value: 0x7f0a0172
			public const int AcknowledgeCounttext=2131362162;
			
			// aapt resource value: 0x7f0a0173
			public const int AcknowlegdgeLayout=2131362163;
			
			// aapt resource value: 0x7f0a0159
			public const int AlarmBottomBar=2131362137;
			
			// aapt resource value: 0x7f0a015b
			public const int AlarmButton=2131362139;
			
			// aapt resource value: 0x7f0a015d
			public const int AlarmLayout=2131362141;
			
			// aapt resource value: 0x7f0a01a6
			public const int AlarmText=2131362214;
			
			// aapt resource value: 0x7f0a0153
			public const int Button_Layout_1=2131362131;
			
			// aapt resource value: 0x7f0a0156
			public const int Button_Layout_2=2131362134;
			
			// aapt resource value: 0x7f0a01aa
			public const int CategoryId=2131362218;
			
			// aapt resource value: 0x7f0a01ab
			public const int CategoryIdseparator=2131362219;
			
			// aapt resource value: 0x7f0a01da
			public const int DetailButtonID=2131362266;
			
			// aapt resource value: 0x7f0a012d
			public const int FilterDetailAlarmTextHeaderID=2131362093;
			
			// aapt resource value: 0x7f0a012e
			public const int FilterDetailAlarmTextID=2131362094;
			
			// aapt resource value: 0x7f0a013b
			public const int FilterDetailCancelID=2131362107;
			
			// aapt resource value: 0x7f0a013a
			public const int FilterDetailDeleteID=2131362106;
			
			// aapt resource value: 0x7f0a0139
			public const int FilterDetailEditID=2131362105;
			
			// aapt resource value: 0x7f0a012c
			public const int FilterDetailHeaderID=2131362092;
			
			// aapt resource value: 0x7f0a0133
			public const int FilterDetailPriorityHeaderID=2131362099;
			
			// aapt resource value: 0x7f0a0134
			public const int FilterDetailPriorityID=2131362100;
			
			// aapt resource value: 0x7f0a012f
			public const int FilterDetailSourceIDHeaderID=2131362095;
			
			// aapt resource value: 0x7f0a0130
			public const int FilterDetailSourceIDID=2131362096;
			
			// aapt resource value: 0x7f0a0131
			public const int FilterDetailSourceNameHeaderID=2131362097;
			
			// aapt resource value: 0x7f0a0132
			public const int FilterDetailSourceNameID=2131362098;
			
			// aapt resource value: 0x7f0a0135
			public const int FilterDetailTimeStampHeaderID=2131362101;
			
			// aapt resource value: 0x7f0a0136
			public const int FilterDetailTimeStampID=2131362102;
			
			// aapt resource value: 0x7f0a0137
			public const int FilterDetailTriggeredTimeHeaderID=2131362103;
			
			// aapt resource value: 0x7f0a0138
			public const int FilterDetailTriggeredTimeID=2131362104;
			
			// aapt resource value: 0x7f0a01db
			public const int FilterNameID=2131362267;
			
			// aapt resource value: 0x7f0a01eb
			public const int FilterWithoutSavingID=2131362283;
			
			// aapt resource value: 0x7f0a01de
			public const int FromSelcetionButtonID=2131362270;
			
			// aapt resource value: 0x7f0a01dd
			public const int FromTextSelcetionID=2131362269;
			
			// aapt resource value: 0x7f0a014f
			public const int Graphic_Dismiss_Button=2131362127;
			
			// aapt resource value: 0x7f0a014e
			public const int Graphic_error_message=2131362126;
			
			// aapt resource value: 0x7f0a014c
			public const int Graphic_error_title=2131362124;
			
			// aapt resource value: 0x7f0a016a
			public const int HeaderAlarmText1=2131362154;
			
			// aapt resource value: 0x7f0a016b
			public const int HeaderAlarmText1separator=2131362155;
			
			// aapt resource value: 0x7f0a0180
			public const int HeaderAlarmText2=2131362176;
			
			// aapt resource value: 0x7f0a0181
			public const int HeaderAlarmText2separator=2131362177;
			
			// aapt resource value: 0x7f0a0196
			public const int HeaderAlarmText3=2131362198;
			
			// aapt resource value: 0x7f0a0197
			public const int HeaderAlarmText3separator=2131362199;
			
			// aapt resource value: 0x7f0a016e
			public const int HeaderCategoryId1=2131362158;
			
			// aapt resource value: 0x7f0a0184
			public const int HeaderCategoryId2=2131362180;
			
			// aapt resource value: 0x7f0a019a
			public const int HeaderCategoryId3=2131362202;
			
			// aapt resource value: 0x7f0a0162
			public const int HeaderPriority1=2131362146;
			
			// aapt resource value: 0x7f0a0163
			public const int HeaderPriority1separator=2131362147;
			
			// aapt resource value: 0x7f0a0178
			public const int HeaderPriority2=2131362168;
			
			// aapt resource value: 0x7f0a018e
			public const int HeaderPriority3=2131362190;
			
			// aapt resource value: 0x7f0a0168
			public const int HeaderSource1=2131362152;
			
			// aapt resource value: 0x7f0a0169
			public const int HeaderSource1separator=2131362153;
			
			// aapt resource value: 0x7f0a017e
			public const int HeaderSource2=2131362174;
			
			// aapt resource value: 0x7f0a017f
			public const int HeaderSource2separator=2131362175;
			
			// aapt resource value: 0x7f0a0194
			public const int HeaderSource3=2131362196;
			
			// aapt resource value: 0x7f0a0195
			public const int HeaderSource3separator=2131362197;
			
			// aapt resource value: 0x7f0a0166
			public const int HeaderSourceName1=2131362150;
			
			// aapt resource value: 0x7f0a0167
			public const int HeaderSourceName1separator=2131362151;
			
			// aapt resource value: 0x7f0a017c
			public const int HeaderSourceName2=2131362172;
			
			// aapt resource value: 0x7f0a017d
			public const int HeaderSourceName2separator=2131362173;
			
			// aapt resource value: 0x7f0a0192
			public const int HeaderSourceName3=2131362194;
			
			// aapt resource value: 0x7f0a0193
			public const int HeaderSourceName3separator=2131362195;
			
			// aapt resource value: 0x7f0a0164
			public const int HeaderTimeStamp1=2131362148;
			
			// aapt resource value: 0x7f0a0165
			public const int HeaderTimeStamp1separator=2131362149;
			
			// aapt resource value: 0x7f0a017a
			public const int HeaderTimeStamp2=2131362170;
			
			// aapt resource value: 0x7f0a017b
			public const int HeaderTimeStamp2separator=2131362171;
			
			// aapt resource value: 0x7f0a0190
			public const int HeaderTimeStamp3=2131362192;
			
			// aapt resource value: 0x7f0a0191
			public const int HeaderTimeStamp3separator=2131362193;
			
			// aapt resource value: 0x7f0a0179
			public const int Headerpriority2separator=2131362169;
			
			// aapt resource value: 0x7f0a018f
			public const int Headerpriority3separator=2131362191;
			
			// aapt resource value: 0x7f0a016c
			public const int HeadertriggeredTimeId1=2131362156;
			
			// aapt resource value: 0x7f0a016d
			public const int HeadertriggeredTimeId1separator=2131362157;
			
			// aapt resource value: 0x7f0a0182
			public const int HeadertriggeredTimeId2=2131362178;
			
			// aapt resource value: 0x7f0a0183
			public const int HeadertriggeredTimeId2separator=2131362179;
			
			// aapt resource value: 0x7f0a0198
			public const int HeadertriggeredTimeId3=2131362200;
			
			// aapt resource value: 0x7f0a0199
			public const int HeadertriggeredTimeId3separator=2131362201;
			
			// aapt resource value: 0x7f0a013d
			public const int LinearLayout1=2131362109;
			
			// aapt resource value: 0x7f0a01ac
			public const int NewFilterListViewID=2131362220;
			
			// aapt resource value: 0x7f0a01d1
			public const int OfflineImageView=2131362257;
			
			// aapt resource value: 0x7f0a0115
			public const int PrioritySelectPropertiesButtonID=2131362069;
			
			// aapt resource value: 0x7f0a0114
			public const int PrioritySelectPropertiesID=2131362068;
			
			// aapt resource value: 0x7f0a0116
			public const int PrioritySelectPropertiesTextID=2131362070;
			
			// aapt resource value: 0x7f0a0117
			public const int PrioritySelectPropertiesViewONE=2131362071;
			
			// aapt resource value: 0x7f0a0119
			public const int PrioritySelectPropertiesViewTWO=2131362073;
			
			// aapt resource value: 0x7f0a0118
			public const int PrioritySelectedPrioritiesTextID=2131362072;
			
			// aapt resource value: 0x7f0a0187
			public const int ResetButton=2131362183;
			
			// aapt resource value: 0x7f0a0188
			public const int ResetCounttext=2131362184;
			
			// aapt resource value: 0x7f0a0189
			public const int ResetLayout=2131362185;
			
			// aapt resource value: 0x7f0a01ea
			public const int SaveFilterButtonID=2131362282;
			
			// aapt resource value: 0x7f0a01ec
			public const int SaveFilterCancelID=2131362284;
			
			// aapt resource value: 0x7f0a00b6
			public const int SelectPrioritiesListView=2131361974;
			
			// aapt resource value: 0x7f0a01dc
			public const int SelectionAddButtonID=2131362268;
			
			// aapt resource value: 0x7f0a01a4
			public const int SourceName=2131362212;
			
			// aapt resource value: 0x7f0a0120
			public const int TimeStampEndLayout=2131362080;
			
			// aapt resource value: 0x7f0a011a
			public const int TimeStampLayout=2131362074;
			
			// aapt resource value: 0x7f0a011d
			public const int TimeStampStartLayout=2131362077;
			
			// aapt resource value: 0x7f0a011c
			public const int TimestampCheckBox=2131362076;
			
			// aapt resource value: 0x7f0a0121
			public const int TimestampEndTExt=2131362081;
			
			// aapt resource value: 0x7f0a0122
			public const int TimestampEndtextView=2131362082;
			
			// aapt resource value: 0x7f0a011e
			public const int TimestampStartTExt=2131362078;
			
			// aapt resource value: 0x7f0a011f
			public const int TimestampStarttextView=2131362079;
			
			// aapt resource value: 0x7f0a011b
			public const int TimestampText=2131362075;
			
			// aapt resource value: 0x7f0a01e0
			public const int ToSelcetionButtonID=2131362272;
			
			// aapt resource value: 0x7f0a01df
			public const int ToTextSelcetionID=2131362271;
			
			// aapt resource value: 0x7f0a015a
			public const int TotalCountText=2131362138;
			
			// aapt resource value: 0x7f0a0125
			public const int TriggeredTimeCheckBox=2131362085;
			
			// aapt resource value: 0x7f0a0129
			public const int TriggeredTimeEndLayout=2131362089;
			
			// aapt resource value: 0x7f0a012a
			public const int TriggeredTimeEndTExt=2131362090;
			
			// aapt resource value: 0x7f0a012b
			public const int TriggeredTimeEndtextView=2131362091;
			
			// aapt resource value: 0x7f0a0123
			public const int TriggeredTimeLayout=2131362083;
			
			// aapt resource value: 0x7f0a0126
			public const int TriggeredTimeStartLayout=2131362086;
			
			// aapt resource value: 0x7f0a0127
			public const int TriggeredTimeStartTExt=2131362087;
			
			// aapt resource value: 0x7f0a0128
			public const int TriggeredTimeStarttextView=2131362088;
			
			// aapt resource value: 0x7f0a0124
			public const int TriggeredTimeText=2131362084;
			
			// aapt resource value: 0x7f0a0177
			public const int ackHeaderLinearLayout=2131362167;
			
			// aapt resource value: 0x7f0a0174
			public const int ackScroll=2131362164;
			
			// aapt resource value: 0x7f0a0175
			public const int ackTable=2131362165;
			
			// aapt resource value: 0x7f0a0185
			public const int ackTableRow=2131362181;
			
			// aapt resource value: 0x7f0a0176
			public const int ackheaderTableRow=2131362166;
			
			// aapt resource value: 0x7f0a01b0
			public const int action0=2131362224;
			
			// aapt resource value: 0x7f0a01ad
			public const int action_container=2131362221;
			
			// aapt resource value: 0x7f0a01b4
			public const int action_divider=2131362228;
			
			// aapt resource value: 0x7f0a01ae
			public const int action_image=2131362222;
			
			// aapt resource value: 0x7f0a01af
			public const int action_text=2131362223;
			
			// aapt resource value: 0x7f0a01be
			public const int actions=2131362238;
			
			// aapt resource value: 0x7f0a0202
			public const int addAutomationServer=2131362306;
			
			// aapt resource value: 0x7f0a0203
			public const int addEnterpriseServer=2131362307;
			
			// aapt resource value: 0x7f0a0204
			public const int addFolder=2131362308;
			
			// aapt resource value: 0x7f0a00ef
			public const int alaertDialogMessageID=2131362031;
			
			// aapt resource value: 0x7f0a015c
			public const int alarmCounttext=2131362140;
			
			// aapt resource value: 0x7f0a0089
			public const int alarmDetailAlarmNameCaptionTextView=2131361929;
			
			// aapt resource value: 0x7f0a008a
			public const int alarmDetailAlarmNameDataTextView=2131361930;
			
			// aapt resource value: 0x7f0a0040
			public const int alarmDetailAlarmTextCaptionTextView=2131361856;
			
			// aapt resource value: 0x7f0a0041
			public const int alarmDetailAlarmTextDataTextView=2131361857;
			
			// aapt resource value: 0x7f0a0037
			public const int alarmDetailCategoryCaptionTextView=2131361847;
			
			// aapt resource value: 0x7f0a0038
			public const int alarmDetailCategoryDataTextView=2131361848;
			
			// aapt resource value: 0x7f0a008c
			public const int alarmDetailDescriptionCaptionTextView=2131361932;
			
			// aapt resource value: 0x7f0a008d
			public const int alarmDetailDescriptionDataTextView=2131361933;
			
			// aapt resource value: 0x7f0a0046
			public const int alarmDetailNavigationArrow=2131361862;
			
			// aapt resource value: 0x7f0a003a
			public const int alarmDetailPriorityCaptionTextView=2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int alarmDetailPriorityDataTextView=2131361851;
			
			// aapt resource value: 0x7f0a002f
			public const int alarmDetailScrollView=2131361839;
			
			// aapt resource value: 0x7f0a008e
			public const int alarmDetailSourceArrow=2131361934;
			
			// aapt resource value: 0x7f0a0043
			public const int alarmDetailSourceCaptionTextView=2131361859;
			
			// aapt resource value: 0x7f0a0044
			public const int alarmDetailSourceDataTextView=2131361860;
			
			// aapt resource value: 0x7f0a008f
			public const int alarmDetailSourceLayout=2131361935;
			
			// aapt resource value: 0x7f0a0047
			public const int alarmDetailSourceNameCaptionTextView=2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int alarmDetailSourceNameDataTextView=2131361864;
			
			// aapt resource value: 0x7f0a0031
			public const int alarmDetailStateCaptionTextView=2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int alarmDetailStateDataTextView=2131361842;
			
			// aapt resource value: 0x7f0a0088
			public const int alarmDetailTableRowAlarmName=2131361928;
			
			// aapt resource value: 0x7f0a003f
			public const int alarmDetailTableRowAlarmText=2131361855;
			
			// aapt resource value: 0x7f0a0036
			public const int alarmDetailTableRowCategory=2131361846;
			
			// aapt resource value: 0x7f0a008b
			public const int alarmDetailTableRowDescription=2131361931;
			
			// aapt resource value: 0x7f0a0039
			public const int alarmDetailTableRowPriority=2131361849;
			
			// aapt resource value: 0x7f0a0042
			public const int alarmDetailTableRowSource=2131361858;
			
			// aapt resource value: 0x7f0a0045
			public const int alarmDetailTableRowSourceName=2131361861;
			
			// aapt resource value: 0x7f0a0030
			public const int alarmDetailTableRowState=2131361840;
			
			// aapt resource value: 0x7f0a003c
			public const int alarmDetailTableRowTimeStamp=2131361852;
			
			// aapt resource value: 0x7f0a0033
			public const int alarmDetailTableRowTriggered=2131361843;
			
			// aapt resource value: 0x7f0a003d
			public const int alarmDetailTimeStampCaptionTextView=2131361853;
			
			// aapt resource value: 0x7f0a003e
			public const int alarmDetailTimeStampDataTextView=2131361854;
			
			// aapt resource value: 0x7f0a0034
			public const int alarmDetailTriggeredCaptionTextView=2131361844;
			
			// aapt resource value: 0x7f0a0035
			public const int alarmDetailTriggeredDataTextView=2131361845;
			
			// aapt resource value: 0x7f0a01c9
			public const int alarmHeader=2131362249;
			
			// aapt resource value: 0x7f0a0161
			public const int alarmHeaderLinearLayout=2131362145;
			
			// aapt resource value: 0x7f0a0160
			public const int alarmHeaderTableRow=2131362144;
			
			// aapt resource value: 0x7f0a019e
			public const int alarmPriority=2131362206;
			
			// aapt resource value: 0x7f0a015e
			public const int alarmScroll=2131362142;
			
			// aapt resource value: 0x7f0a01c8
			public const int alarmSource=2131362248;
			
			// aapt resource value: 0x7f0a01a2
			public const int alarmSourceName=2131362210;
			
			// aapt resource value: 0x7f0a015f
			public const int alarmTable=2131362143;
			
			// aapt resource value: 0x7f0a016f
			public const int alarmTableRow=2131362159;
			
			// aapt resource value: 0x7f0a01c7
			public const int alarmText=2131362247;
			
			// aapt resource value: 0x7f0a01a0
			public const int alarmTimeStamp=2131362208;
			
			// aapt resource value: 0x7f0a01a3
			public const int alarmsourcenameseparator=2131362211;
			
			// aapt resource value: 0x7f0a01a5
			public const int alarmsourceseparator=2131362213;
			
			// aapt resource value: 0x7f0a01a7
			public const int alarmtextseparator=2131362215;
			
			// aapt resource value: 0x7f0a00f0
			public const int alertDialogOkButton=2131362032;
			
			// aapt resource value: 0x7f0a00ee
			public const int alertDialogTitle=2131362030;
			
			// aapt resource value: 0x7f0a00f1
			public const int alertImage=2131362033;
			
			// aapt resource value: 0x7f0a00f4
			public const int alertMessage=2131362036;
			
			// aapt resource value: 0x7f0a00f6
			public const int alertOkButton=2131362038;
			
			// aapt resource value: 0x7f0a00f2
			public const int alertTitle=2131362034;
			
			// aapt resource value: 0x7f0a0017
			public const int all=2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int async=2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int blocking=2131361817;
			
			// aapt resource value: 0x7f0a0008
			public const int bottom=2131361800;
			
			// aapt resource value: 0x7f0a0154
			public const int button_option_1=2131362132;
			
			// aapt resource value: 0x7f0a0157
			public const int button_option_2=2131362135;
			
			// aapt resource value: 0x7f0a00fe
			public const int cancelButton=2131362046;
			
			// aapt resource value: 0x7f0a01fb
			public const int cancelDateTimeMenu=2131362299;
			
			// aapt resource value: 0x7f0a01ee
			public const int cancelFolderMenu=2131362286;
			
			// aapt resource value: 0x7f0a01f0
			public const int cancelServerMenu=2131362288;
			
			// aapt resource value: 0x7f0a01b1
			public const int cancel_action=2131362225;
			
			// aapt resource value: 0x7f0a0009
			public const int center=2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int center_horizontal=2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int center_vertical=2131361803;
			
			// aapt resource value: 0x7f0a00ba
			public const int checkBox1=2131361978;
			
			// aapt resource value: 0x7f0a01b9
			public const int chronometer=2131362233;
			
			// aapt resource value: 0x7f0a000c
			public const int clip_horizontal=2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int clip_vertical=2131361805;
			
			// aapt resource value: 0x7f0a01f7
			public const int confirmFilter=2131362295;
			
			// aapt resource value: 0x7f0a0049
			public const int container=2131361865;
			
			// aapt resource value: 0x7f0a004c
			public const int containerCustomSystem=2131361868;
			
			// aapt resource value: 0x7f0a004d
			public const int containerCustomSystemDetail=2131361869;
			
			// aapt resource value: 0x7f0a004b
			public const int containerCustomSystemList=2131361867;
			
			// aapt resource value: 0x7f0a0146
			public const int containerFavoritesDetail=2131362118;
			
			// aapt resource value: 0x7f0a0145
			public const int containerFavoritesList=2131362117;
			
			// aapt resource value: 0x7f0a0144
			public const int containerFavoritesTab=2131362116;
			
			// aapt resource value: 0x7f0a004f
			public const int containerLogonFavorites=2131361871;
			
			// aapt resource value: 0x7f0a00d8
			public const int customButtonLayout=2131362008;
			
			// aapt resource value: 0x7f0a01d4
			public const int customSystemImageImageView=2131362260;
			
			// aapt resource value: 0x7f0a01ca
			public const int customSystemImageView=2131362250;
			
			// aapt resource value: 0x7f0a01d0
			public const int customSystemImageViewContainerID=2131362256;
			
			// aapt resource value: 0x7f0a01ce
			public const int customSystemItemDescriptionTextview=2131362254;
			
			// aapt resource value: 0x7f0a01cd
			public const int customSystemItemNameTextView=2131362253;
			
			// aapt resource value: 0x7f0a01cc
			public const int customSystemNameDescriptionLayout=2131362252;
			
			// aapt resource value: 0x7f0a013c
			public const int customSystemSearchView=2131362108;
			
			// aapt resource value: 0x7f0a01d3
			public const int customSystemUnitTextView=2131362259;
			
			// aapt resource value: 0x7f0a01d2
			public const int customSytemItemValueTextView=2131362258;
			
			// aapt resource value: 0x7f0a0102
			public const int datePicker1=2131362050;
			
			// aapt resource value: 0x7f0a0100
			public const int datePicker2=2131362048;
			
			// aapt resource value: 0x7f0a0105
			public const int datePickerFilterID=2131362053;
			
			// aapt resource value: 0x7f0a00fd
			public const int dateTimePickerLayout1=2131362045;
			
			// aapt resource value: 0x7f0a00fb
			public const int dateTimePickerLayout2=2131362043;
			
			// aapt resource value: 0x7f0a01f5
			public const int editFilter=2131362293;
			
			// aapt resource value: 0x7f0a0097
			public const int editText1=2131361943;
			
			// aapt resource value: 0x7f0a000e
			public const int end=2131361806;
			
			// aapt resource value: 0x7f0a01c0
			public const int end_padder=2131362240;
			
			// aapt resource value: 0x7f0a00f8
			public const int enumRadio=2131362040;
			
			// aapt resource value: 0x7f0a00f7
			public const int enumText=2131362039;
			
			// aapt resource value: 0x7f0a014d
			public const int error_Image=2131362125;
			
			// aapt resource value: 0x7f0a0152
			public const int error_message=2131362130;
			
			// aapt resource value: 0x7f0a0151
			public const int error_title=2131362129;
			
			// aapt resource value: 0x7f0a01d9
			public const int favoritesListItemDescription=2131362265;
			
			// aapt resource value: 0x7f0a01d7
			public const int favoritesListItemImage=2131362263;
			
			// aapt resource value: 0x7f0a01d8
			public const int favoritesListItemName=2131362264;
			
			// aapt resource value: 0x7f0a000f
			public const int fill=2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int fill_horizontal=2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int fill_vertical=2131361809;
			
			// aapt resource value: 0x7f0a0107
			public const int filterAlarmTextID=2131362055;
			
			// aapt resource value: 0x7f0a0109
			public const int filterAlarmlabeleditText=2131362057;
			
			// aapt resource value: 0x7f0a0108
			public const int filterAlarmlabeltextView=2131362056;
			
			// aapt resource value: 0x7f0a0113
			public const int filterPriorityCheckBox=2131362067;
			
			// aapt resource value: 0x7f0a0110
			public const int filterPriorityID=2131362064;
			
			// aapt resource value: 0x7f0a0111
			public const int filterPriorityTextAndCheckboxID=2131362065;
			
			// aapt resource value: 0x7f0a0112
			public const int filterPrioritytextView=2131362066;
			
			// aapt resource value: 0x7f0a010d
			public const int filterSourceID=2131362061;
			
			// aapt resource value: 0x7f0a010a
			public const int filterSourceNameID=2131362058;
			
			// aapt resource value: 0x7f0a010c
			public const int filterSourceNameeditText=2131362060;
			
			// aapt resource value: 0x7f0a010b
			public const int filterSourceNametextView=2131362059;
			
			// aapt resource value: 0x7f0a010f
			public const int filterSourceeditText=2131362063;
			
			// aapt resource value: 0x7f0a010e
			public const int filterSourcetextView=2131362062;
			
			// aapt resource value: 0x7f0a01fe
			public const int filter_alarm=2131362302;
			
			// aapt resource value: 0x7f0a01d6
			public const int filterlabeleditText=2131362262;
			
			// aapt resource value: 0x7f0a01d5
			public const int filterlabeltextView=2131362261;
			
			// aapt resource value: 0x7f0a0022
			public const int folderDescriptionEditText=2131361826;
			
			// aapt resource value: 0x7f0a0021
			public const int folderDescriptionTextView=2131361825;
			
			// aapt resource value: 0x7f0a001d
			public const int folderImageImageView=2131361821;
			
			// aapt resource value: 0x7f0a0020
			public const int folderNameEditText=2131361824;
			
			// aapt resource value: 0x7f0a001f
			public const int folderNameTextView=2131361823;
			
			// aapt resource value: 0x7f0a001e
			public const int folderTitleTextView=2131361822;
			
			// aapt resource value: 0x7f0a001a
			public const int forever=2131361818;
			
			// aapt resource value: 0x7f0a0099
			public const int fragmentSchedulePropertiesView=2131361945;
			
			// aapt resource value: 0x7f0a0098
			public const int fragmentScheduleWebView=2131361944;
			
			// aapt resource value: 0x7f0a004e
			public const int graphics_detail_fragment=2131361870;
			
			// aapt resource value: 0x7f0a01bb
			public const int icon=2131362235;
			
			// aapt resource value: 0x7f0a01bf
			public const int icon_group=2131362239;
			
			// aapt resource value: 0x7f0a01ed
			public const int imgLogo=2131362285;
			
			// aapt resource value: 0x7f0a01ba
			public const int info=2131362234;
			
			// aapt resource value: 0x7f0a001b
			public const int italic=2131361819;
			
			// aapt resource value: 0x7f0a0012
			public const int left=2131361810;
			
			// aapt resource value: 0x7f0a0000
			public const int line1=2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int line3=2131361793;
			
			// aapt resource value: 0x7f0a01c3
			public const int linearLayout1=2131362243;
			
			// aapt resource value: 0x7f0a014b
			public const int linearLayout2=2131362123;
			
			// aapt resource value: 0x7f0a0170
			public const int list1=2131362160;
			
			// aapt resource value: 0x7f0a0186
			public const int list2=2131362182;
			
			// aapt resource value: 0x7f0a019c
			public const int list3=2131362204;
			
			// aapt resource value: 0x7f0a01e8
			public const int listRecentSearches=2131362280;
			
			// aapt resource value: 0x7f0a01e5
			public const int listSavedSearches=2131362277;
			
			// aapt resource value: 0x7f0a00da
			public const int loadDateTime=2131362010;
			
			// aapt resource value: 0x7f0a0142
			public const int loginButton=2131362114;
			
			// aapt resource value: 0x7f0a0141
			public const int logonPasswordEditText=2131362113;
			
			// aapt resource value: 0x7f0a0148
			public const int logonRememberMeCheckBox=2131362120;
			
			// aapt resource value: 0x7f0a0147
			public const int logonServerNameEditText=2131362119;
			
			// aapt resource value: 0x7f0a013f
			public const int logonUserNameEditText=2131362111;
			
			// aapt resource value: 0x7f0a01b3
			public const int media_actions=2131362227;
			
			// aapt resource value: 0x7f0a01f2
			public const int menu_acknowledge=2131362290;
			
			// aapt resource value: 0x7f0a0201
			public const int menu_add=2131362305;
			
			// aapt resource value: 0x7f0a01ff
			public const int menu_expand_collapse=2131362303;
			
			// aapt resource value: 0x7f0a01f4
			public const int menu_logoff=2131362292;
			
			// aapt resource value: 0x7f0a01f9
			public const int menu_properties=2131362297;
			
			// aapt resource value: 0x7f0a01fd
			public const int menu_refresh=2131362301;
			
			// aapt resource value: 0x7f0a01f8
			public const int menu_refresh_WebView=2131362296;
			
			// aapt resource value: 0x7f0a0205
			public const int menu_schedule=2131362309;
			
			// aapt resource value: 0x7f0a0200
			public const int menu_search=2131362304;
			
			// aapt resource value: 0x7f0a01f3
			public const int menu_settings=2131362291;
			
			// aapt resource value: 0x7f0a01fa
			public const int menu_trendlog=2131362298;
			
			// aapt resource value: 0x7f0a0150
			public const int multistateEnumList=2131362128;
			
			// aapt resource value: 0x7f0a01cb
			public const int navigationArrow=2131362251;
			
			// aapt resource value: 0x7f0a01f6
			public const int newFilter=2131362294;
			
			// aapt resource value: 0x7f0a00db
			public const int nextTrendLogButton=2131362011;
			
			// aapt resource value: 0x7f0a0143
			public const int noFavSelectedMessage=2131362115;
			
			// aapt resource value: 0x7f0a0016
			public const int none=2131361814;
			
			// aapt resource value: 0x7f0a001c
			public const int normal=2131361820;
			
			// aapt resource value: 0x7f0a01bd
			public const int notification_background=2131362237;
			
			// aapt resource value: 0x7f0a01b6
			public const int notification_main_column=2131362230;
			
			// aapt resource value: 0x7f0a01b5
			public const int notification_main_column_container=2131362229;
			
			// aapt resource value: 0x7f0a01c2
			public const int numberPickerID=2131362242;
			
			// aapt resource value: 0x7f0a01c4
			public const int numberPickerOK=2131362244;
			
			// aapt resource value: 0x7f0a01c1
			public const int numberPickerdialog=2131362241;
			
			// aapt resource value: 0x7f0a0158
			public const int parentLinearlayout=2131362136;
			
			// aapt resource value: 0x7f0a0155
			public const int partition_One=2131362133;
			
			// aapt resource value: 0x7f0a0140
			public const int passwordTextView=2131362112;
			
			// aapt resource value: 0x7f0a0093
			public const int pointDetailAlarmDecriptionCaptionTextView=2131361939;
			
			// aapt resource value: 0x7f0a0094
			public const int pointDetailAlarmDecriptionDataTextView=2131361940;
			
			// aapt resource value: 0x7f0a0091
			public const int pointDetailAlarmNameDataTextView=2131361937;
			
			// aapt resource value: 0x7f0a0092
			public const int pointDetailAlarmTableRowDescription=2131361938;
			
			// aapt resource value: 0x7f0a0090
			public const int pointDetailAlarmTableRowName=2131361936;
			
			// aapt resource value: 0x7f0a0054
			public const int pointDetailAnalogDecriptionCaptionTextView=2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int pointDetailAnalogDecriptionDataTextView=2131361877;
			
			// aapt resource value: 0x7f0a0060
			public const int pointDetailAnalogForceCaptionTextView=2131361888;
			
			// aapt resource value: 0x7f0a0061
			public const int pointDetailAnalogForceDataCheckBox=2131361889;
			
			// aapt resource value: 0x7f0a0051
			public const int pointDetailAnalogNameCaptionTextView=2131361873;
			
			// aapt resource value: 0x7f0a0052
			public const int pointDetailAnalogNameDataTextView=2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int pointDetailAnalogTableRowDescription=2131361875;
			
			// aapt resource value: 0x7f0a005f
			public const int pointDetailAnalogTableRowForce=2131361887;
			
			// aapt resource value: 0x7f0a0050
			public const int pointDetailAnalogTableRowName=2131361872;
			
			// aapt resource value: 0x7f0a0056
			public const int pointDetailAnalogTableRowType=2131361878;
			
			// aapt resource value: 0x7f0a0059
			public const int pointDetailAnalogTableRowValue=2131361881;
			
			// aapt resource value: 0x7f0a0063
			public const int pointDetailAnalogTableRowWarning=2131361891;
			
			// aapt resource value: 0x7f0a0057
			public const int pointDetailAnalogTypeCaptionTextView=2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int pointDetailAnalogTypeDataTextView=2131361880;
			
			// aapt resource value: 0x7f0a005a
			public const int pointDetailAnalogValueCaptionTextView=2131361882;
			
			// aapt resource value: 0x7f0a005c
			public const int pointDetailAnalogValueEditText=2131361884;
			
			// aapt resource value: 0x7f0a005b
			public const int pointDetailAnalogValueUnitTextView=2131361883;
			
			// aapt resource value: 0x7f0a006d
			public const int pointDetailDigitalDecriptionCaptionTextView=2131361901;
			
			// aapt resource value: 0x7f0a006e
			public const int pointDetailDigitalDecriptionDataTextView=2131361902;
			
			// aapt resource value: 0x7f0a0076
			public const int pointDetailDigitalForceCaptionTextView=2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int pointDetailDigitalForceDataCheckBox=2131361911;
			
			// aapt resource value: 0x7f0a006a
			public const int pointDetailDigitalNameCaptionTextView=2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int pointDetailDigitalNameDataTextView=2131361899;
			
			// aapt resource value: 0x7f0a006c
			public const int pointDetailDigitalTableRowDescription=2131361900;
			
			// aapt resource value: 0x7f0a0075
			public const int pointDetailDigitalTableRowForce=2131361909;
			
			// aapt resource value: 0x7f0a0069
			public const int pointDetailDigitalTableRowName=2131361897;
			
			// aapt resource value: 0x7f0a006f
			public const int pointDetailDigitalTableRowType=2131361903;
			
			// aapt resource value: 0x7f0a0072
			public const int pointDetailDigitalTableRowValue=2131361906;
			
			// aapt resource value: 0x7f0a0070
			public const int pointDetailDigitalTypeCaptionTextView=2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int pointDetailDigitalTypeDataTextView=2131361905;
			
			// aapt resource value: 0x7f0a0073
			public const int pointDetailDigitalValueCaptionTextView=2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int pointDetailDigitalValueDataSwitch=2131361908;
			
			// aapt resource value: 0x7f0a007c
			public const int pointDetailMultistateDecriptionCaptionTextView=2131361916;
			
			// aapt resource value: 0x7f0a007d
			public const int pointDetailMultistateDecriptionDataTextView=2131361917;
			
			// aapt resource value: 0x7f0a0085
			public const int pointDetailMultistateForceCaptionTextView=2131361925;
			
			// aapt resource value: 0x7f0a0086
			public const int pointDetailMultistateForceDataCheckBox=2131361926;
			
			// aapt resource value: 0x7f0a0079
			public const int pointDetailMultistateNameCaptionTextView=2131361913;
			
			// aapt resource value: 0x7f0a007a
			public const int pointDetailMultistateNameDataTextView=2131361914;
			
			// aapt resource value: 0x7f0a0083
			public const int pointDetailMultistateSpinnerValue=2131361923;
			
			// aapt resource value: 0x7f0a007b
			public const int pointDetailMultistateTableRowDescription=2131361915;
			
			// aapt resource value: 0x7f0a0084
			public const int pointDetailMultistateTableRowForce=2131361924;
			
			// aapt resource value: 0x7f0a0078
			public const int pointDetailMultistateTableRowName=2131361912;
			
			// aapt resource value: 0x7f0a007e
			public const int pointDetailMultistateTableRowType=2131361918;
			
			// aapt resource value: 0x7f0a0081
			public const int pointDetailMultistateTableRowValue=2131361921;
			
			// aapt resource value: 0x7f0a007f
			public const int pointDetailMultistateTypeCaptionTextView=2131361919;
			
			// aapt resource value: 0x7f0a0080
			public const int pointDetailMultistateTypeDataTextView=2131361920;
			
			// aapt resource value: 0x7f0a0082
			public const int pointDetailMultistateValueCaptionTextView=2131361922;
			
			// aapt resource value: 0x7f0a0087
			public const int pointDetailMultistateValueDataTextView=2131361927;
			
			// aapt resource value: 0x7f0a00d9
			public const int prevTrendLogButton=2131362009;
			
			// aapt resource value: 0x7f0a01c6
			public const int priorityCancelID=2131362246;
			
			// aapt resource value: 0x7f0a01c5
			public const int priorityDeleteID=2131362245;
			
			// aapt resource value: 0x7f0a019f
			public const int priorityseparator=2131362207;
			
			// aapt resource value: 0x7f0a00f9
			public const int progressBar1=2131362041;
			
			// aapt resource value: 0x7f0a01e6
			public const int recentSearchLayout=2131362278;
			
			// aapt resource value: 0x7f0a01e7
			public const int recentSearchTextView=2131362279;
			
			// aapt resource value: 0x7f0a004a
			public const int refresher=2131361866;
			
			// aapt resource value: 0x7f0a018a
			public const int resetScroll=2131362186;
			
			// aapt resource value: 0x7f0a018b
			public const int resetTable=2131362187;
			
			// aapt resource value: 0x7f0a019b
			public const int resetTableRow=2131362203;
			
			// aapt resource value: 0x7f0a018c
			public const int resetheaderTableRow=2131362188;
			
			// aapt resource value: 0x7f0a018d
			public const int resreshHeaderLinearLayout=2131362189;
			
			// aapt resource value: 0x7f0a0013
			public const int right=2131361811;
			
			// aapt resource value: 0x7f0a01bc
			public const int right_icon=2131362236;
			
			// aapt resource value: 0x7f0a01b7
			public const int right_side=2131362231;
			
			// aapt resource value: 0x7f0a005e
			public const int rowLineAboveForce=2131361886;
			
			// aapt resource value: 0x7f0a0062
			public const int rowLineAboveWarning=2131361890;
			
			// aapt resource value: 0x7f0a0068
			public const int rowLinebelowWarning=2131361896;
			
			// aapt resource value: 0x7f0a01cf
			public const int rowListLayout=2131362255;
			
			// aapt resource value: 0x7f0a0096
			public const int sampleButton1=2131361942;
			
			// aapt resource value: 0x7f0a0095
			public const int sampleTextView1=2131361941;
			
			// aapt resource value: 0x7f0a00ff
			public const int saveButton=2131362047;
			
			// aapt resource value: 0x7f0a01fc
			public const int saveDateTimeMenu=2131362300;
			
			// aapt resource value: 0x7f0a01e9
			public const int saveFilterEditTextID=2131362281;
			
			// aapt resource value: 0x7f0a01ef
			public const int saveFolderMenu=2131362287;
			
			// aapt resource value: 0x7f0a01f1
			public const int saveServerMenu=2131362289;
			
			// aapt resource value: 0x7f0a01e3
			public const int savedSearchLayout=2131362275;
			
			// aapt resource value: 0x7f0a01e4
			public const int savedSearchTextView=2131362276;
			
			// aapt resource value: 0x7f0a009e
			public const int schedulePropertiesDescriptionCaptionTextView=2131361950;
			
			// aapt resource value: 0x7f0a009f
			public const int schedulePropertiesDescriptionDataTextView=2131361951;
			
			// aapt resource value: 0x7f0a009b
			public const int schedulePropertiesNameCaptionTextView=2131361947;
			
			// aapt resource value: 0x7f0a009c
			public const int schedulePropertiesNameDataTextView=2131361948;
			
			// aapt resource value: 0x7f0a00b0
			public const int schedulePropertiesNextTransitionTimeCaptionTextView=2131361968;
			
			// aapt resource value: 0x7f0a00b1
			public const int schedulePropertiesNextTransitionTimeDataTextView=2131361969;
			
			// aapt resource value: 0x7f0a00ad
			public const int schedulePropertiesNextValueCaptionTextView=2131361965;
			
			// aapt resource value: 0x7f0a00ae
			public const int schedulePropertiesNextValueDataTextView=2131361966;
			
			// aapt resource value: 0x7f0a009d
			public const int schedulePropertiesTableRowDescription=2131361949;
			
			// aapt resource value: 0x7f0a009a
			public const int schedulePropertiesTableRowName=2131361946;
			
			// aapt resource value: 0x7f0a00af
			public const int schedulePropertiesTableRowNextTransition=2131361967;
			
			// aapt resource value: 0x7f0a00ac
			public const int schedulePropertiesTableRowNextValue=2131361964;
			
			// aapt resource value: 0x7f0a00a9
			public const int schedulePropertiesTableRowTimeSince=2131361961;
			
			// aapt resource value: 0x7f0a00b2
			public const int schedulePropertiesTableRowTimeTo=2131361970;
			
			// aapt resource value: 0x7f0a00a6
			public const int schedulePropertiesTableRowTransition=2131361958;
			
			// aapt resource value: 0x7f0a00a0
			public const int schedulePropertiesTableRowType=2131361952;
			
			// aapt resource value: 0x7f0a00a3
			public const int schedulePropertiesTableRowValue=2131361955;
			
			// aapt resource value: 0x7f0a00aa
			public const int schedulePropertiesTimeSinceCaptionTextView=2131361962;
			
			// aapt resource value: 0x7f0a00ab
			public const int schedulePropertiesTimeSinceDataTextView=2131361963;
			
			// aapt resource value: 0x7f0a00b3
			public const int schedulePropertiesTimeToNextTransitionCaptionTextView=2131361971;
			
			// aapt resource value: 0x7f0a00b4
			public const int schedulePropertiesTimeToNextTransitionDataTextView=2131361972;
			
			// aapt resource value: 0x7f0a00a7
			public const int schedulePropertiesTransitionCaptionTextView=2131361959;
			
			// aapt resource value: 0x7f0a00a8
			public const int schedulePropertiesTransitionDataTextView=2131361960;
			
			// aapt resource value: 0x7f0a00a1
			public const int schedulePropertiesTypeCaptionTextView=2131361953;
			
			// aapt resource value: 0x7f0a00a2
			public const int schedulePropertiesTypeDataTextView=2131361954;
			
			// aapt resource value: 0x7f0a00a4
			public const int schedulePropertiesValueCaptionTextView=2131361956;
			
			// aapt resource value: 0x7f0a00a5
			public const int schedulePropertiesValueDataTextView=2131361957;
			
			// aapt resource value: 0x7f0a00b5
			public const int schedule_detail_fragment=2131361973;
			
			// aapt resource value: 0x7f0a0104
			public const int scrollView1=2131362052;
			
			// aapt resource value: 0x7f0a002a
			public const int serverAddressEditText=2131361834;
			
			// aapt resource value: 0x7f0a0029
			public const int serverAddressTextView=2131361833;
			
			// aapt resource value: 0x7f0a0028
			public const int serverDescriptionEditText=2131361832;
			
			// aapt resource value: 0x7f0a0027
			public const int serverDescriptionTextView=2131361831;
			
			// aapt resource value: 0x7f0a0023
			public const int serverImage=2131361827;
			
			// aapt resource value: 0x7f0a0026
			public const int serverNameEditText=2131361830;
			
			// aapt resource value: 0x7f0a0025
			public const int serverNameTextView=2131361829;
			
			// aapt resource value: 0x7f0a002e
			public const int serverPasswordEditText=2131361838;
			
			// aapt resource value: 0x7f0a002d
			public const int serverPasswordTextView=2131361837;
			
			// aapt resource value: 0x7f0a0024
			public const int serverType=2131361828;
			
			// aapt resource value: 0x7f0a002c
			public const int serverUsernameEditText=2131361836;
			
			// aapt resource value: 0x7f0a002b
			public const int serverUsernameTextView=2131361835;
			
			// aapt resource value: 0x7f0a00bf
			public const int settingsBackgroundLogOffCaptionTextView=2131361983;
			
			// aapt resource value: 0x7f0a00c0
			public const int settingsBackgroundLogOffDataTextView=2131361984;
			
			// aapt resource value: 0x7f0a00b8
			public const int settingsNameAsHeaderCaptionTextView=2131361976;
			
			// aapt resource value: 0x7f0a00b9
			public const int settingsNameAsHeaderDataTextView=2131361977;
			
			// aapt resource value: 0x7f0a00c5
			public const int settingsNumberOfDecimalsCaptionTextView=2131361989;
			
			// aapt resource value: 0x7f0a00c6
			public const int settingsNumberOfDecimalsDataTextView=2131361990;
			
			// aapt resource value: 0x7f0a00c2
			public const int settingsPollRateCaptionTextView=2131361986;
			
			// aapt resource value: 0x7f0a00c3
			public const int settingsPollRateDataTextView=2131361987;
			
			// aapt resource value: 0x7f0a00bd
			public const int settingsSpinner=2131361981;
			
			// aapt resource value: 0x7f0a00bc
			public const int settingsTabCaptionTextView=2131361980;
			
			// aapt resource value: 0x7f0a00b7
			public const int settingsTableRow1=2131361975;
			
			// aapt resource value: 0x7f0a00be
			public const int settingsTableRow2=2131361982;
			
			// aapt resource value: 0x7f0a00c1
			public const int settingsTableRow3=2131361985;
			
			// aapt resource value: 0x7f0a00c4
			public const int settingsTableRow4=2131361988;
			
			// aapt resource value: 0x7f0a00c7
			public const int settingsTableRow5=2131361991;
			
			// aapt resource value: 0x7f0a00bb
			public const int settingsTableRow6=2131361979;
			
			// aapt resource value: 0x7f0a00c8
			public const int settingsVersionCaptionTextView=2131361992;
			
			// aapt resource value: 0x7f0a00c9
			public const int settingsVersionDataTextView=2131361993;
			
			// aapt resource value: 0x7f0a0014
			public const int start=2131361812;
			
			// aapt resource value: 0x7f0a01b2
			public const int status_bar_latest_event_content=2131362226;
			
			// aapt resource value: 0x7f0a0002
			public const int tag_transition_group=2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int tag_unhandled_key_event_manager=2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int tag_unhandled_key_listeners=2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int text=2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int text2=2131361798;
			
			// aapt resource value: 0x7f0a00f3
			public const int textView1=2131362035;
			
			// aapt resource value: 0x7f0a00f5
			public const int textView2=2131362037;
			
			// aapt resource value: 0x7f0a01b8
			public const int time=2131362232;
			
			// aapt resource value: 0x7f0a0103
			public const int timePicker1=2131362051;
			
			// aapt resource value: 0x7f0a0101
			public const int timePicker2=2131362049;
			
			// aapt resource value: 0x7f0a0106
			public const int timePickerFilterID=2131362054;
			
			// aapt resource value: 0x7f0a00fc
			public const int timespanEnd=2131362044;
			
			// aapt resource value: 0x7f0a00fa
			public const int timespanStart=2131362042;
			
			// aapt resource value: 0x7f0a01a1
			public const int timestampseparator=2131362209;
			
			// aapt resource value: 0x7f0a0007
			public const int title=2131361799;
			
			// aapt resource value: 0x7f0a0015
			public const int top=2131361813;
			
			// aapt resource value: 0x7f0a01e1
			public const int trendDateTimeText=2131362273;
			
			// aapt resource value: 0x7f0a01e2
			public const int trendItemValue=2131362274;
			
			// aapt resource value: 0x7f0a00d6
			public const int trendLogLayout=2131362006;
			
			// aapt resource value: 0x7f0a00d7
			public const int trendLogView=2131362007;
			
			// aapt resource value: 0x7f0a00ce
			public const int trendPointDecriptionCaptionTextView=2131361998;
			
			// aapt resource value: 0x7f0a00cf
			public const int trendPointDecriptionDataTextView=2131361999;
			
			// aapt resource value: 0x7f0a00cb
			public const int trendPointNameCaptionTextView=2131361995;
			
			// aapt resource value: 0x7f0a00cc
			public const int trendPointNameDataTextView=2131361996;
			
			// aapt resource value: 0x7f0a00d4
			public const int trendPointSourceCaptionTextView=2131362004;
			
			// aapt resource value: 0x7f0a00d5
			public const int trendPointSourceDataTextView=2131362005;
			
			// aapt resource value: 0x7f0a00cd
			public const int trendPointTableRowDescription=2131361997;
			
			// aapt resource value: 0x7f0a00ca
			public const int trendPointTableRowName=2131361994;
			
			// aapt resource value: 0x7f0a00d3
			public const int trendPointTableRowSource=2131362003;
			
			// aapt resource value: 0x7f0a00d0
			public const int trendPointTableRowType=2131362000;
			
			// aapt resource value: 0x7f0a00d1
			public const int trendPointTypeCaptionTextView=2131362001;
			
			// aapt resource value: 0x7f0a00d2
			public const int trendPointTypeDataTextView=2131362002;
			
			// aapt resource value: 0x7f0a00dd
			public const int trendPropertiesLayout=2131362013;
			
			// aapt resource value: 0x7f0a00e9
			public const int trendPropertyDecriptionCaptionTextView=2131362025;
			
			// aapt resource value: 0x7f0a00ea
			public const int trendPropertyDecriptionDataTextView=2131362026;
			
			// aapt resource value: 0x7f0a00e0
			public const int trendPropertyNameDataTextView=2131362016;
			
			// aapt resource value: 0x7f0a00e6
			public const int trendPropertySourceCaptionTextView=2131362022;
			
			// aapt resource value: 0x7f0a00e7
			public const int trendPropertySourceDataTextView=2131362023;
			
			// aapt resource value: 0x7f0a00ec
			public const int trendPropertyStateCaptionTextView=2131362028;
			
			// aapt resource value: 0x7f0a00ed
			public const int trendPropertyStateDataTextView=2131362029;
			
			// aapt resource value: 0x7f0a00e8
			public const int trendPropertyTableRowDescription=2131362024;
			
			// aapt resource value: 0x7f0a00df
			public const int trendPropertyTableRowName=2131362015;
			
			// aapt resource value: 0x7f0a00e4
			public const int trendPropertyTableRowSource=2131362020;
			
			// aapt resource value: 0x7f0a00eb
			public const int trendPropertyTableRowState=2131362027;
			
			// aapt resource value: 0x7f0a00e1
			public const int trendPropertyTableRowType=2131362017;
			
			// aapt resource value: 0x7f0a00e2
			public const int trendPropertyTypeCaptionTextView=2131362018;
			
			// aapt resource value: 0x7f0a00e3
			public const int trendPropertyTypeDataTextView=2131362019;
			
			// aapt resource value: 0x7f0a00dc
			public const int trendSearchView=2131362012;
			
			// aapt resource value: 0x7f0a00de
			public const int trendSourceDetailPointer=2131362014;
			
			// aapt resource value: 0x7f0a00e5
			public const int trendSourceLinearLayout=2131362021;
			
			// aapt resource value: 0x7f0a01a8
			public const int triggeredTimeId=2131362216;
			
			// aapt resource value: 0x7f0a01a9
			public const int triggeredTimeseparator=2131362217;
			
			// aapt resource value: 0x7f0a005d
			public const int unitwarningImageView=2131361885;
			
			// aapt resource value: 0x7f0a0149
			public const int usbCheckBox=2131362121;
			
			// aapt resource value: 0x7f0a013e
			public const int usernameTextView=2131362110;
			
			// aapt resource value: 0x7f0a014a
			public const int versionTextView=2131362122;
			
			// aapt resource value: 0x7f0a0064
			public const int warningImageView=2131361892;
			
			// aapt resource value: 0x7f0a0066
			public const int warningTextDesc=2131361894;
			
			// aapt resource value: 0x7f0a0065
			public const int warningTextView=2131361893;
			
			// aapt resource value: 0x7f0a0067
			public const int warningView=2131361895;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f090000
			public const int cancel_button_image_alpha=2131296256;
			
			// aapt resource value: 0x7f090001
			public const int status_bar_notification_info_maxnum=2131296257;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int activity_add_folder=2130903040;
			
			// aapt resource value: 0x7f030001
			public const int activity_add_server=2130903041;
			
			// aapt resource value: 0x7f030002
			public const int activity_alarm_detail=2130903042;
			
			// aapt resource value: 0x7f030003
			public const int activity_base=2130903043;
			
			// aapt resource value: 0x7f030004
			public const int activity_custom_system_alarm=2130903044;
			
			// aapt resource value: 0x7f030005
			public const int activity_graphics_new_url_load=2130903045;
			
			// aapt resource value: 0x7f030006
			public const int activity_graphics_webview=2130903046;
			
			// aapt resource value: 0x7f030007
			public const int activity_log_on=2130903047;
			
			// aapt resource value: 0x7f030008
			public const int activity_point_detail=2130903048;
			
			// aapt resource value: 0x7f030009
			public const int activity_point_detail_analog=2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int activity_point_detail_analog_tablet=2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int activity_point_detail_digital=2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int activity_point_detail_digital_tablet=2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int activity_point_detail_multistate=2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int activity_point_detail_multistate_tablet=2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int activity_pointalarm_detail=2130903055;
			
			// aapt resource value: 0x7f030010
			public const int activity_pointalarm_detail_tablet=2130903056;
			
			// aapt resource value: 0x7f030011
			public const int activity_sample=2130903057;
			
			// aapt resource value: 0x7f030012
			public const int activity_Schedule_Detail=2130903058;
			
			// aapt resource value: 0x7f030013
			public const int activity_schedule_webview=2130903059;
			
			// aapt resource value: 0x7f030014
			public const int activity_selct_priorities=2130903060;
			
			// aapt resource value: 0x7f030015
			public const int activity_settings=2130903061;
			
			// aapt resource value: 0x7f030016
			public const int activity_trend_properties=2130903062;
			
			// aapt resource value: 0x7f030017
			public const int activity_trendlog_list=2130903063;
			
			// aapt resource value: 0x7f030018
			public const int activity_trendlog_list_tablet=2130903064;
			
			// aapt resource value: 0x7f030019
			public const int activity_trendproperty_tablet=2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int aler_Dialog=2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int alertBuilder=2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int custom_enum_row=2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int custom_progressbar=2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int datetimepicker=2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int datetimepicker_tablet=2130903071;
			
			// aapt resource value: 0x7f030020
			public const int DateTimeSelect=2130903072;
			
			// aapt resource value: 0x7f030021
			public const int dummy=2130903073;
			
			// aapt resource value: 0x7f030022
			public const int editFilter=2130903074;
			
			// aapt resource value: 0x7f030023
			public const int filter_Detail_View=2130903075;
			
			// aapt resource value: 0x7f030024
			public const int fragment_alarms_tab=2130903076;
			
			// aapt resource value: 0x7f030025
			public const int fragment_custom_system_tab=2130903077;
			
			// aapt resource value: 0x7f030026
			public const int fragment_favorites_detail=2130903078;
			
			// aapt resource value: 0x7f030027
			public const int fragment_favorites_list=2130903079;
			
			// aapt resource value: 0x7f030028
			public const int fragment_favorites_tab=2130903080;
			
			// aapt resource value: 0x7f030029
			public const int fragment_graphic_Detail=2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int fragment_log_on_tab=2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int fragment_Schedule_WebView=2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int GraphicAlert=2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int multistate_enum_list=2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int network_error_alert=2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int new_Fragmets_Alarms_Tab=2130903087;
			
			// aapt resource value: 0x7f030030
			public const int new_row_alarm_List=2130903088;
			
			// aapt resource value: 0x7f030031
			public const int newFilter=2130903089;
			
			// aapt resource value: 0x7f030032
			public const int notification_action=2130903090;
			
			// aapt resource value: 0x7f030033
			public const int notification_action_tombstone=2130903091;
			
			// aapt resource value: 0x7f030034
			public const int notification_media_action=2130903092;
			
			// aapt resource value: 0x7f030035
			public const int notification_media_cancel_action=2130903093;
			
			// aapt resource value: 0x7f030036
			public const int notification_template_big_media=2130903094;
			
			// aapt resource value: 0x7f030037
			public const int notification_template_big_media_custom=2130903095;
			
			// aapt resource value: 0x7f030038
			public const int notification_template_big_media_narrow=2130903096;
			
			// aapt resource value: 0x7f030039
			public const int notification_template_big_media_narrow_custom=2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int notification_template_custom_big=2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int notification_template_icon_group=2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int notification_template_lines_media=2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int notification_template_media=2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int notification_template_media_custom=2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int notification_template_part_chronometer=2130903103;
			
			// aapt resource value: 0x7f030040
			public const int notification_template_part_time=2130903104;
			
			// aapt resource value: 0x7f030041
			public const int numberPicker=2130903105;
			
			// aapt resource value: 0x7f030042
			public const int priority_delete_cancel=2130903106;
			
			// aapt resource value: 0x7f030043
			public const int row_alarm_list=2130903107;
			
			// aapt resource value: 0x7f030044
			public const int row_alarm_list_header=2130903108;
			
			// aapt resource value: 0x7f030045
			public const int row_custom_System_folder_list=2130903109;
			
			// aapt resource value: 0x7f030046
			public const int row_custom_system_list=2130903110;
			
			// aapt resource value: 0x7f030047
			public const int row_custom_system_list_landscape=2130903111;
			
			// aapt resource value: 0x7f030048
			public const int row_editfilter_text=2130903112;
			
			// aapt resource value: 0x7f030049
			public const int row_favorites_list=2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int row_Filter_List=2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int row_select_Priorities=2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int row_trendlog_list=2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int savedsearchTablet=2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int saveFilterEditTExt=2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int saveOptions=2130903119;
			
			// aapt resource value: 0x7f030050
			public const int sbottSplashScreen=2130903120;
			
			// aapt resource value: 0x7f030051
			public const int searchSavedlist=2130903121;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0d0000
			public const int activity_add_folder=2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int activity_add_server=2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int activity_alarm_detail=2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int activity_base=2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int activity_custom_system_alarm=2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int activity_custom_system_alarm_tablet=2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int activity_edit_filter=2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int activity_filter_new=2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int activity_log_on=2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int activity_Menu_Select_Priority=2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int activity_point_detail=2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int activity_schedule_web=2131558411;
			
			// aapt resource value: 0x7f0d000c
			public const int activity_trend_property=2131558412;
			
			// aapt resource value: 0x7f0d000d
			public const int datetimepicker=2131558413;
			
			// aapt resource value: 0x7f0d000e
			public const int fragment_alarms_tab=2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int fragment_expand_collapse=2131558415;
			
			// aapt resource value: 0x7f0d0010
			public const int fragment_favorites_tab=2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int fragment_schedule_properties_menu=2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int fragment_trend_property=2131558418;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f05009d
			public const int Alarm=2131034269;
			
			// aapt resource value: 0x7f050095
			public const int AlarmHeaderText=2131034261;
			
			// aapt resource value: 0x7f0500a7
			public const int Confirm=2131034279;
			
			// aapt resource value: 0x7f0500a5
			public const int FromText=2131034277;
			
			// aapt resource value: 0x7f050031
			public const int Priority=2131034161;
			
			// aapt resource value: 0x7f0500a4
			public const int SelectPriorities=2131034276;
			
			// aapt resource value: 0x7f050098
			public const int SourceHeaderText=2131034264;
			
			// aapt resource value: 0x7f050097
			public const int SourceNameHeaderText=2131034263;
			
			// aapt resource value: 0x7f0500a1
			public const int SourceNameHeaderTextCaps=2131034273;
			
			// aapt resource value: 0x7f050096
			public const int TimeStampHeaderText=2131034262;
			
			// aapt resource value: 0x7f0500a6
			public const int ToText=2131034278;
			
			// aapt resource value: 0x7f050094
			public const int TotalAlarmstext=2131034260;
			
			// aapt resource value: 0x7f05003d
			public const int acknowledge=2131034173;
			
			// aapt resource value: 0x7f05009c
			public const int acknowledgeBottomtext=2131034268;
			
			// aapt resource value: 0x7f05003e
			public const int acknowledgeheadertext=2131034174;
			
			// aapt resource value: 0x7f050046
			public const int action_settings=2131034182;
			
			// aapt resource value: 0x7f050011
			public const int add=2131034129;
			
			// aapt resource value: 0x7f050047
			public const int add_folder_name_caption=2131034183;
			
			// aapt resource value: 0x7f05008d
			public const int add_folder_name_empty_error=2131034253;
			
			// aapt resource value: 0x7f050009
			public const int add_server_description_caption=2131034121;
			
			// aapt resource value: 0x7f050008
			public const int add_server_name_caption=2131034120;
			
			// aapt resource value: 0x7f05008c
			public const int add_server_name_or_server_empty_error=2131034252;
			
			// aapt resource value: 0x7f05000b
			public const int add_server_password_caption=2131034123;
			
			// aapt resource value: 0x7f050007
			public const int add_server_server_caption=2131034119;
			
			// aapt resource value: 0x7f05000a
			public const int add_server_username_caption=2131034122;
			
			// aapt resource value: 0x7f05005d
			public const int addfavorites=2131034205;
			
			// aapt resource value: 0x7f050039
			public const int alarmText=2131034169;
			
			// aapt resource value: 0x7f050099
			public const int alarmTextHeadertext=2131034265;
			
			// aapt resource value: 0x7f050042
			public const int alarms=2131034178;
			
			// aapt resource value: 0x7f050064
			public const int all=2131034212;
			
			// aapt resource value: 0x7f050036
			public const int all_decimal=2131034166;
			
			// aapt resource value: 0x7f05008e
			public const int analog_value=2131034254;
			
			// aapt resource value: 0x7f050002
			public const int app_name=2131034114;
			
			// aapt resource value: 0x7f050075
			public const int automation_server=2131034229;
			
			// aapt resource value: 0x7f050022
			public const int background_log_off=2131034146;
			
			// aapt resource value: 0x7f05002a
			public const int background_log_off_summary=2131034154;
			
			// aapt resource value: 0x7f050057
			public const int cancel=2131034199;
			
			// aapt resource value: 0x7f05002f
			public const int category=2131034159;
			
			// aapt resource value: 0x7f05009b
			public const int categoryHEaderText=2131034267;
			
			// aapt resource value: 0x7f050019
			public const int connectUSB=2131034137;
			
			// aapt resource value: 0x7f0500ac
			public const int current_version_code=2131034284;
			
			// aapt resource value: 0x7f0500ab
			public const int current_version_name=2131034283;
			
			// aapt resource value: 0x7f050040
			public const int custom_view=2131034176;
			
			// aapt resource value: 0x7f050092
			public const int date_time_value=2131034258;
			
			// aapt resource value: 0x7f05004b
			public const int default_backgrnd_logoff=2131034187;
			
			// aapt resource value: 0x7f05004d
			public const int default_number_of_decimal=2131034189;
			
			// aapt resource value: 0x7f05004c
			public const int default_poll_rate=2131034188;
			
			// aapt resource value: 0x7f05009f
			public const int default_tab=2131034271;
			
			// aapt resource value: 0x7f05009e
			public const int default_tab_summary=2131034270;
			
			// aapt resource value: 0x7f0500a0
			public const int default_tab_value=2131034272;
			
			// aapt resource value: 0x7f05004a
			public const int default_trim_long_name=2131034186;
			
			// aapt resource value: 0x7f050014
			public const int delete=2131034132;
			
			// aapt resource value: 0x7f050073
			public const int delete_confirmation_message_folder=2131034227;
			
			// aapt resource value: 0x7f050074
			public const int delete_confirmation_message_server=2131034228;
			
			// aapt resource value: 0x7f050010
			public const int delete_confirmation_no=2131034128;
			
			// aapt resource value: 0x7f05000f
			public const int delete_confirmation_yes=2131034127;
			
			// aapt resource value: 0x7f05007f
			public const int description=2131034239;
			
			// aapt resource value: 0x7f05008f
			public const int digital_value=2131034255;
			
			// aapt resource value: 0x7f050061
			public const int direct=2131034209;
			
			// aapt resource value: 0x7f050033
			public const int direct_logOff=2131034163;
			
			// aapt resource value: 0x7f05001e
			public const int display_server_name=2131034142;
			
			// aapt resource value: 0x7f050013
			public const int edit=2131034131;
			
			// aapt resource value: 0x7f050028
			public const int end=2131034152;
			
			// aapt resource value: 0x7f050076
			public const int enterprise_server=2131034230;
			
			// aapt resource value: 0x7f05005e
			public const int expand=2131034206;
			
			// aapt resource value: 0x7f050045
			public const int favorites=2131034181;
			
			// aapt resource value: 0x7f050044
			public const int favoritesId=2131034180;
			
			// aapt resource value: 0x7f05006b
			public const int fifteenseconds=2131034219;
			
			// aapt resource value: 0x7f0500a2
			public const int filter=2131034274;
			
			// aapt resource value: 0x7f0500aa
			public const int filterNameHint=2131034282;
			
			// aapt resource value: 0x7f0500a8
			public const int filterWithoutSaving=2131034280;
			
			// aapt resource value: 0x7f050066
			public const int fiveminutes=2131034214;
			
			// aapt resource value: 0x7f050069
			public const int fiveseconds=2131034217;
			
			// aapt resource value: 0x7f050012
			public const int folder=2131034130;
			
			// aapt resource value: 0x7f05001d
			public const int force=2131034141;
			
			// aapt resource value: 0x7f050020
			public const int header_show_properties=2131034144;
			
			// aapt resource value: 0x7f05007d
			public const int hint_logon_password=2131034237;
			
			// aapt resource value: 0x7f05007b
			public const int hint_logon_server_address=2131034235;
			
			// aapt resource value: 0x7f05007c
			public const int hint_logon_username=2131034236;
			
			// aapt resource value: 0x7f050030
			public const int invalidvalue=2131034160;
			
			// aapt resource value: 0x7f050000
			public const int library_name=2131034112;
			
			// aapt resource value: 0x7f050059
			public const int load=2131034201;
			
			// aapt resource value: 0x7f05003b
			public const int logoff=2131034171;
			
			// aapt resource value: 0x7f050004
			public const int logon=2131034116;
			
			// aapt resource value: 0x7f050083
			public const int logon_authentication_error=2131034243;
			
			// aapt resource value: 0x7f050084
			public const int logon_connection_timed_out_error=2131034244;
			
			// aapt resource value: 0x7f050086
			public const int logon_incompatible_server_error=2131034246;
			
			// aapt resource value: 0x7f050088
			public const int logon_invalid_server_ip=2131034248;
			
			// aapt resource value: 0x7f050087
			public const int logon_not_connected_to_network_error=2131034247;
			
			// aapt resource value: 0x7f05008b
			public const int logon_progess_diolog_message=2131034251;
			
			// aapt resource value: 0x7f05008a
			public const int logon_progess_diolog_title=2131034250;
			
			// aapt resource value: 0x7f050085
			public const int logon_server_not_found_error=2131034245;
			
			// aapt resource value: 0x7f050089
			public const int logon_server_or_username_empty_error=2131034249;
			
			// aapt resource value: 0x7f050082
			public const int logon_successfull=2131034242;
			
			// aapt resource value: 0x7f050051
			public const int menu_properties=2131034193;
			
			// aapt resource value: 0x7f050055
			public const int menu_schedule=2131034197;
			
			// aapt resource value: 0x7f050003
			public const int menu_settings=2131034115;
			
			// aapt resource value: 0x7f050054
			public const int menu_trendlog=2131034196;
			
			// aapt resource value: 0x7f050029
			public const int middle=2131034153;
			
			// aapt resource value: 0x7f050090
			public const int multistate_value=2131034256;
			
			// aapt resource value: 0x7f05007e
			public const int name=2131034238;
			
			// aapt resource value: 0x7f05001f
			public const int name_as_header=2131034143;
			
			// aapt resource value: 0x7f050062
			public const int never=2131034210;
			
			// aapt resource value: 0x7f050034
			public const int never_logOff=2131034164;
			
			// aapt resource value: 0x7f0500a3
			public const int newFilter=2131034275;
			
			// aapt resource value: 0x7f05001c
			public const int nextvalue=2131034140;
			
			// aapt resource value: 0x7f050035
			public const int no_decimal=2131034165;
			
			// aapt resource value: 0x7f050049
			public const int nofavselectedmessage=2131034185;
			
			// aapt resource value: 0x7f050063
			public const int none=2131034211;
			
			// aapt resource value: 0x7f050081
			public const int nothing_selected=2131034241;
			
			// aapt resource value: 0x7f050024
			public const int number_of_decimals=2131034148;
			
			// aapt resource value: 0x7f05002c
			public const int number_of_decimals_summary=2131034156;
			
			// aapt resource value: 0x7f05007a
			public const int password=2131034234;
			
			// aapt resource value: 0x7f050017
			public const int pointDetailAnalogDegreeCelcius=2131034135;
			
			// aapt resource value: 0x7f050023
			public const int poll_rate=2131034147;
			
			// aapt resource value: 0x7f05002b
			public const int poll_rate_summary=2131034155;
			
			// aapt resource value: 0x7f05004e
			public const int pref_header_general=2131034190;
			
			// aapt resource value: 0x7f050093
			public const int prioritytext=2131034259;
			
			// aapt resource value: 0x7f050053
			public const int recentSearch=2131034195;
			
			// aapt resource value: 0x7f050048
			public const int refresh=2131034184;
			
			// aapt resource value: 0x7f05003f
			public const int remember_me=2131034175;
			
			// aapt resource value: 0x7f050043
			public const int reset=2131034179;
			
			// aapt resource value: 0x7f050058
			public const int save=2131034200;
			
			// aapt resource value: 0x7f0500a9
			public const int saveFilter=2131034281;
			
			// aapt resource value: 0x7f050052
			public const int savedSearch=2131034194;
			
			// aapt resource value: 0x7f050065
			public const int searchqueryheader=2131034213;
			
			// aapt resource value: 0x7f050056
			public const int select_value=2131034198;
			
			// aapt resource value: 0x7f050078
			public const int server=2131034232;
			
			// aapt resource value: 0x7f05000c
			public const int server_automation=2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int server_enterprise=2131034125;
			
			// aapt resource value: 0x7f050021
			public const int show_properties=2131034145;
			
			// aapt resource value: 0x7f05006d
			public const int sixtyseconds=2131034221;
			
			// aapt resource value: 0x7f05003a
			public const int source=2131034170;
			
			// aapt resource value: 0x7f050027
			public const int start=2131034151;
			
			// aapt resource value: 0x7f050037
			public const int state=2131034167;
			
			// aapt resource value: 0x7f050001
			public const int status_bar_notification_info_overflow=2131034113;
			
			// aapt resource value: 0x7f050091
			public const int string_value=2131034257;
			
			// aapt resource value: 0x7f050041
			public const int system=2131034177;
			
			// aapt resource value: 0x7f050067
			public const int tenminutes=2131034215;
			
			// aapt resource value: 0x7f05006a
			public const int tenseconds=2131034218;
			
			// aapt resource value: 0x7f050068
			public const int thirtyminutes=2131034216;
			
			// aapt resource value: 0x7f05006c
			public const int thirtyseconds=2131034220;
			
			// aapt resource value: 0x7f050032
			public const int timeStamp=2131034162;
			
			// aapt resource value: 0x7f05005b
			public const int timesince=2131034203;
			
			// aapt resource value: 0x7f05005f
			public const int timespan=2131034207;
			
			// aapt resource value: 0x7f05004f
			public const int timespanend=2131034191;
			
			// aapt resource value: 0x7f050050
			public const int timespanstart=2131034192;
			
			// aapt resource value: 0x7f05005c
			public const int timeto=2131034204;
			
			// aapt resource value: 0x7f050006
			public const int title_activity_add_folder=2131034118;
			
			// aapt resource value: 0x7f050005
			public const int title_activity_add_server=2131034117;
			
			// aapt resource value: 0x7f05002e
			public const int title_activity_alarm_detail=2131034158;
			
			// aapt resource value: 0x7f05003c
			public const int title_activity_base_fragment=2131034172;
			
			// aapt resource value: 0x7f050072
			public const int title_activity_custom_system_alarm=2131034226;
			
			// aapt resource value: 0x7f050071
			public const int title_activity_log_on=2131034225;
			
			// aapt resource value: 0x7f050016
			public const int title_activity_point_detail=2131034134;
			
			// aapt resource value: 0x7f050080
			public const int title_activity_sample=2131034240;
			
			// aapt resource value: 0x7f05000e
			public const int title_delete_confirmation=2131034126;
			
			// aapt resource value: 0x7f050070
			public const int title_section1=2131034224;
			
			// aapt resource value: 0x7f05006f
			public const int title_section2=2131034223;
			
			// aapt resource value: 0x7f05006e
			public const int title_section3=2131034222;
			
			// aapt resource value: 0x7f050077
			public const int toast_item_with_same_name_exists=2131034231;
			
			// aapt resource value: 0x7f05005a
			public const int transition=2131034202;
			
			// aapt resource value: 0x7f050038
			public const int triggered=2131034168;
			
			// aapt resource value: 0x7f05009a
			public const int triggeredHeadertext=2131034266;
			
			// aapt resource value: 0x7f050026
			public const int trim_long_names=2131034150;
			
			// aapt resource value: 0x7f05002d
			public const int trim_long_names_summary=2131034157;
			
			// aapt resource value: 0x7f050018
			public const int type=2131034136;
			
			// aapt resource value: 0x7f050079
			public const int username=2131034233;
			
			// aapt resource value: 0x7f05001a
			public const int value=2131034138;
			
			// aapt resource value: 0x7f05001b
			public const int value_placeholder=2131034139;
			
			// aapt resource value: 0x7f050025
			public const int version=2131034149;
			
			// aapt resource value: 0x7f050015
			public const int view=2131034133;
			
			// aapt resource value: 0x7f050060
			public const int wordwrap=2131034208;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f06000e
			public const int AppBaseTheme=2131099662;
			
			// aapt resource value: 0x7f06000d
			public const int AppTheme=2131099661;
			
			// aapt resource value: 0x7f060010
			public const int Divider=2131099664;
			
			// aapt resource value: 0x7f060006
			public const int TextAppearance_Compat_Notification=2131099654;
			
			// aapt resource value: 0x7f060007
			public const int TextAppearance_Compat_Notification_Info=2131099655;
			
			// aapt resource value: 0x7f060000
			public const int TextAppearance_Compat_Notification_Info_Media=2131099648;
			
			// aapt resource value: 0x7f06000c
			public const int TextAppearance_Compat_Notification_Line2=2131099660;
			
			// aapt resource value: 0x7f060004
			public const int TextAppearance_Compat_Notification_Line2_Media=2131099652;
			
			// aapt resource value: 0x7f060001
			public const int TextAppearance_Compat_Notification_Media=2131099649;
			
			// aapt resource value: 0x7f060008
			public const int TextAppearance_Compat_Notification_Time=2131099656;
			
			// aapt resource value: 0x7f060002
			public const int TextAppearance_Compat_Notification_Time_Media=2131099650;
			
			// aapt resource value: 0x7f060009
			public const int TextAppearance_Compat_Notification_Title=2131099657;
			
			// aapt resource value: 0x7f060003
			public const int TextAppearance_Compat_Notification_Title_Media=2131099651;
			
			// aapt resource value: 0x7f06000f
			public const int Theme_Splash=2131099663;
			
			// aapt resource value: 0x7f06000a
			public const int Widget_Compat_NotificationActionContainer=2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int Widget_Compat_NotificationActionText=2131099659;
			
			// aapt resource value: 0x7f060005
			public const int Widget_Support_CoordinatorLayout=2131099653;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f040000
			public const int pref_general=2130968576;
			
			// aapt resource value: 0x7f040001
			public const int pref_headers=2130968577;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] ColorStateListItem = new int[] {
					16843173,
					16843551,
					2130771977};
			public const int ColorStateListItem_alpha = 2;
			public const int ColorStateListItem_android_alpha = 1;
			public const int ColorStateListItem_android_color = 0;
			public static int[] CoordinatorLayout = new int[] {
					2130771969,
					2130771970};
			public const int CoordinatorLayout_keylines = 0;
			public const int CoordinatorLayout_statusBarBackground = 1;
			public static int[] CoordinatorLayout_Layout = new int[] {
					16842931,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976};
			public const int CoordinatorLayout_Layout_android_layout_gravity = 0;
			public const int CoordinatorLayout_Layout_layout_anchor = 2;
			public const int CoordinatorLayout_Layout_layout_anchorGravity = 4;
			public const int CoordinatorLayout_Layout_layout_behavior = 1;
			public const int CoordinatorLayout_Layout_layout_dodgeInsetEdges = 6;
			public const int CoordinatorLayout_Layout_layout_insetEdge = 5;
			public const int CoordinatorLayout_Layout_layout_keyline = 3;
			public static int[] FontFamily = new int[] {
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983};
			public const int FontFamily_fontProviderAuthority = 0;
			public const int FontFamily_fontProviderCerts = 3;
			public const int FontFamily_fontProviderFetchStrategy = 4;
			public const int FontFamily_fontProviderFetchTimeout = 5;
			public const int FontFamily_fontProviderPackage = 1;
			public const int FontFamily_fontProviderQuery = 2;
			public static int[] FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					16844143,
					16844144,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988};
			public const int FontFamilyFont_android_font = 0;
			public const int FontFamilyFont_android_fontStyle = 2;
			public const int FontFamilyFont_android_fontVariationSettings = 4;
			public const int FontFamilyFont_android_fontWeight = 1;
			public const int FontFamilyFont_android_ttcIndex = 3;
			public const int FontFamilyFont_font = 6;
			public const int FontFamilyFont_fontStyle = 5;
			public const int FontFamilyFont_fontVariationSettings = 8;
			public const int FontFamilyFont_fontWeight = 7;
			public const int FontFamilyFont_ttcIndex = 9;
			public static int[] GradientColor = new int[] {
					16843165,
					16843166,
					16843169,
					16843170,
					16843171,
					16843172,
					16843265,
					16843275,
					16844048,
					16844049,
					16844050,
					16844051};
			public const int GradientColor_android_centerColor = 7;
			public const int GradientColor_android_centerX = 3;
			public const int GradientColor_android_centerY = 4;
			public const int GradientColor_android_endColor = 1;
			public const int GradientColor_android_endX = 10;
			public const int GradientColor_android_endY = 11;
			public const int GradientColor_android_gradientRadius = 5;
			public const int GradientColor_android_startColor = 0;
			public const int GradientColor_android_startX = 8;
			public const int GradientColor_android_startY = 9;
			public const int GradientColor_android_tileMode = 6;
			public const int GradientColor_android_type = 2;
			public static int[] GradientColorItem = new int[] {
					16843173,
					16844052};
			public const int GradientColorItem_android_color = 0;
			public const int GradientColorItem_android_offset = 1;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

            private Styleable()
            {
			}
        }
	}
}
#pragma warning restore 1591
