namespace Shared.Core.Infrastructure.Layout
{
    /// <summary>
    /// What a grid needs to know of its cards to lay them out.
    /// </summary>
    public interface ICardLookup
    {
        GridCardInfo GetCardInfo(int position);

        int GetNumColumns();

        int GetNumRows();

        int GetNumCards();

        (int, int, int, int) GetLayoutPaddingPx(int layoutWidthPx, int layoutHeightPx, int layoutWidthDp, int layoutHeightDp);

        (int, int, int, int) GetCardMarginPx(int position, int layoutWidthPx, int layoutHeightPx, int layoutWidthDp, int layoutHeightDp);
    }
}
