/*
 * Declares getting a files command group by its id, placed after a named group, and optionally
 * before another group and with a title; both default to null.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface ICommandsGroupHeaderFactory
	{
		ManagerFilesCommandGroup GetManagerFilesCommandGroup(string groupId, string insertAfter, string insertBefore = null, string groupTitle = null);
	}
}
