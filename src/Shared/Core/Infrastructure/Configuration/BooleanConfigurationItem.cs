/*
 * Wraps one bool from a configuration node; only code in the same assembly can change it after
 * construction.
 */
namespace Shared.Core.Infrastructure.Configuration
{
    public sealed class BooleanConfigurationItem
    {
        public BooleanConfigurationItem(bool configurationItemValue)
        {
            Value = configurationItemValue;
        }
        public bool Value { get; internal set; }
    }
}
