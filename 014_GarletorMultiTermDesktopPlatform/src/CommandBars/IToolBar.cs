/*
 * A dockable toolbar with visibility, stretch, and a docked row and column. Its extra Create
 * overloads take a showText flag, and it has a SaveState call.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IToolBar : ICommandBar
    {
        bool Visible { get; set; }

        bool IsShowing { get; }

        bool Stretch { get; set; }

        /// <summary>
        /// DockedRow and DockedColumn are plain ints, and the contract sets no range on them.
        /// </summary>
        int DockedRow { get; set; }

        int DockedColumn { get; set; }

        ICommandBarAction CreateCommandBarAction(string actionId, bool showText);

        ICommandBarActionWithPopup CreateCommandBarActionWithPopup(string actionId, bool showText);

        ICommandBarAction CreateCommandBarAction(IDynamicAction action, bool showText);

        ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IDynamicActionWithPopup action, bool showText);

        /// <summary>
        /// Visible is a settable property, while IsShowing and ShowToolBarInternal are separate
        /// members for the shown state.
        /// </summary>
        void ShowToolBarInternal(bool show);

        void SaveState();
    }
}
