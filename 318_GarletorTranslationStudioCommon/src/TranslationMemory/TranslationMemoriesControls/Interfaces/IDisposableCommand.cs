using System;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces
{
    /// <summary>
    /// A command that holds subscriptions (to selection or provider events) and lets them go when disposed.
    /// </summary>
    public interface IDisposableCommand : ICommand, IDisposable
    {
    }
}
