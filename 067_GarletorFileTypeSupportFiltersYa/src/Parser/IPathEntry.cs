namespace Garletor.FileTypeSupport.Filters.Yaml.Parser
{
    /// <summary>
    /// One step of a node's path from the document root: a mapping key or a sequence index.
    /// </summary>
    internal interface IPathEntry
    {
    }
}
