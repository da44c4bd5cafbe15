namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// A file kept inside a file type's settings (a schema, DTD or style sheet): its name, the
    /// folder it goes to relative to the file it serves, and its content as FileSerializer
    /// writes it.
    /// </summary>
    public class DependencyFile
    {
        public string Filename { get; set; }

        public string RelativePath { get; set; } = string.Empty;

        public string File { get; set; }

        /// <summary>What the file is for a reader that tells kinds apart ("batch" for a preview program), or null.</summary>
        public string FileType { get; set; }

        /// <summary>A master schema is validated against; the others only resolve its references.</summary>
        public bool IsMasterFile { get; set; }
    }
}
