using System;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Thrown when a closed container is used.
    /// </summary>
    internal class ContainerClosedException : ApplicationException
    {
    }
}
