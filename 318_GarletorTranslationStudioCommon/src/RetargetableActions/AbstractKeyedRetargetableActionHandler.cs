/*
 * Base for retargetable action handlers that carry the key of the action they serve and dispose
 * their own resources.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Common.RetargetableActions
{
    public abstract class AbstractKeyedRetargetableActionHandler : AbstractRetargetableActionHandler, IKeyedRetargetableActionHandler
    {
        public abstract string Key { get; }

        public abstract void Dispose();
    }
}
