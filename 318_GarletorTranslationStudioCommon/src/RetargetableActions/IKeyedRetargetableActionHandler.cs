using System;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Common.RetargetableActions
{
    /// <summary>
    /// An action handler that has a key, so the manager can identify it; the manager disposes it.
    /// </summary>
    public interface IKeyedRetargetableActionHandler : IRetargetableActionHandler, IDisposable
    {
        string Key { get; }
    }
}
