/*
 * Declares a manager command's id, display name, tooltip, target menu location and position within
 * its group.
 */
using MenuControlComboBox = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IManagerCommandInfo
	{
		string Id { get; }

		string Name { get; }

		MenuControlComboBox.IsFor TargetLocation { get; }

		string ToolTip { get; }

		int PositionInGroup { get; }
	}
}
