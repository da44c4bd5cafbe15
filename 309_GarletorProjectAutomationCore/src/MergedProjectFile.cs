namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A file of a project that was made by merging several files into one bilingual file: its files are the
    /// <see cref="ChildFiles"/>.
    /// </summary>
    public class MergedProjectFile : ProjectFile
    {
        /// <summary>
        /// The files merged into this one, in order.
        /// </summary>
        public ProjectFile[] ChildFiles { get; internal set; }
    }
}
