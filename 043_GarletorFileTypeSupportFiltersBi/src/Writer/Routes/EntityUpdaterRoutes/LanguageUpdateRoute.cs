/*
 * Replaces MIF language names in language leaf tags with the target language name. An entity is
 * taken only when its name is listed and its current value belongs to the source language family.
 * The new name comes from the shared language context, and the entity writer builds the
 * replacement tag.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.EntityUpdaterRoutes
{
    class LanguageUpdateRoute : FilterRoute<MifEntity>
    {
        private readonly EntityWriter _entityWriter;
        private readonly LanguageUpdateContext _languageUpdateContext;

        private static readonly HashSet<string> RelevantEntityNames = new HashSet<string>(
            new[]
            {
                "PgfLanguage",
                "FLanguage",
                "DLanguage",
                "DiLanguage",
                "TLLanguage"
            });

        public LanguageUpdateRoute(EntityWriter entityWriter, 
            LanguageUpdateContext languageUpdateContext)
        {
            _entityWriter = entityWriter;
            _languageUpdateContext = languageUpdateContext;
        }

        /// <summary>
        /// With a source of "en-US", PgfLanguage "UKEnglish" qualifies, but PgfLanguage "German" is
        /// left as it is.
        /// </summary>
        protected override bool CanHandle(MifEntity message)
        {
            return message.Type == EntityType.LeafTag &&
                   RelevantEntityNames.Contains(message.Name) &&
                   _languageUpdateContext.LanguageNeedsUpdating(message.Value);
        }

        protected override void Handle(MifEntity message)
        {
            // The target name depends only on TargetLanguage, so every matched entity gets the
            // same value. This may be "NoLanguage" when the target is unsupported.
            var targetLanguageName = _languageUpdateContext.GetTargetLanguageName();

            message.FullTag = _entityWriter.BuildLeafTag(message.Name, targetLanguageName);
        }
    }
}
