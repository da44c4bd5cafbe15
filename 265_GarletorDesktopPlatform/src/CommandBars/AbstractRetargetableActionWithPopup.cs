using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A base class for defining <see cref="IRetargetableActionWithPopup"/> objects.
	/// </summary>
	public abstract class AbstractRetargetableActionWithPopup : RetargetableAction, IRetargetableActionWithPopup
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractRetargetableActionWithPopup"/> class.
		/// </summary>
		protected AbstractRetargetableActionWithPopup()
		{
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Updates the action's properties. Raies the PropertyChanged event for
		/// any properties that have been changed in the update.
		/// </summary>
		protected override void UpdateAction()
		{
			// Base properties are updated first, and then PopupControl is reported as changed,
			// because it depends on which handler is enabled.
			base.UpdateAction();

            OnPropertyChanged(ActionPropertyChangedEventArgs.PopupControl);
		}
        #endregion

		#region IActionWithPopup Members

		/// <summary>
		/// Gets/sets the handler that the action uses to execute the command.
		/// </summary>
		public new IRetargetableActionHandlerWithPopup Handler
		{
			get
			{
				// The cast throws if the handler set through the base type does not implement the
				// popup interface.
				return (IRetargetableActionHandlerWithPopup)base.Handler;
			}
			set
			{
				base.Handler = value;
			}
		}

        /// <summary>
        /// Gets/sets a default value for the Handler property.
        /// </summary>
        public new IRetargetableActionHandlerWithPopup DefaultHandler
        {
            get
            {
                return (IRetargetableActionHandlerWithPopup)base.DefaultHandler;
            }
            set
            {
                base.DefaultHandler = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="IPopupControl"/> for the handler.
        /// </summary>
        public IPopupControl PopupControl
		{
			get
			{
				var handler = EnabledHandlerWithPopup;
				// Returns null when no handler is enabled, so a disabled action shows no popup.
				return handler == null ? null : handler.PopupControl;
			}
		}

		/// <summary>
		/// Called when the popup is showing.
		/// </summary>
		public void OnShowingPopup()
		{
			// Calls are forwarded only to the enabled handler. When there is none, nothing
			// happens.
			var handler = EnabledHandlerWithPopup;
			handler?.OnShowingPopup();
		}

		/// <summary>
		/// Called when the popup is closed.
		/// </summary>
		public void OnPopupClosed()
		{
			var handler = EnabledHandlerWithPopup;
			handler?.OnPopupClosed();
		}

		/// <summary>
		/// Gets the enabled handler as a <see cref="IRetargetableActionHandlerWithPopup"/>,
		/// or null if there is no enabled handler.
		/// </summary>
		private IRetargetableActionHandlerWithPopup EnabledHandlerWithPopup => (IRetargetableActionHandlerWithPopup)EnabledHandler;
        #endregion
    }
}
