using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
	/// <summary>
	/// Base class for preference pages which contains all the suggestion settings pages.
	/// Note that this class is internal as we also don't want other plugins to subclass that.
	/// </summary>
	internal abstract class AutoSuggestPageBase : AbstractSettingsPage
	{
		/// <summary>
		/// Setters are empty, so assigning Priority or IsEnabled on a page that does not override
		/// them has no effect.
		/// </summary>
		public virtual int Priority { get { return 10; } set {} }
		public virtual bool IsEnabled { get { return true; } set {} }
	}
}
