using System;
using System.Collections.Generic;

namespace Shared.Core.Models
{
    public enum ContentType
    {
        Download,
        Collection,
        Event,
        Contributing
    }

    /// <summary>
    /// One item of content as the cards show it, whichever service it came from.
    /// </summary>
    public class Content
    {
        public Content(string title, string description, ContentType contentType, AttributedImageData image, Attribution attribution,
            IList<string> flags, bool isBookmarked, Uri url, Uri moreInfoUrl, Uri editUrl, Uri organizationUrl, Uri sourceUrl,
            int heat, string serviceName, string subInfo, string featuredMessage, List<Content> childContents = null)
        {
            Title = title;
            Description = description;
            ContentType = contentType;
            Image = image;
            Attribution = attribution;
            Flags = flags;
            IsBookmarked = isBookmarked;
            Url = url;
            MoreInfoUrl = moreInfoUrl;
            EditUrl = editUrl;
            OrganizationUrl = organizationUrl;
            SourceUrl = sourceUrl;
            Heat = heat;
            ServiceName = serviceName;
            SubInfo = subInfo;
            FeaturedMessage = featuredMessage;
            ChildContents = childContents ?? new List<Content>();
        }

        public string Title { get; }
        public string Description { get; }
        public ContentType ContentType { get; }
        public AttributedImageData Image { get; }
        public Attribution Attribution { get; }
        public IList<string> Flags { get; }
        public bool IsBookmarked { get; }

        /// <summary>
        /// Where a tap on the card goes.
        /// </summary>
        public Uri Url { get; }
        public Uri MoreInfoUrl { get; }
        public Uri EditUrl { get; }
        public Uri OrganizationUrl { get; }
        public Uri SourceUrl { get; }
        public int Heat { get; }
        public string ServiceName { get; }
        public string SubInfo { get; }
        public string FeaturedMessage { get; }
        public List<Content> ChildContents { get; }
    }

    public class Image
    {
        public Image(string url)
        {
            Url = url;
        }

        public string Url { get; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class Publisher
    {
        public Publisher(string name, Image icon)
        {
            Name = name;
            Icon = icon;
        }

        public string Name { get; }
        public Image Icon { get; }
    }

    public class Attribution
    {
        public Attribution(Publisher publisher)
        {
            Publisher = publisher;
        }

        public Publisher Publisher { get; }
    }

    public class AttributedImageData
    {
        public AttributedImageData(string url, string title, string caption, Attribution attribution, int width, int height, bool isCached)
        {
            Url = url;
            Title = title;
            Caption = caption;
            Attribution = attribution;
            Width = width;
            Height = height;
            IsCached = isCached;
        }

        public string Url { get; }
        public string Title { get; }
        public string Caption { get; }
        public Attribution Attribution { get; }
        public int Width { get; }
        public int Height { get; }
        public bool IsCached { get; }
    }
}
