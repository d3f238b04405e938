using System.Collections.Generic;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Navigation;
using Shared.Core.Models;

namespace Shared.Core.ViewModels.Content
{
    public enum ContentCardType
    {
        Standard,
        Collection,
        FeaturedContent,
        ContributingMessage
    }

    public interface IContentCardViewModel
    {
        Models.Content Content { get; }
        ContentCardType CardType { get; }
        bool ShouldShowThumbnail { get; }
        bool ShouldShowHighlight { get; }
        string FeaturedMessage { get; }

        /// <summary>
        /// Columns and rows the card covers; their ratio is the card's aspect ratio.
        /// </summary>
        int UnitWidth { get; }
        int UnitHeight { get; }

        /// <summary>
        /// Opens the card's content.
        /// </summary>
        void Open();
    }

    public class ContentCardHighlightViewModel
    {
        public string Text { get; set; }
        public string BackgroundColorString { get; set; }
        public string TextColorString { get; set; }
    }

    /// <summary>
    /// A card for one item of content; a tap opens its URL through the navigator, titled with the
    /// content's title and with the service as referrer.
    /// </summary>
    public class ContentCardViewModel : IContentCardViewModel
    {
        private readonly INavigator navigator;

        public ContentCardViewModel(Models.Content content, string serviceName, INavigator navigator, IStrings strings)
        {
            Content = content;
            ServiceName = serviceName;
            this.navigator = navigator;
        }

        public Models.Content Content { get; }
        public string ServiceName { get; }
        public ContentCardType CardType { get; set; } = ContentCardType.Standard;
        public bool ShouldShowThumbnail { get; set; }
        public bool ShouldShowHighlight { get; set; }
        public ContentCardHighlightViewModel Highlight { get; set; }
        public string FeaturedMessage { get; set; }
        public int UnitWidth { get; set; } = 1;
        public int UnitHeight { get; set; } = 1;

        public void Open()
        {
            if (Content.Url != null)
            {
                navigator.NavigateTo(Content.Url, new Dictionary<string, string> { { "Title", Content.Title } }, ServiceName, true, null);
            }
        }
    }
}
