namespace Shared.Core.Infrastructure.Layout
{
    public enum StandardCardLayoutType
    {
        MobileTwoColumns,
        TabletFourColumns,
        TabletSixColumns
    }
}
