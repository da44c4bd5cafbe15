using Garletor.TranslationStudio.AlignmentEditor.GoTo.Model;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo
{
	/// <summary>
	/// Asks the active alignment editor to move to the next or previous alignment that meets the criteria.
	/// </summary>
	public class GoToAlignmentEvent
	{
		public GoToModel GoToModel { get; set; }

		public NavigationDirection NavigationDirection { get; set; }
	}
}
