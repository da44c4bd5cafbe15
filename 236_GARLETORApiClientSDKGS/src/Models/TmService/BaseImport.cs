/*
 * Import record with its own id, the translation memory id and the import settings.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class BaseImport
    {
        public Guid Id { get; set; }

        public Guid TranslationMemoryId { get; set; }

        public RestImportSettings Settings { get; set; }
    }
}
