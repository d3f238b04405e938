namespace Shared.Core.Infrastructure.Localization
{
    public interface IMarketization
    {
        string FallbackMarket { get; }

        string GetCurrentMarket();
    }
}
