using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    /// <summary>
    /// Supplies a new random Guid on each call.
    /// </summary>
    internal class GuidGenerator : IGuidGenerator
    {
        public Guid GenerateGuid()
        {
            return Guid.NewGuid();
        }
    }
}
