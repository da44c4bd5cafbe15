/*
 * Settings page for the FrameMaker non-translatable styles, showing them in a
 * NonTranslatableStylesControl through its base page.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI
{
	/// <summary>
	/// The page of the paragraph and character styles whose text is not translated.
	/// </summary>
	[FileTypeSettingsPage(Id = "BilingualFrameMakerNonTranslatableStylesSettings",
		Name = "FrameMakerNonTranslatableStylesPage_Name",
		Description = "FrameMakerNonTranslatableStylesPage_Description")]
	public class NonTranslatableStylesPage : AbstractFileTypeSettingsPage<NonTranslatableStylesControl, NonTranslatableStylesSettings>
	{
		public override void ResetToDefaults()
		{
			// The control redraws only when given settings or edited, so after a reset or refresh
			// its list is redrawn here.
			base.ResetToDefaults();
			Control.UpdateUi();
		}

		public override void Refresh()
		{
			base.Refresh();
			Control.UpdateUi();
		}
	}
}
