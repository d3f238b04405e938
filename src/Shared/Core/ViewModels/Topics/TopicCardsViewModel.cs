using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Cards.Topic;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Localization;
using Shared.Core.Infrastructure.Logging;
using Shared.Core.Infrastructure.Topics;

namespace Shared.Core.ViewModels.Topics
{
    /// <summary>
    /// The all-topics page: one card for each of the service's topics.
    /// </summary>
    public class TopicCardsViewModel : BaseViewModel, IViewModel
    {
        private readonly IStrings strings;
        private readonly ITopicsManager topicsManager;
        private readonly IFavoritesManager favoritesManager;
        private readonly ErrorContext errorContext = new ErrorContext();

        public TopicCardsViewModel(IStrings strings, ITopicsManager topicsManager, IFavoritesManager favoritesManager)
        {
            this.strings = strings;
            this.topicsManager = topicsManager;
            this.favoritesManager = favoritesManager;
        }

        public string Title => strings.GetString("topics_title");

        public IList<TopicCardViewModel> Cards { get; private set; } = new List<TopicCardViewModel>();

        public IErrorContext ErrorContext => errorContext;

        public override async Task StartAsync()
        {
            errorContext.Reset();
            try
            {
                var topics = await topicsManager.GetTopicsAsync();
                Cards = topics.Select(t => new TopicCardViewModel(t, favoritesManager)).ToList();
                RaisePropertyChanged(nameof(Cards));
            }
            catch (Exception e)
            {
                Logger.Instance.LogMessage(nameof(TopicCardsViewModel), LoggingLevel.Warning, e);
                errorContext.Report(new Error(e, () => _ = StartAsync()));
            }
        }
    }
}
