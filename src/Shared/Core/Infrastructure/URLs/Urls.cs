using System;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Extensions;

namespace Shared.Core.Infrastructure.URLs
{
    /// <summary>
    /// Builds the contributing and edit links from the market's Custom ContributingUrl and
    /// GitHubRepository.
    /// </summary>
    public class Urls : IUrls
    {
        private readonly IConfigurationManager configurationManager;

        public Urls(IConfigurationManager configurationManager)
        {
            this.configurationManager = configurationManager;
        }

        public string GetContributingUrl(string path, string title)
        {
            var query = StringExtensions.Concat("&",
                string.IsNullOrEmpty(path) ? null : "path=" + Uri.EscapeDataString(path),
                string.IsNullOrEmpty(title) ? null : "title=" + Uri.EscapeDataString(title));
            var url = configurationManager.Custom.GetString("ContributingUrl");
            return string.IsNullOrEmpty(query) ? url : url + "?" + query;
        }

        public string GetGitHubEditUrl(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            return configurationManager.Custom.GetString("GitHubRepository").TrimEnd('/') + "/edit/master/" + path.TrimStart('/');
        }
    }
}
