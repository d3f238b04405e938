namespace App
{
    /// <summary>
    /// Create a static class containing references to any local
    /// asset files that need to be shared between multiple 
    /// native platforms or .NET Standard library code.
    /// </summary>
    public class AssetPaths
    {
        /// <summary>
        /// Default Layout Json file
        /// </summary>
        public const string DefaultLayoutAssetPath = "App.Assets.DefaultLayout.json";
    }
}
