using System.Collections.Generic;
using Shared.Core.Infrastructure.DataStore;
using Shared.Core.ViewModels;

namespace Shared.Android.ViewModels
{
    /// <summary>
    /// The web screen's page: the link the navigator left, its title and referrer, whether the
    /// link is shown, and the headers to send.
    /// </summary>
    public class WebContentViewModel : BaseViewModel, IViewModel
    {
        public const string UrlKey = "Web.Url";
        public const string TitleKey = "Web.Title";
        public const string ReferrerKey = "Web.Referrer";
        public const string ShowUrlKey = "Web.ShowUrl";
        public const string CustomHeadersKey = "Web.CustomHeaders";

        public string Url { get; private set; }

        public string OriginalUrl { get; private set; }

        public string ShareUrl { get; private set; }

        public string EditUrl { get; private set; }

        public string Title { get; private set; }

        public string Referrer { get; private set; }

        public bool ShowUrl { get; private set; }

        public Dictionary<string, string> CustomHeaders { get; private set; }

        public void Init(IDataStore dataStore)
        {
            Url = dataStore.Get<string>(UrlKey);
            OriginalUrl = Url;
            ShareUrl = Url;
            EditUrl = Url;
            Title = dataStore.Get<string>(TitleKey);
            Referrer = dataStore.Get<string>(ReferrerKey);
            ShowUrl = dataStore.Get<bool>(ShowUrlKey);
            CustomHeaders = dataStore.Get<Dictionary<string, string>>(CustomHeadersKey);
        }
    }
}
