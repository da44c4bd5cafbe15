using Garletor.FileTypeSupport.Filters.Inx.Directories;

namespace Garletor.FileTypeSupport.Filters.Inx.TagParser
{
    /// <summary>
    /// One TagDirectory entry: the native tag name and the tag that pairs with it. Name is the key
    /// in FullDictionary, and setting it later does not update that dictionary.
    /// </summary>
    internal class TagProperties
    {
        /// <summary>
        /// Initializes a new instance of the <c>TagProperties</c> class.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="matchPair">Confirm pair.</param>
        public TagProperties(string name, TagsEnum matchPair)
        {
            this.Name = name;
            this.MatchPair = matchPair;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the match pair.
        /// </summary>
        /// <value>The match pair.</value>
        public TagsEnum MatchPair { get; set; }
    }
}
