namespace Shared.Core.Infrastructure.Layout
{
    public enum TextCardLayoutType
    {
        TwoColumnSlim,
        TwoColumnWide,
        FourColumnUltraSlim,
        FourColumnSlim,
        FourColumnWide
    }
}
