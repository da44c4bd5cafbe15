using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Implementation;


namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// An Extended version of the AbstractDockingView.  Supports the Container plugin model.
    /// </summary>
    /// <remarks>
    /// Contains extra methods for defining Views that do not have to derive from DockingView - i.e. they can be
    /// contained within a window container, but can still use everything that DockingView offers.
    /// </remarks>
    public abstract class AbstractDockingViewEx : AbstractDockingView
    {
        #region Fields
        /// <summary>
        /// The control is created lazily and shared by the content control and the explorer bar.
        /// </summary>
        private IDockingViewContentControlEx _control;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates the dockingView content control.
        /// </summary>
        /// <returns>The content control of the docking view.</returns>
        internal override IDockingViewContentControl CreateDockingViewContentControl()
        {
            // Calling EnsureControl here and in GetExplorerBarControl lets either run first while
            // creating only one control.
            EnsureControl();

            return _control;
        }

        /// <summary>
        /// Gets the control for the ExplorerBar.
        /// </summary>
        /// <returns>The explorer bar control.</returns>
        public override System.Windows.Forms.Control GetExplorerBarControl()
        {
            EnsureControl();

            // A new explorer bar control is asked for on each call, but the content control
            // beneath it stays the same.
            return _control.CreateExplorerBarControl();
        }

        #endregion

        #region Private methods

        private void EnsureControl()
        {
            if (_control == null)
            {
                _control = InternalUIFactory.Instance.CreateDockingViewContentControlEx();
            }
        }

        #endregion
    }
}
