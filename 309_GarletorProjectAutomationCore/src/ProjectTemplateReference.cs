using System;
using System.IO;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A project template a new project starts from, by its template file (.sdltpl).
    /// </summary>
    public class ProjectTemplateReference
    {
        public ProjectTemplateReference(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }
            FilePath = Path.GetFullPath(filePath);
        }

        /// <summary>
        /// The template file.
        /// </summary>
        public string FilePath { get; private set; }
    }
}
