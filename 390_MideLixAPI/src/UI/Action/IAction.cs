using System.ComponentModel;

namespace MideLix.API.UI.Action
{
    /// <summary>
    /// A plug-in's action. Property changes are raised by name so that the host can follow them.
    /// </summary>
    public interface IAction : INotifyPropertyChanged
    {
        bool Enabled { get; }

        bool Available { get; }

        string Text { get; }

        string TooltipText { get; }

        /// <summary>
        /// The full name of the icon's manifest resource in the plug-in's assembly.
        /// </summary>
        string Icon { get; }

        void OnInit();

        void Execute();
    }
}
