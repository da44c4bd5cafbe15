/*
 * Queues an action to run asynchronously on the current WPF application's UI dispatcher, without
 * waiting for it to finish.
 */
using System;
using System.Windows;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations.InvokeDispatcherWrapper
{
    public class ApplicationDispatcher: IApplicationDispatcher
    {
        public void InvokeAsync(Action a)
        {
            Application.Current.Dispatcher.InvokeAsync(a);
        }
    }
}
