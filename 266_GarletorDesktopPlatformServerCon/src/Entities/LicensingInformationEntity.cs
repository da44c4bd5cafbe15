using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// What the server's licence allows and what is in use: concurrent translation memory users and
    /// translation units.
    /// </summary>
    public class LicensingInformationEntity
    {
        public int CurrentConcurrentUsers { get; set; }

        public int MaxConcurrentUsers { get; set; }

        public long CurrentUnitCount { get; set; }

        public long MaxUnitCount { get; set; }
    }
}
