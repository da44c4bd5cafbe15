/*
 * Provides an action base whose Execute override does nothing when invoked.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    public abstract class AbstractBindedAction : AbstractAction
    {
        protected override void Execute()
        {
        }
    }
}
