/*
 * Base handler with an Enabled flag that starts true. EnabledChanged is raised with empty
 * arguments only when the stored value actually changes, and only if there are subscribers.
 * Subclasses implement Execute and may override OnEnabledChanged to add behavior.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public abstract class AbstractRetargetableActionHandler : IRetargetableActionHandler
	{
        #region Fields

        private bool _enabled = true;

        #endregion

        #region Events

        public event EventHandler EnabledChanged;

        #endregion

        #region Properties

        public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					OnEnabledChanged();
				}
			}
		}

        #endregion

        #region Abstract Methods
        public abstract void Execute();
		#endregion

        #region Protected Methods

        protected AbstractRetargetableActionHandler()
        {
        }

		protected virtual void OnEnabledChanged()
		{
			if (EnabledChanged != null)
				EnabledChanged(this, EventArgs.Empty);
		}

        #endregion
    }
}
