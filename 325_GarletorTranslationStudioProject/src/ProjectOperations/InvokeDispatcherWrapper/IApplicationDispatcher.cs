/*
 * Abstraction for queueing an action onto the application's UI dispatcher.
 */
using System;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations.InvokeDispatcherWrapper
{
    public interface IApplicationDispatcher
    {
        void InvokeAsync(Action a);
    }
}
