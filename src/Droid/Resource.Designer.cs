#pragma warning disable 1591

namespace GARDANIA.RegoCheck.Droid {
	
	
	/// <summary>
	/// Consolidate access to Android resources Id used in the project
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		public partial class Color {
			
			// aapt resource value: 0x7f0d0080
			public const int abc_background_cache_hint_selector_material_dark = 2131492992;
			
			// aapt resource value: 0x7f0d0081
			public const int abc_background_cache_hint_selector_material_light = 2131492993;
			
			// aapt resource value: 0x7f0d0082
			public const int abc_btn_colored_borderless_text_material = 2131492994;
			
			// aapt resource value: 0x7f0d0083
			public const int abc_btn_colored_text_material = 2131492995;
			
			// aapt resource value: 0x7f0d0084
			public const int abc_color_highlight_material = 2131492996;
			
			// aapt resource value: 0x7f0d0085
			public const int abc_hint_foreground_material_dark = 2131492997;
			
			// aapt resource value: 0x7f0d0086
			public const int abc_hint_foreground_material_light = 2131492998;
			
			// aapt resource value: 0x7f0d0004
			public const int abc_input_method_navigation_guard = 2131492868;
			
			// aapt resource value: 0x7f0d0087
			public const int abc_primary_text_disable_only_material_dark = 2131492999;
			
			// aapt resource value: 0x7f0d0088
			public const int abc_primary_text_disable_only_material_light = 2131493000;
			
			// aapt resource value: 0x7f0d0089
			public const int abc_primary_text_material_dark = 2131493001;
			
			// aapt resource value: 0x7f0d008a
			public const int abc_primary_text_material_light = 2131493002;
			
			// aapt resource value: 0x7f0d008b
			public const int abc_search_url_text = 2131493003;
			
			// aapt resource value: 0x7f0d0005
			public const int abc_search_url_text_normal = 2131492869;
			
			// aapt resource value: 0x7f0d0006
			public const int abc_search_url_text_pressed = 2131492870;
			
			// aapt resource value: 0x7f0d0007
			public const int abc_search_url_text_selected = 2131492871;
			
			// aapt resource value: 0x7f0d008c
			public const int abc_secondary_text_material_dark = 2131493004;
			
			// aapt resource value: 0x7f0d008d
			public const int abc_secondary_text_material_light = 2131493005;
			
			// aapt resource value: 0x7f0d008e
			public const int abc_tint_btn_checkable = 2131493006;
			
			// aapt resource value: 0x7f0d008f
			public const int abc_tint_default = 2131493007;
			
			// aapt resource value: 0x7f0d0090
			public const int abc_tint_edittext = 2131493008;
			
			// aapt resource value: 0x7f0d0091
			public const int abc_tint_seek_thumb = 2131493009;
			
			// aapt resource value: 0x7f0d0092
			public const int abc_tint_spinner = 2131493010;
			
			// aapt resource value: 0x7f0d0093
			public const int abc_tint_switch_track = 2131493011;
			
			// aapt resource value: 0x7f0d006f
			public const int accent = 2131492975;
			
			// aapt resource value: 0x7f0d0008
			public const int accent_material_dark = 2131492872;
			
			// aapt resource value: 0x7f0d0009
			public const int accent_material_light = 2131492873;
			
			// aapt resource value: 0x7f0d0070
			public const int accent_pressed = 2131492976;
			
			// aapt resource value: 0x7f0d0073
			public const int actionbar_background = 2131492979;
			
			// aapt resource value: 0x7f0d0078
			public const int actionbar_title_text = 2131492984;
			
			// aapt resource value: 0x7f0d007f
			public const int apptheme_color = 2131492991;
			
			// aapt resource value: 0x7f0d000a
			public const int background_floating_material_dark = 2131492874;
			
			// aapt resource value: 0x7f0d000b
			public const int background_floating_material_light = 2131492875;
			
			// aapt resource value: 0x7f0d000c
			public const int background_material_dark = 2131492876;
			
			// aapt resource value: 0x7f0d000d
			public const int background_material_light = 2131492877;
			
			// aapt resource value: 0x7f0d000e
			public const int bright_foreground_disabled_material_dark = 2131492878;
			
			// aapt resource value: 0x7f0d000f
			public const int bright_foreground_disabled_material_light = 2131492879;
			
			// aapt resource value: 0x7f0d0010
			public const int bright_foreground_inverse_material_dark = 2131492880;
			
			// aapt resource value: 0x7f0d0011
			public const int bright_foreground_inverse_material_light = 2131492881;
			
			// aapt resource value: 0x7f0d0012
			public const int bright_foreground_material_dark = 2131492882;
			
			// aapt resource value: 0x7f0d0013
			public const int bright_foreground_material_light = 2131492883;
			
			// aapt resource value: 0x7f0d006b
			public const int btn_gardania_primary = 2131492971;

			// aapt resource value: 0x7f0d0014
			public const int button_material_dark = 2131492884;
			
			// aapt resource value: 0x7f0d0015
			public const int button_material_light = 2131492885;
			
			// aapt resource value: 0x7f0d0000
			public const int cardview_dark_background = 2131492864;
			
			// aapt resource value: 0x7f0d0001
			public const int cardview_light_background = 2131492865;
			
			// aapt resource value: 0x7f0d0002
			public const int cardview_shadow_end_color = 2131492866;
			
			// aapt resource value: 0x7f0d0003
			public const int cardview_shadow_start_color = 2131492867;
			
			// aapt resource value: 0x7f0d007a
			public const int colorAccent = 2131492986;
			
			// aapt resource value: 0x7f0d0071
			public const int colorPrimary = 2131492977;
			
			// aapt resource value: 0x7f0d0074
			public const int colorPrimaryDark = 2131492980;
			
			// aapt resource value: 0x7f0d007d
			public const int darkColorAccent = 2131492989;
			
			// aapt resource value: 0x7f0d007b
			public const int darkColorPrimary = 2131492987;
			
			// aapt resource value: 0x7f0d007c
			public const int darkColorPrimaryDark = 2131492988;
			
			// aapt resource value: 0x7f0d007e
			public const int darkTextColorPrimary = 2131492990;
			
			// aapt resource value: 0x7f0d0041
			public const int design_bottom_navigation_shadow_color = 2131492929;
			
			// aapt resource value: 0x7f0d0042
			public const int design_default_color_primary = 2131492930;
			
			// aapt resource value: 0x7f0d0043
			public const int design_default_color_primary_dark = 2131492931;
			
			// aapt resource value: 0x7f0d0094
			public const int design_error = 2131493012;
			
			// aapt resource value: 0x7f0d0044
			public const int design_fab_shadow_end_color = 2131492932;
			
			// aapt resource value: 0x7f0d0045
			public const int design_fab_shadow_mid_color = 2131492933;
			
			// aapt resource value: 0x7f0d0046
			public const int design_fab_shadow_start_color = 2131492934;
			
			// aapt resource value: 0x7f0d0047
			public const int design_fab_stroke_end_inner_color = 2131492935;
			
			// aapt resource value: 0x7f0d0048
			public const int design_fab_stroke_end_outer_color = 2131492936;
			
			// aapt resource value: 0x7f0d0049
			public const int design_fab_stroke_top_inner_color = 2131492937;
			
			// aapt resource value: 0x7f0d004a
			public const int design_fab_stroke_top_outer_color = 2131492938;
			
			// aapt resource value: 0x7f0d004b
			public const int design_snackbar_background_color = 2131492939;
			
			// aapt resource value: 0x7f0d0095
			public const int design_tint_password_toggle = 2131493013;
			
			// aapt resource value: 0x7f0d0016
			public const int dim_foreground_disabled_material_dark = 2131492886;
			
			// aapt resource value: 0x7f0d0017
			public const int dim_foreground_disabled_material_light = 2131492887;
			
			// aapt resource value: 0x7f0d0018
			public const int dim_foreground_material_dark = 2131492888;
			
			// aapt resource value: 0x7f0d0019
			public const int dim_foreground_material_light = 2131492889;
			
			// aapt resource value: 0x7f0d001a
			public const int error_color_material_dark = 2131492890;
			
			// aapt resource value: 0x7f0d001b
			public const int error_color_material_light = 2131492891;
			
			// aapt resource value: 0x7f0d0056
			public const int fab_primary = 2131492950;
			
			// aapt resource value: 0x7f0d0057
			public const int fab_primary_pressed = 2131492951;
			
			// aapt resource value: 0x7f0d0058
			public const int fab_ripple = 2131492952;
			
			// aapt resource value: 0x7f0d001c
			public const int foreground_material_dark = 2131492892;
			
			// aapt resource value: 0x7f0d001d
			public const int foreground_material_light = 2131492893;
			
			// aapt resource value: 0x7f0d001e
			public const int highlighted_text_material_dark = 2131492894;
			
			// aapt resource value: 0x7f0d001f
			public const int highlighted_text_material_light = 2131492895;
			
			// aapt resource value: 0x7f0d0069
			public const int hologray_background = 2131492969;
			
			// aapt resource value: 0x7f0d0020
			public const int material_blue_grey_800 = 2131492896;
			
			// aapt resource value: 0x7f0d0021
			public const int material_blue_grey_900 = 2131492897;
			
			// aapt resource value: 0x7f0d0022
			public const int material_blue_grey_950 = 2131492898;
			
			// aapt resource value: 0x7f0d0023
			public const int material_deep_teal_200 = 2131492899;
			
			// aapt resource value: 0x7f0d0024
			public const int material_deep_teal_500 = 2131492900;
			
			// aapt resource value: 0x7f0d0025
			public const int material_grey_100 = 2131492901;
			
			// aapt resource value: 0x7f0d0026
			public const int material_grey_300 = 2131492902;
			
			// aapt resource value: 0x7f0d0027
			public const int material_grey_50 = 2131492903;
			
			// aapt resource value: 0x7f0d0028
			public const int material_grey_600 = 2131492904;
			
			// aapt resource value: 0x7f0d0029
			public const int material_grey_800 = 2131492905;
			
			// aapt resource value: 0x7f0d002a
			public const int material_grey_850 = 2131492906;
			
			// aapt resource value: 0x7f0d002b
			public const int material_grey_900 = 2131492907;
			
			// aapt resource value: 0x7f0d0096
			public const int mtrl_bottom_nav_colored_item_tint = 2131493014;
			
			// aapt resource value: 0x7f0d0097
			public const int mtrl_bottom_nav_item_tint = 2131493015;
			
			// aapt resource value: 0x7f0d004c
			public const int mtrl_btn_bg_color_disabled = 2131492940;
			
			// aapt resource value: 0x7f0d0098
			public const int mtrl_btn_bg_color_selector = 2131493016;
			
			// aapt resource value: 0x7f0d0099
			public const int mtrl_btn_ripple_color = 2131493017;
			
			// aapt resource value: 0x7f0d009a
			public const int mtrl_btn_stroke_color_selector = 2131493018;
			
			// aapt resource value: 0x7f0d009b
			public const int mtrl_btn_text_btn_ripple_color = 2131493019;
			
			// aapt resource value: 0x7f0d004d
			public const int mtrl_btn_text_color_disabled = 2131492941;
			
			// aapt resource value: 0x7f0d009c
			public const int mtrl_btn_text_color_selector = 2131493020;
			
			// aapt resource value: 0x7f0d004e
			public const int mtrl_btn_transparent_bg_color = 2131492942;
			
			// aapt resource value: 0x7f0d009d
			public const int mtrl_chip_background_color = 2131493021;
			
			// aapt resource value: 0x7f0d009e
			public const int mtrl_chip_close_icon_tint = 2131493022;
			
			// aapt resource value: 0x7f0d009f
			public const int mtrl_chip_ripple_color = 2131493023;
			
			// aapt resource value: 0x7f0d00a0
			public const int mtrl_chip_text_color = 2131493024;
			
			// aapt resource value: 0x7f0d00a1
			public const int mtrl_fab_ripple_color = 2131493025;
			
			// aapt resource value: 0x7f0d004f
			public const int mtrl_scrim_color = 2131492943;
			
			// aapt resource value: 0x7f0d00a2
			public const int mtrl_tabs_colored_ripple_color = 2131493026;
			
			// aapt resource value: 0x7f0d00a3
			public const int mtrl_tabs_icon_color_selector = 2131493027;
			
			// aapt resource value: 0x7f0d00a4
			public const int mtrl_tabs_icon_color_selector_colored = 2131493028;
			
			// aapt resource value: 0x7f0d00a5
			public const int mtrl_tabs_legacy_text_color_selector = 2131493029;
			
			// aapt resource value: 0x7f0d00a6
			public const int mtrl_tabs_ripple_color = 2131493030;
			
			// aapt resource value: 0x7f0d00a7
			public const int mtrl_text_btn_text_color_selector = 2131493031;
			
			// aapt resource value: 0x7f0d0050
			public const int mtrl_textinput_default_box_stroke_color = 2131492944;
			
			// aapt resource value: 0x7f0d0051
			public const int mtrl_textinput_disabled_color = 2131492945;
			
			// aapt resource value: 0x7f0d0052
			public const int mtrl_textinput_filled_box_default_background_color = 2131492946;
			
			// aapt resource value: 0x7f0d0053
			public const int mtrl_textinput_hovered_box_stroke_color = 2131492947;
			
			// aapt resource value: 0x7f0d0079
			public const int navigationBarColor = 2131492985;
			
			// aapt resource value: 0x7f0d0054
			public const int notification_action_color_filter = 2131492948;
			
			// aapt resource value: 0x7f0d0055
			public const int notification_icon_bg_color = 2131492949;
			
			// aapt resource value: 0x7f0d0040
			public const int notification_material_background_media_default_color = 2131492928;
			
			// aapt resource value: 0x7f0d006c
			public const int primary = 2131492972;
			
			// aapt resource value: 0x7f0d002c
			public const int primary_dark_material_dark = 2131492908;
			
			// aapt resource value: 0x7f0d002d
			public const int primary_dark_material_light = 2131492909;
			
			// aapt resource value: 0x7f0d002e
			public const int primary_material_dark = 2131492910;
			
			// aapt resource value: 0x7f0d002f
			public const int primary_material_light = 2131492911;
			
			// aapt resource value: 0x7f0d006d
			public const int primary_pressed = 2131492973;
			
			// aapt resource value: 0x7f0d0030
			public const int primary_text_default_material_dark = 2131492912;
			
			// aapt resource value: 0x7f0d0031
			public const int primary_text_default_material_light = 2131492913;
			
			// aapt resource value: 0x7f0d0032
			public const int primary_text_disabled_material_dark = 2131492914;
			
			// aapt resource value: 0x7f0d0033
			public const int primary_text_disabled_material_light = 2131492915;
			
			// aapt resource value: 0x7f0d006e
			public const int ripple = 2131492974;
			
			// aapt resource value: 0x7f0d0034
			public const int ripple_material_dark = 2131492916;
			
			// aapt resource value: 0x7f0d0035
			public const int ripple_material_light = 2131492917;
			
			// aapt resource value: 0x7f0d0036
			public const int secondary_text_default_material_dark = 2131492918;
			
			// aapt resource value: 0x7f0d0037
			public const int secondary_text_default_material_light = 2131492919;
			
			// aapt resource value: 0x7f0d0038
			public const int secondary_text_disabled_material_dark = 2131492920;
			
			// aapt resource value: 0x7f0d0039
			public const int secondary_text_disabled_material_light = 2131492921;
			
			// aapt resource value: 0x7f0d003a
			public const int switch_thumb_disabled_material_dark = 2131492922;
			
			// aapt resource value: 0x7f0d003b
			public const int switch_thumb_disabled_material_light = 2131492923;
			
			// aapt resource value: 0x7f0d00a8
			public const int switch_thumb_material_dark = 2131493032;
			
			// aapt resource value: 0x7f0d00a9
			public const int switch_thumb_material_light = 2131493033;
			
			// aapt resource value: 0x7f0d003c
			public const int switch_thumb_normal_material_dark = 2131492924;
			
			// aapt resource value: 0x7f0d003d
			public const int switch_thumb_normal_material_light = 2131492925;
			
			// aapt resource value: 0x7f0d0072
			public const int textColorPrimary = 2131492978;
			
			// aapt resource value: 0x7f0d0059
			public const int gardania_blue = 2131492953;
			
			// aapt resource value: 0x7f0d005b
			public const int gardania_blue100 = 2131492955;
			
			// aapt resource value: 0x7f0d005c
			public const int gardania_blue20 = 2131492956;
			
			// aapt resource value: 0x7f0d005a
			public const int gardania_blue80 = 2131492954;
			
			// aapt resource value: 0x7f0d0068
			public const int gardania_gray100 = 2131492968;
			
			// aapt resource value: 0x7f0d005d
			public const int gardania_green = 2131492957;
			
			// aapt resource value: 0x7f0d0061
			public const int gardania_green100 = 2131492961;
			
			// aapt resource value: 0x7f0d005e
			public const int gardania_green40 = 2131492958;
			
			// aapt resource value: 0x7f0d005f
			public const int gardania_green60 = 2131492959;
			
			// aapt resource value: 0x7f0d0060
			public const int gardania_green80 = 2131492960;
			
			// aapt resource value: 0x7f0d0076
			public const int gardania_light_gray = 2131492982;

			// aapt resource value: 0x7f0d0066
			public const int gardania_orange100 = 2131492966;

			// aapt resource value: 0x7f0d0065
			public const int gardania_orange80 = 2131492965;

			// aapt resource value: 0x7f0d00aa
			public const int gardania_state_primary_button = 2131493034;
			
			// aapt resource value: 0x7f0d00ab
			public const int gardania_state_primary_button_orange = 2131493035;
			
			// aapt resource value: 0x7f0d00ac
			public const int gardania_state_primary_button_orange_text = 2131493036;
			
			// aapt resource value: 0x7f0d00ad
			public const int gardania_state_primary_button_text = 2131493037;
			
			// aapt resource value: 0x7f0d00ae
			public const int gardania_state_primary_button_white = 2131493038;
			
			// aapt resource value: 0x7f0d00af
			public const int gardania_state_primary_button_white_text = 2131493039;
			
			// aapt resource value: 0x7f0d00b0
			public const int gardania_state_secondary_button_black_text = 2131493040;
			
			// aapt resource value: 0x7f0d00b1
			public const int gardania_state_secondary_button_bluelink_text = 2131493041;
			
			// aapt resource value: 0x7f0d00b2
			public const int gardania_state_secondary_button_gray_text = 2131493042;
			
			// aapt resource value: 0x7f0d00b3
			public const int gardania_state_secondary_button_orange_text = 2131493043;
			
			// aapt resource value: 0x7f0d00b4
			public const int gardania_state_secondary_button_red_text = 2131493044;
			
			// aapt resource value: 0x7f0d00b5
			public const int gardania_state_secondary_button_text = 2131493045;
			
			// aapt resource value: 0x7f0d00b6
			public const int gardania_state_secondary_button_white_text = 2131493046;
			
			// aapt resource value: 0x7f0d006a
			public const int gardania_stone80 = 2131492970;
			
			// aapt resource value: 0x7f0d003e
			public const int tooltip_background_dark = 2131492926;
			
			// aapt resource value: 0x7f0d003f
			public const int tooltip_background_light = 2131492927;
			
			// aapt resource value: 0x7f0d0075
			public const int trm_gray = 2131492981;

			// aapt resource value: 0x7f0d0067
			public const int trm_orange100 = 2131492967;

			// aapt resource value: 0x7f0d0063
			public const int trm_orange60 = 2131492963;

			// aapt resource value: 0x7f0d0064
			public const int trm_orange80 = 2131492964;

			// aapt resource value: 0x7f0d0062
			public const int trm_red = 2131492962;

			// aapt resource value: 0x7f0d0077
			public const int windowBackground = 2131492983;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f090014
			public const int abc_action_bar_content_inset_material = 2131296276;
			
			// aapt resource value: 0x7f090015
			public const int abc_action_bar_content_inset_with_nav = 2131296277;
			
			// aapt resource value: 0x7f09000a
			public const int abc_action_bar_default_height_material = 2131296266;
			
			// aapt resource value: 0x7f090016
			public const int abc_action_bar_default_padding_end_material = 2131296278;
			
			// aapt resource value: 0x7f090017
			public const int abc_action_bar_default_padding_start_material = 2131296279;
			
			// aapt resource value: 0x7f090019
			public const int abc_action_bar_elevation_material = 2131296281;
			
			// aapt resource value: 0x7f09001a
			public const int abc_action_bar_icon_vertical_padding_material = 2131296282;
			
			// aapt resource value: 0x7f09001b
			public const int abc_action_bar_overflow_padding_end_material = 2131296283;
			
			// aapt resource value: 0x7f09001c
			public const int abc_action_bar_overflow_padding_start_material = 2131296284;
			
			// aapt resource value: 0x7f09001d
			public const int abc_action_bar_stacked_max_height = 2131296285;
			
			// aapt resource value: 0x7f09001e
			public const int abc_action_bar_stacked_tab_max_width = 2131296286;
			
			// aapt resource value: 0x7f09001f
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131296287;
			
			// aapt resource value: 0x7f090020
			public const int abc_action_bar_subtitle_top_margin_material = 2131296288;
			
			// aapt resource value: 0x7f090021
			public const int abc_action_button_min_height_material = 2131296289;
			
			// aapt resource value: 0x7f090022
			public const int abc_action_button_min_width_material = 2131296290;
			
			// aapt resource value: 0x7f090023
			public const int abc_action_button_min_width_overflow_material = 2131296291;
			
			// aapt resource value: 0x7f090009
			public const int abc_alert_dialog_button_bar_height = 2131296265;
			
			// aapt resource value: 0x7f090024
			public const int abc_alert_dialog_button_dimen = 2131296292;
			
			// aapt resource value: 0x7f090025
			public const int abc_button_inset_horizontal_material = 2131296293;
			
			// aapt resource value: 0x7f090026
			public const int abc_button_inset_vertical_material = 2131296294;
			
			// aapt resource value: 0x7f090027
			public const int abc_button_padding_horizontal_material = 2131296295;
			
			// aapt resource value: 0x7f090028
			public const int abc_button_padding_vertical_material = 2131296296;
			
			// aapt resource value: 0x7f090029
			public const int abc_cascading_menus_min_smallest_width = 2131296297;
			
			// aapt resource value: 0x7f09000d
			public const int abc_config_prefDialogWidth = 2131296269;
			
			// aapt resource value: 0x7f09002a
			public const int abc_control_corner_material = 2131296298;

			// aapt resource value: 0x7f09002b
			public const int abc_control_inset_material = 2131296299;
			
			// aapt resource value: 0x7f09002c
			public const int abc_control_padding_material = 2131296300;
			
			// aapt resource value: 0x7f09002d
			public const int abc_dialog_corner_radius_material = 2131296301;
			
			// aapt resource value: 0x7f09000e
			public const int abc_dialog_fixed_height_major = 2131296270;
			
			// aapt resource value: 0x7f09000f
			public const int abc_dialog_fixed_height_minor = 2131296271;
			
			// aapt resource value: 0x7f090010
			public const int abc_dialog_fixed_width_major = 2131296272;
			
			// aapt resource value: 0x7f090011
			public const int abc_dialog_fixed_width_minor = 2131296273;
			
			// aapt resource value: 0x7f09002e
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131296302;
			
			// aapt resource value: 0x7f09002f
			public const int abc_dialog_list_padding_top_no_title = 2131296303;
			
			// aapt resource value: 0x7f090012
			public const int abc_dialog_min_width_major = 2131296274;
			
			// aapt resource value: 0x7f090013
			public const int abc_dialog_min_width_minor = 2131296275;
			
			// aapt resource value: 0x7f090030
			public const int abc_dialog_padding_material = 2131296304;
			
			// aapt resource value: 0x7f090031
			public const int abc_dialog_padding_top_material = 2131296305;
			
			// aapt resource value: 0x7f090032
			public const int abc_dialog_title_divider_material = 2131296306;
			
			// aapt resource value: 0x7f090033
			public const int abc_disabled_alpha_material_dark = 2131296307;
			
			// aapt resource value: 0x7f090034
			public const int abc_disabled_alpha_material_light = 2131296308;
			
			// aapt resource value: 0x7f090035
			public const int abc_dropdownitem_icon_width = 2131296309;
			
			// aapt resource value: 0x7f090036
			public const int abc_dropdownitem_text_padding_left = 2131296310;
			
			// aapt resource value: 0x7f090037
			public const int abc_dropdownitem_text_padding_right = 2131296311;
			
			// aapt resource value: 0x7f090038
			public const int abc_edit_text_inset_bottom_material = 2131296312;
			
			// aapt resource value: 0x7f090039
			public const int abc_edit_text_inset_horizontal_material = 2131296313;
			
			// aapt resource value: 0x7f09003a
			public const int abc_edit_text_inset_top_material = 2131296314;
			
			// aapt resource value: 0x7f09003b
			public const int abc_floating_window_z = 2131296315;
			
			// aapt resource value: 0x7f09003c
			public const int abc_list_item_padding_horizontal_material = 2131296316;
			
			// aapt resource value: 0x7f09003d
			public const int abc_panel_menu_list_width = 2131296317;
			
			// aapt resource value: 0x7f09003e
			public const int abc_progress_bar_height_material = 2131296318;
			
			// aapt resource value: 0x7f09003f
			public const int abc_search_view_preferred_height = 2131296319;
			
			// aapt resource value: 0x7f090040
			public const int abc_search_view_preferred_width = 2131296320;
			
			// aapt resource value: 0x7f090041
			public const int abc_seekbar_track_background_height_material = 2131296321;
			
			// aapt resource value: 0x7f090042
			public const int abc_seekbar_track_progress_height_material = 2131296322;
			
			// aapt resource value: 0x7f090043
			public const int abc_select_dialog_padding_start_material = 2131296323;
			
			// aapt resource value: 0x7f090018
			public const int abc_switch_padding = 2131296280;
			
			// aapt resource value: 0x7f090044
			public const int abc_text_size_body_1_material = 2131296324;
			
			// aapt resource value: 0x7f090045
			public const int abc_text_size_body_2_material = 2131296325;
			
			// aapt resource value: 0x7f090046
			public const int abc_text_size_button_material = 2131296326;
			
			// aapt resource value: 0x7f090047
			public const int abc_text_size_caption_material = 2131296327;
			
			// aapt resource value: 0x7f090048
			public const int abc_text_size_display_1_material = 2131296328;
			
			// aapt resource value: 0x7f090049
			public const int abc_text_size_display_2_material = 2131296329;
			
			// aapt resource value: 0x7f09004a
			public const int abc_text_size_display_3_material = 2131296330;
			
			// aapt resource value: 0x7f09004b
			public const int abc_text_size_display_4_material = 2131296331;
			
			// aapt resource value: 0x7f09004c
			public const int abc_text_size_headline_material = 2131296332;
			
			// aapt resource value: 0x7f09004d
			public const int abc_text_size_large_material = 2131296333;
			
			// aapt resource value: 0x7f09004e
			public const int abc_text_size_medium_material = 2131296334;
			
			// aapt resource value: 0x7f09004f
			public const int abc_text_size_menu_header_material = 2131296335;
			
			// aapt resource value: 0x7f090050
			public const int abc_text_size_menu_material = 2131296336;
			
			// aapt resource value: 0x7f090051
			public const int abc_text_size_small_material = 2131296337;
			
			// aapt resource value: 0x7f090052
			public const int abc_text_size_subhead_material = 2131296338;
			
			// aapt resource value: 0x7f09000b
			public const int abc_text_size_subtitle_material_toolbar = 2131296267;
			
			// aapt resource value: 0x7f090053
			public const int abc_text_size_title_material = 2131296339;
			
			// aapt resource value: 0x7f09000c
			public const int abc_text_size_title_material_toolbar = 2131296268;
			
			// aapt resource value: 0x7f0900db
			public const int activity_horizontal_margin = 2131296475;
			
			// aapt resource value: 0x7f0900dc
			public const int activity_vertical_margin = 2131296476;
			
			// aapt resource value: 0x7f090006
			public const int cardview_compat_inset_shadow = 2131296262;
			
			// aapt resource value: 0x7f090007
			public const int cardview_default_elevation = 2131296263;
			
			// aapt resource value: 0x7f090008
			public const int cardview_default_radius = 2131296264;
			
			// aapt resource value: 0x7f0900c9
			public const int compat_button_inset_horizontal_material = 2131296457;
			
			// aapt resource value: 0x7f0900ca
			public const int compat_button_inset_vertical_material = 2131296458;
			
			// aapt resource value: 0x7f0900cb
			public const int compat_button_padding_horizontal_material = 2131296459;
			
			// aapt resource value: 0x7f0900cc
			public const int compat_button_padding_vertical_material = 2131296460;
			
			// aapt resource value: 0x7f0900cd
			public const int compat_control_corner_material = 2131296461;
			
			// aapt resource value: 0x7f0900ce
			public const int compat_notification_large_icon_max_height = 2131296462;
			
			// aapt resource value: 0x7f0900cf
			public const int compat_notification_large_icon_max_width = 2131296463;
			
			// aapt resource value: 0x7f0900e0
			public const int custom_tab_layout_height = 2131296480;
			
			// aapt resource value: 0x7f090071
			public const int design_appbar_elevation = 2131296369;
			
			// aapt resource value: 0x7f090072
			public const int design_bottom_navigation_active_item_max_width = 2131296370;
			
			// aapt resource value: 0x7f090073
			public const int design_bottom_navigation_active_item_min_width = 2131296371;
			
			// aapt resource value: 0x7f090074
			public const int design_bottom_navigation_active_text_size = 2131296372;
			
			// aapt resource value: 0x7f090075
			public const int design_bottom_navigation_elevation = 2131296373;
			
			// aapt resource value: 0x7f090076
			public const int design_bottom_navigation_height = 2131296374;
			
			// aapt resource value: 0x7f090077
			public const int design_bottom_navigation_icon_size = 2131296375;
			
			// aapt resource value: 0x7f090078
			public const int design_bottom_navigation_item_max_width = 2131296376;
			
			// aapt resource value: 0x7f090079
			public const int design_bottom_navigation_item_min_width = 2131296377;
			
			// aapt resource value: 0x7f09007a
			public const int design_bottom_navigation_margin = 2131296378;
			
			// aapt resource value: 0x7f09007b
			public const int design_bottom_navigation_shadow_height = 2131296379;
			
			// aapt resource value: 0x7f09007c
			public const int design_bottom_navigation_text_size = 2131296380;
			
			// aapt resource value: 0x7f09007d
			public const int design_bottom_sheet_modal_elevation = 2131296381;
			
			// aapt resource value: 0x7f09007e
			public const int design_bottom_sheet_peek_height_min = 2131296382;
			
			// aapt resource value: 0x7f09007f
			public const int design_fab_border_width = 2131296383;
			
			// aapt resource value: 0x7f090080
			public const int design_fab_elevation = 2131296384;
			
			// aapt resource value: 0x7f090081
			public const int design_fab_image_size = 2131296385;
			
			// aapt resource value: 0x7f090082
			public const int design_fab_size_mini = 2131296386;
			
			// aapt resource value: 0x7f090083
			public const int design_fab_size_normal = 2131296387;
			
			// aapt resource value: 0x7f090084
			public const int design_fab_translation_z_hovered_focused = 2131296388;
			
			// aapt resource value: 0x7f090085
			public const int design_fab_translation_z_pressed = 2131296389;
			
			// aapt resource value: 0x7f090086
			public const int design_navigation_elevation = 2131296390;
			
			// aapt resource value: 0x7f090087
			public const int design_navigation_icon_padding = 2131296391;
			
			// aapt resource value: 0x7f090088
			public const int design_navigation_icon_size = 2131296392;
			
			// aapt resource value: 0x7f090089
			public const int design_navigation_item_horizontal_padding = 2131296393;
			
			// aapt resource value: 0x7f09008a
			public const int design_navigation_item_icon_padding = 2131296394;
			
			// aapt resource value: 0x7f090069
			public const int design_navigation_max_width = 2131296361;
			
			// aapt resource value: 0x7f09008b
			public const int design_navigation_padding_bottom = 2131296395;
			
			// aapt resource value: 0x7f09008c
			public const int design_navigation_separator_vertical_padding = 2131296396;
			
			// aapt resource value: 0x7f09006a
			public const int design_snackbar_action_inline_max_width = 2131296362;
			
			// aapt resource value: 0x7f09006b
			public const int design_snackbar_background_corner_radius = 2131296363;
			
			// aapt resource value: 0x7f09008d
			public const int design_snackbar_elevation = 2131296397;
			
			// aapt resource value: 0x7f09006c
			public const int design_snackbar_extra_spacing_horizontal = 2131296364;
			
			// aapt resource value: 0x7f09006d
			public const int design_snackbar_max_width = 2131296365;
			
			// aapt resource value: 0x7f09006e
			public const int design_snackbar_min_width = 2131296366;
			
			// aapt resource value: 0x7f09008e
			public const int design_snackbar_padding_horizontal = 2131296398;
			
			// aapt resource value: 0x7f09008f
			public const int design_snackbar_padding_vertical = 2131296399;
			
			// aapt resource value: 0x7f09006f
			public const int design_snackbar_padding_vertical_2lines = 2131296367;
			
			// aapt resource value: 0x7f090090
			public const int design_snackbar_text_size = 2131296400;
			
			// aapt resource value: 0x7f090091
			public const int design_tab_max_width = 2131296401;
			
			// aapt resource value: 0x7f090070
			public const int design_tab_scrollable_min_width = 2131296368;
			
			// aapt resource value: 0x7f090092
			public const int design_tab_text_size = 2131296402;
			
			// aapt resource value: 0x7f090093
			public const int design_tab_text_size_2line = 2131296403;
			
			// aapt resource value: 0x7f090094
			public const int design_textinput_caption_translate_y = 2131296404;
			
			// aapt resource value: 0x7f090054
			public const int disabled_alpha_material_dark = 2131296340;
			
			// aapt resource value: 0x7f090055
			public const int disabled_alpha_material_light = 2131296341;
			
			// aapt resource value: 0x7f090000
			public const int fastscroll_default_thickness = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int fastscroll_margin = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int fastscroll_minimum_range = 2131296258;
			
			// aapt resource value: 0x7f090056
			public const int highlight_alpha_material_colored = 2131296342;
			
			// aapt resource value: 0x7f090057
			public const int highlight_alpha_material_dark = 2131296343;
			
			// aapt resource value: 0x7f090058
			public const int highlight_alpha_material_light = 2131296344;
			
			// aapt resource value: 0x7f090059
			public const int hint_alpha_material_dark = 2131296345;
			
			// aapt resource value: 0x7f09005a
			public const int hint_alpha_material_light = 2131296346;
			
			// aapt resource value: 0x7f09005b
			public const int hint_pressed_alpha_material_dark = 2131296347;
			
			// aapt resource value: 0x7f09005c
			public const int hint_pressed_alpha_material_light = 2131296348;
			
			// aapt resource value: 0x7f090003
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int item_touch_helper_swipe_escape_max_velocity = 2131296260;
			
			// aapt resource value: 0x7f090005
			public const int item_touch_helper_swipe_escape_velocity = 2131296261;
			
			// aapt resource value: 0x7f090095
			public const int mtrl_bottomappbar_fabOffsetEndMode = 2131296405;
			
			// aapt resource value: 0x7f090096
			public const int mtrl_bottomappbar_fab_cradle_margin = 2131296406;
			
			// aapt resource value: 0x7f090097
			public const int mtrl_bottomappbar_fab_cradle_rounded_corner_radius = 2131296407;
			
			// aapt resource value: 0x7f090098
			public const int mtrl_bottomappbar_fab_cradle_vertical_offset = 2131296408;
			
			// aapt resource value: 0x7f090099
			public const int mtrl_bottomappbar_height = 2131296409;
			
			// aapt resource value: 0x7f09009a
			public const int mtrl_btn_corner_radius = 2131296410;
			
			// aapt resource value: 0x7f09009b
			public const int mtrl_btn_dialog_btn_min_width = 2131296411;
			
			// aapt resource value: 0x7f09009c
			public const int mtrl_btn_disabled_elevation = 2131296412;
			
			// aapt resource value: 0x7f09009d
			public const int mtrl_btn_disabled_z = 2131296413;
			
			// aapt resource value: 0x7f09009e
			public const int mtrl_btn_elevation = 2131296414;
			
			// aapt resource value: 0x7f09009f
			public const int mtrl_btn_focused_z = 2131296415;
			
			// aapt resource value: 0x7f0900a0
			public const int mtrl_btn_hovered_z = 2131296416;
			
			// aapt resource value: 0x7f0900a1
			public const int mtrl_btn_icon_btn_padding_left = 2131296417;
			
			// aapt resource value: 0x7f0900a2
			public const int mtrl_btn_icon_padding = 2131296418;
			
			// aapt resource value: 0x7f0900a3
			public const int mtrl_btn_inset = 2131296419;
			
			// aapt resource value: 0x7f0900a4
			public const int mtrl_btn_letter_spacing = 2131296420;
			
			// aapt resource value: 0x7f0900a5
			public const int mtrl_btn_padding_bottom = 2131296421;
			
			// aapt resource value: 0x7f0900a6
			public const int mtrl_btn_padding_left = 2131296422;
			
			// aapt resource value: 0x7f0900a7
			public const int mtrl_btn_padding_right = 2131296423;
			
			// aapt resource value: 0x7f0900a8
			public const int mtrl_btn_padding_top = 2131296424;
			
			// aapt resource value: 0x7f0900a9
			public const int mtrl_btn_pressed_z = 2131296425;
			
			// aapt resource value: 0x7f0900aa
			public const int mtrl_btn_stroke_size = 2131296426;
			
			// aapt resource value: 0x7f0900ab
			public const int mtrl_btn_text_btn_icon_padding = 2131296427;
			
			// aapt resource value: 0x7f0900ac
			public const int mtrl_btn_text_btn_padding_left = 2131296428;
			
			// aapt resource value: 0x7f0900ad
			public const int mtrl_btn_text_btn_padding_right = 2131296429;
			
			// aapt resource value: 0x7f0900ae
			public const int mtrl_btn_text_size = 2131296430;
			
			// aapt resource value: 0x7f0900af
			public const int mtrl_btn_z = 2131296431;
			
			// aapt resource value: 0x7f0900b0
			public const int mtrl_card_elevation = 2131296432;
			
			// aapt resource value: 0x7f0900b1
			public const int mtrl_card_spacing = 2131296433;
			
			// aapt resource value: 0x7f0900b2
			public const int mtrl_chip_pressed_translation_z = 2131296434;
			
			// aapt resource value: 0x7f0900b3
			public const int mtrl_chip_text_size = 2131296435;
			
			// aapt resource value: 0x7f0900b4
			public const int mtrl_fab_elevation = 2131296436;
			
			// aapt resource value: 0x7f0900b5
			public const int mtrl_fab_translation_z_hovered_focused = 2131296437;
			
			// aapt resource value: 0x7f0900b6
			public const int mtrl_fab_translation_z_pressed = 2131296438;
			
			// aapt resource value: 0x7f0900b7
			public const int mtrl_navigation_elevation = 2131296439;
			
			// aapt resource value: 0x7f0900b8
			public const int mtrl_navigation_item_horizontal_padding = 2131296440;
			
			// aapt resource value: 0x7f0900b9
			public const int mtrl_navigation_item_icon_padding = 2131296441;
			
			// aapt resource value: 0x7f0900ba
			public const int mtrl_snackbar_background_corner_radius = 2131296442;
			
			// aapt resource value: 0x7f0900bb
			public const int mtrl_snackbar_margin = 2131296443;
			
			// aapt resource value: 0x7f0900bc
			public const int mtrl_textinput_box_bottom_offset = 2131296444;
			
			// aapt resource value: 0x7f0900bd
			public const int mtrl_textinput_box_corner_radius_medium = 2131296445;
			
			// aapt resource value: 0x7f0900be
			public const int mtrl_textinput_box_corner_radius_small = 2131296446;
			
			// aapt resource value: 0x7f0900bf
			public const int mtrl_textinput_box_label_cutout_padding = 2131296447;
			
			// aapt resource value: 0x7f0900c0
			public const int mtrl_textinput_box_padding_end = 2131296448;
			
			// aapt resource value: 0x7f0900c1
			public const int mtrl_textinput_box_stroke_width_default = 2131296449;
			
			// aapt resource value: 0x7f0900c2
			public const int mtrl_textinput_box_stroke_width_focused = 2131296450;
			
			// aapt resource value: 0x7f0900c3
			public const int mtrl_textinput_outline_box_expanded_padding = 2131296451;
			
			// aapt resource value: 0x7f0900c4
			public const int mtrl_toolbar_default_height = 2131296452;
			
			// aapt resource value: 0x7f0900d0
			public const int notification_action_icon_size = 2131296464;
			
			// aapt resource value: 0x7f0900d1
			public const int notification_action_text_size = 2131296465;
			
			// aapt resource value: 0x7f0900d2
			public const int notification_big_circle_margin = 2131296466;
			
			// aapt resource value: 0x7f0900c6
			public const int notification_content_margin_start = 2131296454;
			
			// aapt resource value: 0x7f0900d3
			public const int notification_large_icon_height = 2131296467;
			
			// aapt resource value: 0x7f0900d4
			public const int notification_large_icon_width = 2131296468;
			
			// aapt resource value: 0x7f0900c7
			public const int notification_main_column_padding_top = 2131296455;
			
			// aapt resource value: 0x7f0900c8
			public const int notification_media_narrow_margin = 2131296456;
			
			// aapt resource value: 0x7f0900d5
			public const int notification_right_icon_size = 2131296469;
			
			// aapt resource value: 0x7f0900c5
			public const int notification_right_side_padding_top = 2131296453;
			
			// aapt resource value: 0x7f0900d6
			public const int notification_small_icon_background_padding = 2131296470;
			
			// aapt resource value: 0x7f0900d7
			public const int notification_small_icon_size_as_large = 2131296471;
			
			// aapt resource value: 0x7f0900d8
			public const int notification_subtext_size = 2131296472;
			
			// aapt resource value: 0x7f0900d9
			public const int notification_top_pad = 2131296473;
			
			// aapt resource value: 0x7f0900da
			public const int notification_top_pad_large_text = 2131296474;
			
			// aapt resource value: 0x7f090065
			public const int subtitle_corner_radius = 2131296357;
			
			// aapt resource value: 0x7f090066
			public const int subtitle_outline_width = 2131296358;
			
			// aapt resource value: 0x7f090067
			public const int subtitle_shadow_offset = 2131296359;
			
			// aapt resource value: 0x7f090068
			public const int subtitle_shadow_radius = 2131296360;
			
			// aapt resource value: 0x7f0900df
			public const int tab_label = 2131296479;
			
			// aapt resource value: 0x7f0900dd
			public const int tab_max_width = 2131296477;
			
			// aapt resource value: 0x7f0900de
			public const int tab_padding_bottom = 2131296478;
			
			// aapt resource value: 0x7f09005d
			public const int tooltip_corner_radius = 2131296349;
			
			// aapt resource value: 0x7f09005e
			public const int tooltip_horizontal_padding = 2131296350;
			
			// aapt resource value: 0x7f09005f
			public const int tooltip_margin = 2131296351;
			
			// aapt resource value: 0x7f090060
			public const int tooltip_precise_anchor_extra_offset = 2131296352;
			
			// aapt resource value: 0x7f090061
			public const int tooltip_precise_anchor_threshold = 2131296353;
			
			// aapt resource value: 0x7f090062
			public const int tooltip_vertical_padding = 2131296354;
			
			// aapt resource value: 0x7f090063
			public const int tooltip_y_offset_non_touch = 2131296355;
			
			// aapt resource value: 0x7f090064
			public const int tooltip_y_offset_touch = 2131296356;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
	}
}
#pragma warning restore 1591
