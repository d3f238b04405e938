namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// Wraps an int setting value.
    /// </summary>
    public sealed class Int32ConfigurationItem
    {
        public Int32ConfigurationItem(int configurationItemValue)
        {
            Value = configurationItemValue;
        }

        public int Value { get; internal set; }
    }
}
