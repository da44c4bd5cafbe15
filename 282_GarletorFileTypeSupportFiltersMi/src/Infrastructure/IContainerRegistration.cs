/*
 * Registration handle that can mark a container entry as a single instance.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure
{
    internal interface IContainerRegistration
    {
        void AsSingleInstance();
    }
}
