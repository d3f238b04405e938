using Android.Content;
using Java.Util;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Localization;

namespace Shared.Android.Infrastructure.Localization
{
    /// <summary>
    /// The device's market, and the app's locale (its configured market) applied to a context.
    /// </summary>
    public static class LocaleManager
    {
        public const string FallbackMarket = "en-us";

        public static string GetDeviceMarket(Context context)
        {
            return context.Resources.Configuration.Locale.ToLanguageTag().ToLowerInvariant();
        }

        public static Context SetLocale(Context context)
        {
            var market = Locator.Instance.Resolve<IConfigurationManager>().Market.Split('-');
            context.Resources.Configuration.Locale = new Locale(market[0], market.Length > 1 ? market[1].ToUpperInvariant() : string.Empty);
            return context;
        }
    }

    public class AndroidMarketization : IMarketization
    {
        private readonly Context context;

        public AndroidMarketization(Context context)
        {
            this.context = context;
        }

        public string FallbackMarket => LocaleManager.FallbackMarket;

        public string GetCurrentMarket() => LocaleManager.GetDeviceMarket(context);
    }
}
