/*
 * Holds one process-wide CultureMetadataManager built over an EmbeddedCultureMetadataService on
 * first access. The Lazy default mode lets concurrent first callers share one instance, and
 * GetCultureMetadataManager returns that same Instance.
 */
using Garletor.Core.Globalization.CultureMetadataService;
using System;

namespace Garletor.Core.Globalization.CultureMetadataManager
{
    public static class DesktopCultureMetadataManager
    {
        private static readonly Lazy<CultureMetadataManager> Manager = new Lazy<CultureMetadataManager>(() => {
            var service = new EmbeddedCultureMetadataService();
            return new CultureMetadataManager(service);
        });

        public static ICultureMetadataManager Instance { get => Manager.Value; }

        internal static ICultureMetadataManager GetCultureMetadataManager()
        {
            return Instance;
        }
    }
}
