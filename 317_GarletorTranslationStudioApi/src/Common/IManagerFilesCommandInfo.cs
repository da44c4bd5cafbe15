/*
 * Declares a file command's id, name, tooltip, position in its group and the group itself.
 */
namespace Garletor.TranslationStudio.Api.Common
{
	public interface IManagerFilesCommandInfo
	{
		string Id { get; }

		string Name { get; }

		string ToolTip { get; }

		int PositionInGroup { get; }

		ManagerFilesCommandGroup Group { get; }
	}
}
