using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Implementation.Dialogs
{
	/// <summary>
	/// Used to show a question dialog with a Don't ask again checkbox
	/// </summary>
	public class QuestionDialogData
	{
		/// <summary>
		/// Gets or sets the dialog title
		/// </summary>
		public string DialogTitle { get; set; }

		/// <summary>
		/// Gets or sets the question
		/// </summary>
		public string Question { get; set; }

		/// <summary>
		/// Gets or sets a string for the Don't ask again checkbox
		/// </summary>
		public string DontAskAgainString { get; set; }

		/// <summary>
		/// Gets or sets a flag that indicates whether the Don't ask again checkbox should be displayed
		/// </summary>
		public bool ShouldShowDontAskAgainCheck { get; set; } = true;

		/// <summary>
		/// Gets or sets a flag that indicates whether the Don't ask again checkbox was checked
		/// if true the question will not be asked again
		/// </summary>
		public bool DontAskAgain { get; set; }

		/// <summary>
		/// Gets or sets the custom buttons that should be shown
		/// </summary>
		public Buttons Buttons { get; set; }

		/// <summary>
		/// Gets or sets the button clicked by the user
		/// </summary>
		public Buttons ClickedButton { get; set; }
	}
}
