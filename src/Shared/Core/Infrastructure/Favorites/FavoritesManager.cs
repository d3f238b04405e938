using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Settings;
using Shared.Core.Models;

namespace Shared.Core.Infrastructure.Favorites
{
    /// <summary>
    /// A followed topic.
    /// </summary>
    public class FavoriteTopic : Topic
    {
    }

    public enum FavoritesChangedReason
    {
        Added,
        Removed,
        MarketChanged
    }

    public class FavoritesChangedEventArgs : EventArgs
    {
        public FavoritesChangedEventArgs(FavoritesChangedReason reason, Topic topic = null)
        {
            Reason = reason;
            Topic = topic;
        }

        public FavoritesChangedReason Reason { get; }

        public Topic Topic { get; }
    }

    public interface IFavoritesManager
    {
        event EventHandler<FavoritesChangedEventArgs> FavoritesChanged;

        IEnumerable<FavoriteTopic> GetFavoriteTopics();

        bool IsFavorite(string topicId);

        void Follow(Topic topic);

        void Unfollow(string topicId);

        /// <summary>
        /// Tells the hubs when the market differs from the one of the last start.
        /// </summary>
        void CheckMarket();
    }

    /// <summary>
    /// Followed topics, kept in the settings for each market.
    /// </summary>
    public class FavoritesManager : IFavoritesManager
    {
        private const string LastMarketKey = "FavoritesLastMarket";

        private readonly ISettingsContainer settings;
        private readonly IConfigurationManager configurationManager;

        public FavoritesManager(ISettingsContainer settings, IConfigurationManager configurationManager)
        {
            this.settings = settings;
            this.configurationManager = configurationManager;
        }

        public event EventHandler<FavoritesChangedEventArgs> FavoritesChanged;

        private string Key => "FavoriteTopics_" + configurationManager.Market.ToLowerInvariant();

        public IEnumerable<FavoriteTopic> GetFavoriteTopics()
        {
            return JsonConvert.DeserializeObject<List<FavoriteTopic>>(settings.GetValueOrDefault(Key, "[]")) ?? new List<FavoriteTopic>();
        }

        public bool IsFavorite(string topicId) => GetFavoriteTopics().Any(t => t.Id == topicId);

        public void Follow(Topic topic)
        {
            if (IsFavorite(topic.Id))
            {
                return;
            }

            var favorite = JsonConvert.DeserializeObject<FavoriteTopic>(JsonConvert.SerializeObject(topic));
            Save(GetFavoriteTopics().Append(favorite));
            FavoritesChanged?.Invoke(this, new FavoritesChangedEventArgs(FavoritesChangedReason.Added, favorite));
        }

        public void Unfollow(string topicId)
        {
            var topic = GetFavoriteTopics().FirstOrDefault(t => t.Id == topicId);
            if (topic != null)
            {
                Save(GetFavoriteTopics().Where(t => t.Id != topicId));
                FavoritesChanged?.Invoke(this, new FavoritesChangedEventArgs(FavoritesChangedReason.Removed, topic));
            }
        }

        public void CheckMarket()
        {
            var market = configurationManager.Market.ToLowerInvariant();
            var lastMarket = settings.GetValueOrDefault(LastMarketKey, null);
            settings.AddOrUpdateValue(LastMarketKey, market);
            if (lastMarket != null && lastMarket != market)
            {
                FavoritesChanged?.Invoke(this, new FavoritesChangedEventArgs(FavoritesChangedReason.MarketChanged));
            }
        }

        private void Save(IEnumerable<FavoriteTopic> topics)
        {
            settings.AddOrUpdateValue(Key, JsonConvert.SerializeObject(topics.ToList()));
        }
    }
}
