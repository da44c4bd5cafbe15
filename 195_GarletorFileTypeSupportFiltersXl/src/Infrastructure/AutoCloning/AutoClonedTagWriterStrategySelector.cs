/*
 * Picks the writer strategy for an auto-cloned tag pair by reading only its start tag's metadata.
 * The three strategies come in through the constructor, and the same instances are returned for
 * every pair. A pair marked as CDATA gets the CDATA strategy, a pair whose local name is g gets
 * the g strategy, and any other pair gets the default.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.AutoCloning
{
    /// <summary>
    /// Picks how an auto-cloned tag pair is written: CDATA pairs as CDATA, g pairs as g elements,
    /// all others as their tag properties describe.
    /// </summary>
    internal class AutoClonedTagWriterStrategySelector
    {
        private readonly WriterProcessingContext _context;
        private readonly GeneralSettings _generalSettings;
        private readonly AutoClonedTagWriterStrategy _defaultStrategy;
        private readonly AutoClonedCDataTagWriterStrategy _cDataStrategy;
        private readonly AutoClonedGenericGroupTagWriterStrategy _genericGroupStrategy;

        public AutoClonedTagWriterStrategySelector(WriterProcessingContext context, GeneralSettings generalSettings, AutoClonedTagWriterStrategy defaultStrategy, AutoClonedCDataTagWriterStrategy cDataStrategy, AutoClonedGenericGroupTagWriterStrategy genericGroupStrategy)
        {
            _context = context;
            _generalSettings = generalSettings;
            _defaultStrategy = defaultStrategy;
            _cDataStrategy = cDataStrategy;
            _genericGroupStrategy = genericGroupStrategy;
        }

        public virtual IAutoClonedTagWriterStrategy SelectWriterStrategy(ITagPair tagPair)
        {
            // Only the start tag's properties are read, so a pair whose end tag differs is still
            // chosen by its start.
            var metadata = new MetadataWrapper(tagPair.StartTagProperties);
            // The CDATA check comes first, so a pair marked as CDATA is written as a section
            // whatever its local name says.
            if (metadata.IsCData())
            {
                return _cDataStrategy;
            }

            // The comparison is ordinal, so "G" falls through to the default strategy.
            if ("g".Equals(metadata.LocalName(), StringComparison.Ordinal))
            {
                return _genericGroupStrategy;
            }

            return _defaultStrategy;
        }
    }
}
