using System;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Provides methods and properties to enable the selection of a report format
    /// with which to create a project provider specific report.
    /// </summary>
    [Serializable]
    public sealed class ReportFormat
    {
        public string Name;
        public string DisplayName;
        public string FileFilter;
        public string DefaultFileExtension;

        /// <summary>
        /// Returns DisplayName so a list of formats shows readable names; a null DisplayName gives
        /// null here.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
