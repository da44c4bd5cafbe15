/*
 * Exposes a toolbar as a sub command bar tied to the toolbar manager that owns it. Visibility,
 * docking position, action creation, show and save calls are all forwarded to the parent toolbar.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    public class SubToolBar : SubCommandBar, ISubToolBar
    {
        public SubToolBar(IToolBarManager owner, IToolBar parentToolBar, IActionService actionService)
            : base(parentToolBar, actionService)
        {
            Owner = owner;
        }

        /// <summary>
        /// Returns the parent toolbar's string, so the wrapper prints the same as the toolbar it
        /// wraps.
        /// </summary>
        public override string ToString()
        {
	        return ParentCommandBar.ToString();
        }

	    public IToolBarManager Owner { get; set; }

        /// <summary>
        /// Hides the base property with a typed one by casting. The cast throws if the base value
        /// is not an IToolBar.
        /// </summary>
        public new IToolBar ParentCommandBar
        {
            get { return (IToolBar)base.ParentCommandBar; }
        }

        public bool Visible
        {
            get { return ParentCommandBar.Visible; }
            set { ParentCommandBar.Visible = value; }
        }

        /// <summary>
        /// Read-only here; only the parent toolbar decides whether it is currently showing.
        /// </summary>
        public bool IsShowing
        {
            get { return ParentCommandBar.IsShowing; }
        }

        public int DockedRow
        {
            get { return ParentCommandBar.DockedRow; }
            set { ParentCommandBar.DockedRow = value; }
        }

        public int DockedColumn
        {
            get { return ParentCommandBar.DockedColumn; }
            set { ParentCommandBar.DockedColumn = value; }
        }

        public ICommandBarAction CreateCommandBarAction(string actionId, bool showText)
        {
            return ParentCommandBar.CreateCommandBarAction(actionId, showText);
        }

        public void ShowToolBarInternal(bool show)
        {
            ParentCommandBar.ShowToolBarInternal(show);
        }

        public void SaveState()
        {
            ParentCommandBar.SaveState();
        }
    }
}
