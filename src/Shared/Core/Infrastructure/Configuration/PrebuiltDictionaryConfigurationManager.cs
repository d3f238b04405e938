/*
 * Supplies configuration from dictionaries built into the program, chosen by market rather than
 * read from a file. InitializeAsync tries the current market first and then the fallback market.
 * On a hit it fills Manifest and Custom from that dictionary's "Manifest" and "Custom" entries,
 * then sets IsInitialized. If neither market has a dictionary, all three keep their defaults, null
 * and false.
 */
using System.Threading.Tasks;
using Shared.Core.Infrastructure.Configuration.Manifest;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;

namespace Shared.Core.Infrastructure.Configuration
{
    public sealed class PrebuiltDictionaryConfigurationManager : IConfigurationManager
    {
        private readonly IMarketization marketization;

        public PrebuiltDictionaryConfigurationManager(IMarketization marketization)
        {
            ArgumentValidator.ValidateNull(nameof(marketization), marketization);
            this.marketization = marketization;
        }

        public string Market { get { return this.marketization.GetCurrentMarket(); } }
        public string FallbackMarket { get { return this.marketization.FallbackMarket; } }
        public AppManifest Manifest { get; private set; }
        public DictionaryConfigurationItem Custom { get; private set; }
        public bool IsInitialized { get; private set; }

        public async Task InitializeAsync()
        {
            // The market is read once into a local, so the current market is queried only a single
            // time. The fallback is checked again rather than assumed to exist.
            string market = this.Market;
            if (!PrebuiltDictionary.HasDictionary(market))
            {
                market = this.FallbackMarket;
            }
            if (PrebuiltDictionary.HasDictionary(market))
            {
                var dictionaryItem = PrebuiltDictionary.GetDictionary(market);
                this.Manifest = new AppManifest(dictionaryItem.GetDictionary("Manifest"));
                this.Custom = dictionaryItem.GetDictionary("Custom");
                this.IsInitialized = true;
            }
        }
    }
}
