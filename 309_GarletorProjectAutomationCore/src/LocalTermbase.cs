using System.IO;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A termbase file on this machine (.sdltb), named after its file.
    /// </summary>
    public class LocalTermbase : Termbase
    {
        public LocalTermbase(string filePath)
        {
            FilePath = filePath;
            Name = Path.GetFileNameWithoutExtension(filePath);
        }

        /// <summary>
        /// The termbase file.
        /// </summary>
        public string FilePath { get; private set; }
    }
}
