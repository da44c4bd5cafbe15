/*
 * Runs the pseudo-translate task's converter setup against a small in-memory converter, then
 * checks what its processors write into the targets of a hand-built paragraph unit. Each task test
 * creates a project and splits one file into German, which gives it settings for that file. It
 * then changes the pseudo-translate settings group and lets the task add its processors to the
 * Converter. The unit is pushed into the first processor with Initialize, SetFileProperties and
 * ProcessParagraphUnit, in that order. The last test loads words into the dictionary directly and
 * reads its non-public entries by reflection.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.Settings;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The pseudo-translate task, a TM task: its processors as it adds them to a file's converter, fed a
    /// paragraph unit of the document model.
    /// </summary>
    public class PseudoTranslateTests
    {
        /// <summary>Chains the processors added, as the engine's converter does.</summary>
        sealed class Converter : Garletor.FileTypeSupport.Framework.IntegrationApi.IMultiFileConverter
        {
            /// <summary>
            /// Processors in the order they run; each one's Output points at the next.
            /// </summary>
            readonly System.Collections.Generic.List<IBilingualContentProcessor> _processors = new System.Collections.Generic.List<IBilingualContentProcessor>();
            /// <summary>
            /// Handlers added to these events are dropped, so a processor can subscribe but never
            /// receives progress or messages from this converter.
            /// </summary>
            public event EventHandler<Garletor.FileTypeSupport.Framework.IntegrationApi.BatchProgressEventArgs> Progress { add { } remove { } }
            public event EventHandler<Garletor.FileTypeSupport.Framework.IntegrationApi.MessageEventArgs> Message { add { } remove { } }
            public IDocumentItemFactory ItemFactory { get; set; }
            /// <summary>
            /// Members the tests do not exercise return null or do nothing.
            /// </summary>
            public System.Collections.Generic.IEnumerable<Garletor.FileTypeSupport.Framework.IntegrationApi.IFileExtractor> Extractors => null;
            public void RemoveExtractor(Garletor.FileTypeSupport.Framework.IntegrationApi.IFileExtractor extractor) { }
            public Garletor.FileTypeSupport.Framework.IntegrationApi.ISharedObjects SharedObjects => null;
            public Garletor.FileTypeSupport.Framework.Pair<Garletor.Core.Globalization.Language, DetectionLevel> DetectedSourceLanguage => null;
            public Garletor.FileTypeSupport.Framework.Pair<Garletor.Core.Globalization.Language, DetectionLevel> DetectedTargetLanguage => null;
            public void AddBilingualProcessor(IBilingualContentProcessor processor) => InsertBilingualProcessor(_processors.Count, processor);
            /// <summary>
            /// Gives the processor the shared item factory, inserts it, then relinks every
            /// processor to the one after it. For example, inserting N at 0 into [A, B] gives [N,
            /// A, B], with N linked to A and A linked to B. The last processor's Output is left as
            /// it was. The cast fails for a processor that is not an IBilingualFileTypeComponent.
            /// </summary>
            public void InsertBilingualProcessor(int index, IBilingualContentProcessor processor)
            {
                ((IBilingualFileTypeComponent)processor).ItemFactory = ItemFactory;
                _processors.Insert(index, processor);
                for (int i = 0; i + 1 < _processors.Count; i++)
                    _processors[i].Output = _processors[i + 1];
            }
            public void RemoveBilingualProcessor(IBilingualContentProcessor processor) => _processors.Remove(processor);
            public System.Collections.Generic.IEnumerable<IBilingualContentProcessor> GetBilingualProcessors() => _processors;
            /// <summary>
            /// Nothing is parsed; the tests feed paragraph units to First themselves.
            /// </summary>
            public void Parse() { }
            /// <summary>
            /// Head of the chain; indexing fails with ArgumentOutOfRangeException if the task added
            /// no processor.
            /// </summary>
            public IBilingualContentProcessor First => _processors[0];
        }

        [Fact]
        public void EmptyTargetsArePseudoTranslatedBetweenTheStartAndEndStringsAndConfirmedOnesAreKept()
        {
            using (var api = new ProjectApi())
            {
                var project = api.Open().CreateNewProject(api.ProjectFile("Pseudo"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var source = project.AddTranslatableFile(api.WriteFile("a.txt", "x"), "");
                // Splitting yields the German file whose settings the task is given. The file's
                // text x is never processed, because the unit below is built by hand.
                var german = (ITranslatableFile)project.SplitIntoTargetLanguages(new IProjectFile[] { source }, null).Single();
                var settings = german.Settings.GetSettingsGroup<PseudoTranslateSettings>();
                // With a deterministic pseudo translation and single brackets as the start and end
                // strings, the assertions can look for the brackets at both ends.
                settings.DeterministicPseudoTranslation.Value = true;
                settings.AppendStartString.Value = "[";
                settings.AppendEndString.Value = "]";

                var factory = new DocumentItemFactory();
                var converter = new Converter { ItemFactory = factory };
                // The task is built with a null first argument and a logger factory that discards
                // all output. Only ConfigureConverter is used, which receives the German file and
                // the converter.
                new Garletor.ProjectApi.AutomaticTasks.PseudoTranslate.PseudoTranslateTask(null, Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance)
                    .ConfigureConverter(TaskFile.Of(german), converter);

                var unit = factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
                // Segment 1 is unconfirmed with an empty target, so it is expected to be
                // pseudo-translated. Segment 2 is Translated and already has a target that must
                // survive.
                foreach (var (id, text, level) in new[] { (1, "Open the cover.", Garletor.Core.Globalization.ConfirmationLevel.Unspecified), (2, "Close it.", Garletor.Core.Globalization.ConfirmationLevel.Translated) })
                {
                    var properties = factory.CreateSegmentPairProperties();
                    properties.Id = new SegmentId(id);
                    properties.ConfirmationLevel = level;
                    // The source and target segments share one properties object, which gives the
                    // pair its id and confirmation level.
                    var segment = factory.CreateSegment(properties);
                    segment.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(text)));
                    unit.Source.Add(segment);
                    var target = factory.CreateSegment(properties);
                    if (level == Garletor.Core.Globalization.ConfirmationLevel.Translated)
                        target.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties("Schließen.")));
                    unit.Target.Add(target);
                }
                // The calls follow the order a parser uses: document properties first, then file
                // properties, then each paragraph.
                converter.First.Initialize(factory.CreateDocumentProperties());
                converter.First.SetFileProperties(factory.CreateFileProperties());
                converter.First.ProcessParagraphUnit(unit);

                string pseudo = unit.GetSegmentPair(new SegmentId(1)).Target.ToString();
                Assert.StartsWith("[", pseudo);
                Assert.EndsWith("]", pseudo);
                // The text between the brackets must differ from the source, which shows the
                // source was not simply wrapped.
                Assert.NotEqual("[Open the cover.]", pseudo);
                // The confirmed target is left untouched.
                Assert.Equal("Schließen.", unit.GetSegmentPair(new SegmentId(2)).Target.ToString());
            }
        }

        [Fact]
        public void APlaceholderPseudoTranslationOfATextLongerThanItsMaximumLengthIsCut()
        {
            using (var api = new ProjectApi())
            {
                var project = api.Open().CreateNewProject(api.ProjectFile("PseudoDollar"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var source = project.AddTranslatableFile(api.WriteFile("a.txt", "x"), "");
                var german = (ITranslatableFile)project.SplitIntoTargetLanguages(new IProjectFile[] { source }, null).Single();
                var settings = german.Settings.GetSettingsGroup<PseudoTranslateSettings>();
                // With no dictionary, no appended strings and an expansion limit of 1, the
                // assertions below expect a pseudo text made of dollar signs.
                settings.UseDictionary.Value = false;
                settings.ExpansionLimit.Value = 1;
                settings.AppendStart.Value = false;
                settings.AppendEnd.Value = false;

                var factory = new DocumentItemFactory();
                var converter = new Converter { ItemFactory = factory };
                new Garletor.ProjectApi.AutomaticTasks.PseudoTranslate.PseudoTranslateTask(null, Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance)
                    .ConfigureConverter(TaskFile.Of(german), converter);

                // The paragraph may hold 5 characters; its source has 15.
                var unit = factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
                unit.Properties.Contexts = factory.PropertiesFactory.CreateContextProperties();
                // The length limit reaches the task as context metadata on the paragraph: the type
                // chars and a maximum of 5.
                var length = factory.PropertiesFactory.CreateContextInfo("x-tm-length-info");
                length.SetMetaData("length_type", "chars");
                length.SetMetaData("length_max_value", "5");
                unit.Properties.Contexts.Contexts.Add(length);
                var properties = factory.CreateSegmentPairProperties();
                properties.Id = new SegmentId(1);
                var segment = factory.CreateSegment(properties);
                segment.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties("Open the cover.")));
                unit.Source.Add(segment);
                unit.Target.Add(factory.CreateSegment(properties));
                converter.First.Initialize(factory.CreateDocumentProperties());
                converter.First.SetFileProperties(factory.CreateFileProperties());
                converter.First.ProcessParagraphUnit(unit);

                string pseudo = unit.GetSegmentPair(new SegmentId(1)).Target.ToString();
                // The result has four dollar signs at the start and no more than five in all, so
                // the 15-character source is cut down to the 5 characters the paragraph allows.
                Assert.StartsWith("$$$$", pseudo);
                Assert.True(pseudo.Count(c => c == '$') <= 5, pseudo);
            }
        }

        [Fact]
        public void EachSegmentOfAParagraphWithAMaximumLengthGetsWhatTheSegmentsBeforeItLeft()
        {
            using (var api = new ProjectApi())
            {
                var project = api.Open().CreateNewProject(api.ProjectFile("PseudoBudget"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var german = (ITranslatableFile)project.SplitIntoTargetLanguages(new IProjectFile[] { project.AddTranslatableFile(api.WriteFile("a.txt", "x"), "") }, null).Single();
                var settings = german.Settings.GetSettingsGroup<PseudoTranslateSettings>();
                settings.UseDictionary.Value = false;
                settings.ExpansionLimit.Value = 1;
                settings.AppendStart.Value = false;
                settings.AppendEnd.Value = false;

                var factory = new DocumentItemFactory();
                var converter = new Converter { ItemFactory = factory };
                new Garletor.ProjectApi.AutomaticTasks.PseudoTranslate.PseudoTranslateTask(null, Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance)
                    .ConfigureConverter(TaskFile.Of(german), converter);

                // The paragraph may hold 30 characters; its three sentences have 25.
                var unit = factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
                unit.Properties.Contexts = factory.PropertiesFactory.CreateContextProperties();
                var length = factory.PropertiesFactory.CreateContextInfo("x-tm-length-info");
                length.SetMetaData("length_type", "chars");
                length.SetMetaData("length_max_value", "30");
                unit.Properties.Contexts.Contexts.Add(length);
                // The sources have 8, 9 and 8 characters, 25 in all, leaving 5 of the 30 unused.
                foreach (var (id, text) in new[] { (1, "Open it."), (2, "Close it."), (3, "Push it.") })
                {
                    var properties = factory.CreateSegmentPairProperties();
                    properties.Id = new SegmentId(id);
                    var segment = factory.CreateSegment(properties);
                    segment.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(text)));
                    unit.Source.Add(segment);
                    unit.Target.Add(factory.CreateSegment(properties));
                }
                converter.First.Initialize(factory.CreateDocumentProperties());
                converter.First.SetFileProperties(factory.CreateFileProperties());
                converter.First.ProcessParagraphUnit(unit);

                // The third target keeps the shape of Push it.: letters become dollar signs while
                // the space and full stop stay, 8 characters in all. If the first two targets are
                // as long as their sources they take 17 characters, which leaves 13 for this one.
                Assert.Equal("$$$$ $$.", unit.GetSegmentPair(new SegmentId(3)).Target.ToString());
            }
        }

        [Fact]
        public void ADictionaryKeepsOneEntryForAllWordsOfOneLength()
        {
            var dictionary = new Garletor.ProjectApi.AutomaticTasks.PseudoTranslate.PseudoDictionary();
            // Three words of length 2 and one word of length 3.
            dictionary.LoadWords("ab\ncd\nef\nxyz");

            // PseudoWords is not public, so it is read by reflection, and renaming it breaks this
            // line.
            var entries = (System.Collections.IList)dictionary.GetType().GetProperty("PseudoWords", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dictionary);
            // There is one entry per word length, here lengths 2 and 3.
            Assert.Equal(2, entries.Count);
            // The entry for length 2 holds all three words of that length.
            Assert.Equal(3, dictionary.GetWordOfLength(2).Words.Count);
        }
    }
}
