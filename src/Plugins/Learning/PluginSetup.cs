using System;
using System.Text.RegularExpressions;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Layout;
using Shared.Core.Infrastructure.Queries;
using Shared.Core.Models;
using Plugins.Learning.Infrastructure.Layout;
using Plugins.Learning.Infrastructure.Queries;
using Plugins.Learning.Models;
using Plugins.Learning.ViewModels;

namespace Plugins.Learning
{
    public class PluginSetup : IPluginSetup
    {
        /// <param name="url">The URL to be handled.</param>
        /// <param name="viewModelType">An output for the view model type to be used to open the URL, or null if none can handle it.</param>
        /// <returns>True if found a view model to handle the URL.</returns>
        public bool CanHandleUrl(string url, out Type viewModelType)
        {
            // Only https links to learning collections under a path segment on either host open
            // the learning-path screen; other hosts, plain http or other API paths are not handled
            // here.
            if (Regex.IsMatch(url, @"^https:\/\/((portal\.example)|([\w-]+\.github\.io))\/[\w-]+\/api\/learning\/collections\/.+"))
            {
                viewModelType = typeof(LearningPathViewModel);
                return true;
            }

            viewModelType = null;
            return false;
        }

        public void RegisterQueryExecutors(ILocator locator)
        {
            // Lazy singletons share one cached executor per query type, so results cached by one
            // stream are seen by others.
            locator.RegisterLazySingleton<IQueryExecutor<LearningQuery, LearningResources>>(() => new CachedQueryExecutor<LearningQuery, LearningResources>());
            locator.RegisterLazySingleton<IQueryExecutor<UrlQuery, LearningResources>>(() => new CachedQueryExecutor<UrlQuery, LearningResources>());
        }

        public void RegisterCardStreamFactories(CardLayoutFactoryManager manager)
        {
            // These names must match the stream type names used in the card layout configuration,
            // or those streams cannot be created.
            manager.CardStreamFactoryConverter.RegisterCreationType("LearningCardStream", typeof(LearningCardStreamFactory));
            manager.CardStreamFactoryConverter.RegisterCreationType("UrlLearningCardStream", typeof(UrlLearningCardStreamFactory));
            manager.CardStreamFactoryConverter.RegisterCreationType("SearchLearningCardStream", typeof(SearchLearningCardStreamFactory));
        }
    }
}
