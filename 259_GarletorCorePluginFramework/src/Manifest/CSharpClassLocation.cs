namespace Garletor.Core.PluginFramework.Manifest
{
    /// <summary>
    /// Stores location information for a class from a C# source file
    /// </summary>
    internal class CSharpClassLocation
    {
        /// <summary>
        /// Gets or sets the path to the C# file.
        /// </summary>
        public string FilePath;

        /// <summary>
        /// Gets or sets the starting line number of the declaration.
        /// </summary>
        public int LineNumber;

        /// <summary>
        /// Gets or sets the starting column number of the declaration.
        /// </summary>
        public int ColumnNumber;

        /// <summary>
        /// Gets or sets the ending line number of the declaration.
        /// </summary>
        public int EndLineNumber;

        /// <summary>
        /// Gets or sets the ending column number of the declaration.
        /// </summary>
        public int EndColumnNumber;
    }
}
