/*
 * Holds an import's id, the id of its translation memory and the import settings.
 */
using System;

namespace Garletor.TmService.Sdk.Model
{
    public class BaseImport
    {
        public Guid Id { get; set; }
        public Guid TranslationMemoryId { get; set; }

        public RestImportSettings Settings { set; get; }
    }
}
