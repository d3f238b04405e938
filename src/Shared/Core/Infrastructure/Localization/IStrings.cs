namespace Shared.Core.Infrastructure.Localization
{
    /// <summary>
    /// Localized strings by resource name.
    /// </summary>
    public interface IStrings
    {
        string GetString(string name);
    }
}
