/*
 * Supplies the docking view with an extended content control that is created on first need and
 * then kept for the life of the view. The content-control request and the explorer-bar request
 * both run the same creation check, so either may be called first and both work on the one
 * instance held in the field.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Base class for an <see cref="IDockingView"/> that uses the extended docking view content control.
	/// </summary>
	/// <seealso cref="AbstractDockingView"/>
	public abstract class AbstractDockingViewEx : AbstractDockingView
    {
        #region Private fields
        /// <summary>
        /// Null until first use; afterwards the single control handed to the base class and used to
        /// build explorer bars.
        /// </summary>
        private IDockingViewContentControlEx _control;
        #endregion

        #region Public construction
        /// <summary>
        /// Default abstract constructor.
        /// </summary>
        protected AbstractDockingViewEx(ILoggerFactory loggerFactory,
            IFeatureToggleService featureToggleService)
            : base(loggerFactory,
				featureToggleService)
		{
        }
        #endregion

        #region AbstractDockingView implementation
        internal override IDockingViewContentControl CreateDockingViewContentControl()
        {
            EnsureControl();
            return _control;
        }
        public override IInternalUIControl GetExplorerBarControl()
        {
            EnsureControl();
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
