/*
 * Lets the Samples plugin claim collection URLs by mapping a matching URL to
 * SampleCollectionViewModel.
 */
using System;
using System.Text.RegularExpressions;
using Plugins.Samples.ViewModels;
using Shared.Core.Models;

namespace Plugins.Samples
{
    public class PluginSetup : IPluginSetup
    {
        public bool CanHandleUrl(string url, out Type viewModelType)
        {
            // Only https URLs on one fixed host or a github.io subdomain match, with one path
            // segment, then /api/samples/collections/, then at least one more character.
            var match = Regex.IsMatch(url, @"^https:\/\/((samples-site\.example)|([\w-]+\.github\.io))\/[\w-]+\/api\/samples\/collections\/.+");

            if (match)
            {
                viewModelType = typeof(SampleCollectionViewModel);
                return true;
            }

            viewModelType = null;
            return false;
        }
    }
}
