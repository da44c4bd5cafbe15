/*
 * Writes a marker placeholder back into MIF output, replacing the marker's MText value with text
 * taken from the paragraphs that reference the marker. Handle parses a location from the
 * placeholder's metadata, fetches the collected entities that start there from the paragraph unit
 * context, and writes them through the entity writer, swapping in new text for the MText leaf. How
 * that text is built depends on the marker kind. A PDF comment keeps its structure and has only
 * its comment text replaced. An index marker is rebuilt run by run around its ':' and ';'
 * separators. Any other marker takes the text of its single referencing paragraph. When no
 * paragraph references the marker, the source MText is written unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Helpers;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class MarkerPlaceholderFoundRoute : FilterRoute<PlaceholderFound>
    {
        private readonly EntityWriter _entityWriter;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        /// <summary>
        /// Lazy, so the output file properties are first resolved when ParagraphContent runs; their
        /// ContentRestriction decides whether target or source text is read.
        /// </summary>
        private readonly Lazy<Garletor.FileTypeSupport.Framework.NativeApi.INativeOutputFileProperties> _outputProperties;
        private readonly MarkerParagraphTextVisitor _markerParagraphTextVisitor;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;

        public MarkerPlaceholderFoundRoute(EntityWriter entityWriter, ParagraphUnitContext paragraphUnitContext, Lazy<
                Garletor.FileTypeSupport.Framework.NativeApi.INativeOutputFileProperties> outputProperties,
            MarkerParagraphTextVisitor markerParagraphTextVisitor, FrameMakerSettingsContext frameMakerSettingsContext)
        {
            _entityWriter = entityWriter;
            _paragraphUnitContext = paragraphUnitContext;
            _outputProperties = outputProperties;
            _markerParagraphTextVisitor = markerParagraphTextVisitor;
            _frameMakerSettingsContext = frameMakerSettingsContext;
        }

        protected override bool CanHandle(PlaceholderFound message)
        {
            // Only placeholders whose properties pass IsMarker reach Handle; all other
            // placeholders are left for other routes.
            return message.Placeholder.Properties.IsMarker();
        }

        protected override void Handle(PlaceholderFound message)
        {
            var propertiesOfCurrentMarker = message.Placeholder.Properties;

            var markerLocationString = propertiesOfCurrentMarker.GetMetaData(FilterConstants.MarkerLocationMetaKey);
            // If the metadata value does not parse as a location, nothing at all is written for
            // this marker.
            if (!EntityLocation.TryParse(markerLocationString, out var location)) return;

            WriteMarkerWithTranslatedMText(location, propertiesOfCurrentMarker);
        }

        private void WriteMarkerWithTranslatedMText(EntityLocation location,
            Garletor.FileTypeSupport.Framework.NativeApi.IPlaceholderTagProperties properties)
        {
            // The list is materialized once because it is tested for emptiness and then walked. An
            // empty result writes nothing, not even the end-of-entity comment.
            var markerEntities = _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(location).ToList();
            if (!markerEntities.Any()) return;

            foreach (var entity in markerEntities)
            {
                // MText is the only entity rewritten; continue skips WriteEntity so the original
                // MText is not written a second time.
                if (entity.Name == "MText")
                {
                    var translatedMText = GetTranslatedMText(properties, entity.Value);
                    _entityWriter.WriteQuotedLeafTag("MText", translatedMText);
                    continue;
                }

                _entityWriter.WriteEntity(entity);
            }

            _entityWriter.WriteEndOfEntityComment("Marker");
        }

        private string GetTranslatedMText(Garletor.FileTypeSupport.Framework.NativeApi.IPlaceholderTagProperties properties,
            string sourceValue)
        {
            // Each paragraph unit whose "ReferencedMarkerPlaceholderId" equals this placeholder's
            // tag id yields one part, in the order GetAllParagraphsBy returns them. That text is
            // taken from target or source and escaped for MIF.
            var translatedParts = _paragraphUnitContext
                .GetAllParagraphsBy("ReferencedMarkerPlaceholderId", properties.TagId.Id)
                .Select(p => _markerParagraphTextVisitor.CollectParagraphText(ParagraphContent(p)).EscapeForMif(true))
                .ToList();
            if (!translatedParts.Any()) return sourceValue;

            // The PDF comment checks run on the unescaped value, while the index combining below
            // works on the escaped source value.
            var unescapedValue = sourceValue.UnescapeFromMif();
            if (IsPdfComment(properties, unescapedValue))
                return FormatAsPdfComment(unescapedValue, translatedParts.Single());

            // Index markers are recognised only by an exact match of the tag content with <mk
            // name="Index"/>.
            var isTextIndex = properties.TagContent ==
                              string.Format(System.Globalization.CultureInfo.InvariantCulture, "<mk name=\"{0}\"/>",
                                  "Index");
            if (!isTextIndex) return translatedParts.Single();

            return CombineTranslatedParts(sourceValue, translatedParts);
        }

        private static bool IsPdfComment(
            Garletor.FileTypeSupport.Framework.NativeApi.IPlaceholderTagProperties properties, string unescapedValue)
        {
            // Both conditions must hold: the tag content is exactly <mk name="Comment"/> and the
            // unescaped value has the PDF comment format.
            return properties.TagContent ==
                   string.Format(System.Globalization.CultureInfo.InvariantCulture, "<mk name=\"{0}\"/>",
                       "Comment") && unescapedValue.HasPdfCommentFormat();
        }

        private static string FormatAsPdfComment(string text, string translation)
        {
            // After the comment text is replaced, each carriage return is written as the MIF
            // escape "\x0d " (with a trailing space).
            return PdfCommentHelper.ReplaceCommentText(text, translation)
                .Replace("\r", "\\x0d ");
        }

        /// <summary>
        /// Walks the source one character at a time. Each run of text that ends at ';' (or at ':'
        /// when CreateSegmentForIndexEntryLevels is on) is replaced by the next translated part,
        /// and the separators are kept. Example with the setting on and parts [A,B,C]:
        /// "Cats:Lions;Dogs" gives "A:" then "B;", and the trailing "Dogs" takes C, so the result
        /// is "A:B;C". With the setting off, the same source with parts [A,B] gives "A;B". Brackets
        /// are dropped and hide separators, so bracketed text stays inside the current run.
        /// </summary>
        private string CombineTranslatedParts(string sourceValue, List<string> translatedParts)
        {
            var createSegmentForIndexEntryLevels =
                _frameMakerSettingsContext.CommonSettings.CreateSegmentForIndexEntryLevels;
            var insideAlternateDisplayText = false;
            var translationIndex = 0;
            var translation = new System.Text.StringBuilder();
            var sourceContent = new System.Text.StringBuilder();

            var content = sourceValue;
            foreach (var c in content)
            {
                switch (c)
                {
                    case ':' when createSegmentForIndexEntryLevels && !insideAlternateDisplayText:
                        AppendTranslation(translatedParts, sourceContent, translation, ref translationIndex, ":");
                        continue;
                    case ';' when !insideAlternateDisplayText:
                        AppendTranslation(translatedParts, sourceContent, translation, ref translationIndex, ";");
                        continue;
                    case '[':
                        insideAlternateDisplayText = true;
                        continue;
                    case ']':
                        insideAlternateDisplayText = false;
                        continue;
                }

                sourceContent.Append(c);
            }

            // A trailing run after the last separator uses one more part. A source that ends on a
            // separator uses none.
            if (sourceContent.Length > 0)
            {
                translation.Append(translatedParts[translationIndex]);
            }

            return translation.ToString();
        }

        private void AppendTranslation(List<string> translatedParts, System.Text.StringBuilder sourceContent,
            System.Text.StringBuilder translation, ref int translationIndex, string separator)
        {
            // An empty run, such as a leading separator or two separators in a row, writes only
            // the separator and uses no part. For example, ";;" gives ";;".
            if (sourceContent.Length == 0)
            {
                translation.Append(separator);
                return;
            }

            // The post-increment moves to the next part only when a run is actually replaced.
            translation.Append(translatedParts[translationIndex++]);
            translation.Append(separator);
            // Clearing starts a new run, so the next separator tests only the text that follows
            // this one.
            sourceContent.Clear();
        }

        private IParagraph ParagraphContent(IParagraphUnit paragraphUnit)
        {
            // When the content restriction is ContentToBeTranslated the target paragraph is read;
            // any other value falls back to the source paragraph.
            var paragraph =
                _outputProperties.Value.ContentRestriction ==
                Garletor.FileTypeSupport.Framework.NativeApi.ContentRestriction.ContentToBeTranslated
                    ? paragraphUnit.Target
                    : paragraphUnit.Source;
            return paragraph;
        }
    }
}
