using Shared.Core.Infrastructure.Favorites;

namespace Shared.Core.Cards.Topic
{
    /// <summary>
    /// A topic on the all-topics page; a tap follows it, or unfollows it when followed.
    /// </summary>
    public class TopicCardViewModel
    {
        private readonly IFavoritesManager favoritesManager;

        public TopicCardViewModel(Models.Topic topic, IFavoritesManager favoritesManager)
        {
            Topic = topic;
            this.favoritesManager = favoritesManager;
        }

        public Models.Topic Topic { get; }

        public bool IsFollowed => favoritesManager.IsFavorite(Topic.Id);

        public void Toggle()
        {
            if (IsFollowed)
            {
                favoritesManager.Unfollow(Topic.Id);
            }
            else
            {
                favoritesManager.Follow(Topic);
            }
        }
    }
}
