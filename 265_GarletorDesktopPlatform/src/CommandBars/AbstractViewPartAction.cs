
namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Base for actions bound to the view part whose id matches TargetCommandBarSiteId.
	/// </summary>
	public abstract class AbstractViewPartAction : AbstractAction
	{
		private bool _viewPartInitialized;
		protected readonly IStudioWindow _studioWindow;

		protected AbstractViewPartAction(IStudioWindow studioWindow)
		{
			_studioWindow = studioWindow;
		}

		protected override void OnInit()
		{
			//We need to find our view part so we need to subscribe to the views
			_studioWindow.ViewPartShown += AbstractViewPartAction_ViewPartShown;
			// The subscription comes first and the active view is checked after, so a part shown
			// later is still caught.
			CheckInitViewPart();
		}

		private void CheckInitViewPart()
		{
			//Search for the view part in the initial state.
			if (_studioWindow.ActiveView is IViewWithParts viewWithViewParts)
			{
				var viewPart = viewWithViewParts.ViewParts[ViewPartId]?.ViewPart;
				if (viewPart != null)
				{
					ViewPart = viewPart;
					_viewPartInitialized = true;
					OnInitViewPart(viewPart);
				}
			}
		}

		private void AbstractViewPartAction_ViewPartShown(IViewPart viewPart)
		{
			// The flag stops a second initialisation when the part was already found in the active
			// view.
			if (viewPart.Id == ViewPartId && !_viewPartInitialized)
			{
				ViewPart = viewPart;
				_viewPartInitialized = true;
				OnInitViewPart(viewPart);
			}
		}

		/// <summary>
		/// Empty unless the action attribute sets TargetCommandBarSiteId.
		/// </summary>
		protected string ViewPartId => ActionAttribute.TargetCommandBarSiteId;

		/// <summary>
		/// Called when the matching view part is found; override this to set it up.
		/// </summary>
		protected virtual void OnInitViewPart(IViewPart viewPart)
		{

		}

		public IViewPart ViewPart { get; private set; }
	}
}
