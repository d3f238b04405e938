namespace Shared.Core.Infrastructure.Screen
{
    public interface IScreen
    {
        bool IsTablet { get; }

        double WidthDip { get; }
    }
}
