/*
 * Routes URLs to view models: an https URL on either of two host patterns, with one path segment
 * followed by /api/events/collections/ and at least one more character, maps to
 * EventCollectionViewModel; any other URL gets null and false.
 */
using System;
using System.Text.RegularExpressions;

using Plugins.Events.ViewModels;

using Shared.Core.Models;

namespace Plugins.Events
{
    public class PluginSetup : IPluginSetup
    {
        public bool CanHandleUrl(string url, out Type viewModelType)
        {
            if (Regex.IsMatch(url, @"^https:\/\/((eventsapp\.example)|([\w-]+\.github\.io))\/[\w-]+\/api\/events\/collections\/.+"))
            {
                viewModelType = typeof(EventCollectionViewModel);
                return true;
            }

            viewModelType = null;
            return false;
        }
    }
}
