namespace Shared.Core.Infrastructure.Configuration.Manifest
{
    /// <summary>
    /// The Manifest part of a market's configuration.
    /// </summary>
    public sealed class AppManifest
    {
        public AppManifest(DictionaryConfigurationItem manifest)
        {
            ArgumentValidator.ValidateNull(nameof(manifest), manifest);
            DataSources = manifest.GetDictionary("DataSources");
            Networking = manifest.GetDictionary("Networking");
        }

        public DictionaryConfigurationItem DataSources { get; }

        public DictionaryConfigurationItem Networking { get; }
    }
}
