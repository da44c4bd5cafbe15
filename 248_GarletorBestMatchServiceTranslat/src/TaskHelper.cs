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
