using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugins.Communities.Infrastructure.Queries;
using Plugins.Communities.Models;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.Configuration;
using Shared.Core.Infrastructure.Exceptions;
using Shared.Core.Infrastructure.Queries;
using Xunit;

namespace App.Tests
{
    public class QueryTests
    {
        [Fact]
        public async Task ExecutorFillsTemplateSendsHeadersPagesCachesAndFails()
        {
            var server = TestEnvironment.UseCore();
            var configuration = Locator.Instance.Resolve<IConfigurationManager>();
            var executor = new CachedQueryExecutor<CommunitiesQuery, CommunityResponses>();

            var first = await executor.ExecuteAsync(new CommunitiesQuery(configuration, null));
            Assert.Equal("/communities/page/1/", server.Requests[^1]);
            Assert.Equal("powerapps1.p.rapidapi.com", server.LastHeaders["X-RapidAPI-Host"]);
            Assert.Equal(ContentServer.ContentServer.PageSize, first.Value.Count);
            Assert.Equal(2, first.NextPage);

            var count = server.Requests.Count;
            await executor.ExecuteAsync(new CommunitiesQuery(configuration, null));
            Assert.Equal(count, server.Requests.Count);
            await executor.ExecuteAsync(new CommunitiesQuery(configuration, null) { BypassCache = true });
            Assert.Equal(count + 1, server.Requests.Count);

            var topic = await executor.ExecuteAsync(new CommunitiesQuery(configuration, "azure", 2));
            Assert.Equal("/communities/azure/page/2/", server.Requests[^1]);
            Assert.Null(topic.NextPage);
            Assert.All(topic.Value, r => Assert.Contains("azure", r.Topics));

            var missing = new UrlQuery(configuration, "https://hub.example/app/api/communities/collections/none");
            await Assert.ThrowsAsync<PlatformException>(() => new CachedQueryExecutor<UrlQuery, CommunityResponses>().ExecuteAsync(missing));

            const string untyped = "{\"value\":[{\"title\":\"No type\"}]}";
            Assert.IsType<Community>(JsonConvert.DeserializeObject<CommunityResponses>(untyped).Value[0]);
            Assert.IsType<Plugins.Events.Models.Event>(JsonConvert.DeserializeObject<Plugins.Events.Models.EventResponses>(untyped).Value[0]);
            Assert.IsType<Plugins.Samples.Models.Sample>(JsonConvert.DeserializeObject<Plugins.Samples.Models.SampleResponses>(untyped).Value[0]);
        }
    }
}
