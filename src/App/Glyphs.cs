namespace App
{
    /// <summary>
    /// Contains a definitive list of Xaml FontIcon Unicode glyphs
    /// and these when translated will resolve to the CommunityGlyph FontIcon.
    /// </summary>
    public static class Glyphs
    {
        /// <summary>
        /// Glyphs that represent Icons used in the NavigationView
        /// or hamburger navigation.
        /// </summary>
        public static class NavItems
        {
            /// <summary>
            /// Hamburger button in navigation
            /// </summary>
            public const string Hamburger = "NavItem_Hamburger";
        }

        /// <summary>
        /// Glyphs that represent Icons used in the MainSettingsDialog
        /// as well as other dialogs
        /// </summary>
        public static class SettingItems
        {
            /// <summary>
            /// History Setttings Menu Item
            /// </summary>
            public const string History = "Settings_History";

            /// <summary>
            /// Bookmarks Setttings Menu Item
            /// </summary>
            public const string Bookmarks = "Settings_Bookmarks";

            /// <summary>
            /// Topics Settings Menu Item
            /// </summary>
            public const string Topics = "Settings_Topics";

            /// <summary>
            /// Dark theme Settings Menu Item
            /// </summary>
            public const string DarkTheme = "Settings_DarkTheme";

            /// <summary>
            /// Notifications Settings Menu Item
            /// </summary>
            public const string Notifications = "Settings_Notifications";

            /// <summary>
            /// Submit Issues Settings Menu Item
            /// </summary>
            public const string Issues = "Settings_Issues";

            /// <summary>
            /// Contributing Settings Menu Item
            /// </summary>
            public const string Contributing = "Settings_Contributing";

            /// <summary>
            /// Email Consent Settings Menu Item
            /// </summary>
            public const string Checkmark = "Settings_Checkmark";

            /// <summary>
            /// Contact Info Settings Menu Item
            /// </summary>
            public const string ContactInfo = "Settings_ContactInfo";
        }

        /// <summary>
        /// Glyphs that represent Icons used in the NavigationView
        /// or hamburger navigation.
        /// </summary>
        public static class TabItems
        {
            /// <summary>
            /// More TabItem in navigation
            /// </summary>
            public const string More = "TabItem_More";
            /// <summary>
            /// Topics TabItem in navigation
            /// </summary>
            public const string Topics = "TabItem_Topics";
            /// <summary>
            /// Me TabItem in navigation
            /// </summary>
            public const string Me = "TabItem_Me";
        }

        /// <summary>
        /// Keys for the service icons. Each value is a lookup string rather than a glyph itself, so
        /// renaming one breaks every mapping that resolves it to a CommunityGlyph icon.
        /// </summary>
        public static class Services
        {
            // Newsletters
            public const string Newsletters = "Service_Newsletters";
            // News
            public const string News = "Service_News";
            // Learning
            public const string Learning = "Service_Learning";
            // Projects
            public const string Projects = "Service_Projects";
            // APIs
            public const string APIs = "Service_APIs";
            // People
            public const string People = "Service_People";
            // Companies
            public const string Companies = "Service_Companies";
            // Events
            public const string Events = "Service_Events";
            // Jobs
            public const string Jobs = "Service_Jobs";
            // Forums
            public const string Forums = "Service_Forums";
            // Samples
            public const string Samples = "Service_Samples";
            // Functions
            public const string Functions = "Service_Functions";
            // Communities
            public const string Communities = "Service_Communities";
        }
    }
}
