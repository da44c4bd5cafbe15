using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Common.RetargetableActions
{
    /// <summary>
    /// An action handler that has a key, so the manager can identify it.
    /// </summary>
    public interface IKeyedRetargetableActionHandler : IRetargetableActionHandler
    {
        string Key { get; }
    }
}
