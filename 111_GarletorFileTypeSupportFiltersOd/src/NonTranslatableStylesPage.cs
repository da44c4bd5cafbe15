/*
 * Settings page for non-translatable styles, tied by its attribute to an id, resource keys and
 * help topic; both overrides redraw the control after base handling.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;

using Garletor.FileTypeSupport.Filters.Odf.Settings;

namespace Garletor.FileTypeSupport.Filters.Odf.WinUI
{
	[FileTypeSettingsPage(
		Id = "Odf_Non_Translatable_Styles",
		Name = "Non_Translatable_Styles",
		Description = "Non_Translatable_Styles_Description",
		HelpTopic = "Non_Translatable_Styles"
		)]
	public class NonTranslatableStylesPage : AbstractFileTypeSettingsPage<NonTranslatableStyles, UserSettingsNonTranslatableStyles>
	{
		#region Overrides of AbstractFileTypeSettingsPage

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			// Runs after the base reset so the control is updated from whatever the reset left,
			// not from earlier values.
			this.Control.UpdateControl();

		}

		public override void Refresh()
		{
			base.Refresh();
			this.Control.UpdateControl();

		}

		#endregion
	}
}
