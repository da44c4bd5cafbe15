/*
 * Wraps one toolbar for a toolbar manager: it records that manager as its owner and passes
 * visibility, docking position, stretch, state saving and action creation on to the wrapped
 * toolbar. Unlike the other wrappers, its owner can be changed after construction, and its typed
 * ParentCommandBar replaces the base member for callers of this class. ToString returns the
 * wrapped toolbar's text.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    using CommandBars = Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class SubToolBar : SubCommandBar, CommandBars.ISubToolBar
    {
        /// <summary>
        /// The manager that this wrapper is listed under; no member here reads it except Owner.
        /// </summary>
        private IToolBarManager _owner;

        public SubToolBar(IToolBarManager owner, CommandBars.IToolBar parentToolBar)
            : base(parentToolBar)
        {
            _owner = owner;
        }

        public override string ToString()
        {
            // Returns the wrapped toolbar's string, so the wrapper displays as the toolbar itself.
            return ParentCommandBar.ToString();
        }

        #region ISubToolBar Members

        public CommandBars.IToolBarManager Owner
        {
            get { return _owner; }   
            // Any value, including null, is stored as given.
            set
            {
                _owner = value;
            }
        }

        public CommandBars.IToolBar ParentCommandBar
        {
            // Casts the base ParentCommandBar to IToolBar; the constructor accepts only an
            // IToolBar.
            get { return (CommandBars.IToolBar)base.ParentCommandBar; }
        }
        #endregion

        #region IToolBar Members

        public bool Visible
        {
            // Here Visible is only the toolbar's own flag and does not gate any Create step,
            // unlike the other wrappers.
            get { return ParentCommandBar.Visible; }
            set 
            {
                ParentCommandBar.Visible = value;
            }
        }

        public bool IsShowing
        {
            get { return ParentCommandBar.IsShowing; }
        }

        public bool Stretch
        {
            get
            {
                return ParentCommandBar.Stretch;
            }
            set
            {
                ParentCommandBar.Stretch = value;
            }
        }

        public int DockedRow
        {
            get
            {
                return ParentCommandBar.DockedRow;
            }
            set
            {
                // The docked row and column are kept on the wrapped toolbar, so moving it through
                // one wrapper moves it for all of them.
                ParentCommandBar.DockedRow = value;
            }
        }

        public int DockedColumn
        {
            get
            {
                return ParentCommandBar.DockedColumn;
            }
            set
            {
                ParentCommandBar.DockedColumn = value;
            }
        }

        public ICommandBarAction CreateCommandBarAction(string actionId, bool showText)
        {
            // Actions are created on the wrapped toolbar and returned as it gives them.
            return ParentCommandBar.CreateCommandBarAction(actionId, showText);
        }

        public ICommandBarActionWithPopup CreateCommandBarActionWithPopup(string actionId, bool showText)
        {
            return ParentCommandBar.CreateCommandBarActionWithPopup(actionId, showText);
        }

        public ICommandBarAction CreateCommandBarAction(IDynamicAction action, bool showText)
        {
            return ParentCommandBar.CreateCommandBarAction(action, showText);
        }

        public ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IDynamicActionWithPopup action, bool showText)
        {
            return ParentCommandBar.CreateCommandBarActionWithPopup(action, showText);
        }

        public void ShowToolBarInternal(bool show)
        {
            // Passed straight through; the wrapper keeps no show state of its own.
            ParentCommandBar.ShowToolBarInternal(show);
        }

        public void SaveState()
        {
            // Saves the wrapped toolbar's state, not anything held by the wrapper.
            ParentCommandBar.SaveState();
        }

        #endregion
    }
}
