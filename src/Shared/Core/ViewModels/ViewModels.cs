using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Shared.Core.Infrastructure.Collections;
using Shared.Core.Infrastructure.Favorites;
using Shared.Core.Infrastructure.Navigation;

namespace Shared.Core.ViewModels
{
    public interface IViewModel
    {
        string Title { get; }

        Task StartAsync();
    }

    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual Task StartAsync() => Task.CompletedTask;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public interface ISelectableViewModel
    {
        bool IsSelected { get; set; }
    }

    /// <summary>
    /// A marker without members that the Communities hub's view model declares; nothing checks
    /// for it.
    /// </summary>
    public interface ICanBeBusy
    {
    }

    /// <summary>
    /// A hub that rebuilds its pages when the followed topics change; isActive tells whether the
    /// hub is the one on screen.
    /// </summary>
    public interface ICanHandleFavoritesChanged
    {
        Task HandleFavoritesChanged(FavoritesChangedEventArgs e, bool isActive);
    }

    /// <summary>
    /// A section's hub: its pages (tabs) and the page on screen.
    /// </summary>
    public interface IHubViewModel : IViewModel
    {
        event EventHandler PagesUpdated;

        ObservableCollectionWithRange<IViewModel> Pages { get; }

        IViewModel CurrentPage { get; set; }

        IViewModel GetPageForNavigation(TopicStreamNavigationParameters navigationParameters);
    }

    public static class ViewModelStateMachine
    {
        /// <summary>
        /// Moves the state from one value to another atomically; false when it was not in the
        /// from state.
        /// </summary>
        public static bool GoToState(ref int state, int from, int to)
        {
            return Interlocked.CompareExchange(ref state, to, from) == from;
        }
    }
}
