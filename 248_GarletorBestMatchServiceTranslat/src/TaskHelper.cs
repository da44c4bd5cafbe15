using System;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// Rethrows an AuthenticationException that arrives wrapped in an AggregateException as a bare
    /// AuthenticationException, so callers can catch it directly; every other exception passes
    /// through unchanged.
    /// </summary>
    internal class TaskHelper
    {
        /// <summary>
        /// Runs the call; when it fails with <typeparamref name="TExc"/> (also when wrapped in an
        /// AggregateException), runs <paramref name="beforeRetry"/> (a session refresh) and tries again, as often as
        /// the task type allows: translations twice, other calls once. The last failure, and any other exception,
        /// reaches the caller.
        /// </summary>
        public static T ExecuteWithRetry<T, TExc>(Func<T> action, Action beforeRetry, TaskType taskType)
            where TExc : Exception
        {
            int retryLimit = taskType == TaskType.Translation ? 2 : 1;
            for (int retry = 0; ; retry++)
            {
                try
                {
                    return action();
                }
                catch (Exception exception) when (retry < retryLimit && (exception is TExc
                    || exception is AggregateException aggregate && aggregate.Flatten().InnerExceptions.Any(inner => inner is TExc)))
                {
                    beforeRetry?.Invoke();
                }
            }
        }

        public static async Task<T> RunWithConnectionExceptionHandling<T, TExc>(Func<Task<T>> action)
            where TExc : Exception
        {
            try
            {
                return await action().ConfigureAwait(false);
            }
            catch (AggregateException exception) when (exception.InnerExceptions.Any(
                                                           exception => exception is AuthenticationException))
            {
                // The new exception carries no inner exception or message from the wrapped one.
                throw new AuthenticationException();
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
