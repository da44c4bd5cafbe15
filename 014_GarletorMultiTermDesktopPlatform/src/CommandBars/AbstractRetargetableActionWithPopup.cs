/*
 * Retargetable action whose handlers also supply a popup. Handler and DefaultHandler reuse the
 * base storage and cast to the popup handler interface. PopupControl, OnShowingPopup and
 * OnPopupClosed forward to whichever handler the base reports as enabled; when there is none they
 * do nothing or return null.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public abstract class AbstractRetargetableActionWithPopup : RetargetableAction, IRetargetableActionWithPopup
	{
		public AbstractRetargetableActionWithPopup()
        {
        }

        protected override void UpdateAction()
        {
            base.UpdateAction();

            // PopupControl is read from the enabled handler, so it is reported as changed after
            // every base refresh.
            OnPropertyChanged(ActionPropertyChangedEventArgs.PopupControl);
        }

        #region IActionWithPopup Members

        private IRetargetableActionHandlerWithPopup EnabledHandlerWithPopup
		{
			get
			{
				return (IRetargetableActionHandlerWithPopup)EnabledHandler;
			}
		}

		public IRetargetableActionHandlerWithPopup Handler
		{
			get
			{
				// The cast throws InvalidCastException if a handler without the popup interface
				// was stored through the base property.
				return (IRetargetableActionHandlerWithPopup)base.Handler;
			}

			set
			{
				base.Handler = value;
			}
		}

		public IRetargetableActionHandlerWithPopup DefaultHandler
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

		public IPopupControl PopupControl
		{
			get
			{
				var handler = EnabledHandlerWithPopup;
				if (handler == null)
				{
					return null;
				}

				return handler.PopupControl;
			}
		}
        
        public void OnShowingPopup()
		{
			if (EnabledHandlerWithPopup != null)
			{
				EnabledHandlerWithPopup.OnShowingPopup();
			}
		}

        public void OnPopupClosed()
		{
			if (EnabledHandlerWithPopup != null)
			{
				EnabledHandlerWithPopup.OnPopupClosed();
			}
		}

		#endregion
	}
}
