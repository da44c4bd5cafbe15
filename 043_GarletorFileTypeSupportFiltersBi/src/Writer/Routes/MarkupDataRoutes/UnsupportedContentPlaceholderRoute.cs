/*
 * Writes placeholders with display text "unsupported" by copying the original collected MIF
 * entities from the location in the message's "Location" metadata. When the
 * "IsInParaButNotInParaLine" metadata equals "True", the current ParaLine is closed before the
 * copy and reopened after it. This places the copied content inside the Para but outside any
 * ParaLine.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class UnsupportedContentPlaceholderRoute : FilterRoute<PlaceholderFound>
    {
        private readonly EntityWriter _entityWriter;
        private readonly ParagraphUnitContext _paragraphUnitContext;

        public UnsupportedContentPlaceholderRoute(EntityWriter entityWriter,
            ParagraphUnitContext paragraphUnitContext)
        {
            _entityWriter = entityWriter;
            _paragraphUnitContext = paragraphUnitContext;
        }

        protected override bool CanHandle(PlaceholderFound message)
        {
            return message.Placeholder.Properties.DisplayText == "unsupported";
        }

        protected override void Handle(PlaceholderFound message)
        {
            var locationString = message.GetMetadataValue("Location");
            // An unparsable location writes nothing, so no ParaLine is closed or reopened either.
            if (!EntityLocation.TryParse(locationString, out var location)) return;

            const string isInsideTextIndent = "IsInParaButNotInParaLine";
            // bool.TrueString is "True", and the == comparison is ordinal and case-sensitive, so a
            // value such as "true" counts as false.
            var insideTextIndent = message.GetMetadataValue(isInsideTextIndent) == bool.TrueString;
            if (insideTextIndent)
                _entityWriter.WriteCollectionEndTagWithComment("ParaLine");

            WriteEntitiesForUnsupportedContent(location);

            if (insideTextIndent)
                _entityWriter.WriteCollectionStartTag("ParaLine");
        }

        private void WriteEntitiesForUnsupportedContent(EntityLocation location)
        {
            // Only the leaf or collection that starts at the location is copied, each entity
            // followed by a new line.
            var entities = _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(location);
            _entityWriter.WriteEntitiesFollowedByNewLine(entities);
        }
    }
}
