using System.Collections.Generic;
using Plugins.Communities.Infrastructure.Layout;
using Plugins.Communities.Infrastructure.Queries;
using Plugins.Communities.Models;
using Plugins.Events.Infrastructure.Layout;
using Plugins.Events.Infrastructure.Queries;
using Plugins.Events.Models;
using Plugins.Learning.Infrastructure.Layout;
using Plugins.Samples.Infrastructure.Layout;
using Plugins.Samples.Infrastructure.Queries;
using Plugins.Samples.Models;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Analytics;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Features;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Infrastructure.Settings;
using Shared.Core.Infrastructure.Topics;
using Shared.Core.Infrastructure.URLs;
using Shared.Core.Models;

namespace App
{
    /// <summary>
    /// The app's services, query executors, card streams and stream factories, registered once the
    /// platform's own services (IConfigurationManager, INetworkManager, IStrings, ISettingsContainer,
    /// IScreen, INavigator, IDataStore) are in the locator.
    /// </summary>
    public static class Registrations
    {
        public static void RegisterServices(ILocator locator)
        {
            locator.RegisterLazySingleton<IUrls>(() => locator.Resolve<Urls>());
            locator.RegisterLazySingleton<IAnalyticsManager>(() => new AnalyticsManager());
            locator.RegisterLazySingleton<IFeatureService>(() => locator.Resolve<FeatureService>());
            locator.RegisterLazySingleton<IFavoritesManager>(() => locator.Resolve<FavoritesManager>());
            locator.RegisterLazySingleton<ITopicsManager>(() => locator.Resolve<TopicsManager>());
            locator.RegisterLazySingleton<IQueryExecutor<TopicsQuery, List<Topic>>>(() => new CachedQueryExecutor<TopicsQuery, List<Topic>>());

            locator.RegisterLazySingleton<IQueryExecutor<CommunitiesQuery, CommunityResponses>>(() => new CachedQueryExecutor<CommunitiesQuery, CommunityResponses>());
            locator.RegisterLazySingleton<IQueryExecutor<UrlQuery, CommunityResponses>>(() => new CachedQueryExecutor<UrlQuery, CommunityResponses>());
            locator.RegisterLazySingleton<IQueryExecutor<EventsQuery, EventResponses>>(() => new CachedQueryExecutor<EventsQuery, EventResponses>());
            locator.RegisterLazySingleton<IQueryExecutor<FutureEventsQuery, EventResponses>>(() => new CachedQueryExecutor<FutureEventsQuery, EventResponses>());
            locator.RegisterLazySingleton<IQueryExecutor<PastEventsQuery, EventResponses>>(() => new CachedQueryExecutor<PastEventsQuery, EventResponses>());
            locator.RegisterLazySingleton<IQueryExecutor<UrlQuery, EventResponses>>(() => new CachedQueryExecutor<UrlQuery, EventResponses>());
            locator.RegisterLazySingleton<IQueryExecutor<SamplesQuery, SampleResponses>>(() => new CachedQueryExecutor<SamplesQuery, SampleResponses>());
            locator.RegisterLazySingleton<IQueryExecutor<UrlQuery, SampleResponses>>(() => new CachedQueryExecutor<UrlQuery, SampleResponses>());

            locator.Register<ICommunityCardStream, CommunityCardStream>();
            locator.Register<ISearchCommunityCardStream, SearchCommunityCardStream>();
            locator.Register<IUrlCommunityCardStream, UrlCommunityCardStream>();
            locator.Register<IFutureEventCardStream, FutureEventCardStream>();
            locator.Register<IPastEventCardStream, PastEventCardStream>();
            locator.Register<ISearchEventCardStream, SearchEventCardStream>();
            locator.Register<IUrlEventCardStream, UrlEventCardStream>();
            locator.Register<ISampleCardStream, SampleCardStream>();
            locator.Register<ISearchSampleCardStream, SearchSampleCardStream>();
            locator.Register<IUrlSampleCardStream, UrlSampleCardStream>();

            var manager = new CardLayoutFactoryManager();
            var factories = manager.CardStreamFactoryConverter;
            factories.RegisterCreationType("CommunityCardStream", typeof(CommunityCardStreamFactory));
            factories.RegisterCreationType("SearchCommunityCardStream", typeof(SearchCommunityCardStreamFactory));
            factories.RegisterCreationType("UrlCommunityCardStream", typeof(UrlCommunityCardStreamFactory));
            factories.RegisterCreationType("FutureEventCardStream", typeof(FutureEventCardStreamFactory));
            factories.RegisterCreationType("PastEventCardStream", typeof(PastEventCardStreamFactory));
            factories.RegisterCreationType("SearchEventCardStream", typeof(SearchEventCardStreamFactory));
            factories.RegisterCreationType("UrlEventCardStream", typeof(UrlEventCardStreamFactory));
            factories.RegisterCreationType("SampleCardStream", typeof(SampleCardStreamFactory));
            factories.RegisterCreationType("SearchSampleCardStream", typeof(SearchSampleCardStreamFactory));
            factories.RegisterCreationType("UrlSampleCardStream", typeof(UrlSampleCardStreamFactory));
            locator.RegisterSingleton(manager);

            locator.Register<ILearningCardStream, LearningCardStream>();
            locator.Register<ISearchLearningCardStream, SearchLearningCardStream>();
            locator.Register<IUrlLearningCardStream, UrlLearningCardStream>();
            var learning = new Plugins.Learning.PluginSetup();
            learning.RegisterQueryExecutors(locator);
            learning.RegisterCardStreamFactories(manager);

            var styles = new CardLayoutStyleManager(locator.Resolve<ISettingsContainer>());
            styles.RegisterCardLayoutStyle(locator.Resolve<StandardCardLayoutStyle>());
            styles.RegisterCardLayoutStyle(locator.Resolve<TextCardLayoutStyle>());
            styles.Initialize();
            locator.RegisterSingleton<ICardLayoutStyleManager>(styles);
        }
    }
}
