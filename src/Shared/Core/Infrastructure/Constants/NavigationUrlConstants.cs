namespace Shared.Core.Infrastructure.Constants
{
    public static class NavigationUrlConstants
    {
        /// <summary>
        /// The app's own link scheme.
        /// </summary>
        public const string Scheme = "apphub";

        /// <summary>
        /// The host of the link that restarts the app.
        /// </summary>
        public const string RestartHost = "restart";

        /// <summary>
        /// Restarts the app where the user was.
        /// </summary>
        public const string RestartToCurrentLocation = Scheme + "://" + RestartHost + "/current";
    }
}
