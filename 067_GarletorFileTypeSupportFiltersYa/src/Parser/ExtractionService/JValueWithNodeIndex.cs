namespace Garletor.FileTypeSupport.Filters.Yaml.Parser.ExtractionService
{
    using Newtonsoft.Json.Linq;

    /// <summary>Allows to store the position of tokens in the order they were read in from file</summary>
    internal class JValueWithNodeIndex : JValue
    {
        /// <summary>
        /// The node's position in the list that was passed to JTokenHierarchyBuilder.
        /// </summary>
        public int Index { get; }

        public JValueWithNodeIndex(string value, int index)
            : base(value)
        {
            this.Index = index;
        }
    }
}
