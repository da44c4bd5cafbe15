using System;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// An action (copy, paste, find, ...) whose work is done by the handler of whatever has the focus:
    /// it runs the current handler, else the default handler, and is enabled as far as that handler is.
    /// </summary>
    public class RetargetableAction : AbstractAction, IRetargetableAction
    {
        private IRetargetableActionHandler _handler;
        private IRetargetableActionHandler _defaultHandler;
        private bool _visibleWithoutHandler = true;

        /// <summary>
        /// The handler of the control that has the focus; null when none handles the action.
        /// </summary>
        public IRetargetableActionHandler Handler
        {
            get { return _handler; }
            set { SwapHandler(ref _handler, value); }
        }

        /// <summary>
        /// The handler used while no other handler is set.
        /// </summary>
        public IRetargetableActionHandler DefaultHandler
        {
            get { return _defaultHandler; }
            set { SwapHandler(ref _defaultHandler, value); }
        }

        /// <summary>
        /// False to hide the action while no handler is set.
        /// </summary>
        public bool VisibleWithoutHandler
        {
            get { return _visibleWithoutHandler; }
            set
            {
                _visibleWithoutHandler = value;
                UpdateAction();
            }
        }

        /// <summary>
        /// The handler that runs when the action is executed.
        /// </summary>
        protected IRetargetableActionHandler ActiveHandler => _handler ?? _defaultHandler;

        /// <summary>
        /// The active handler when it is enabled; otherwise null.
        /// </summary>
        protected IRetargetableActionHandler EnabledHandler => ActiveHandler != null && ActiveHandler.Enabled ? ActiveHandler : null;

        public override void Execute()
        {
            ActiveHandler?.Execute();
        }

        protected override void OnInit()
        {
            base.OnInit();
            UpdateAction();
        }

        /// <summary>
        /// Brings Enabled and Available in line with the active handler.
        /// </summary>
        protected virtual void UpdateAction()
        {
            var handler = ActiveHandler;
            Enabled = handler != null && handler.Enabled;
            Available = handler != null || _visibleWithoutHandler;
        }

        private void SwapHandler(ref IRetargetableActionHandler field, IRetargetableActionHandler value)
        {
            if (field != null)
            {
                field.EnabledChanged -= Handler_EnabledChanged;
            }

            field = value;
            if (field != null)
            {
                field.EnabledChanged += Handler_EnabledChanged;
            }

            UpdateAction();
        }

        private void Handler_EnabledChanged(object sender, EventArgs e)
        {
            UpdateAction();
        }
    }
}
