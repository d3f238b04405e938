namespace Shared.Core.Infrastructure.Configuration
{
    /// <summary>
    /// The kind of value a configuration file item holds.
    /// </summary>
    public enum ItemType
    {
        Bool,
        Dictionary,
        Int32,
        List,
        String
    }
}
