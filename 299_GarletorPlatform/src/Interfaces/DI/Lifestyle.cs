namespace Garletor.Platform.Interfaces.DI
{
    /// <summary>
    /// How long an object registered in the container lives.
    /// </summary>
    public enum Lifestyle
    {
        /// <summary>
        /// A new object for every request.
        /// </summary>
        Transient,

        /// <summary>
        /// One object for the container's lifetime.
        /// </summary>
        Singleton
    }
}
