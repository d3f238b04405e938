namespace Shared.Core.Infrastructure.Queries
{
    /// <summary>
    /// A paged query whose results are appended to the earlier pages unless Replace is set.
    /// </summary>
    public interface IAppendableSetQuery
    {
        bool Replace { get; set; }
    }
}
