/*
 * Carries out a retargetable action and exposes its enabled state, with EnabledChanged to signal
 * changes.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IRetargetableActionHandler
    {
        event EventHandler EnabledChanged;

        bool Enabled { get; }

        void Execute();
    }
}
