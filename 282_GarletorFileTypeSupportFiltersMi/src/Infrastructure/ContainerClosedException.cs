/*
 * Thrown by Container when registering or resolving after Close.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal class ContainerClosedException : ApplicationException
    {
        public ContainerClosedException()
        {
        }
    }
}
