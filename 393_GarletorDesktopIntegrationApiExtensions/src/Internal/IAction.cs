using System;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Extensions.Internal
{
    /// <summary>
    /// An action of a plug-in, as the platform sees it. Execute returns false when the action
    /// did not run (a bound action that stops the action it is bound to).
    /// </summary>
    public interface IAction
    {
        event EventHandler<ActionPropertyChangedEventArgs> PropertyChanged;

        string Id { get; }

        string Text { get; }

        string ToolTipText { get; }

        Icon Icon { get; }

        bool Enabled { get; }

        bool Available { get; }

        ActionStyle Style { get; }

        ActionSize DisplaySize { get; }

        bool Checked { get; set; }

        string ActionGroup { get; }

        /// <summary>
        /// Called once the main window is ready.
        /// </summary>
        void Initialize();

        bool Execute();
    }
}
