using System.Collections;
using Garletor.LanguageCloud.Contracts.Resource.To;

namespace Garletor.LanguageCloud.Contracts.Resource;

/// <summary>
/// Proxy for calls to the remote resource service.
/// </summary>
public interface IRemoteResourceService
{
    /// <summary>
    /// Gets the folder.
    /// </summary>
    /// <param name="folderId">The folder et resource identifier.</param>
    /// <returns></returns>
    ResourceFolderMongoResponse GetFolder(string folderId);

    /// <summary>
    /// Creates the folder.
    /// </summary>
    /// <param name="resourceFolderRequest">The resourceFolderForm.</param>
    /// <returns></returns>
    ResourceFolderMongoResponse CreateFolder(ResourceFolderMongoRequest resourceFolderRequest);

    /// <summary>
    /// Gets the folder subtrees.
    /// </summary>
    /// <param name="ancestorFolderIds">The ancestor GoogleFolder ids.</param>
    /// <returns></returns>
    ResourceFoldersMongoResponse GetFolderSubtrees(IList ancestorFolderIds);

    /// <summary>
    /// Folder Query
    /// </summary>
    /// <param name="folderQuery"></param>
    /// <returns></returns>
    ResourceFoldersMongoResponse GetFoldersUnsingQuery(ResourceFolderQuery folderQuery);
}
