namespace Shared.Core.Infrastructure.Settings
{
    /// <summary>
    /// Values kept across launches.
    /// </summary>
    public interface ISettingsContainer
    {
        string GetValueOrDefault(string key, string defaultValue);

        void AddOrUpdateValue(string key, string value);
    }
}
