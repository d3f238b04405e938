using System;

namespace Shared.Core
{
    public interface IError
    {
        string Message { get; }

        Exception Exception { get; }

        bool Handled { get; set; }

        /// <summary>
        /// Runs the failed work again.
        /// </summary>
        Action RetryAction { get; }
    }

    /// <summary>
    /// Where a view model reports its load errors to the view.
    /// </summary>
    public interface IErrorContext
    {
        event EventHandler<IError> OnError;

        event EventHandler OnReset;

        IError Error { get; }
    }

    public class Error : IError
    {
        public Error(Exception exception, Action retryAction, string message = null)
        {
            Exception = exception;
            RetryAction = retryAction;
            Message = message;
        }

        public string Message { get; }

        public Exception Exception { get; }

        public bool Handled { get; set; }

        public Action RetryAction { get; }
    }

    public class ErrorContext : IErrorContext
    {
        public event EventHandler<IError> OnError;

        public event EventHandler OnReset;

        public IError Error { get; private set; }

        public void Report(IError error)
        {
            Error = error;
            OnError?.Invoke(this, error);
        }

        public void Reset()
        {
            if (Error != null)
            {
                Error = null;
                OnReset?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
