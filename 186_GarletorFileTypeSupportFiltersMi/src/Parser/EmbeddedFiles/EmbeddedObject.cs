/*
 * Holds an embedded object's relative path, full path and target mode.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles
{
    internal class EmbeddedObject
    {
        public string RelativePath { get; set; }
        public string FullPath { get; set; }
        public string Mode { get; set; }
    }
}
