/*
 * Abstract base holding settings shared by import and export entities; nullable ChunkSize and
 * ContinueOnError allow either setting to stay unspecified.
 */
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    public abstract class ImportExportEntity
    {
        public Guid Id { get; set; } = Guid.Empty;
        public LanguageDirectionEntity LanguageDirection { get; set; }
        public int? ChunkSize { get; set; }
        public bool? ContinueOnError { get; set; }
        public ScheduledOperationEntity ScheduledOperation { get; set; }
    }
}
