namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// Specifies the type of media this object represents.
    /// </summary>
    public enum MultiMediaType
    {
        /// <summary>
        /// Not multimedia.
        /// </summary>
        None,

        /// <summary>
        /// An image.
        /// </summary>
        Image,

        /// <summary>
        /// A video.
        /// </summary>
        Video,

        /// <summary>
        /// Audio.
        /// </summary>
        Audio,

        /// <summary>
        /// Unknown/Unsupported multimedia.
        /// </summary>
        Unsupported
    }
}
