using System;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A base class for defining <see cref="IRetargetableActionHandler"/> objects.
	/// </summary>
	public abstract class AbstractRetargetableActionHandler : IRetargetableActionHandler
	{
		#region Fields

		/// <summary>
		/// Handlers start enabled. No EnabledChanged event is raised for this initial state.
		/// </summary>
		private bool _enabled = true;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractRetargetableActionHandler"/> class.
		/// </summary>
		protected AbstractRetargetableActionHandler()
		{
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the <see cref="Enabled"/> proeprty has changed.
		/// </summary>
		public event EventHandler EnabledChanged;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets/sets whether the command handler is enabled. Actions should
		/// display themselves as disabled whenever the command handler is disabled.
		/// </summary>
		public bool Enabled
		{
			get => _enabled;
			set
			{
				// The event is raised only when the value actually changes, so setting the same
				// value does nothing.
				if (_enabled != value)
				{
					_enabled = value;
					OnEnabledChanged();
				}
			}
		}

		#endregion

		#region Public Methods

        /// <summary>
        /// A command hander must define an Execute method that accepts
        /// no arguments. This method will be called by actions associated
        /// with the command handler to execute the command.
        /// </summary>
        public abstract void Execute();
        #endregion

        #region Helper Methods

        /// <summary>
        /// Called when the Enabled property has changed.
        /// </summary>
        protected virtual void OnEnabledChanged()
		{
			// The event is skipped when there are no subscribers.
			if (EnabledChanged != null)
				EnabledChanged(this, EventArgs.Empty);
		}

		#endregion
	}
}
