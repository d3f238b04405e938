namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// Wraps a string setting value.
    /// </summary>
    public sealed class StringConfigurationItem
    {
        public StringConfigurationItem(string configurationItemValue)
        {
            Value = configurationItemValue;
        }

        public string Value { get; internal set; }
    }
}
