#pragma warning disable 1591

namespace GARDANIA.RegoCheck.Droid {
    
    
    /// <summary>
    ///  Mapping of all of the resources (strings, entities, etc.) that can be used in the application.
    /// </summary>
    public partial class Resource {
        /// <summary>
        ///  Optional mapping to facilitate referencing the Assets from Xamarin.Android
        /// </summary>
        public class Drawable {
            
            public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
            
            public const int abc_action_bar_item_background_material = 2130837505;
            
            public const int abc_btn_borderless_material = 2130837506;
            
            public const int abc_btn_check_material = 2130837507;
            
            public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
            
            public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
            
            public const int abc_btn_colored_material = 2130837510;
            
            public const int abc_btn_default_mtrl_shape = 2130837511;
            
            public const int abc_btn_radio_material = 2130837512;
            
            public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
            
            public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
            
            public const int abc_btn_switch_to_on_mtrl_00001 = 2130837515;
            
            public const int abc_btn_switch_to_on_mtrl_00012 = 2130837516;
            
            public const int abc_cab_background_internal_bg = 2130837517;
            
            public const int abc_cab_background_top_material = 2130837518;
            
            public const int abc_cab_background_top_mtrl_alpha = 2130837519;
            
            public const int abc_control_background_material = 2130837520;
            
            public const int abc_dialog_material_background = 2130837521;
            
            public const int abc_edit_text_material = 2130837522;
            
            public const int abc_ic_ab_back_material = 2130837523;
            
            public const int abc_ic_arrow_drop_right_black_24dp = 2130837524;
            
            public const int abc_ic_clear_material = 2130837525;
            
            public const int abc_ic_commit_search_api_mtrl_alpha = 2130837526;
            
            public const int abc_ic_go_search_api_material = 2130837527;
            
            public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837528;
            
            public const int abc_ic_menu_cut_mtrl_alpha = 2130837529;
            
            public const int abc_ic_menu_overflow_material = 2130837530;
            
            public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837531;
            
            public const int abc_ic_menu_selectall_mtrl_alpha = 2130837532;
            
            public const int abc_ic_menu_share_mtrl_alpha = 2130837533;
            
            public const int abc_ic_search_api_material = 2130837534;
            
            public const int abc_ic_star_black_16dp = 2130837535;
            
            public const int abc_ic_star_black_36dp = 2130837536;
            
            public const int abc_ic_star_black_48dp = 2130837537;
            
            public const int abc_ic_star_half_black_16dp = 2130837538;
            
            public const int abc_ic_star_half_black_36dp = 2130837539;
            
            public const int abc_ic_star_half_black_48dp = 2130837540;
            
            public const int abc_ic_voice_search_api_material = 2130837541;
            
            public const int abc_item_background_holo_dark = 2130837542;
            
            public const int abc_item_background_holo_light = 2130837543;
            
            public const int abc_list_divider_material = 2130837544;
            
            public const int abc_list_divider_mtrl_alpha = 2130837545;
            
            public const int abc_list_focused_holo = 2130837546;
            
            public const int abc_list_longpressed_holo = 2130837547;
            
            public const int abc_list_pressed_holo_dark = 2130837548;
            
            public const int abc_list_pressed_holo_light = 2130837549;
            
            public const int abc_list_selector_background_transition_holo_dark = 2130837550;
            
            public const int abc_list_selector_background_transition_holo_light = 2130837551;
            
            public const int abc_list_selector_disabled_holo_dark = 2130837552;
            
            public const int abc_list_selector_disabled_holo_light = 2130837553;
            
            public const int abc_list_selector_holo_dark = 2130837554;
            
            public const int abc_list_selector_holo_light = 2130837555;
            
            public const int abc_menu_hardkey_panel_mtrl_mult = 2130837556;
            
            public const int abc_popup_background_mtrl_mult = 2130837557;
            
            public const int abc_ratingbar_indicator_material = 2130837558;
            
            public const int abc_ratingbar_material = 2130837559;
            
            public const int abc_ratingbar_small_material = 2130837560;
            
            public const int abc_scrubber_control_off_mtrl_alpha = 2130837561;
            
            public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837562;
            
            public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837563;
            
            public const int abc_scrubber_primary_mtrl_alpha = 2130837564;
            
            public const int abc_scrubber_track_mtrl_alpha = 2130837565;
            
            public const int abc_seekbar_thumb_material = 2130837566;
            
            public const int abc_seekbar_tick_mark_material = 2130837567;
            
            public const int abc_seekbar_track_material = 2130837568;
            
            public const int abc_spinner_mtrl_am_alpha = 2130837569;
            
            public const int abc_spinner_textfield_background_material = 2130837570;
            
            public const int abc_switch_thumb_material = 2130837571;
            
            public const int abc_switch_track_mtrl_alpha = 2130837572;
            
            public const int abc_tab_indicator_material = 2130837573;
            
            public const int abc_tab_indicator_mtrl_alpha = 2130837574;
            
            public const int abc_text_cursor_material = 2130837575;
            
            public const int abc_text_select_handle_left_mtrl_dark = 2130837576;
            
            public const int abc_text_select_handle_left_mtrl_light = 2130837577;
            
            public const int abc_text_select_handle_middle_mtrl_dark = 2130837578;
            
            public const int abc_text_select_handle_middle_mtrl_light = 2130837579;
            
            public const int abc_text_select_handle_right_mtrl_dark = 2130837580;
            
            public const int abc_text_select_handle_right_mtrl_light = 2130837581;
            
            public const int abc_textfield_activated_mtrl_alpha = 2130837582;
            
            public const int abc_textfield_default_mtrl_alpha = 2130837583;
            
            public const int abc_textfield_search_activated_mtrl_alpha = 2130837584;
            
            public const int abc_textfield_search_default_mtrl_alpha = 2130837585;
            
            public const int abc_textfield_search_material = 2130837586;
            
            public const int abc_vector_test = 2130837587;
            
            public const int apptheme_btn_default_disabled_focused_holo_light = 2130837588;
            
            public const int apptheme_btn_default_disabled_holo_light = 2130837589;
            
            public const int apptheme_btn_default_focused_holo_light = 2130837590;
            
            public const int apptheme_btn_default_normal_holo_light = 2130837591;
            
            public const int apptheme_btn_default_pressed_holo_light = 2130837592;
            
            public const int apptheme_textfield_activated_holo_dark = 2130837593;
            
            public const int apptheme_textfield_default_holo_dark = 2130837594;
            
            public const int apptheme_textfield_disabled_focused_holo_dark = 2130837595;
            
            public const int apptheme_textfield_disabled_holo_dark = 2130837596;
            
            public const int apptheme_textfield_focused_holo_dark = 2130837597;
            
            public const int avd_hide_password = 2130837598;
            
            public const int avd_hide_password_1 = 2130837675;
            
            public const int avd_hide_password_2 = 2130837676;
            
            public const int avd_hide_password_3 = 2130837677;
            
            public const int avd_show_password = 2130837599;
            
            public const int avd_show_password_1 = 2130837678;
            
            public const int avd_show_password_2 = 2130837679;
            
            public const int avd_show_password_3 = 2130837680;
            
            public const int btn_green_background = 2130837600;
            
            public const int btn_orange_background = 2130837601;
            
            public const int btn_gardania_primary = 2130837602;
            
            public const int btn_white_background = 2130837603;
            
            public const int button_sync = 2130837604;
            
            public const int calendar_plus = 2130837605;
            
            public const int design_bottom_navigation_item_background = 2130837606;
            
            public const int design_fab_background = 2130837607;
            
            public const int design_ic_visibility = 2130837608;
            
            public const int design_ic_visibility_off = 2130837609;
            
            public const int design_password_eye = 2130837610;
            
            public const int design_snackbar_background = 2130837611;
            
            public const int divider = 2130837612;
            
            public const int divider_drawable = 2130837613;
            
            public const int divider_shape = 2130837614;
            
            public const int edittext_bg_white = 2130837615;
            
            public const int footerend = 2130837616;
            
            public const int footermid = 2130837617;
            
            public const int footerstart = 2130837618;
            
            public const int green_btn_default_disabled_focused_holo_light = 2130837619;
            
            public const int green_btn_default_disabled_holo_light = 2130837620;
            
            public const int green_btn_default_focused_holo_light = 2130837621;
            
            public const int green_btn_default_normal_holo_light = 2130837622;
            
            public const int green_btn_default_pressed_holo_light = 2130837623;
            
            public const int headerend = 2130837624;
            
            public const int headerstart = 2130837625;
            
            public const int ic_alert = 2130837626;
            
            public const int ic_arrow_back_white = 2130837627;
            
            public const int ic_border_color = 2130837628;
            
            public const int ic_close_circle_outline = 2130837629;
            
            public const int ic_delete = 2130837630;
            
            public const int ic_dots_vertical = 2130837631;
            
            public const int ic_drawer_dark = 2130837632;
            
            public const int ic_drawer_light = 2130837633;
            
            public const int ic_errorstatus = 2130837634;
            
            public const int ic_history = 2130837635;
            
            public const int ic_home = 2130837636;
            
            public const int ic_magnify = 2130837637;
            
            public const int ic_menu_white = 2130837638;
            
            public const int ic_mtrl_chip_checked_black = 2130837639;
            
            public const int ic_mtrl_chip_checked_circle = 2130837640;
            
            public const int ic_mtrl_chip_close_circle = 2130837641;
            
            public const int ic_star = 2130837642;
            
            public const int ic_star_grey = 2130837643;
            
            public const int ic_star_outline = 2130837644;
            
            public const int ic_successstatus = 2130837645;
            
            public const int Icon = 2130837646;
            
            public const int menu_background = 2130837647;
            
            public const int menu_selected_background = 2130837648;
            
            public const int menu_unselected_background = 2130837649;
            
            public const int mtrl_snackbar_background = 2130837650;
            
            public const int mtrl_tabs_default_indicator = 2130837651;
            
            public const int navigation_empty_icon = 2130837652;
            
            public const int notification_action_background = 2130837653;
            
            public const int notification_bg = 2130837654;
            
            public const int notification_bg_low = 2130837655;
            
            public const int notification_bg_low_normal = 2130837656;
            
            public const int notification_bg_low_pressed = 2130837657;
            
            public const int notification_bg_normal = 2130837658;
            
            public const int notification_bg_normal_pressed = 2130837659;
            
            public const int notification_icon_background = 2130837660;
            
            public const int notification_template_icon_bg = 2130837673;
            
            public const int notification_template_icon_low_bg = 2130837674;
            
            public const int notification_tile_bg = 2130837661;
            
            public const int notify_panel_notification_icon_bg = 2130837662;
            
            public const int orange_btn_default_disabled_focused_holo_light = 2130837663;
            
            public const int orange_btn_default_disabled_holo_light = 2130837664;
            
            public const int orange_btn_default_focused_holo_light = 2130837665;
            
            public const int orange_btn_default_normal_holo_light = 2130837666;
            
            public const int orange_btn_default_pressed_holo_light = 2130837667;
            
            public const int roundedbg = 2130837668;
            
            public const int roundedbgdark = 2130837669;
            
            public const int splash = 2130837670;
            
            public const int x_markink = 2130837681;
            
            public const int left_white_arrow = 2130837682;
            
            public const int tooltip_frame_dark = 2130837671;
            
            public const int tooltip_frame_light = 2130837672;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        /// <summary>
        ///  Optional mapping to facilitate referencing the Assets from Xamarin.Android
        /// </summary>
        public class Id {
            
            public const int ALT = 2131361851;
            
            public const int CTRL = 2131361852;
            
            public const int DayHours = 2131361899;
            
            public const int DeleteInformation = 2131361973;
            
            public const int EditInformation = 2131361971;
            
            public const int FUNCTION = 2131361853;
            
            public const int META = 2131361854;
            
            public const int MvvmCrossTagId = 2131361828;
            
            public const int MvxBindingTagUnique = 2131361829;
            
            public const int MvxListView = 2131361974;
            
            public const int NightHours = 2131361900;
            
            public const int PlateSearch = 2131362024;
            
            public const int SHIFT = 2131361855;
            
            public const int SYM = 2131361856;
            
            public const int TotalHours = 2131361901;
            
            public const int TrainerHours = 2131361902;
            
            public const int VINSearch = 2131362025;
            
            public const int ViewTermsButton = 2131361957;
            
            public const int action0 = 2131361992;
            
            public const int action_bar = 2131361939;
            
            public const int action_bar_activity_content = 2131361793;
            
            public const int action_bar_container = 2131361938;
            
            public const int action_bar_root = 2131361934;
            
            public const int action_bar_spinner = 2131361794;
            
            public const int action_bar_subtitle = 2131361904;
            
            public const int action_bar_title = 2131361903;
            
            public const int action_container = 2131361989;
            
            public const int action_context_bar = 2131361940;
            
            public const int action_divider = 2131361996;
            
            public const int action_image = 2131361990;
            
            public const int action_menu_divider = 2131361795;
            
            public const int action_menu_presenter = 2131361796;
            
            public const int action_mode_bar = 2131361936;
            
            public const int action_mode_bar_stub = 2131361935;
            
            public const int action_mode_close_button = 2131361905;
            
            public const int action_text = 2131361991;
            
            public const int actions = 2131362005;
            
            public const int activity_chooser_view_content = 2131361906;
            
            public const int add = 2131361840;
            
            public const int addcoireminderbutton = 2131362023;
            
            public const int addfavourite = 2131362030;
            
            public const int addreminderbutton = 2131362021;
            
            public const int alertTitle = 2131361925;
            
            public const int all = 2131361894;
            
            public const int always = 2131361857;
            
            public const int async = 2131361895;
            
            public const int auto = 2131361871;
            
            public const int beginning = 2131361848;
            
            public const int blocking = 2131361896;
            
            public const int bottom = 2131361862;
            
            public const int buttonPanel = 2131361912;
            
            public const int cancel_action = 2131361993;
            
            public const int center = 2131361870;
            
            public const int center_horizontal = 2131361875;
            
            public const int center_vertical = 2131361876;
            
            public const int checkbox = 2131361932;
            
            public const int chronometer = 2131362001;
            
            public const int clear = 2131362029;
            
            public const int clip_horizontal = 2131361891;
            
            public const int clip_vertical = 2131361892;
            
            public const int collapseActionView = 2131361858;
            
            public const int container = 2131361960;
            
            public const int content = 2131361928;
            
            public const int contentPanel = 2131361915;
            
            public const int content_frame = 2131361977;
            
            public const int coordinator = 2131361961;
            
            public const int custom = 2131361922;
            
            public const int customPanel = 2131361921;
            
            public const int decor_content_parent = 2131361937;
            
            public const int default_activity_button = 2131361909;
            
            public const int delete = 2131361972;
            
            public const int design_bottom_sheet = 2131361963;
            
            public const int design_menu_item_action_area = 2131361968;
            
            public const int design_menu_item_action_area_stub = 2131361967;
            
            public const int design_menu_item_text = 2131361966;
            
            public const int design_navigation_view = 2131361965;
            
            public const int disableHome = 2131361833;
            
            public const int drawer_layout = 2131361976;
            
            public const int edit = 2131361970;
            
            public const int edit_query = 2131361941;
            
            public const int emptyView = 2131361975;
            
            public const int end = 2131361849;
            
            public const int end_padder = 2131362007;
            
            public const int enterAlways = 2131361864;
            
            public const int enterAlwaysCollapsed = 2131361865;
            
            public const int exitUntilCollapsed = 2131361866;
            
            public const int expand_activities_button = 2131361907;
            
            public const int expanded_menu = 2131361931;
            
            public const int fill = 2131361888;
            
            public const int fill_horizontal = 2131361893;
            
            public const int fill_vertical = 2131361877;
            
            public const int filled = 2131361889;
            
            public const int @fixed = 2131361886;
            
            public const int forever = 2131361897;
            
            public const int ghost_view = 2131361802;
            
            public const int group_divider = 2131361927;
            
            public const int home = 2131361797;
            
            public const int homeAsUp = 2131361834;
            
            public const int icon = 2131361911;
            
            public const int icon_group = 2131362006;
            
            public const int ifRoom = 2131361859;
            
            public const int image = 2131361908;
            
            public const int info = 2131362002;
            
            public const int italic = 2131361898;
            
            public const int itemMenuButton = 2131362200;
            
            public const int item_touch_helper_previous_elevation = 2131361792;
            
            public const int labeled = 2131361872;
            
            public const int lambutton = 2131362012;
            
            public const int largeLabel = 2131361959;
            
            public const int left = 2131361878;
            
            public const int left_drawer = 2131361981;
            
            public const int left_drawer_main = 2131361978;
            
            public const int line1 = 2131361820;
            
            public const int line3 = 2131361821;
            
            public const int listMode = 2131361830;
            
            public const int list_item = 2131361910;
            
            public const int llMenuItem = 2131361982;
            
            public const int llTopMenuArea = 2131361979;
            
            public const int loadingImage = 2131361987;
            
            public const int loadingProgressBar = 2131361985;
            
            public const int loadingProgressWheel = 2131361988;
            
            public const int masked = 2131362028;
            
            public const int media_actions = 2131361995;
            
            public const int menu_image = 2131361983;
            
            public const int message = 2131361954;
            
            public const int middle = 2131361850;
            
            public const int mini = 2131361883;
            
            public const int mtrl_child_content_container = 2131361812;
            
            public const int mtrl_internal_children_alpha_tag = 2131361813;
            
            public const int multiply = 2131361841;
            
            public const int navigation_header_container = 2131361964;
            
            public const int never = 2131361860;
            
            public const int none = 2131361835;
            
            public const int normal = 2131361831;
            
            public const int notification_background = 2131362004;
            
            public const int notification_main_column = 2131361998;
            
            public const int notification_main_column_container = 2131361997;
            
            public const int outline = 2131361890;
            
            public const int overview_coordinator_layout = 2131361955;
            
            public const int parallax = 2131361881;
            
            public const int parentPanel = 2131361914;
            
            public const int parent_matrix = 2131361803;
            
            public const int pin = 2131361882;
            
            public const int progress_circular = 2131361798;
            
            public const int progress_horizontal = 2131361799;
            
            public const int radio = 2131361933;
            
            public const int removefavourite = 2131362031;
            
            public const int right = 2131361879;
            
            public const int right_icon = 2131362003;
            
            public const int right_side = 2131361999;
            
            public const int save_image_matrix = 2131361804;
            
            public const int save_non_transition_alpha = 2131361805;
            
            public const int save_scale_type = 2131361806;
            
            public const int screen = 2131361842;
            
            public const int scroll = 2131361867;
            
            public const int scrollIndicatorDown = 2131361920;
            
            public const int scrollIndicatorUp = 2131361916;
            
            public const int scrollView = 2131361917;
            
            public const int scrollable = 2131361887;
            
            public const int search_badge = 2131361943;
            
            public const int search_bar = 2131361942;
            
            public const int search_button = 2131361944;
            
            public const int search_close_btn = 2131361949;
            
            public const int search_edit_frame = 2131361945;
            
            public const int search_go_btn = 2131361951;
            
            public const int search_mag_icon = 2131361946;
            
            public const int search_plate = 2131361947;
            
            public const int search_src_text = 2131361948;
            
            public const int search_voice_btn = 2131361952;
            
            public const int select_dialog_listview = 2131361953;
            
            public const int selected = 2131361873;
            
            public const int shortcut = 2131361929;
            
            public const int showCustom = 2131361836;
            
            public const int showHome = 2131361837;
            
            public const int showTitle = 2131361838;
            
            public const int smallLabel = 2131361958;
            
            public const int snackbar_action = 2131361814;
            
            public const int snackbar_text = 2131361815;
            
            public const int snap = 2131361868;
            
            public const int snapMargins = 2131361869;
            
            public const int spacer = 2131361913;
            
            public const int split_action_bar = 2131361800;
            
            public const int src_atop = 2131361843;
            
            public const int src_in = 2131361844;
            
            public const int src_over = 2131361845;
            
            public const int start = 2131361880;
            
            public const int status_bar_latest_event_content = 2131361994;
            
            public const int stretch = 2131361885;
            
            public const int submenuarrow = 2131361930;
            
            public const int submit_area = 2131361950;
            
            public const int tabMode = 2131361832;
            
            public const int tag_transition_group = 2131361822;
            
            public const int tag_unhandled_key_event_manager = 2131361823;
            
            public const int tag_unhandled_key_listeners = 2131361824;
            
            public const int text = 2131361825;
            
            public const int text2 = 2131361826;
            
            public const int textSpacerNoButtons = 2131361919;
            
            public const int textSpacerNoTitle = 2131361918;
            
            public const int textStart = 2131361884;
            
            public const int textViewStatus = 2131361986;
            
            public const int text_input_password_toggle = 2131361969;
            
            public const int textinput_counter = 2131361816;
            
            public const int textinput_error = 2131361817;
            
            public const int textinput_helper_text = 2131361818;
            
            public const int time = 2131362000;
            
            public const int title = 2131361827;
            
            public const int titleDividerNoCustom = 2131361926;
            
            public const int title_template = 2131361924;
            
            public const int toolbar = 2131361956;
            
            public const int top = 2131361863;
            
            public const int topPanel = 2131361923;
            
            public const int touch_outside = 2131361962;
            
            public const int transition_current_scene = 2131361807;
            
            public const int transition_layout_save = 2131361808;
            
            public const int transition_position = 2131361809;
            
            public const int transition_scene_layoutid_cache = 2131361810;
            
            public const int transition_transform = 2131361811;
            
            public const int tvAppName = 2131361980;
            
            public const int tvMenuText = 2131361984;
            
            public const int txtATM = 2131362017;
            
            public const int txtCOIEOTExpiry = 2131362022;
            
            public const int txtDescription = 2131362010;
            
            public const int txtExpiry = 2131362020;
            
            public const int txtGCM = 2131362016;
            
            public const int txtGVM = 2131362015;
            
            public const int txtLAM = 2131362011;
            
            public const int txtNRTC = 2131362019;
            
            public const int txtPlateNumber = 2131362008;
            
            public const int txtPurposeOfUse = 2131362013;
            
            public const int txtStatus = 2131362014;
            
            public const int txtTARE = 2131362018;
            
            public const int txtVin = 2131362009;
            
            public const int uniform = 2131361846;
            
            public const int unlabeled = 2131361874;
            
            public const int up = 2131361801;
            
            public const int upgradebutton = 2131362026;
            
            public const int useLogo = 2131361839;
            
            public const int view_offset_helper = 2131361819;
            
            public const int visible = 2131362027;
            
            public const int withText = 2131361861;
            
            public const int wrap_content = 2131361847;
            
            public const int acceptTermsButton = 2131362032;
            
            public const int action_addFavourite = 2131362035;
            
            public const int action_clearHistory = 2131362036;
            
            public const int action_removeFavourite = 2131362037;
            
            public const int AppDrawerLayout = 2131362038;
            
            public const int appDrawerMenu = 2131362039;
            
            public const int atmEntry = 2131362040;
            
            public const int coiExpiryEntry = 2131362041;
            
            public const int content_fragment = 2131362042;
            
            public const int declineTermsButton = 2131362043;
            
            public const int descriptionEntry = 2131362044;
            
            public const int edtPlateSearch = 2131362045;
            
            public const int edtVinSearch = 2131362046;
            
            public const int expiryEntry = 2131362047;
            
            public const int favouriteToolBar = 2131362048;
            
            public const int gcmEntry = 2131362049;
            
            public const int gvmEntry = 2131362050;
            
            public const int info_online_services = 2131362051;
            
            public const int lamEntry = 2131362052;
            
            public const int lnkviewhistory = 2131362053;
            
            public const int nrtcEntry = 2131362054;
            
            public const int plateNumberEntry = 2131362055;
            
            public const int purposeOfUseEntry = 2131362056;
            
            public const int regoCheckButton = 2131362057;
            
            public const int regoStatusBoolEntry = 2131362058;
            
            public const int renewNowButton = 2131362059;
            
            public const int searchButton = 2131362060;
            
            public const int searchHistoryListRecycleView = 2131362061;
            
            public const int searchResultAddReminderButton = 2131362062;
            
            public const int searchResultCancelButton = 2131362063;
            
            public const int tareEntry = 2131362064;
            
            public const int viewLAMRulesButton = 2131362066;
            
            public const int viewTermsOfUseButton = 2131362067;
            
            public const int vinNumberEntry = 2131362068;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        /// <summary>
        ///  Optional mapping to facilitate referencing the Assets from Xamarin.Android
        /// </summary>
        public class Integer {
            
            public const int abc_config_activityDefaultDur = 2131689472;
            
            public const int abc_config_activityShortDur = 2131689473;
            
            public const int app_bar_elevation_anim_duration = 2131689477;
            
            public const int bottom_sheet_slide_duration = 2131689478;
            
            public const int cancel_button_image_alpha = 2131689474;
            
            public const int config_tooltipAnimTime = 2131689475;
            
            public const int design_snackbar_text_max_lines = 2131689476;
            
            public const int design_tab_indicator_anim_duration_ms = 2131689479;
            
            public const int hide_password_duration = 2131689480;
            
            public const int mtrl_btn_anim_delay_ms = 2131689481;
            
            public const int mtrl_btn_anim_duration_ms = 2131689482;
            
            public const int mtrl_chip_anim_duration = 2131689483;
            
            public const int mtrl_tab_indicator_anim_duration_ms = 2131689484;
            
            public const int show_password_duration = 2131689485;
            
            public const int status_bar_notification_info_maxnum = 2131689486;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        /// <summary>
        ///  Optional mapping to facilitate referencing the Assets from Xamarin.Android
        /// </summary>
        public class Interpolator {
            
            public const int mtrl_fast_out_linear_in = 2131165184;
            
            public const int mtrl_fast_out_slow_in = 2131165185;
            
            public const int mtrl_linear = 2131165186;
            
            public const int mtrl_linear_out_slow_in = 2131165187;
            
            static Interpolator() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Interpolator() {
            }
        }
        
        /// <summary>
        ///  Optional mapping to facilitate referencing the Assets from Xamarin.Android
        /// </summary>
        public class Layout {
            
            public const int abc_action_bar_title_item = 2130968576;
            
            public const int abc_action_bar_up_container = 2130968577;
            
            public const int abc_action_menu_item_layout = 2130968578;
            
            public const int abc_action_menu_layout = 2130968579;
            
            public const int abc_action_mode_bar = 2130968580;
            
            public const int abc_action_mode_close_item_material = 2130968581;
            
            public const int abc_activity_chooser_view = 2130968582;
            
            public const int abc_activity_chooser_view_list_item = 2130968583;
            
            public const int abc_alert_dialog_button_bar_material = 2130968584;
            
            public const int abc_alert_dialog_material = 2130968585;
            
            public const int abc_alert_dialog_title_material = 2130968586;
            
            public const int abc_cascading_menu_item_layout = 2130968587;
            
            public const int abc_dialog_title_material = 2130968588;
            
            public const int abc_expanded_menu_layout = 2130968589;
            
            public const int abc_list_menu_item_checkbox = 2130968590;
            
            public const int abc_list_menu_item_icon = 2130968591;
            
            public const int abc_list_menu_item_layout = 2130968592;
            
            public const int abc_list_menu_item_radio = 2130968593;
            
            public const int abc_popup_menu_header_item_layout = 2130968594;
            
            public const int abc_popup_menu_item_layout = 2130968595;
            
            public const int abc_screen_content_include = 2130968596;
            
            public const int abc_screen_simple = 2130968597;
            
            public const int abc_screen_simple_overlay_action_mode = 2130968598;
            
            public const int abc_screen_toolbar = 2130968599;
            
            public const int abc_search_dropdown_item_icons_2line = 2130968600;
            
            public const int abc_search_view = 2130968601;
            
            public const int abc_select_dialog_material = 2130968602;
            
            public const int abc_tooltip = 2130968603;
            
            public const int AcceptTermsView = 2130968604;
            
            public const int design_bottom_navigation_item = 2130968605;
            
            public const int design_bottom_sheet_dialog = 2130968606;
            
            public const int design_layout_snackbar = 2130968607;
            
            public const int design_layout_snackbar_include = 2130968608;
            
            public const int design_layout_tab_icon = 2130968609;
            
            public const int design_layout_tab_text = 2130968610;
            
            public const int design_menu_item_action_area = 2130968611;
            
            public const int design_navigation_item = 2130968612;
            
            public const int design_navigation_item_header = 2130968613;
            
            public const int design_navigation_item_separator = 2130968614;
            
            public const int design_navigation_item_subheader = 2130968615;
            
            public const int design_navigation_menu = 2130968616;
            
            public const int design_navigation_menu_item = 2130968617;
            
            public const int design_text_input_password_icon = 2130968618;
            
            public const int FavouriteOptionsDialog = 2130968619;
            
            public const int FavouritesListView = 2130968620;
            
            public const int HomeView = 2130968621;
            
            public const int item_favourite = 2130968622;
            
            public const int item_menu = 2130968623;
            
            public const int item_searchautocomplete_plate = 2130968624;
            
            public const int item_searchautocomplete_vin = 2130968625;
            
            public const int item_searchhistory = 2130968626;
            
            public const int LandingView = 2130968627;
            
            public const int loading = 2130968628;
            
            public const int loadingimage = 2130968629;
            
            public const int loadingprogress = 2130968630;
            
            public const int mtrl_layout_snackbar = 2130968631;
            
            public const int mtrl_layout_snackbar_include = 2130968632;
            
            public const int notification_action = 2130968633;
            
            public const int notification_action_tombstone = 2130968634;
            
            public const int notification_media_action = 2130968635;
            
            public const int notification_media_cancel_action = 2130968636;
            
            public const int notification_template_big_media = 2130968637;
            
            public const int notification_template_big_media_custom = 2130968638;
            
            public const int notification_template_big_media_narrow = 2130968639;
            
            public const int notification_template_big_media_narrow_custom = 2130968640;
            
            public const int notification_template_custom_big = 2130968641;
            
            public const int notification_template_icon_group = 2130968642;
            
            public const int notification_template_lines_media = 2130968643;
            
            public const int notification_template_media = 2130968644;
            
            public const int notification_template_media_custom = 2130968645;
            
            public const int notification_template_part_chronometer = 2130968646;
            
            public const int notification_template_part_time = 2130968647;
            
            public const int SearchHistoryListView = 2130968648;
            
            public const int SearchHistoryOptionsDialog = 2130968649;
            
            public const int SearchResultView = 2130968650;
            
            public const int SearchView = 2130968651;
            
            public const int select_dialog_item_material = 2130968652;
            
            public const int select_dialog_multichoice_material = 2130968653;
            
            public const int select_dialog_singlechoice_material = 2130968654;
            
            public const int SplashScreen = 2130968655;
            
            public const int support_simple_spinner_dropdown_item = 2130968656;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        /// <summary>
        ///  Optional mapping to facilitate referencing the Assets from Xamarin.Android
        /// </summary>
        public class String {
            
            public const int app_name = 2131623936;
            
            public const int drawer_close = 2131623937;
            
            public const int drawer_open = 2131623938;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        /// <summary>
        ///  Optional mapping to facilitate referencing the Assets from Xamarin.Android
        /// </summary>
        public class Menu {
            
            public const int clear_menu = 2131755008;
            
            public const int favourite_disabled_menu = 2131755009;
            
            public const int favourite_enabled_menu = 2131755010;
            
            static Menu() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu() {
            }
        }
        
        /// <summary>
        ///  Optional mapping to facilitate referencing the Assets from Xamarin.Android
        /// </summary>
        public class Mipmap {
            
            public const int ic_launcher = 2130903040;
            
            public const int icon_menu = 2130903041;
            
            static Mipmap() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Mipmap() {
            }
        }
    }
}
#pragma warning restore 1591
