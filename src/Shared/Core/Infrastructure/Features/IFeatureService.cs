namespace Shared.Core.Infrastructure.Features
{
    /// <summary>
    /// The feature service that the view models are handed; they call none of its members.
    /// </summary>
    public interface IFeatureService
    {
    }

    public class FeatureService : IFeatureService
    {
    }
}
