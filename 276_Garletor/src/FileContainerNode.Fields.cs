using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// The file's properties; the node's content is the file's paragraph units.
/// </summary>
internal partial class FileContainerNode
{
    private IFileProperties _FileProperties;
}
