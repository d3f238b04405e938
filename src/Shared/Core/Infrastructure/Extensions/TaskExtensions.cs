using System.Threading.Tasks;
using Shared.Core.Infrastructure.Logging;

namespace Shared.Core.Infrastructure.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Logs the exception of a task that faults, so a task that nobody awaits is not lost
        /// silently.
        /// </summary>
        public static Task LogAndContinueOnFaulted(this Task task)
        {
            return task.ContinueWith(
                t => Logger.Instance.LogMessage(nameof(TaskExtensions), LoggingLevel.Error, t.Exception),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
