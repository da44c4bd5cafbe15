using System;

namespace Garletor.LanguageCloud.Common
{
    /// <summary>
    /// Runs service calls again after a recoverable failure.
    /// </summary>
    public class TaskHelper
    {
        /// <summary>
        /// Runs <paramref name="action"/>; when it fails with <typeparamref name="TException"/>,
        /// runs <paramref name="beforeRetry"/> (e.g. a session refresh) and tries again, at most
        /// <paramref name="retryLimit"/> more times. The last failure, and any other exception,
        /// reaches the caller.
        /// </summary>
        public static TResult ExecuteWithRetry<TResult, TException>(Func<TResult> action, Action beforeRetry, int retryLimit)
            where TException : Exception
        {
            for (int retry = 0; ; retry++)
            {
                try
                {
                    return action();
                }
                catch (TException) when (retry < retryLimit)
                {
                    beforeRetry?.Invoke();
                }
            }
        }
    }
}
