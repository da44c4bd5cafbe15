/*
 * Follows a returned translation through the lite segment model. UpdateSegment reads the answer's
 * markup against source and target and records original elements, updated elements and tag
 * mappings. LiteSegmentComparerService then diffs the two element lists.
 * LiteSegmentProcessorService rebuilds a segment from that diff, and the builder's mappings give
 * back the tags. Each of the first three tests reads the builder only after UpdateSegment, and the
 * last test checks the prompt view model's validation on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.TranslationResourcesApi.AICompanion;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using Drarovex.Terminology.API.Model;
using Newtonsoft.Json.Linq;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Services;
using Xunit;
using core = Garletor.Core.Bcm.BcmModel;
using lite = MideLix.BcmLite;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The AI provider's companion (079): how it writes the server's answer into a segment (its search in the program,
    /// for the editor's active document, is tested with the editor: Editor.Tests' AIAssistantTests).
    /// </summary>
    [Collection("LanguageCloud")]
    public class AIAssistantTests
    {
        [Fact]
        public void The_servers_translation_becomes_an_inserted_change_of_the_empty_target()
        {
            var source = new lite.Segment("1");
            source.Add(new lite.TextMarkup("Load the printer"));
            var extractor = new LiteSegmentExtractorService();
            var sourceExtracted = extractor.Extract(new lite.Paragraph(source), true);
            // The target has the source's id and no content, so the whole answer is new text
            // against it.
            var targetExtracted = extractor.Extract(new lite.Paragraph(new lite.Segment("1")), true);
            Assert.Equal("Load the printer", sourceExtracted.Xml);

            var builder = new LiteSegmentStateBuilder(new LiteSegmentVisitor());
            // Only direct text children are joined, so this assert holds only if the answer's <b>
            // markup does not wrap "laden" in a container.
            Assert.Equal("Drucker laden", string.Concat(builder.UpdateSegment(sourceExtracted.Segment, targetExtracted.Segment, "Drucker <b>laden</b>")
                .Children.OfType<lite.TextMarkup>().Select(text => text.Text)));
            var compared = new LiteSegmentProcessorService().ProcessSegment(
                new LiteSegmentComparerService().GetComparisonResult(builder.OriginalElements, builder.UpdatedElements, true),
                "1", new List<TermEntry>(), builder.TagMappings);

            // Against an empty target the whole translation is one insertion: a single insert
            // revision holding "Drucker laden" as one text.
            var inserted = Assert.IsType<lite.RevisionContainer>(compared.Children.Single());
            Assert.Equal(core.RevisionType.Insert, inserted.RevisionType);
            Assert.Equal("Drucker laden", ((lite.TextMarkup)inserted.Children.Single()).Text);
        }

        [Fact]
        public void Text_after_locked_content_the_translation_keeps_stays_outside_it()
        {
            // Builds text, then the locked content "Ctrl+S" under id l1, then more text, so the
            // locked content is the second child.
            lite.Segment Segment(string before, string after)
            {
                var segment = new lite.Segment("1");
                segment.Add(new lite.TextMarkup(before));
                var locked = new lite.LockedContentContainer("l1");
                locked.Add(new lite.TextMarkup("Ctrl+S"));
                segment.Add(locked);
                segment.Add(new lite.TextMarkup(after));
                return segment;
            }

            var builder = new LiteSegmentStateBuilder(new LiteSegmentVisitor());
            // Target and answer share " zum " after the locked content and differ after it,
            // "Sichern" against "Speichern". The answer names the locked content by <Locked1>.
            builder.UpdateSegment(Segment("Press ", " to save"), Segment("Drücken Sie ", " zum Sichern"), "Drücken Sie <Locked1>Ctrl+S</Locked1> zum Speichern");
            var compared = new LiteSegmentProcessorService().ProcessSegment(
                new LiteSegmentComparerService().GetComparisonResult(builder.OriginalElements, builder.UpdatedElements, true),
                "1", new List<TermEntry>(), builder.TagMappings);

            // The locked content keeps its place as the second child. The text after it is cut at
            // the common prefix " zum ", which becomes its own plain text child outside the
            // container.
            var locked = Assert.IsType<lite.LockedContentContainer>(compared.Children.ElementAt(1));
            Assert.Equal("Ctrl+S", ((lite.TextMarkup)locked.Children.Single()).Text);
            Assert.Equal(" zum ", Assert.IsType<lite.TextMarkup>(compared.Children.ElementAt(2)).Text);
        }

        [Fact]
        public void Tags_the_translation_keeps_stay_in_the_compared_segment()
        {
            lite.Segment Segment(string before, string tagged)
            {
                var segment = new lite.Segment("1");
                segment.Add(new lite.TextMarkup(before));
                var tagPair = new lite.TagPair("1", 5);
                tagPair.Add(new lite.TextMarkup(tagged));
                segment.Add(tagPair);
                segment.Add(new lite.PlaceholderTag("2", 7));
                return segment;
            }

            var builder = new LiteSegmentStateBuilder(new LiteSegmentVisitor());
            // The answer writes the tags with the ids 1 and 2 and changes only the word inside the
            // pair.
            builder.UpdateSegment(Segment("Press ", "Save"), Segment("Drücken Sie ", "Sichern"), "Drücken Sie <TagPair1>Speichern</TagPair1><Placeholder2/>");
            var compared = new LiteSegmentProcessorService().ProcessSegment(
                new LiteSegmentComparerService().GetComparisonResult(builder.OriginalElements, builder.UpdatedElements, true),
                "1", new List<TermEntry>(), builder.TagMappings);

            // The definition ids 5 and 7 given in Segment come through the diff, right after the
            // leading text.
            Assert.Equal(5, Assert.IsType<lite.TagPair>(compared.Children.ElementAt(1)).TagPairDefinitionId);
            Assert.Equal(7, Assert.IsType<lite.PlaceholderTag>(compared.Children.ElementAt(2)).PlaceholderTagDefinitionId);
        }

        /// <summary>
        /// The assistant's settings window adds or edits a prompt through its view model: a prompt needs a name and a
        /// text, and no other prompt of its name; an edited prompt may keep its own.
        /// </summary>
        [Fact]
        public void A_prompt_of_the_assistants_settings_needs_a_text_and_a_name_no_other_prompt_has()
        {
            var prompts = new List<ModelPrompt> { new ModelPrompt { Name = "Formal", Text = "Be formal.", SystemText = "You translate." }, new ModelPrompt { Name = "Casual", Text = "Be casual." } };

            // A new prompt named Formal clashes with the first prompt. Renamed to Short it is
            // valid, and an empty text then makes it invalid again.
            var added = new OpenAI.Provider.TranslationProvider.ViewModel.AppendPromptViewModel(null, prompts, true, false) { Name = "Formal", Text = "Short." };
            Assert.False(added.IsValid);
            added.Name = "Short";
            Assert.True(added.IsValid);
            added.Text = "";
            Assert.False(added.IsValid);

            // Editing the first prompt fills the view model from it, SystemText included. Its own
            // name Formal counts as no clash, but Casual, taken by the other prompt, does.
            var edited = new OpenAI.Provider.TranslationProvider.ViewModel.AppendPromptViewModel(prompts[0], prompts, true, true);
            Assert.Equal("You translate.", edited.SystemText);
            Assert.True(edited.IsValid);
            edited.Name = "Casual";
            Assert.False(edited.IsValid);
        }
    }
}
