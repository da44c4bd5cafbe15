/*
 * Event type with no data; only its publication carries meaning.
 */
namespace Garletor.TranslationStudio.Api.ProjectManagement.Events
{
    public class FolderTreeRefreshFoldersEvent
    {
    }
}
