namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    internal interface IContainerRegistration
    {
        /// <summary>
        /// Makes the container return one shared instance for this registration instead of a new
        /// one per resolve.
        /// </summary>
        void AsSingleInstance();
    }
}
