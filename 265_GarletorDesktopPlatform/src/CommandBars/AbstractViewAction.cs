using System;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A base action implementation for defining actions that
	/// need to be aware of the currently active view.
	/// </summary>
	public abstract class AbstractViewAction : AbstractAction
	{
		#region Fields

		/// <summary>
		/// Set once and never cleared, so OnInitView runs at most once for each action instance.
		/// </summary>
		private bool _viewInitialized;
		private readonly IStudioWindow _studioWindow;

		#endregion

		#region Constructors

		/// <summary>
		/// Initalizes a new <see cref="AbstractViewAction"/> using the specified <see cref="IStudioWindow"/>.
		/// </summary>
		/// <param name="studioWindow">studioWindow</param>
		protected AbstractViewAction(IStudioWindow studioWindow)
		{
			_studioWindow = studioWindow;
		}

		#endregion

		#region AbstractAction Overrides

		/// <summary>
		/// Called when the action is initialized.
		/// </summary>
		protected override void OnInit()
		{
			// The active-view check runs both at init and on every change, so a view that is
			// already active at init is still caught.
			_studioWindow.ActiveViewChanged += window_ActiveViewChanged;
			CheckInitView();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the view id that this action depends on. When the view with
		/// this id is first made active, the <see cref="OnInitView"/>
		/// method will be invoked.
		/// </summary>
		protected virtual string ViewId { get; }
        #endregion

        #region Helper Methods

        private void CheckInitView()
		{
			// When ViewId is null or matches no view id, OnInitView is never called.
			if (!_viewInitialized && _studioWindow.ActiveView != null && _studioWindow.ActiveView.Id == ViewId)
			{
				_viewInitialized = true;
				OnInitView(_studioWindow.ActiveView);
			}
		}

		/// <summary>
		/// Called when the specified view has been made active for the
		/// first time.
		/// </summary>
		/// <param name="view">view</param>
		protected virtual void OnInitView(IView view)
		{
		}

		private void window_ActiveViewChanged(object sender, EventArgs e)
		{
			CheckInitView();
		}
        #endregion
    }
}
