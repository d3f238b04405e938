using System;
using System.Collections.Generic;

namespace Shared.Core.Infrastructure.Navigation
{
    public interface INavigator
    {
        /// <summary>
        /// Opens the screen of a view model.
        /// </summary>
        void NavigateTo(Type viewModelType, object parameters = null, bool animated = true);

        /// <summary>
        /// Opens a link: in the plugin that handles it, else in the web screen. The "Title"
        /// property titles the web screen.
        /// </summary>
        void NavigateTo(Uri uri, IDictionary<string, string> properties = null, string referrer = null, bool showUrl = true, Dictionary<string, string> customHeaders = null);

        /// <summary>
        /// Opens a link in the device's browser; context is the platform context to start it from.
        /// </summary>
        void NavigateToExternalBrowser(Uri uri, object context);
    }

    /// <summary>
    /// A screen that can take a navigation itself (a hub selecting its tab).
    /// </summary>
    public interface INavigationHandler
    {
        bool HandleNavigation(Type viewModelType, object parameters = null, bool animated = true);
    }

    /// <summary>
    /// Navigation to a topic's page of a hub; without a topic, to the hub's first page.
    /// </summary>
    public class TopicStreamNavigationParameters
    {
        public TopicStreamNavigationParameters(string topic)
        {
            Topic = topic;
        }

        public string Topic { get; }

        public bool IsEmpty => string.IsNullOrEmpty(Topic);
    }
}
