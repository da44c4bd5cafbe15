using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace MideLix.TellMe.UI
{
	/// <summary>
	/// The TellMe box on the ribbon: its popup is the box, which takes its providers as it opens and is emptied
	/// when it closes; running the action runs what the box has chosen.
	/// </summary>
	public class TellMeCommandBarAction : AbstractAction, IActionWithPopup
	{
		private readonly TellMeControl _tellMeControl;

		public TellMeCommandBarAction(TellMeControl tellMeControl)
		{
			_tellMeControl = tellMeControl;
			Style = ActionStyle.Button;
		}

		public IPopupControl PopupControl => _tellMeControl;

		public void OnShowingPopup()
		{
			_tellMeControl.InitializeProviders();
		}

		public void OnPopupClosed()
		{
			_tellMeControl.Search(string.Empty);
		}

		public override void Execute()
		{
			_tellMeControl.RunSelectedAction();
		}
	}
}
