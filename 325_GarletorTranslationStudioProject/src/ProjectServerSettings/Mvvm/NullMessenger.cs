/*
 * Messenger that ignores every registration, deregistration and message, so nothing is ever
 * delivered.
 */
using System;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm
{
    public class NullMessenger : IMessenger
    {
        public void Deregister<T>(Action<T> action)
        {
        }

        public void Register<T>(Action<T> action)
        {
        }

        public void Send<T>(T message)
        {
        }
    }
}
