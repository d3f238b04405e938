namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// A card layout style (standard or text-only) whose layout type follows the screen.
    /// </summary>
    public interface ICardLayoutStyle
    {
        string StyleName { get; }

        string DisplayName { get; }

        CardLayoutStyleInfo GetCurrentStyleInfo();
    }
}
