using System.Threading.Tasks;
using Shared.Core.Infrastructure.Configuration.Manifest;

namespace Shared.Core.Infrastructure.Configuration
{
    public interface IConfigurationManager
    {
        string Market { get; }

        string FallbackMarket { get; }

        AppManifest Manifest { get; }

        DictionaryConfigurationItem Custom { get; }

        bool IsInitialized { get; }

        Task InitializeAsync();
    }
}
