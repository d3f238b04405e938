using System.Threading.Tasks;
using Shared.Core.Infrastructure;
using Shared.Core.Infrastructure.DataStore;
using Shared.Core.ViewModels.Content;

namespace Shared.Core.ViewModels
{
    /// <summary>
    /// A collection screen: the link it was opened with, whose cards a URL card page shows.
    /// </summary>
    public abstract class BaseContentCollectionViewModel : BaseViewModel, IViewModel
    {
        public const string UrlKey = "Url";
        public const string TitleKey = "Title";

        public string Url { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Reads the link and title that the navigator left.
        /// </summary>
        public void Init(IDataStore dataStore)
        {
            Url = dataStore.Get<string>(UrlKey);
            Title = dataStore.Get<string>(TitleKey);
        }

        /// <summary>
        /// The cards page of the collection, given its link.
        /// </summary>
        public BaseContentCardsViewModel CreateCardsPage(System.Type pageType)
        {
            var page = (BaseContentCardsViewModel)Locator.Instance.Resolve(pageType);
            page.Url = Url;
            page.Title = Title;
            return page;
        }
    }
}
