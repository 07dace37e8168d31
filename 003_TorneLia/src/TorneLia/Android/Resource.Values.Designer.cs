#pragma warning disable 1591

namespace TorneLia.Android {
	
	
	public partial class Resource {
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_action_bar_item_background_material = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_btn_borderless_material = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_btn_check_material = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_btn_colored_material = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_default_mtrl_shape = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_radio_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_cab_background_internal_bg = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_cab_background_top_material = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_top_mtrl_alpha = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_control_background_material = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_dialog_material_background = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_edit_text_material = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_ic_ab_back_material = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_ic_arrow_drop_right_black_24dp = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_ic_clear_material = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_go_search_api_material = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_menu_overflow_material = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_share_mtrl_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_search_api_material = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_star_black_16dp = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_star_black_36dp = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_star_black_48dp = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_ic_star_half_black_16dp = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_ic_star_half_black_36dp = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_ic_star_half_black_48dp = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_ic_voice_search_api_material = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_item_background_holo_dark = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_item_background_holo_light = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_list_divider_mtrl_alpha = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_list_focused_holo = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_longpressed_holo = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_pressed_holo_dark = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_pressed_holo_light = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_selector_background_transition_holo_dark = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_selector_background_transition_holo_light = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_list_selector_disabled_holo_dark = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_list_selector_disabled_holo_light = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_list_selector_holo_dark = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_list_selector_holo_light = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_popup_background_mtrl_mult = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_ratingbar_indicator_material = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_ratingbar_material = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_ratingbar_small_material = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_scrubber_control_off_mtrl_alpha = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_scrubber_primary_mtrl_alpha = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_scrubber_track_mtrl_alpha = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_seekbar_thumb_material = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int abc_seekbar_tick_mark_material = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int abc_seekbar_track_material = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int abc_spinner_mtrl_am_alpha = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int abc_spinner_textfield_background_material = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int abc_switch_thumb_material = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int abc_switch_track_mtrl_alpha = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int abc_tab_indicator_material = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int abc_tab_indicator_mtrl_alpha = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int abc_text_cursor_material = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int abc_text_select_handle_left_mtrl_dark = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int abc_text_select_handle_left_mtrl_light = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int abc_text_select_handle_middle_mtrl_dark = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int abc_text_select_handle_middle_mtrl_light = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int abc_text_select_handle_right_mtrl_dark = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int abc_text_select_handle_right_mtrl_light = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int abc_textfield_activated_mtrl_alpha = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int abc_textfield_default_mtrl_alpha = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int abc_textfield_search_default_mtrl_alpha = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int abc_textfield_search_material = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int abc_vector_test = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int along_route_icon = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int arrow = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int autorefresh_01 = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int autorefresh_02 = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int autorefresh_03 = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int autorefresh_04 = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int autorefresh_05 = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int autorefresh_06 = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int autorefresh_07 = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int autorefresh_08 = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int autorefresh_09 = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int autorefresh_10 = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int autorefresh_11 = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int autorefresh_12 = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int autorefresh_13 = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int autorefresh_14 = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int autorefresh_15 = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int autorefresh_16 = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int autorefresh_17 = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int autorefresh_18 = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int autorefresh_19 = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int autorefresh_20 = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int autorefresh_21 = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int autorefresh_22 = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int autorefresh_23 = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int autorefresh_24 = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int autorefresh_25 = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int autorefresh_26 = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int autorefresh_27 = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int autorefresh_28 = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int autorefresh_29 = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int autorefresh_30 = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int autorefresh_31 = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int autorefresh_32 = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int autorefresh_33 = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int autorefresh_34 = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int autorefresh_35 = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int autorefresh_36 = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int autorefresh_37 = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int autorefresh_38 = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int autorefresh_39 = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int autorefresh_40 = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int autorefresh_41 = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int autorefresh_42 = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int autorefresh_43 = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int autorefresh_44 = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int autorefresh_45 = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int autorefresh_46 = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int autorefresh_47 = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int autorefresh_48 = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int autorefresh_49 = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int autorefresh_50 = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int autorefresh_51 = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int autorefresh_52 = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int autorefresh_53 = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int autorefresh_54 = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int autorefresh_55 = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int autorefresh_56 = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int autorefresh_57 = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int autorefresh_58 = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int autorefresh_59 = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int autorefresh_60 = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int autorefresh_61 = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int autorefresh_62 = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int autorefresh_63 = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int autorefresh_64 = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int autorefresh_65 = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int autorefresh_66 = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int autorefresh_67 = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int autorefresh_68 = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int autorefresh_69 = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int autorefresh_70 = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int autorefresh_71 = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int autorefresh_72 = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int autorefresh_73 = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int autorefresh_74 = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int autorefresh_75 = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int autorefresh_76 = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int autorefresh_77 = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int autorefresh_78 = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int autorefresh_79 = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int BE = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int belgium = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int braking_high = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int braking_low = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int braking_medium = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int card_group = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int check_act = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int check_desabled = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int checkbox_selector = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int close_thin_xhdpi = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int cluster = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int common_full_open_on_phone = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int common_google_signin_btn_icon_dark = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int common_google_signin_btn_icon_dark_focused = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int common_google_signin_btn_icon_dark_normal = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int common_google_signin_btn_icon_dark_normal_background = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int common_google_signin_btn_icon_disabled = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int common_google_signin_btn_icon_light = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int common_google_signin_btn_icon_light_focused = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int common_google_signin_btn_icon_light_normal = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int common_google_signin_btn_icon_light_normal_background = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int common_google_signin_btn_text_dark = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int common_google_signin_btn_text_dark_focused = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int common_google_signin_btn_text_dark_normal = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int common_google_signin_btn_text_dark_normal_background = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int common_google_signin_btn_text_disabled = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int common_google_signin_btn_text_light = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int common_google_signin_btn_text_light_focused = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int common_google_signin_btn_text_light_normal = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int common_google_signin_btn_text_light_normal_background = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int corner_button = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int corner_button_error = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int date_range = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int DE = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int down_arrow = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int down_arrow_2 = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int driver_perf = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int driver_performance_pin = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int ES = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int europe = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int FR = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int france = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int fuel_pump = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int full_screen = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int germany = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int googleg_disabled_color_18 = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int googleg_standard_color_18 = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int graph = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int home_button = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int ic_ab_back_holo_dark = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int ic_close_info_marker_big = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int ic_close_popup = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int ic_close_street_view = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int ic_journey_end = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int ic_journey_start = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int ic_launcher = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int ic_locked = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int ic_login = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int ic_logo = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int ic_phone = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int ic_ticked = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int ic_unticked = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int idling = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int IE = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int indiv_driver = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int indiv_vehicle = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int ireland = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int IT = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int italy = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int kinesis_background = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int live_map = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int lockedx = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int malaysia = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int map_uk = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int marker_view_background = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int menu_icon = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int ML = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int MY = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int near_location_icon = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int netherland = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int NL = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int notification_action_background = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int notification_bg = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int notification_bg_low = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int notification_bg_low_normal = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int notification_bg_low_pressed = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int notification_bg_normal = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int notification_bg_normal_pressed = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int notification_icon_background = 2130837756;
			
			// aapt resource value: 0x7f020151
			public const int notification_template_icon_bg = 2130837841;
			
			// aapt resource value: 0x7f020152
			public const int notification_template_icon_low_bg = 2130837842;
			
			// aapt resource value: 0x7f0200fd
			public const int notification_tile_bg = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int notify_panel_notification_icon_bg = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int pagination = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int pagination_active = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int phone_bg = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int pin_destination = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int pin_source = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int play = 2130837764;
			
			// aapt resource value: 0x7f020105
			public const int portugal = 2130837765;
			
			// aapt resource value: 0x7f020106
			public const int PT = 2130837766;
			
			// aapt resource value: 0x7f020107
			public const int rounded_corner = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int rounded_corner_red = 2130837768;
			
			// aapt resource value: 0x7f020109
			public const int sat_nav = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int Screen1 = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int Screen2 = 2130837771;
			
			// aapt resource value: 0x7f02010c
			public const int Screen3 = 2130837772;
			
			// aapt resource value: 0x7f02010d
			public const int Screen4 = 2130837773;
			
			// aapt resource value: 0x7f02010e
			public const int SE = 2130837774;
			
			// aapt resource value: 0x7f02010f
			public const int SG = 2130837775;
			
			// aapt resource value: 0x7f020110
			public const int singapore = 2130837776;
			
			// aapt resource value: 0x7f020111
			public const int slider = 2130837777;
			
			// aapt resource value: 0x7f020112
			public const int spain = 2130837778;
			
			// aapt resource value: 0x7f020113
			public const int speeding_high = 2130837779;
			
			// aapt resource value: 0x7f020114
			public const int speeding_low = 2130837780;
			
			// aapt resource value: 0x7f020115
			public const int speeding_medium = 2130837781;
			
			// aapt resource value: 0x7f020116
			public const int splash = 2130837782;
			
			// aapt resource value: 0x7f020117
			public const int splash_screen = 2130837783;
			
			// aapt resource value: 0x7f020118
			public const int staticspeedo_00 = 2130837784;
			
			// aapt resource value: 0x7f020119
			public const int staticspeedo_01 = 2130837785;
			
			// aapt resource value: 0x7f02011a
			public const int staticspeedo_02 = 2130837786;
			
			// aapt resource value: 0x7f02011b
			public const int staticspeedo_03 = 2130837787;
			
			// aapt resource value: 0x7f02011c
			public const int staticspeedo_04 = 2130837788;
			
			// aapt resource value: 0x7f02011d
			public const int staticspeedo_05 = 2130837789;
			
			// aapt resource value: 0x7f02011e
			public const int staticspeedo_06 = 2130837790;
			
			// aapt resource value: 0x7f02011f
			public const int staticspeedo_07 = 2130837791;
			
			// aapt resource value: 0x7f020120
			public const int staticspeedo_08 = 2130837792;
			
			// aapt resource value: 0x7f020121
			public const int staticspeedo_09 = 2130837793;
			
			// aapt resource value: 0x7f020122
			public const int staticspeedo_10 = 2130837794;
			
			// aapt resource value: 0x7f020123
			public const int staticspeedo_11 = 2130837795;
			
			// aapt resource value: 0x7f020124
			public const int staticspeedo_12 = 2130837796;
			
			// aapt resource value: 0x7f020125
			public const int staticspeedo_13 = 2130837797;
			
			// aapt resource value: 0x7f020126
			public const int staticspeedo_14 = 2130837798;
			
			// aapt resource value: 0x7f020127
			public const int staticspeedo_15 = 2130837799;
			
			// aapt resource value: 0x7f020128
			public const int staticspeedo_16 = 2130837800;
			
			// aapt resource value: 0x7f020129
			public const int staticspeedo_17 = 2130837801;
			
			// aapt resource value: 0x7f02012a
			public const int staticspeedo_18 = 2130837802;
			
			// aapt resource value: 0x7f02012b
			public const int staticspeedo_19 = 2130837803;
			
			// aapt resource value: 0x7f02012c
			public const int staticspeedo_20 = 2130837804;
			
			// aapt resource value: 0x7f02012d
			public const int staticspeedo_21 = 2130837805;
			
			// aapt resource value: 0x7f02012e
			public const int staticspeedo_22 = 2130837806;
			
			// aapt resource value: 0x7f02012f
			public const int staticspeedo_23 = 2130837807;
			
			// aapt resource value: 0x7f020130
			public const int staticspeedo_24 = 2130837808;
			
			// aapt resource value: 0x7f020131
			public const int staticspeedo_25 = 2130837809;
			
			// aapt resource value: 0x7f020132
			public const int staticspeedo_26 = 2130837810;
			
			// aapt resource value: 0x7f020133
			public const int staticspeedo_27 = 2130837811;
			
			// aapt resource value: 0x7f020134
			public const int staticspeedo_28 = 2130837812;
			
			// aapt resource value: 0x7f020135
			public const int staticspeedo_29 = 2130837813;
			
			// aapt resource value: 0x7f020136
			public const int staticspeedo_30 = 2130837814;
			
			// aapt resource value: 0x7f020137
			public const int staticspeedo_31 = 2130837815;
			
			// aapt resource value: 0x7f020138
			public const int staticspeedo_32 = 2130837816;
			
			// aapt resource value: 0x7f020139
			public const int staticspeedo_33 = 2130837817;
			
			// aapt resource value: 0x7f02013a
			public const int staticspeedo_34 = 2130837818;
			
			// aapt resource value: 0x7f02013b
			public const int staticspeedo_35 = 2130837819;
			
			// aapt resource value: 0x7f02013c
			public const int staticspeedo_36 = 2130837820;
			
			// aapt resource value: 0x7f02013d
			public const int staticspeedo_37 = 2130837821;
			
			// aapt resource value: 0x7f02013e
			public const int staticspeedo_38 = 2130837822;
			
			// aapt resource value: 0x7f02013f
			public const int staticspeedo_39 = 2130837823;
			
			// aapt resource value: 0x7f020140
			public const int staticspeedo_40 = 2130837824;
			
			// aapt resource value: 0x7f020141
			public const int staticspeedo_41 = 2130837825;
			
			// aapt resource value: 0x7f020142
			public const int staticspeedo_42 = 2130837826;
			
			// aapt resource value: 0x7f020143
			public const int staticspeedo_43 = 2130837827;
			
			// aapt resource value: 0x7f020144
			public const int staticspeedo_44 = 2130837828;
			
			// aapt resource value: 0x7f020145
			public const int staticspeedo_45 = 2130837829;
			
			// aapt resource value: 0x7f020146
			public const int staticspeedo_46 = 2130837830;
			
			// aapt resource value: 0x7f020147
			public const int staticspeedo_47 = 2130837831;
			
			// aapt resource value: 0x7f020148
			public const int staticspeedo_48 = 2130837832;
			
			// aapt resource value: 0x7f020149
			public const int staticspeedo_49 = 2130837833;
			
			// aapt resource value: 0x7f02014a
			public const int staticspeedo_50 = 2130837834;
			
			// aapt resource value: 0x7f02014b
			public const int tooltip_frame_dark = 2130837835;
			
			// aapt resource value: 0x7f02014c
			public const int tooltip_frame_light = 2130837836;
			
			// aapt resource value: 0x7f02014d
			public const int UK = 2130837837;
			
			// aapt resource value: 0x7f02014e
			public const int up_arrow = 2130837838;
			
			// aapt resource value: 0x7f02014f
			public const int white_back = 2130837839;
			
			// aapt resource value: 0x7f020150
			public const int white_screen = 2130837840;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f0d0030
			public const int ALT = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int CTRL = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int FUNCTION = 2131558450;
			
			// aapt resource value: 0x7f0d0033
			public const int META = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int SHIFT = 2131558452;
			
			// aapt resource value: 0x7f0d0035
			public const int SYM = 2131558453;
			
			// aapt resource value: 0x7f0d009c
			public const int action0 = 2131558556;
			
			// aapt resource value: 0x7f0d0065
			public const int action_bar = 2131558501;
			
			// aapt resource value: 0x7f0d0000
			public const int action_bar_activity_content = 2131558400;
			
			// aapt resource value: 0x7f0d0064
			public const int action_bar_container = 2131558500;
			
			// aapt resource value: 0x7f0d0060
			public const int action_bar_root = 2131558496;
			
			// aapt resource value: 0x7f0d0001
			public const int action_bar_spinner = 2131558401;
			
			// aapt resource value: 0x7f0d0044
			public const int action_bar_subtitle = 2131558468;
			
			// aapt resource value: 0x7f0d0043
			public const int action_bar_title = 2131558467;
			
			// aapt resource value: 0x7f0d0099
			public const int action_container = 2131558553;
			
			// aapt resource value: 0x7f0d0066
			public const int action_context_bar = 2131558502;
			
			// aapt resource value: 0x7f0d00a0
			public const int action_divider = 2131558560;
			
			// aapt resource value: 0x7f0d009a
			public const int action_image = 2131558554;
			
			// aapt resource value: 0x7f0d0002
			public const int action_menu_divider = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int action_menu_presenter = 2131558403;
			
			// aapt resource value: 0x7f0d0062
			public const int action_mode_bar = 2131558498;
			
			// aapt resource value: 0x7f0d0061
			public const int action_mode_bar_stub = 2131558497;
			
			// aapt resource value: 0x7f0d0045
			public const int action_mode_close_button = 2131558469;
			
			// aapt resource value: 0x7f0d009b
			public const int action_text = 2131558555;
			
			// aapt resource value: 0x7f0d00a9
			public const int actions = 2131558569;
			
			// aapt resource value: 0x7f0d0046
			public const int activity_chooser_view_content = 2131558470;
			
			// aapt resource value: 0x7f0d0025
			public const int @add = 2131558437;
			
			// aapt resource value: 0x7f0d008a
			public const int addressText = 2131558538;
			
			// aapt resource value: 0x7f0d0015
			public const int adjust_height = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int adjust_width = 2131558422;
			
			// aapt resource value: 0x7f0d0059
			public const int alertTitle = 2131558489;
			
			// aapt resource value: 0x7f0d00ba
			public const int alongRouteCheckBox = 2131558586;
			
			// aapt resource value: 0x7f0d00c0
			public const int alongRouteLayout = 2131558592;
			
			// aapt resource value: 0x7f0d0036
			public const int always = 2131558454;
			
			// aapt resource value: 0x7f0d003d
			public const int @async = 2131558461;
			
			// aapt resource value: 0x7f0d001a
			public const int auto = 2131558426;
			
			// aapt resource value: 0x7f0d0097
			public const int backButton = 2131558551;
			
			// aapt resource value: 0x7f0d0096
			public const int backContainer = 2131558550;
			
			// aapt resource value: 0x7f0d002d
			public const int beginning = 2131558445;
			
			// aapt resource value: 0x7f0d003e
			public const int blocking = 2131558462;
			
			// aapt resource value: 0x7f0d003b
			public const int bottom = 2131558459;
			
			// aapt resource value: 0x7f0d0074
			public const int bottomToolbar = 2131558516;
			
			// aapt resource value: 0x7f0d00c9
			public const int btnFacilities = 2131558601;
			
			// aapt resource value: 0x7f0d008c
			public const int btnGetDirections = 2131558540;
			
			// aapt resource value: 0x7f0d008b
			public const int btnLeaveComment = 2131558539;
			
			// aapt resource value: 0x7f0d00cc
			public const int btnNetwork = 2131558604;
			
			// aapt resource value: 0x7f0d00cf
			public const int btnNetworkOptions = 2131558607;
			
			// aapt resource value: 0x7f0d00c7
			public const int btnSearch = 2131558599;
			
			// aapt resource value: 0x7f0d0091
			public const int btnSubmitComment = 2131558545;
			
			// aapt resource value: 0x7f0d0088
			public const int buttonOptionsLayout = 2131558536;
			
			// aapt resource value: 0x7f0d004c
			public const int buttonPanel = 2131558476;
			
			// aapt resource value: 0x7f0d009d
			public const int cancel_action = 2131558557;
			
			// aapt resource value: 0x7f0d00b6
			public const int chbItemSelected = 2131558582;
			
			// aapt resource value: 0x7f0d005c
			public const int checkbox = 2131558492;
			
			// aapt resource value: 0x7f0d00a5
			public const int chronometer = 2131558565;
			
			// aapt resource value: 0x7f0d008f
			public const int close_button = 2131558543;
			
			// aapt resource value: 0x7f0d0094
			public const int close_fc_button = 2131558548;
			
			// aapt resource value: 0x7f0d0037
			public const int collapseActionView = 2131558455;
			
			// aapt resource value: 0x7f0d0081
			public const int common_loader = 2131558529;
			
			// aapt resource value: 0x7f0d004f
			public const int contentPanel = 2131558479;
			
			// aapt resource value: 0x7f0d007c
			public const int country_checkbox = 2131558524;
			
			// aapt resource value: 0x7f0d0056
			public const int custom = 2131558486;
			
			// aapt resource value: 0x7f0d0055
			public const int customPanel = 2131558485;
			
			// aapt resource value: 0x7f0d001b
			public const int dark = 2131558427;
			
			// aapt resource value: 0x7f0d0063
			public const int decor_content_parent = 2131558499;
			
			// aapt resource value: 0x7f0d0049
			public const int default_activity_button = 2131558473;
			
			// aapt resource value: 0x7f0d001f
			public const int disableHome = 2131558431;
			
			// aapt resource value: 0x7f0d00b4
			public const int dot_pager_container = 2131558580;
			
			// aapt resource value: 0x7f0d0067
			public const int edit_query = 2131558503;
			
			// aapt resource value: 0x7f0d0090
			public const int edit_text = 2131558544;
			
			// aapt resource value: 0x7f0d002e
			public const int end = 2131558446;
			
			// aapt resource value: 0x7f0d00ab
			public const int end_padder = 2131558571;
			
			// aapt resource value: 0x7f0d0047
			public const int expand_activities_button = 2131558471;
			
			// aapt resource value: 0x7f0d005b
			public const int expanded_menu = 2131558491;
			
			// aapt resource value: 0x7f0d00ca
			public const int facilitiesList = 2131558602;
			
			// aapt resource value: 0x7f0d0095
			public const int feedbackCompletePara = 2131558549;
			
			// aapt resource value: 0x7f0d0093
			public const int feedbackCompleteTitle = 2131558547;
			
			// aapt resource value: 0x7f0d008e
			public const int feedbackTitle = 2131558542;
			
			// aapt resource value: 0x7f0d007a
			public const int flagImage = 2131558522;
			
			// aapt resource value: 0x7f0d003f
			public const int forever = 2131558463;
			
			// aapt resource value: 0x7f0d0082
			public const int fragment_container = 2131558530;
			
			// aapt resource value: 0x7f0d00c1
			public const int fromLabel = 2131558593;
			
			// aapt resource value: 0x7f0d0004
			public const int home = 2131558404;
			
			// aapt resource value: 0x7f0d0020
			public const int homeAsUp = 2131558432;
			
			// aapt resource value: 0x7f0d0010
			public const int hybrid = 2131558416;
			
			// aapt resource value: 0x7f0d004b
			public const int icon = 2131558475;
			
			// aapt resource value: 0x7f0d00aa
			public const int icon_group = 2131558570;
			
			// aapt resource value: 0x7f0d0017
			public const int icon_only = 2131558423;
			
			// aapt resource value: 0x7f0d0038
			public const int ifRoom = 2131558456;
			
			// aapt resource value: 0x7f0d0048
			public const int image = 2131558472;
			
			// aapt resource value: 0x7f0d00a6
			public const int info = 2131558566;
			
			// aapt resource value: 0x7f0d0086
			public const int internationalImage = 2131558534;
			
			// aapt resource value: 0x7f0d0087
			public const int internationalTitle = 2131558535;
			
			// aapt resource value: 0x7f0d0040
			public const int italic = 2131558464;
			
			// aapt resource value: 0x7f0d007f
			public const int languageListView = 2131558527;
			
			// aapt resource value: 0x7f0d007b
			public const int languageTitle = 2131558523;
			
			// aapt resource value: 0x7f0d007e
			public const int language_subheading = 2131558526;
			
			// aapt resource value: 0x7f0d00ce
			public const int lblNetworkOptions = 2131558606;
			
			// aapt resource value: 0x7f0d00cb
			public const int lblSearchByNetwork = 2131558603;
			
			// aapt resource value: 0x7f0d00c8
			public const int lblSiteFacilities = 2131558600;
			
			// aapt resource value: 0x7f0d00b8
			public const int lblStationFind = 2131558584;
			
			// aapt resource value: 0x7f0d00be
			public const int lblUseLocation = 2131558590;
			
			// aapt resource value: 0x7f0d00c5
			public const int lblUseLocationAlongRoute = 2131558597;
			
			// aapt resource value: 0x7f0d0092
			public const int leaveCommentCompletedView = 2131558546;
			
			// aapt resource value: 0x7f0d008d
			public const int leaveCommentView = 2131558541;
			
			// aapt resource value: 0x7f0d001c
			public const int light = 2131558428;
			
			// aapt resource value: 0x7f0d0009
			public const int line1 = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int line3 = 2131558410;
			
			// aapt resource value: 0x7f0d001d
			public const int listMode = 2131558429;
			
			// aapt resource value: 0x7f0d004a
			public const int list_item = 2131558474;
			
			// aapt resource value: 0x7f0d00c6
			public const int locationAlongRouteCheckbox = 2131558598;
			
			// aapt resource value: 0x7f0d00bf
			public const int locationCheckbox = 2131558591;
			
			// aapt resource value: 0x7f0d00bc
			public const int locationLabel = 2131558588;
			
			// aapt resource value: 0x7f0d00bb
			public const int locationLayout = 2131558587;
			
			// aapt resource value: 0x7f0d00bd
			public const int locationSearchBox = 2131558589;
			
			// aapt resource value: 0x7f0d000f
			public const int lottie_layer_name = 2131558415;
			
			// aapt resource value: 0x7f0d007d
			public const int mainContent = 2131558525;
			
			// aapt resource value: 0x7f0d00d4
			public const int map = 2131558612;
			
			// aapt resource value: 0x7f0d009f
			public const int media_actions = 2131558559;
			
			// aapt resource value: 0x7f0d00d6
			public const int message = 2131558614;
			
			// aapt resource value: 0x7f0d002f
			public const int middle = 2131558447;
			
			// aapt resource value: 0x7f0d0026
			public const int multiply = 2131558438;
			
			// aapt resource value: 0x7f0d0084
			public const int nationalImage = 2131558532;
			
			// aapt resource value: 0x7f0d0085
			public const int nationalTitle = 2131558533;
			
			// aapt resource value: 0x7f0d00b9
			public const int nearLocationCheckBox = 2131558585;
			
			// aapt resource value: 0x7f0d00cd
			public const int networkList = 2131558605;
			
			// aapt resource value: 0x7f0d00d0
			public const int networkOptionList = 2131558608;
			
			// aapt resource value: 0x7f0d0039
			public const int never = 2131558457;
			
			// aapt resource value: 0x7f0d0011
			public const int none = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int normal = 2131558418;
			
			// aapt resource value: 0x7f0d00a8
			public const int notification_background = 2131558568;
			
			// aapt resource value: 0x7f0d00a2
			public const int notification_main_column = 2131558562;
			
			// aapt resource value: 0x7f0d00a1
			public const int notification_main_column_container = 2131558561;
			
			// aapt resource value: 0x7f0d00b5
			public const int optionsIcon = 2131558581;
			
			// aapt resource value: 0x7f0d004e
			public const int parentPanel = 2131558478;
			
			// aapt resource value: 0x7f0d00b0
			public const int phoneImage = 2131558576;
			
			// aapt resource value: 0x7f0d00b2
			public const int phone_screen_current = 2131558578;
			
			// aapt resource value: 0x7f0d0080
			public const int progressSpinner = 2131558528;
			
			// aapt resource value: 0x7f0d0083
			public const int progressSpinnerMaster = 2131558531;
			
			// aapt resource value: 0x7f0d0005
			public const int progress_circular = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int progress_horizontal = 2131558406;
			
			// aapt resource value: 0x7f0d005e
			public const int radio = 2131558494;
			
			// aapt resource value: 0x7f0d0041
			public const int restart = 2131558465;
			
			// aapt resource value: 0x7f0d0042
			public const int reverse = 2131558466;
			
			// aapt resource value: 0x7f0d00a7
			public const int right_icon = 2131558567;
			
			// aapt resource value: 0x7f0d00a3
			public const int right_side = 2131558563;
			
			// aapt resource value: 0x7f0d0013
			public const int satellite = 2131558419;
			
			// aapt resource value: 0x7f0d0027
			public const int screen = 2131558439;
			
			// aapt resource value: 0x7f0d0054
			public const int scrollIndicatorDown = 2131558484;
			
			// aapt resource value: 0x7f0d0050
			public const int scrollIndicatorUp = 2131558480;
			
			// aapt resource value: 0x7f0d0051
			public const int scrollView = 2131558481;
			
			// aapt resource value: 0x7f0d00b7
			public const int searchScrollView = 2131558583;
			
			// aapt resource value: 0x7f0d0069
			public const int search_badge = 2131558505;
			
			// aapt resource value: 0x7f0d0068
			public const int search_bar = 2131558504;
			
			// aapt resource value: 0x7f0d006a
			public const int search_button = 2131558506;
			
			// aapt resource value: 0x7f0d006f
			public const int search_close_btn = 2131558511;
			
			// aapt resource value: 0x7f0d006b
			public const int search_edit_frame = 2131558507;
			
			// aapt resource value: 0x7f0d0071
			public const int search_go_btn = 2131558513;
			
			// aapt resource value: 0x7f0d006c
			public const int search_mag_icon = 2131558508;
			
			// aapt resource value: 0x7f0d006d
			public const int search_plate = 2131558509;
			
			// aapt resource value: 0x7f0d006e
			public const int search_src_text = 2131558510;
			
			// aapt resource value: 0x7f0d0072
			public const int search_voice_btn = 2131558514;
			
			// aapt resource value: 0x7f0d0073
			public const int select_dialog_listview = 2131558515;
			
			// aapt resource value: 0x7f0d005d
			public const int shortcut = 2131558493;
			
			// aapt resource value: 0x7f0d0021
			public const int showCustom = 2131558433;
			
			// aapt resource value: 0x7f0d0022
			public const int showHome = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int showTitle = 2131558435;
			
			// aapt resource value: 0x7f0d00b1
			public const int slide_image_container = 2131558577;
			
			// aapt resource value: 0x7f0d00ae
			public const int slide_text = 2131558574;
			
			// aapt resource value: 0x7f0d00ac
			public const int slide_text_wrapper = 2131558572;
			
			// aapt resource value: 0x7f0d00ad
			public const int slide_title = 2131558573;
			
			// aapt resource value: 0x7f0d004d
			public const int spacer = 2131558477;
			
			// aapt resource value: 0x7f0d00d1
			public const int splash_parent = 2131558609;
			
			// aapt resource value: 0x7f0d0007
			public const int split_action_bar = 2131558407;
			
			// aapt resource value: 0x7f0d0028
			public const int src_atop = 2131558440;
			
			// aapt resource value: 0x7f0d0029
			public const int src_in = 2131558441;
			
			// aapt resource value: 0x7f0d002a
			public const int src_over = 2131558442;
			
			// aapt resource value: 0x7f0d0018
			public const int standard = 2131558424;
			
			// aapt resource value: 0x7f0d00d2
			public const int stationTitleLabel = 2131558610;
			
			// aapt resource value: 0x7f0d00d5
			public const int station_marke_container = 2131558613;
			
			// aapt resource value: 0x7f0d009e
			public const int status_bar_latest_event_content = 2131558558;
			
			// aapt resource value: 0x7f0d005f
			public const int submenuarrow = 2131558495;
			
			// aapt resource value: 0x7f0d0070
			public const int submit_area = 2131558512;
			
			// aapt resource value: 0x7f0d001e
			public const int tabMode = 2131558430;
			
			// aapt resource value: 0x7f0d000b
			public const int tag_transition_group = 2131558411;
			
			// aapt resource value: 0x7f0d0014
			public const int terrain = 2131558420;
			
			// aapt resource value: 0x7f0d000c
			public const int text = 2131558412;
			
			// aapt resource value: 0x7f0d000d
			public const int text2 = 2131558413;
			
			// aapt resource value: 0x7f0d0053
			public const int textSpacerNoButtons = 2131558483;
			
			// aapt resource value: 0x7f0d0052
			public const int textSpacerNoTitle = 2131558482;
			
			// aapt resource value: 0x7f0d00a4
			public const int time = 2131558564;
			
			// aapt resource value: 0x7f0d000e
			public const int title = 2131558414;
			
			// aapt resource value: 0x7f0d0098
			public const int titleBar = 2131558552;
			
			// aapt resource value: 0x7f0d005a
			public const int titleDividerNoCustom = 2131558490;
			
			// aapt resource value: 0x7f0d0089
			public const int titleLabel = 2131558537;
			
			// aapt resource value: 0x7f0d0058
			public const int title_template = 2131558488;
			
			// aapt resource value: 0x7f0d00c3
			public const int toLabel = 2131558595;
			
			// aapt resource value: 0x7f0d0075
			public const int toolbar_button_privacy = 2131558517;
			
			// aapt resource value: 0x7f0d0079
			public const int toolbar_button_search = 2131558521;
			
			// aapt resource value: 0x7f0d0076
			public const int toolbar_button_settings = 2131558518;
			
			// aapt resource value: 0x7f0d0077
			public const int toolbar_button_traffic = 2131558519;
			
			// aapt resource value: 0x7f0d003c
			public const int top = 2131558460;
			
			// aapt resource value: 0x7f0d00af
			public const int topFrame = 2131558575;
			
			// aapt resource value: 0x7f0d0057
			public const int topPanel = 2131558487;
			
			// aapt resource value: 0x7f0d0078
			public const int traffic_indicator = 2131558520;
			
			// aapt resource value: 0x7f0d00c2
			public const int txtFrom = 2131558594;
			
			// aapt resource value: 0x7f0d00c4
			public const int txtTo = 2131558596;
			
			// aapt resource value: 0x7f0d002b
			public const int uniform = 2131558443;
			
			// aapt resource value: 0x7f0d0008
			public const int up = 2131558408;
			
			// aapt resource value: 0x7f0d0024
			public const int useLogo = 2131558436;
			
			// aapt resource value: 0x7f0d00d3
			public const int versionLabel = 2131558611;
			
			// aapt resource value: 0x7f0d00b3
			public const int viewpager = 2131558579;
			
			// aapt resource value: 0x7f0d00d7
			public const int webViewContent = 2131558615;
			
			// aapt resource value: 0x7f0d0019
			public const int wide = 2131558425;
			
			// aapt resource value: 0x7f0d003a
			public const int withText = 2131558458;
			
			// aapt resource value: 0x7f0d002c
			public const int wrap_content = 2131558444;

			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f080001
			public const int abc_config_activityDefaultDur = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int abc_config_activityShortDur = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int cancel_button_image_alpha = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int config_tooltipAnimTime = 2131230724;
			
			// aapt resource value: 0x7f080000
			public const int google_play_services_version = 2131230720;
			
			// aapt resource value: 0x7f080005
			public const int status_bar_notification_info_maxnum = 2131230725;

			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_title_item = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_action_bar_up_container = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_action_menu_item_layout = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_action_menu_layout = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_action_mode_bar = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_action_mode_close_item_material = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int abc_activity_chooser_view = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int abc_activity_chooser_view_list_item = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int abc_alert_dialog_button_bar_material = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int abc_alert_dialog_material = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int abc_alert_dialog_title_material = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int abc_dialog_title_material = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int abc_expanded_menu_layout = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int abc_list_menu_item_checkbox = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int abc_list_menu_item_icon = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int abc_list_menu_item_layout = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int abc_list_menu_item_radio = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int abc_popup_menu_header_item_layout = 2130968593;
			
			// aapt resource value: 0x7f040012
			public const int abc_popup_menu_item_layout = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int abc_screen_content_include = 2130968595;
			
			// aapt resource value: 0x7f040014
			public const int abc_screen_simple = 2130968596;
			
			// aapt resource value: 0x7f040015
			public const int abc_screen_simple_overlay_action_mode = 2130968597;
			
			// aapt resource value: 0x7f040016
			public const int abc_screen_toolbar = 2130968598;
			
			// aapt resource value: 0x7f040017
			public const int abc_search_dropdown_item_icons_2line = 2130968599;
			
			// aapt resource value: 0x7f040018
			public const int abc_search_view = 2130968600;
			
			// aapt resource value: 0x7f040019
			public const int abc_select_dialog_material = 2130968601;
			
			// aapt resource value: 0x7f04001a
			public const int bottom_toolbar = 2130968602;
			
			// aapt resource value: 0x7f04001b
			public const int divider = 2130968603;
			
			// aapt resource value: 0x7f04001c
			public const int language_list_item = 2130968604;
			
			// aapt resource value: 0x7f04001d
			public const int Languages = 2130968605;
			
			// aapt resource value: 0x7f04001e
			public const int Loader = 2130968606;
			
			// aapt resource value: 0x7f04001f
			public const int Main = 2130968607;
			
			// aapt resource value: 0x7f040020
			public const int MapFragment = 2130968608;
			
			// aapt resource value: 0x7f040021
			public const int MarkerLayout = 2130968609;
			
			// aapt resource value: 0x7f040022
			public const int NavigationToolbar = 2130968610;
			
			// aapt resource value: 0x7f040023
			public const int notification_action = 2130968611;
			
			// aapt resource value: 0x7f040024
			public const int notification_action_tombstone = 2130968612;
			
			// aapt resource value: 0x7f040025
			public const int notification_media_action = 2130968613;
			
			// aapt resource value: 0x7f040026
			public const int notification_media_cancel_action = 2130968614;
			
			// aapt resource value: 0x7f040027
			public const int notification_template_big_media = 2130968615;
			
			// aapt resource value: 0x7f040028
			public const int notification_template_big_media_custom = 2130968616;
			
			// aapt resource value: 0x7f040029
			public const int notification_template_big_media_narrow = 2130968617;
			
			// aapt resource value: 0x7f04002a
			public const int notification_template_big_media_narrow_custom = 2130968618;
			
			// aapt resource value: 0x7f04002b
			public const int notification_template_custom_big = 2130968619;
			
			// aapt resource value: 0x7f04002c
			public const int notification_template_icon_group = 2130968620;
			
			// aapt resource value: 0x7f04002d
			public const int notification_template_lines_media = 2130968621;
			
			// aapt resource value: 0x7f04002e
			public const int notification_template_media = 2130968622;
			
			// aapt resource value: 0x7f04002f
			public const int notification_template_media_custom = 2130968623;
			
			// aapt resource value: 0x7f040030
			public const int notification_template_part_chronometer = 2130968624;
			
			// aapt resource value: 0x7f040031
			public const int notification_template_part_time = 2130968625;
			
			// aapt resource value: 0x7f040032
			public const int on_board_slide = 2130968626;
			
			// aapt resource value: 0x7f040033
			public const int on_boarding_layout = 2130968627;
			
			// aapt resource value: 0x7f040034
			public const int search_options_list_item = 2130968628;
			
			// aapt resource value: 0x7f040035
			public const int searchfragment = 2130968629;
			
			// aapt resource value: 0x7f040036
			public const int select_dialog_item_material = 2130968630;
			
			// aapt resource value: 0x7f040037
			public const int select_dialog_multichoice_material = 2130968631;
			
			// aapt resource value: 0x7f040038
			public const int select_dialog_singlechoice_material = 2130968632;
			
			// aapt resource value: 0x7f040039
			public const int SplashLayout = 2130968633;
			
			// aapt resource value: 0x7f04003a
			public const int StationMapFragment = 2130968634;
			
			// aapt resource value: 0x7f04003b
			public const int support_simple_spinner_dropdown_item = 2130968635;
			
			// aapt resource value: 0x7f04003c
			public const int tooltip = 2130968636;
			
			// aapt resource value: 0x7f04003d
			public const int WebViewActivityLayout = 2130968637;

			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Mipmap {
			
			// aapt resource value: 0x7f030000
			public const int Icon = 2130903040;

			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public class Raw {
			
			// aapt resource value: 0x7f060000
			public const int data2 = 2131099648;

			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
	}
}
#pragma warning restore 1591
