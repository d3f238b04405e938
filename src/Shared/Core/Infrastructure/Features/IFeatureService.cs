using Shared.Core.Infrastructure.Configuration;

namespace Shared.Core.Infrastructure.Features
{
    public interface IFeatureService
    {
        bool IsEnabled(string feature);
    }

    /// <summary>
    /// The feature flags of the manifest's Features (each with its Enabled value).
    /// </summary>
    public class FeatureService : IFeatureService
    {
        private readonly IConfigurationManager configurationManager;

        public FeatureService(IConfigurationManager configurationManager)
        {
            this.configurationManager = configurationManager;
        }

        public bool IsEnabled(string feature)
        {
            return configurationManager.Manifest?.Features?.GetDictionary(feature)?.GetBool("Enabled") ?? false;
        }
    }
}
