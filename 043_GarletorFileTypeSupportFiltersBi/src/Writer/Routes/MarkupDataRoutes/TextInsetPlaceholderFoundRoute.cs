/*
 * Writes text inset placeholders back to MIF from the original collected entities, found through a
 * location stored in the placeholder's metadata. When ProcessTextInsetContent is on, the entity
 * that starts there is written as it was collected. When it is off, the route tracks nesting in
 * TextInsetWriterContext and writes TextInset start and TextInsetEnd tags itself. It also copies
 * the raw entities lying between inset placeholders. Every copied location is recorded in the
 * shared context, so a later placeholder resumes after the last copied entity instead of writing
 * it again. The open-inset count goes up for each begin and down for each end.
 */
using System.Linq;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class TextInsetPlaceholderFoundRoute : FilterRoute<PlaceholderFound>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly TextInsetWriterContext _textInsetWriterContext;
        private readonly EntityWriter _entityWriter;
        private readonly FrameMakerSettingsContext _settingsContext;

        public TextInsetPlaceholderFoundRoute(ParagraphUnitContext paragraphUnitContext,
            TextInsetWriterContext textInsetWriterContext, EntityWriter entityWriter,
            FrameMakerSettingsContext settingsContext)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _textInsetWriterContext = textInsetWriterContext;
            _entityWriter = entityWriter;
            _settingsContext = settingsContext;
        }

        protected override bool CanHandle(PlaceholderFound message)
        {
            // The route is chosen through TagProperties, while Handle reads Properties to tell a
            // begin from an end.
            return message.Placeholder.TagProperties.IsTextInsert();
        }

        protected override void Handle(PlaceholderFound message)
        {
            var isTextInsetBegin = message.Placeholder.Properties.IsTextInsetBegin();

            var location = GetLocationFromMetadata(message.Placeholder, isTextInsetBegin);
            // An unparsable location writes nothing and leaves the shared inset context unchanged.
            if (location == null) return;

            WriteEntities(location, isTextInsetBegin);
        }

        private void WriteEntities(EntityLocation location, bool isTextInsetBegin)
        {
            // In this branch the nesting count and last copied location are not touched.
            if (_settingsContext.CommonSettings.ProcessTextInsetContent)
            {
                var entities = _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(location);
                _entityWriter.WriteEntitiesFollowedByNewLine(entities);
                return;
            }

            WriteUnprocessedEntities(location, isTextInsetBegin);
        }

        private void WriteUnprocessedEntities(EntityLocation location, bool isTextInsetBegin)
        {
            // The check runs before the count is updated. When an inset is already open, the
            // entities between the last copied one and this placeholder are copied first, so
            // content before a nested begin or an end is kept.
            if (_textInsetWriterContext.IsInsideTextInset())
            {
                WritePreviousEntities(location);
            }

            // Example: an outer begin moves the count from 0 to 1 and writes TextInset. A nested
            // begin moves it to 2. The nested end brings it back to 1, and the outer end brings it
            // to 0.
            _textInsetWriterContext.NumberOfOpenTextInsets += isTextInsetBegin ? 1 : -1;

            if (isTextInsetBegin)
            {
                _entityWriter.WriteCollectionStartTag("TextInset");
            }
            else
            {
                // The count has already changed here. An end that leaves an inset still open
                // writes a bare TextInsetEnd leaf. An end that closes the outermost inset writes
                // it with an empty value followed by a new line.
                if (_textInsetWriterContext.IsInsideTextInset())
                {
                    _entityWriter.WriteLeafTag("TextInsetEnd");
                }
                else
                {
                    _entityWriter.WriteLeafTagFollowedByNewLine("TextInsetEnd", "");
                }
            }

            // Copying continues only while an inset remains open after this placeholder. Closing
            // the outermost inset stops here.
            if (!_textInsetWriterContext.IsInsideTextInset()) return;

            // Copies the collected entities after this placeholder's location, stopping before the
            // next TextInset or TextInsetEnd entity, which later placeholders handle.
            var entities = _paragraphUnitContext.CollectedEntities
                .Where(entity => entity.Location.CompareTo(location) > 0)
                .TakeWhile(e => e.Name != "TextInset" && e.Name != "TextInsetEnd");

            foreach (var entity in entities)
            {
                CopyEntity(entity);
            }
        }

        private void WritePreviousEntities(EntityLocation location)
        {
            var lastCopied = _textInsetWriterContext.LastCopiedEntityLocation;
            // Skips everything up to and including the first ParaLine entity, then anything at or
            // before the last copied location. It then takes the entities that lie before this
            // placeholder's location.
            var entities = _paragraphUnitContext.CollectedEntities
                .SkipWhile(e => e.Name != "ParaLine")
                .Skip(1)
                .SkipWhile(e => e.Location.CompareTo(lastCopied) <= 0)
                .TakeWhile(e => e.Location.CompareTo(location) < 0);

            foreach (var entity in entities)
            {
                CopyEntity(entity);
            }
        }

        private void CopyEntity(MifEntity entity)
        {
            _entityWriter.WriteEntity(entity);
            // Recording the location is what lets WritePreviousEntities skip entities already
            // written.
            _textInsetWriterContext.LastCopiedEntityLocation = entity.Location;
        }

        private EntityLocation GetLocationFromMetadata(Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag placeholder,
            bool isTextInsetBegin)
        {
            // A begin reads its location from "TextInsetStartLocation"; an end reads it from
            // "StartsAt".
            var metadataKey = isTextInsetBegin ? "TextInsetStartLocation" : "StartsAt";
            var locationString = placeholder.Properties.GetMetaData(metadataKey);
            return EntityLocation.TryParse(locationString, out var location) ? location : null;
        }
    }
}
