// Resource ids of src/Resources, kept by hand in the form that aapt produces (no resource
// compiler runs here): one constant per drawable, id, layout, menu, string and style.

public partial class Resource
{
	public partial class Drawable
	{
		public const int svg__icon__error = 0x7f020000;
	}

	public partial class Id
	{
		public const int action_edit_in_browser = 0x7f080000;
		public const int action_open_in_browser = 0x7f080001;
		public const int action_refresh = 0x7f080002;
		public const int action_report = 0x7f080003;
		public const int action_share = 0x7f080004;
		public const int app_bar = 0x7f080005;
		public const int card_description = 0x7f080006;
		public const int card_featured = 0x7f080007;
		public const int card_highlight = 0x7f080008;
		public const int card_info = 0x7f080009;
		public const int card_title = 0x7f08000a;
		public const int cards_recycler = 0x7f08000b;
		public const int chrome_bottom_bar = 0x7f08000c;
		public const int chrome_content = 0x7f08000d;
		public const int chrome_layout = 0x7f08000e;
		public const int collection_content = 0x7f08000f;
		public const int connection_security = 0x7f080010;
		public const int content_layout = 0x7f080011;
		public const int contribute = 0x7f080012;
		public const int contribute_collection = 0x7f080013;
		public const int errorDescription = 0x7f080014;
		public const int errorIcon = 0x7f080015;
		public const int errorTitle = 0x7f080016;
		public const int fragment_hub_pager = 0x7f080017;
		public const int fragment_hub_tablayout = 0x7f080018;
		public const int global_action_see_all_collections = 0x7f080019;
		public const int global_action_see_all_communities = 0x7f08001a;
		public const int global_action_see_all_topics = 0x7f08001b;
		public const int main_toolbar = 0x7f08001c;
		public const int menu_AddTopics = 0x7f08001d;
		public const int menu_item_collection_submit = 0x7f08001e;
		public const int menu_item_content_submit = 0x7f08001f;
		public const int menu_item_topics = 0x7f080020;
		public const int menu_static_page_0 = 0x7f080021;
		public const int menu_static_page_1 = 0x7f080022;
		public const int moreActionsButton = 0x7f080023;
		public const int more_actions_button = 0x7f080024;
		public const int progress_bar = 0x7f080025;
		public const int refreshButton = 0x7f080026;
		public const int search_text = 0x7f080027;
		public const int swipe_refresh = 0x7f080028;
		public const int topics = 0x7f080029;
		public const int topics_list = 0x7f08002a;
		public const int topics_root = 0x7f08002b;
		public const int url_text_view = 0x7f08002c;
		public const int web_view = 0x7f08002d;
	}

	public partial class Layout
	{
		public const int activity_chrome = 0x7f0b0000;
		public const int activity_collection = 0x7f0b0001;
		public const int activity_topics = 0x7f0b0002;
		public const int activity_web_content = 0x7f0b0003;
		public const int fragment_cards = 0x7f0b0004;
		public const int fragment_hub = 0x7f0b0005;
		public const int view__generic_error = 0x7f0b0006;
		public const int view_content_card = 0x7f0b0007;
	}

	public partial class Menu
	{
		public const int actions_more_communities = 0x7f0c0000;
		public const int global_more_actions_menu = 0x7f0c0001;
		public const int menu_event_hub = 0x7f0c0002;
		public const int menu_hub_more = 0x7f0c0003;
		public const int web_content_title_menu = 0x7f0c0004;
	}

	public partial class String
	{
		public const int LayoutDefault = 0x7f0f0000;
		public const int LayoutTextOnly = 0x7f0f0001;
		public const int app_name = 0x7f0f0002;
		public const int communities_service_collection_title = 0x7f0f0003;
		public const int communities_service_content_title = 0x7f0f0004;
		public const int communities_service_featured_content_message = 0x7f0f0005;
		public const int communities_service_home_tab = 0x7f0f0006;
		public const int communities_service_name = 0x7f0f0007;
		public const int contributing_card_description = 0x7f0f0008;
		public const int contributing_card_title = 0x7f0f0009;
		public const int events_service_collection_title = 0x7f0f000a;
		public const int events_service_content_title = 0x7f0f000b;
		public const int events_service_featured_content_message = 0x7f0f000c;
		public const int events_service_home_tab = 0x7f0f000d;
		public const int events_service_name = 0x7f0f000e;
		public const int events_service_past_events_tab = 0x7f0f000f;
		public const int generic_error_description = 0x7f0f0010;
		public const int generic_error_title = 0x7f0f0011;
		public const int learning_service_collection_title = 0x7f0f0012;
		public const int learning_service_content_title = 0x7f0f0013;
		public const int learning_service_featured_content_message = 0x7f0f0014;
		public const int learning_service_home_tab = 0x7f0f0015;
		public const int learning_service_name = 0x7f0f0016;
		public const int menu_contribute_collection = 0x7f0f0017;
		public const int menu_contribute_community = 0x7f0f0018;
		public const int menu_contribute_content = 0x7f0f0019;
		public const int menu_contribute_event = 0x7f0f001a;
		public const int menu_contribute_sample = 0x7f0f001b;
		public const int menu_edit_in_browser = 0x7f0f001c;
		public const int menu_open_in_browser = 0x7f0f001d;
		public const int menu_refresh = 0x7f0f001e;
		public const int menu_report = 0x7f0f001f;
		public const int menu_share = 0x7f0f0020;
		public const int menu_topics = 0x7f0f0021;
		public const int more_actions = 0x7f0f0022;
		public const int n_communities = 0x7f0f0023;
		public const int n_events = 0x7f0f0024;
		public const int n_learning_items = 0x7f0f0025;
		public const int n_members = 0x7f0f0026;
		public const int n_samples = 0x7f0f0027;
		public const int network_error_description = 0x7f0f0028;
		public const int network_error_title = 0x7f0f0029;
		public const int retry = 0x7f0f002a;
		public const int samples_service_collection_title = 0x7f0f002b;
		public const int samples_service_content_title = 0x7f0f002c;
		public const int samples_service_featured_content_message = 0x7f0f002d;
		public const int samples_service_home_tab = 0x7f0f002e;
		public const int samples_service_name = 0x7f0f002f;
		public const int search_hint = 0x7f0f0030;
		public const int topics_title = 0x7f0f0031;
	}

	public partial class Style
	{
		public const int AppTheme = 0x7f100000;
		public const int AppTheme_Popup = 0x7f100001;
		public const int GlobalPopupMenuTheme = 0x7f100002;
		public const int Light_RalnoTraActionBarMenu = 0x7f100003;
		public const int PopupMenu = 0x7f100004;
		public const int Theme_PopupMenu_Flat = 0x7f100005;
	}
}
