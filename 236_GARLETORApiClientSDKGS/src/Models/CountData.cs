namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Represents the count information of a content element.
    /// </summary>
    public class CountData
    {
        /// <summary>
        /// Gets or sets the number of characters.
        /// </summary>
        /// <value>
        /// The number of characters.
        /// </value>
        public int Characters { get; set; }

        /// <summary>
        /// Gets or sets the number of placeables.
        /// </summary>
        /// <value>
        /// The number of placeables.
        /// </value>
        public int Placeables { get; set; }

        /// <summary>
        /// Gets or sets the number of segments.
        /// </summary>
        /// <value>
        /// The number of segments.
        /// </value>
        public int Segments { get; set; }

        /// <summary>
        /// Gets or sets the number of tags.
        /// </summary>
        /// <value>
        /// The number of tags.
        /// </value>
        public int Tags { get; set; }

        /// <summary>
        /// Gets or sets the number of words.
        /// </summary>
        /// <value>
        /// The number of words.
        /// </value>
        public int Words { get; set; }
    }
}
