using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// Thrown when a closed container is used.
    /// </summary>
    internal class ContainerClosedException : ApplicationException
    {
    }
}
