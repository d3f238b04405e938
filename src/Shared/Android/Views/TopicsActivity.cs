using System.ComponentModel;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Shared.Android.Infrastructure.Extensions;
using Shared.Core.ViewModels.Topics;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Shared.Android.Views
{
    /// <summary>
    /// The all-topics screen: a row for each topic; a tap follows or unfollows it.
    /// </summary>
    [Activity(Label = "TopicsActivity", ParentActivity = typeof(ChromeActivity))]
    public class TopicsActivity : BaseActivity<TopicCardsViewModel>
    {
        private LinearLayout list;
        private ErrorView errorView;

        protected override void InitializeView(Bundle savedInstanceState)
        {
            SetContentView(Resource.Layout.activity_topics);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.main_toolbar));
            SupportActionBar.Title = ViewModel.Title;
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            list = FindViewById<LinearLayout>(Resource.Id.topics_list);
            errorView = new ErrorView(FindViewById<FrameLayout>(Resource.Id.topics_root), ViewModel.ErrorContext);
            ViewModel.PropertyChanged += OnViewModelChanged;
        }

        protected override void OnDestroy()
        {
            ViewModel.PropertyChanged -= OnViewModelChanged;
            errorView.Dispose();
            base.OnDestroy();
        }

        private void OnViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RunOnUiThreadIfNotDestroyed(ShowTopics);
        }

        private void ShowTopics()
        {
            list.RemoveAllViews();
            foreach (var card in ViewModel.Cards)
            {
                var row = new TextView(this) { Text = card.Topic.Name + (card.IsFollowed ? " ✓" : string.Empty) };
                row.Click += (sender, e) =>
                {
                    card.Toggle();
                    ShowTopics();
                };
                list.AddView(row);
            }
        }
    }
}
