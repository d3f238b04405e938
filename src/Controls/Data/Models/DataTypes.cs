/*
 * Defines string constants for kinds of data item. Each constant's value is spelled exactly like
 * its name, so the names and values can be compared directly.
 */
namespace Controls.Data.Models
{
    public static class DataTypes
    {
        public const string About = "About";
        public const string Article = "Article";
        public const string Cluster = "Cluster";
        public const string Hero = "Hero";
        public const string Slideshow = "Slideshow";
        public const string StaticSlideshow = "StaticSlideshow";
        public const string Video = "Video";
        public const string WebPage = "WebPage";
        public const string LiveCoverage = "LiveCoverage";
    }
}
