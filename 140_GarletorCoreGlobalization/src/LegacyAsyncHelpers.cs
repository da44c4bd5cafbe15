using System;
using System.Threading.Tasks;

namespace Garletor.Core.Globalization
{
    /// <summary>
    /// Creates an "async-in-sync" environment to help making the transition easier for legacy code.
    /// These methods work around issues where it is not yet possible to change signatures.
    /// </summary>
    public static class LegacyAsyncHelpers
    {
        /// <summary>
        /// Runs the provided function on a separate thread, and blocks the calling
        /// thread until it completes.
        /// </summary>
        /// <param name="fn"></param>
        public static T WrapAsyncCode<T>(Func<Task<T>> fn)
        {
            return WrapUnavoidableAsyncCode(fn);
        }

        public static void WrapAsyncCode(Func<Task> fn)
        {
            WrapUnavoidableAsyncCode(fn);
        }

        /// <summary>
        /// Task.Run keeps the awaited continuations off the caller's synchronization context,
        /// avoiding a deadlock while the caller blocks; exceptions rethrow unwrapped through
        /// GetResult.
        /// </summary>
        public static T WrapUnavoidableAsyncCode<T>(Func<Task<T>> fn)
        {
            T result = default(T);
            Task.Run(() => result = fn().GetAwaiter().GetResult()).GetAwaiter().GetResult();
            return result;
        }

        public static void WrapUnavoidableAsyncCode(Func<Task> fn)
        {
            Task.Run(() => fn().GetAwaiter().GetResult()).GetAwaiter().GetResult();
        }
    }
}
