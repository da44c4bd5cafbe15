using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls
{
    /// <summary>
    /// The paragraph units of content controls (rich text, nested and multilevel) the writer puts
    /// back, and the default text paragraphs of the glossary document they refer to.
    /// </summary>
    internal class ContentControlWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;

        public ContentControlWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
            DefaultTextParagraphs = new List<IParagraphUnit>();
        }

        public virtual List<IParagraphUnit> DefaultTextParagraphs { get; }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public virtual void Remove(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Remove(paragraphUnit);
        }

        public virtual IParagraphUnit GetParagraphUnitById(string paragraphUnitId)
        {
            // Returns null when no unit has this id.
            return _paragraphUnits.FirstOrDefault(p => p.Properties.ParagraphUnitId.Id == paragraphUnitId);
        }

        public virtual IParagraphUnit GetParagraphUnitAssociatedToPlaceholderId(string placeholderId)
        {
            // Returns null when no unit carries this placeholder id in its default context
            // metadata.
            return _paragraphUnits.FirstOrDefault(p =>
                p.GetDefaultContextMetadata("PlaceholderIdAssociatedToContentParagraph") == placeholderId);
        }

        /// <summary>
        /// The first unit, in registration order, that carries the metadata key and was read from
        /// the given package file (a file metadata value of the unit names it); null when none.
        /// </summary>
        public virtual IParagraphUnit GetFirstParagraphUnitWith(string metadataKey, string filePath)
        {
            return _paragraphUnits.FirstOrDefault(p => p.DefaultContextContainsMetadata(metadataKey) && IsReadFrom(p, filePath));
        }

        private static bool IsReadFrom(IParagraphUnit paragraphUnit, string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return true;
            }

            var normalizedFilePath = NormalizePath(filePath);
            var defaultContext = paragraphUnit.DefaultContext();
            return defaultContext != null &&
                   defaultContext.MetaData.Any(meta => string.Equals(NormalizePath(meta.Value), normalizedFilePath, StringComparison.OrdinalIgnoreCase));
        }

        private static string NormalizePath(string path)
        {
            return (path ?? string.Empty).Replace('\\', '/').TrimStart('/');
        }
    }
}
