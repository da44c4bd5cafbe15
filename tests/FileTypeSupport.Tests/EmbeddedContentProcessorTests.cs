/*
 * Tests for the regular expression embedded-content processors and the feedback removal processor.
 * A settings subclass supplies three match rules for the "garletor:field" structure context. The
 * extractor built from it reports matched text to a Recorder as tags and locked content. The
 * generation processor is then fed those same tags and writes their original text back out. Other
 * tests check that rules act only in their own context, that settings read from a bundle can
 * switch the processor off, and that feedback revisions are dropped while the text inside them
 * stays.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class EmbeddedContentProcessorTests
    {
        /// <summary>
        /// Turns regex embedding on for the "garletor:field" context only, with three rules: a
        /// numeric placeholder such as %1, a &lt;b&gt; tag pair whose content stays translatable,
        /// and a &lt;code&gt; tag pair whose content is not translatable and so is reported as
        /// locked content.
        /// </summary>
        class FieldSettings : EmbeddedContentRegexSettings
        {
            protected override bool DefaultRegexEmbeddingEnabled => true;
            protected override List<string> DefaultStructureInfos => new List<string> { "garletor:field" };
            protected override List<MatchRule> DefaultMatchRules => new List<MatchRule>
            {
                new MatchRule { TagType = MatchRule.TagTypeOption.Placeholder, StartTagRegexValue = @"%\d+" },
                new MatchRule { TagType = MatchRule.TagTypeOption.TagPair, StartTagRegexValue = "<b>", EndTagRegexValue = "</b>" },
                new MatchRule { TagType = MatchRule.TagTypeOption.TagPair, StartTagRegexValue = "<code>", EndTagRegexValue = "</code>", ContentTranslatable = false },
            };
        }

        /// <summary>
        /// Gets its match rules and contexts from FieldSettings through GetProcessorSettings.
        /// </summary>
        class FieldProcessor : RegexEmbeddedNativeProcessor
        {
            protected override EmbeddedContentRegexSettings GetProcessorSettings() => new FieldSettings();
        }

        /// <summary>
        /// Returns the processor together with the recorder it writes to, so a test can feed text
        /// in and read what came out.
        /// </summary>
        static (FieldProcessor processor, Recorder output) Extractor()
        {
            var output = new Recorder();
            var processor = new FieldProcessor { PropertiesFactory = new PropsFactory(), Output = output };
            // The rules apply only in the field context, so the processor has to enter it before
            // any text arrives; the second test shows that text in another context is passed on
            // unchanged.
            processor.ChangeContext(new ContextProps("garletor:field"));
            return (processor, output);
        }

        static ITextProperties Text(string text) => new Props { Text = text };

        [Fact]
        public void MatchedTextBecomesTagsAndGoesBackToTextOnGeneration()
        {
            var (extractor, extracted) = Extractor();
            // The last "<b>" has no closing "</b>", so no pair is made from it and it stays in the
            // trailing text.
            extractor.Text(Text("Press <b>%1 keys</b> now, <b>open"));

            // In the recorded form, quotes mark text, "[" and "]" open and close a tag pair, and
            // braces mark a placeholder; Tags holds the start tag, the placeholder and the end tag
            // in the order they were made.
            Assert.Equal("\"Press \"[<b>{%1}\" keys\"</b>]\" now, <b>open\"", extracted.ToString());
            var start = (IStartTagProperties)extracted.Tags[0];
            var end = (IEndTagProperties)extracted.Tags[2];
            // Start and end tags of one pair share a TagId, while the placeholder inside gets an
            // id of its own.
            Assert.Equal(start.TagId, end.TagId);
            Assert.NotEqual(start.TagId, extracted.Tags[1].TagId);

            // The generation processor gets back the very text the tags were made of.
            var generated = new Recorder();
            var generator = new RegexEmbeddedNativeGenerationProcessor { PropertiesFactory = new PropsFactory(), Output = generated };
            generator.Text(Text("Press "));
            generator.InlineStartTag(start);
            generator.InlinePlaceholderTag((IPlaceholderTagProperties)extracted.Tags[1]);
            generator.InlineEndTag(end);
            // A placeholder that regex extraction did not make, here "<br/>", is passed on as a
            // tag in braces, whereas the extracted tags come back as plain text.
            generator.InlinePlaceholderTag(new Props { TagContent = "<br/>" });
            Assert.Equal("\"Press \"\"<b>\"\"%1\"\"</b>\"{<br/>}", generated.ToString());
        }

        [Fact]
        public void ContentThatIsNotTranslatedIsLockedAndRulesApplyOnlyInTheirContexts()
        {
            var (extractor, output) = Extractor();
            extractor.Text(Text("Run <code>%1</code>"));
            // Guillemets mark locked content, because the <code> rule sets ContentTranslatable to
            // false; the %1 inside it is still made into a placeholder.
            Assert.Equal("\"Run \"[<code>«{%1}»</code>]", output.ToString());

            // Clears the recorded calls so that the next assertion sees only the output from the
            // paragraph context.
            output.Calls.Clear();
            // "garletor:paragraph" is not among the settings' structure infos, so no rule applies
            // and "%1" stays as text.
            extractor.ChangeContext(new ContextProps("garletor:paragraph"));
            extractor.Text(Text("Run %1"));
            Assert.Equal("\"Run %1\"", output.ToString());
        }

        [Fact]
        public void TheRulesComeFromTheSettingsBundleAndADisabledProcessorPassesTextOn()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            // Enabled = false is saved under the "Config" id; InitializeSettings then reads it, so
            // even in the field context "%1" is not made into a placeholder.
            var settings = new FieldSettings { Enabled = false };
            settings.SaveToSettingsBundle(bundle, "Config");

            var (extractor, output) = Extractor();
            extractor.InitializeSettings(bundle, "Config");
            extractor.Text(Text("Press %1"));
            Assert.Equal("\"Press %1\"", output.ToString());
        }

        [Fact]
        public void FeedbackMarkersAreLeftOutButTheirTextAndOtherRevisionsStay()
        {
            var output = new Recorder();
            var processor = new FeedbackRemovalProcessor { Output = output };
            // Starts and ends must pair up: the first RevisionEnd closes the Insert, which is
            // recorded as ‹Insert …›. The second closes the FeedbackAdded marker, which is left
            // out, though its text "added" stays. The FeedbackComment start and end pair produces
            // no output.
            processor.RevisionStart(new Props { RevisionType = RevisionType.FeedbackAdded });
            processor.Text(Text("added"));
            processor.RevisionStart(new Props { RevisionType = RevisionType.Insert });
            processor.Text(Text("inserted"));
            processor.RevisionEnd();
            processor.RevisionEnd();
            processor.RevisionStart(new Props { RevisionType = RevisionType.FeedbackComment });
            processor.RevisionEnd();
            Assert.Equal("\"added\"‹Insert\"inserted\"›", output.ToString());
        }
    }
}
