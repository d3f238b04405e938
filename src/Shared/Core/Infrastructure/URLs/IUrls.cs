namespace Shared.Core.Infrastructure.URLs
{
    public interface IUrls
    {
        /// <summary>
        /// The contributing page for a content path (null for the general page), titled.
        /// </summary>
        string GetContributingUrl(string path, string title);

        /// <summary>
        /// The page that edits a content item's source file in the repository; null without a path.
        /// </summary>
        string GetGitHubEditUrl(string path);
    }
}
