/*
 * Runs an asynchronous function through an implementation-defined context and returns its result.
 */
using System;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.ExecutionContexts
{
    internal interface IExecutionContext
    {
        Task<T> ExecuteAsync<T>(Func<Task<T>> function);
    }
}
