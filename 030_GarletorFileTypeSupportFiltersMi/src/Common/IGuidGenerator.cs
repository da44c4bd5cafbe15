/*
 * Returns a Guid per call through an interface, so the source of identifiers can be swapped.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    internal interface IGuidGenerator
    {
        Guid GenerateGuid();
    }
}
