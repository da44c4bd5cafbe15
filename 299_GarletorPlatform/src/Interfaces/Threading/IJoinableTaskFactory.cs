using System;
using System.Threading.Tasks;

namespace Garletor.Platform.Interfaces.Threading
{
    /// <summary>
    /// Runs asynchronous work to its end from synchronous code without dead-locking the UI thread.
    /// </summary>
    public interface IJoinableTaskFactory
    {
        void Run(Func<Task> asyncMethod);

        T Run<T>(Func<Task<T>> asyncMethod);
    }
}
