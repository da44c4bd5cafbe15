using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Editor.AIAssistant.BCM
{
	/// <summary>
	/// Provides methods to draw various WPF elements like comments, borders, locks, and tags.
	/// </summary>
	public interface IElementDrawer
	{
		/// <summary>
		/// spanSize sets the size used for the comment run.
		/// </summary>
		Run DrawComment(string text, double spanSize);
		Border DrawLock();
		/// <summary>
		/// tagType selects how the opening, closing or standalone tag is drawn.
		/// </summary>
		Border DrawTag(string displayText, TagType tagType, Color background, double fontSize);
		Border GetTermBorder(string text, Color foreground, double fontSize);
	}
}
